// Stand-in for DOTween's Sequence (a package not available outside Unity): tweens played one after another; each runs its own
// OnComplete when it ends, the sequence its own at the very end.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> children = new List<(float, Tween)>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Add(Tween tween)
        {
            tween.nested = true;
            children.Add((duration, tween));
            duration += tween.duration;
        }

        internal override void Apply(float easedFactor)
        {
            float time = easedFactor * duration;
            foreach ((float start, Tween tween) in children)
            {
                if (time < start || tween.killed || tween.complete)
                {
                    continue;
                }
                if (time - start >= tween.duration)
                {
                    tween.Finish(true);
                }
                else
                {
                    tween.Goto(time - start);
                }
            }
        }
    }
}
