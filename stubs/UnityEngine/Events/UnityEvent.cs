// Stand-in for UnityEngine.Events' UnityEvent, UnityEvent<T>, UnityAction and UnityAction<T> (engine not available outside Unity): listeners added at run time.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        /// <summary>
        /// Unlike Unity's UnityEvent, which also has RemoveListener and RemoveAllListeners, this
        /// stub can only add listeners, never remove them.
        /// </summary>
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    public abstract class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}
