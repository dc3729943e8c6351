// Stand-in for UnityEngine's coroutine and yield types (engine not available outside Unity); the stand-in's frames resume them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        /// <summary>
        /// Unlike Unity's opaque Coroutine, this carries Engine's run state: Stack holds the nested
        /// enumerators being stepped, Waiting the last yield, WaitFrame its frame, and ResumeTime
        /// the end of a WaitForSeconds.
        /// </summary>
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal int WaitFrame;
        internal float ResumeTime;
        internal bool Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        /// <summary>
        /// Only 0 or 1 here, while Unity reports fractions while loading.
        /// </summary>
        public float progress => isDone ? 1f : 0f;

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    /// As in Unity, the wait starts when first asked and resets when over, so one instance can be yielded again.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float waitTime;
        private float waitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0f)
                {
                    waitUntil = Time.realtimeSinceStartup + waitTime;
                }
                bool wait = Time.realtimeSinceStartup < waitUntil;
                if (!wait)
                {
                    Reset();
                }
                return wait;
            }
        }

        public override void Reset()
        {
            waitUntil = -1f;
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => predicate();
    }
}
