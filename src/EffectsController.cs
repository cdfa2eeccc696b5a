using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen wide effects: a shake of the shaken rect and a fade of the front image.
/// </summary>
public class EffectsController : MonoBehaviour
{
    public RectTransform m_shakeRect;
    public Image m_frontFade;

    public void ScreenShake(float p_strength = 1f)
    {
        m_shakeRect.DOPunchAnchorPos(Random.insideUnitCircle * 10f * p_strength, 0.5f);
    }

    public void ScreenFadeFront(Color p_color, float p_alpha, float p_duration)
    {
        m_frontFade.color = new Color(p_color.r, p_color.g, p_color.b, m_frontFade.color.a);
        m_frontFade.DOFade(p_alpha, p_duration);
    }
}
