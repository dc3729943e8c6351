/*
 * Holds shared Unity yield instructions and custom yield types for coroutines. The static waits
 * are single instances that can be yielded again and again instead of allocating new ones. The
 * plain ones follow scaled game time, and the RT ones follow real time, unaffected by
 * Time.timeScale. Unity polls each custom type through keepWaiting while the coroutine is
 * suspended, and the coroutine resumes on the first poll that returns false.
 */
using System;
using UnityEngine;

namespace Qualetro
{
    public sealed class CoroutineUtil
    {
        public readonly static WaitForEndOfFrame waitForEndOfFrame = new WaitForEndOfFrame();
        public readonly static WaitForSeconds waitForMilliseconds50 = new WaitForSeconds( 0.05f );
        public readonly static WaitForSeconds waitForMilliseconds100 = new WaitForSeconds( 0.1f );
        public readonly static WaitForSeconds waitForMilliseconds500 = new WaitForSeconds( 0.5f );
        public readonly static WaitForSecondsRealtime waitForMilliseconds50RT = new WaitForSecondsRealtime( 0.05f );
        public readonly static WaitForSecondsRealtime waitForMilliseconds100RT = new WaitForSecondsRealtime( 0.1f );
        public readonly static WaitForSecondsRealtime waitForMilliseconds500RT = new WaitForSecondsRealtime( 0.5f );
        
        /// <summary>
        /// Unity's overloaded != treats a destroyed object as null, so this wait ends once target
        /// is destroyed.
        /// </summary>
        public class WaitForNull : CustomYieldInstruction
        {
            private UnityEngine.Object target;
            public WaitForNull( UnityEngine.Object target ) { this.target = target; }
            public override bool keepWaiting { get { return target != null; } }
        }

        public class WaitForNotNull : CustomYieldInstruction
        {
            private UnityEngine.Object target;
            public WaitForNotNull( UnityEngine.Object target ) { this.target = target; }
            public override bool keepWaiting { get { return target == null; } }
        }

        public class WaitForAnimator : CustomYieldInstruction
        {
            private UnityEngine.Animator animator;
            private int lastStateHash;
            private int layerNo;
            // Waits until the layer leaves the state it is in now.
            public WaitForAnimator( UnityEngine.Animator animator, int layerNo = 0 )
            {
                this.animator = animator;
                this.layerNo = layerNo;
                // The state hash is captured here, not when yielded, so a state change between
                // construction and the yield ends the wait at once.
                this.lastStateHash = animator.GetCurrentAnimatorStateInfo( layerNo ).shortNameHash;
            }
            public override bool keepWaiting { get { return animator.GetCurrentAnimatorStateInfo( layerNo ).shortNameHash == lastStateHash; } }
        }

        /// <summary>
        /// Keeps waiting while the function returns true, so pass the condition for staying
        /// suspended, not the one for resuming.
        /// </summary>
        public class WaitForFunc : CustomYieldInstruction
        {
            private Func<bool> keepWaitingFunc;
            public WaitForFunc( Func<bool> keepWaitingFunc ) { this.keepWaitingFunc = keepWaitingFunc; }
            public override bool keepWaiting { get { return keepWaitingFunc(); } }
        }

        /// <summary>
        /// The argument getters run again on every poll, so the predicate sees fresh values each
        /// frame; the two- and three-argument forms work the same way.
        /// </summary>
        public class WaitForFunc<T> : CustomYieldInstruction
        {
            private Func<T, bool> keepWaitingFunc;
            private Func<T> tFunc;
            public WaitForFunc( Func<T, bool> keepWaitingFunc, Func<T> tFunc )
            {
                this.keepWaitingFunc = keepWaitingFunc;
                this.tFunc = tFunc;
            }
            public override bool keepWaiting { get { return keepWaitingFunc(tFunc()); } }
        }

        public class WaitForFunc<T, U> : CustomYieldInstruction
        {
            private Func<T, U, bool> keepWaitingFunc;
            private Func<T> tFunc;
            private Func<U> uFunc;
            public WaitForFunc( Func<T, U, bool> keepWaitingFunc, Func<T> tFunc, Func<U> uFunc )
            {
                this.keepWaitingFunc = keepWaitingFunc;
                this.tFunc = tFunc;
                this.uFunc = uFunc;
            }
            public override bool keepWaiting { get { return keepWaitingFunc(tFunc(), uFunc()); } }
        }

        public class WaitForFunc<T, U, V> : CustomYieldInstruction
        {
            private Func<T, U, V, bool> keepWaitingFunc;
            private Func<T> tFunc;
            private Func<U> uFunc;
            private Func<V> vFunc;
            public WaitForFunc( Func<T, U, V, bool> keepWaitingFunc, Func<T> tFunc, Func<U> uFunc, Func<V> vFunc )
            {
                this.keepWaitingFunc = keepWaitingFunc;
                this.tFunc = tFunc;
                this.uFunc = uFunc;
                this.vFunc = vFunc;
            }
            public override bool keepWaiting { get { return keepWaitingFunc( tFunc(), uFunc(), vFunc() ); } }
        }

        public class ExecuteForSeconds : CustomYieldInstruction
        {
            private Action<float> handle;
            private float elapsed;
            private float duration;
            // handle gets the share of the time still left, from 1 down toward 0, each frame.
            public ExecuteForSeconds( float duration, Action<float> handle = null ) { Reset( duration, handle ); }
            public override bool keepWaiting
            {
                get
                {
                    // Calls handle before adding the frame time, so with duration 1 and frames of
                    // 0.25 s it gets 1, 0.75, 0.5 and 0.25, and the fifth poll ends the wait
                    // without a call; 0 is never passed. A duration of 0 or less ends at once,
                    // before any division.
                    if ( elapsed >= duration )
                        return false;
                    if ( handle != null )
                        handle( ( duration - elapsed ) / duration );
                    // Time.deltaTime is scaled time, so a timeScale of 0 holds the wait open.
                    elapsed = elapsed + Time.deltaTime;
                    return true;
                }
            }

            /// <summary>
            /// Reset lets one instance be yielded again; the overloads without a duration use 0.2
            /// seconds, and those without a handle clear it.
            /// </summary>
            public void Reset()
            {
                Reset( 0.2f, null );
            }

            public void Reset( float duration )
            {
                Reset( duration, null );
            }

            public void Reset( Action<float> handle )
            {
                Reset( 0.2f, handle );
            }

            public void Reset( float duration, Action<float> handle )
            {
                // elapsed goes back to 0 so that the next yield runs the full duration.
                this.elapsed = 0.0f;
                this.duration = duration;
                this.handle = handle;
            }
        }
    }
}
