/*
 * Shows one heart container's text and opacity and plays its reaction to damage. initialize must
 * run before OnDamaged, because it builds the map from damage type to background sprite. fadeIn
 * and fadeOut share one fade tween, OnDamaged keeps its own shake tween, and each call first
 * finishes the running tween of its kind.
 */
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeartContainerSubView : ViewComponent
{
	public TextMeshProUGUI m_text;
	public CanvasGroup m_canvas;

	public Animator m_effectAnimator;
	public Image m_effectBackground;
	public Sprite m_physicalDamageBackground;
    public Sprite m_fireDamageBackground;
	public Sprite m_poisonDamageBackground;

	private Tweener m_hitTween;
	private Tweener m_fadeTween;

	private Dictionary<DamageType, Sprite> m_damageToSpriteMap;

	public string text
	{
		get
		{
			return m_text.text;
		}
		set
		{
			m_text.text = value;
		}
	}

	public float alpha
	{
		get
		{
			return m_canvas.alpha;
		}
		set
		{
			m_canvas.alpha = value;
		}
	}

	public override void initialize()
	{
		base.initialize();

		m_damageToSpriteMap = new Dictionary<DamageType, Sprite>
		{
			{ DamageType.PHYSICAL, m_physicalDamageBackground },
			{ DamageType.FIRE, m_fireDamageBackground},
			{ DamageType.POISON, m_poisonDamageBackground }
		};
	}

	public void fadeOut()
	{
		// Kill(true) jumps the earlier fade to its end before killing it, so the new fade starts
		// from that fade's target alpha.
		if(m_fadeTween != null && m_fadeTween.IsActive())
		{
			m_fadeTween.Kill(true);
		}
		m_fadeTween = m_canvas.DOFade(0, 0.2f);
	}

	public void fadeIn()
	{
		if(m_fadeTween != null && m_fadeTween.IsActive())
		{
			m_fadeTween.Kill(true);
		}
		m_fadeTween = m_canvas.DOFade(1, 0.2f);
	}

	public void OnDamaged(DamageType p_type)
	{
		if(m_hitTween != null && m_hitTween.IsActive())
		{
			m_hitTween.Kill(true);
		}

		m_effectAnimator.Play(p_type.ToString());
		// Only PHYSICAL, FIRE and POISON are mapped, so any other type throws KeyNotFoundException
		// here.
		m_effectBackground.sprite = m_damageToSpriteMap[p_type];
		TalvenorUtils.setActive(m_effectBackground, true);
		DOVirtual.DelayedCall(0.2f, () =>
		{
			TalvenorUtils.setActive(m_effectBackground, false);
		});
		// The punch offset is a random vector up to 4 units long, so each hit shakes the container
		// in a different direction over one second.
		m_hitTween = rect.DOPunchAnchorPos(Random.insideUnitCircle * 4f, 1f);
	}
}
