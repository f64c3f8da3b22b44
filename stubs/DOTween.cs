// Stand-in for the rest of DOTween: only the shortcuts the game calls. Tweens run over their time on
// the engine's frames (a hidden runner object), end on the exact end value and then run OnKill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only three eases exist here; DOTween's own Ease also has Linear, OutQuad and many more.
    /// </summary>
    public enum Ease { Unset, OutBack, InBack }

    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Func<Action<float>> begin;
        internal Action<float> apply;
        internal Ease ease;
        internal TweenCallback onKill;

        // DOTween's default ease is OutQuad; Back eases overshoot by 1.70158.
        internal float Eased(float p)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.OutBack: p -= 1; return p * p * ((s + 1) * p + s) + 1;
                case Ease.InBack: return p * p * ((s + 1) * p - s);
                default: return -p * (p - 2);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            if (instance == null) instance = new GameObject("[DOTween]").AddComponent<DOTweenRunner>();
            var tween = new Tween { target = target, duration = duration, begin = begin };
            instance.tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!t.target)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.apply ??= t.begin();
                t.elapsed += Time.deltaTime;
                float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(p >= 1 ? 1 : t.Eased(p));
                if (p < 1) continue;
                tweens.Remove(t);
                t.onKill?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tween To(Transform t, float d, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end) =>
            DOTweenRunner.Add(t, d, () =>
            {
                Vector3 from = get(), to = end(from);
                return p => set(Vector3.LerpUnclamped(from, to, p));
            });

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
            To(t, duration, () => t.localScale, v => t.localScale = v, from => endValue);
        public static Tween DOScale(this Transform t, float endValue, float duration) =>
            t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tween DOScaleZ(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localScale, v => t.localScale = v, from => new Vector3(from.x, from.y, endValue));
        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = v, from => endValue);
        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = v, from => new Vector3(endValue, from.y, from.z));
        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = v, from => new Vector3(from.x, endValue, from.z));
        public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration) =>
            To(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, from => endValue);

        public static Tween DOFade(this Image image, float endValue, float duration) =>
            DOTweenRunner.Add(image, duration, () =>
            {
                Color from = image.color;
                return p => image.color = new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * p);
            });
    }
}
