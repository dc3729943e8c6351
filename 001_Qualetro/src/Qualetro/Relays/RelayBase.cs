using System.Collections.Generic;

namespace Qualetro.Relays
{
    /// <summary>
    /// Holds the listeners of a relay in the order they were added.
    /// </summary>
    public abstract class RelayBase<TDelegate> : IRelayLinkBase<TDelegate> where TDelegate : class
    {
        private readonly List<TDelegate> listeners = new List<TDelegate>();

        public uint listenerCount => (uint)listeners.Count;

        public bool AddListener(TDelegate listener, bool allowDuplicates = false)
        {
            if (!allowDuplicates && listeners.Contains(listener))
            {
                return false;
            }
            listeners.Add(listener);
            return true;
        }

        /// <summary>
        /// A listener that was already there is not added, and the binding starts disabled, so it
        /// never removes what it did not add.
        /// </summary>
        public IRelayBinding BindListener(TDelegate listener, bool allowDuplicates = false)
        {
            bool added = AddListener(listener, allowDuplicates);
            return new RelayBinding<TDelegate>(this, listener, allowDuplicates, added);
        }

        public bool RemoveListener(TDelegate listener)
        {
            return listeners.Remove(listener);
        }

        /// <summary>
        /// A copy, so a listener added or removed while a dispatch runs counts from the next one.
        /// </summary>
        protected List<TDelegate> GetActions()
        {
            return new List<TDelegate>(listeners);
        }
    }
}
