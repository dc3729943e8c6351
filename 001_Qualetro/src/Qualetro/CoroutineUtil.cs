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
        
        public class WaitForNull : CustomYieldInstruction
        {
            private UnityEngine.Object target;
            public override bool keepWaiting { get { return target != null; } }
        }

        public class WaitForNotNull : CustomYieldInstruction
        {
            private UnityEngine.Object target;
            public override bool keepWaiting { get { return target == null; } }
        }

        public class WaitForAnimator : CustomYieldInstruction
        {
            private UnityEngine.Animator animator;
            private int lastStateHash;
            private int layerNo;
            public override bool keepWaiting { get { return animator.GetCurrentAnimatorStateInfo( layerNo ).shortNameHash == lastStateHash; } }
        }

        public class WaitForFunc : CustomYieldInstruction
        {
            private Func<bool> keepWaitingFunc;
            public override bool keepWaiting { get { return keepWaitingFunc(); } }
        }

        public class WaitForFunc<T> : CustomYieldInstruction
        {
            private Func<T, bool> keepWaitingFunc;
            private Func<T> tFunc;
            public override bool keepWaiting { get { return keepWaitingFunc(tFunc()); } }
        }

        public class WaitForFunc<T, U> : CustomYieldInstruction
        {
            private Func<T, U, bool> keepWaitingFunc;
            private Func<T> tFunc;
            private Func<U> uFunc;
            public override bool keepWaiting { get { return keepWaitingFunc(tFunc(), uFunc()); } }
        }

        public class WaitForFunc<T, U, V> : CustomYieldInstruction
        {
            private Func<T, U, V, bool> keepWaitingFunc;
            private Func<T> tFunc;
            private Func<U> uFunc;
            private Func<V> vFunc;
            public override bool keepWaiting { get { return keepWaitingFunc( tFunc(), uFunc(), vFunc() ); } }
        }

        public class ExecuteForSeconds : CustomYieldInstruction
        {
            private Action<float> handle;
            private float elapsed;
            private float duration;
            public override bool keepWaiting
            {
                get
                {
                    if ( elapsed >= duration )
                        return false;
                    if ( handle != null )
                        handle( ( duration - elapsed ) / duration );
                    elapsed = elapsed + Time.deltaTime;
                    return true;
                }
            }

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
                this.elapsed = 0.0f;
                this.duration = duration;
                this.handle = handle;
            }
        }
    }
}
