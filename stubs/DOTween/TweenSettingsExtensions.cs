// Stand-in for DOTween's TweenSettingsExtensions (a package not available outside Unity): the chained settings of a tween.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.customEase = null;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.customEase = animCurve;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>
        /// Unlike DOTween, this stub still appends to a sequence that has already started playing,
        /// and the appended tween lengthens its duration.
        /// </summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s.IsActive && t != null && t.IsActive && !t.nested)
            {
                s.Add(t);
            }
            return s;
        }
    }
}
