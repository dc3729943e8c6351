// Stand-in for DOTween's Tween (a package not available outside Unity): the base of tweens and sequences. It plays at once when
// created, advances with the frames (after its delay, scaled or independent time), eases, completes and fires OnComplete.
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal float position;
        internal Ease easeType = Ease.OutQuad;
        internal AnimationCurve customEase;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal object target;
        internal bool playing = true;
        internal bool complete;
        internal bool killed;
        internal bool nested;
        private bool begun;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        internal bool IsActive => !killed && !complete;

        /// Takes the start values from the target the first time the tween runs.
        internal virtual void Begin()
        {
        }

        internal abstract void Apply(float easedFactor);

        /// Moves to <paramref name="time"/> seconds after the delay.
        internal virtual void Goto(float time)
        {
            if (!begun)
            {
                begun = true;
                Begin();
            }
            float factor = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
            Apply(customEase != null ? customEase.Evaluate(factor) : EaseEvaluator.Evaluate(easeType, factor));
        }

        /// Advances a tween that is not nested in a sequence by <paramref name="delta"/> seconds.
        internal void Advance(float delta)
        {
            if (!IsActive || !playing)
            {
                return;
            }
            position += delta;
            if (position < delay)
            {
                return;
            }
            Goto(position - delay);
            if (position - delay >= duration)
            {
                Finish(true);
            }
        }

        internal void Finish(bool withCallbacks)
        {
            if (complete)
            {
                return;
            }
            Goto(duration);
            complete = true;
            if (withCallbacks)
            {
                onComplete?.Invoke();
            }
        }
    }
}
