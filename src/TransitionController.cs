using DG.Tweening;
using UnityEngine;

/// <summary>
/// Closes an iris over the screen onto a point of the UI.
/// </summary>
public class TransitionController : MonoBehaviour
{
    public RectTransform m_iris;

    public void animateCloseOnUIElement(Vector2 p_position, float p_duration, float p_delay)
    {
        m_iris.anchoredPosition = p_position;
        m_iris.DOSizeDelta(Vector2.zero, p_duration).SetDelay(p_delay);
    }
}
