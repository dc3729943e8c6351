// Stand-in for DOTween's Ease (a package not available outside Unity): the easing curves, and their values from 0 to 1.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub declares only these curves, while DOTween has many more, such as OutSine and
    /// InQuad.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        InOutSine,
        OutQuad,
        OutBounce = 30,
    }

    internal static class EaseEvaluator
    {
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
                case Ease.InOutSine:
                    return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.OutBounce:
                    return OutBounce(t);
                default:
                    return -t * (t - 2f);
            }
        }

        private static float OutBounce(float t)
        {
            if (t < 1f / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
