using System.Collections.Generic;
using UniRx.Async;
using UnityEngine;

namespace Qualetro
{
    [RequireComponent(typeof(UITweenRandomPlay))]
    [AddComponentMenu("NGUI/Tween/Tween Random Play")]
    public partial class UITweenRandomPlay : MonoBehaviour
    {
        /// <summary>
        /// tween is disabled in Awake and started only by the delayed calls below. delay is drawn
        /// once from the range, and delayCall holds the pending call so OnDestroy can stop it.
        /// </summary>
        [SerializeField] private UITweener tween;
        [Space, SerializeField] private float delayRangeMin;
        [SerializeField] private float delayRangeMax;
        private UITweener.Style style;
        private float delay;
        private int direction;
        private Task delayCall;

        private void Awake()
        {
            if (tween != null)
            {
                tween.enabled = false;
                style = tween.style;
                delay = Random.Range(delayRangeMin, delayRangeMax);
                // Once-style tweens are started again after each finish through OnEnd; other
                // styles repeat on their own, so they are only started after the delay.
                if (style == UITweener.Style.Once)
                {
                    // Seconds become frames at 60 per second, rounded up: 0.5 gives 30 frames and
                    // 0.51 gives 31, so the real wait depends on the frame rate.
                    delayCall = CoroutineManager.DelayFrame(delegate
                    {
                        // If the tween is destroyed during the wait, the call does nothing.
                        if (!tween)
                            return;
                        tween.enabled = true;
                        OnEnd();
                    }, Mathf.CeilToInt(delay * 60), PlayerLoopTiming.Update);
                }
                else
                {
                    delayCall = CoroutineManager.DelayFrame(delegate
                    {
                        if (!tween)
                            return;
                        tween.enabled = true;
                        tween.Play(true);
                    }, Mathf.CeilToInt(delay * 60), PlayerLoopTiming.Update);
                }
            }
        }

        private void OnDestroy()
        {
            KillDelayCall();
            // Replacing onFinished drops the pending OnEnd delegate together with any other
            // delegates on that tween.
            if (this.tween != null)
                this.tween.onFinished = new List<EventDelegate>();
        }

        /// <summary>
        /// The delegate is added as one-shot, so it is removed after it fires and OnEnd must
        /// register it again for the next finish; each restart draws a fresh delay.
        /// </summary>
        private void OnEnd()
        {
            // Each time the tween has played through, it plays again after a new random delay.
            EventDelegate.Add(tween.onFinished, delegate
            {
                delayCall = CoroutineManager.DelayFrame(delegate
                {
                    if (!tween)
                        return;
                    // Rewinding first makes re-enabling replay from the start rather than from the
                    // finished state.
                    tween.ResetToBeginning();
                    tween.enabled = true;
                    OnEnd();
                }, Mathf.CeilToInt(Random.Range(delayRangeMin, delayRangeMax) * 60), PlayerLoopTiming.Update);
            }, true);
        }

        private void KillDelayCall()
        {
            if (this.delayCall != null)
            {
                // Clearing the field makes a second call do nothing.
                this.delayCall.Stop();
                this.delayCall = null;
            }
        }
    }
}
