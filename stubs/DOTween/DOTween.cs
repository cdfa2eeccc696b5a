// Stand-in for the DOTween tweening library (DG.Tweening): a small working replacement whose
// tweens are advanced each frame by a hidden updater behaviour, with the eases, delays,
// callbacks and shortcut extensions the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only five of DOTween's eases exist here.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, InBack, OutBack }

    public class Tweener
    {
        static readonly List<Tweener> s_tweens = new List<Tweener>();
        static GameObject s_updater;

        readonly float m_duration;
        readonly Func<Action<float>> m_begin;
        Action<float> m_apply;
        float m_elapsed = 0f, m_delay = 0f;
        Ease m_ease = Ease.OutQuad;
        TweenCallback m_onComplete;
        bool m_active = true;

        /// <summary>p_begin reads the start value when the tween starts and gives the setter for eased time 0..1.</summary>
        internal Tweener(float p_duration, Func<Action<float>> p_begin)
        {
            m_duration = p_duration;
            m_begin = p_begin;
            if (s_updater == null)
            {
                s_updater = new GameObject("[DOTween]");
                s_updater.AddComponent<Updater>();
            }
            s_tweens.Add(this);
        }

        public Tweener SetEase(Ease p_ease) { m_ease = p_ease; return this; }
        public Tweener SetDelay(float p_delay) { m_delay = p_delay; return this; }
        public Tweener OnComplete(TweenCallback p_callback) { m_onComplete = p_callback; return this; }
        public bool IsActive() => m_active;

        public void Kill(bool p_complete = false)
        {
            if (!m_active) return;
            if (p_complete) finish();
            m_active = false;
            s_tweens.Remove(this);
        }

        void advance(float p_deltaTime)
        {
            m_elapsed += p_deltaTime;
            if (m_elapsed < m_delay) return;
            m_apply ??= m_begin();
            if (m_elapsed - m_delay >= m_duration) Kill(true);
            else m_apply(ease((m_elapsed - m_delay) / m_duration));
        }

        void finish()
        {
            m_apply ??= m_begin();
            m_apply(1f);
            m_onComplete?.Invoke();
        }

        float ease(float t)
        {
            const float back = 1.70158f;
            switch (m_ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InBack: return (back + 1f) * t * t * t - back * t * t;
                case Ease.OutBack: return 1f + (back + 1f) * MathF.Pow(t - 1f, 3) + back * MathF.Pow(t - 1f, 2);
                default: return t;
            }
        }

        class Updater : MonoBehaviour
        {
            void Update()
            {
                foreach (Tweener tween in s_tweens.ToArray())
                {
                    if (tween.m_active) tween.advance(Time.deltaTime);
                }
            }
        }
    }

    public static class DOVirtual
    {
        public static Tweener DelayedCall(float p_delay, TweenCallback p_callback)
        {
            return new Tweener(p_delay, () => t => { }).SetEase(Ease.Linear).OnComplete(p_callback);
        }
    }

    public static class ShortcutExtensions
    {
        static float lerp(float a, float b, float t) => a + (b - a) * t;
        static Vector2 lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * t;

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(duration, () => { float from = target.alpha; return t => target.alpha = lerp(from, endValue, t); });
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return new Tweener(duration, () => { float from = target.color.a; return t => target.color = new Color(target.color.r, target.color.g, target.color.b, lerp(from, endValue, t)); });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(duration, () => { Vector2 from = target.anchoredPosition; return t => target.anchoredPosition = lerp(from, endValue, t); });
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(duration, () => { float from = target.anchoredPosition.x; return t => target.anchoredPosition = new Vector2(lerp(from, endValue, t), target.anchoredPosition.y); });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(duration, () => { Vector2 from = target.sizeDelta; return t => target.sizeDelta = lerp(from, endValue, t); });
        }

        /// <summary>Shakes about the start position along punch, dying out and ending where it began.</summary>
        public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration)
        {
            // The shake has a fixed shape here; DOTween's vibrato, elasticity and snapping
            // arguments are not accepted.
            return new Tweener(duration, () => { Vector2 from = target.anchoredPosition; return t => target.anchoredPosition = from + punch * (Mathf.Sin(t * Mathf.PI * 10f) * (1f - t)); }).SetEase(Ease.Linear);
        }
    }
}
