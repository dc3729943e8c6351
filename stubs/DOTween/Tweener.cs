// Stand-in for DOTween's Tweener (a package not available outside Unity): a tween of one value of a target, read when it starts.
using System;

namespace DG.Tweening
{
    public sealed class Tweener : Tween
    {
        private readonly Action begin;
        private readonly Action<float> apply;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        internal override void Begin() => begin?.Invoke();

        internal override void Apply(float easedFactor) => apply(easedFactor);
    }
}
