/*
 * Tracks whether one listener is attached to one relay, and attaches or detaches it through
 * Enable, which reports whether the state changed.
 */
namespace Qualetro.Relays
{
    public class RelayBinding<TDelegate> : IRelayBinding where TDelegate : class
    {
        protected IRelayLinkBase<TDelegate> relay { get; private set; }
        protected TDelegate listener { get; private set; }

        public bool enabled { get; private set; }
        public bool allowDuplicates { get; set; }

        /// <summary>
        /// The relay's count, all listeners included.
        /// </summary>
        public uint listenerCount => relay.listenerCount;

        /// <summary>
        /// The constructor only records isListening and adds nothing; true means the listener is
        /// already on the relay, and Enable(true) then returns false without adding it.
        /// </summary>
        public RelayBinding(IRelayLinkBase<TDelegate> relay, TDelegate listener, bool allowDuplicates, bool isListening)
        {
            this.relay = relay;
            this.listener = listener;
            this.allowDuplicates = allowDuplicates;
            enabled = isListening;
        }

        /// <summary>
        /// Adds or removes the listener. Returns whether enabled changed.
        /// </summary>
        public bool Enable(bool enable)
        {
            // Asking for the current state is a no-op that returns false.
            if (enable == enabled)
            {
                return false;
            }
            if (enable)
            {
                // If the relay refuses the listener, enabled stays false and the call returns
                // false; allowDuplicates is read here, so changing it affects the next enable.
                if (!relay.AddListener(listener, allowDuplicates))
                {
                    return false;
                }
            }
            else
            {
                // The result of RemoveListener is not checked; enabled becomes false either way.
                relay.RemoveListener(listener);
            }
            enabled = enable;
            return true;
        }
    }
}
