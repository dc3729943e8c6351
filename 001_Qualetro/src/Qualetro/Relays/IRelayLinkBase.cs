namespace Qualetro.Relays
{
    /// <summary>
    /// The listening side of a relay: what a link hands out, without Dispatch.
    /// </summary>
    public interface IRelayLinkBase<TDelegate> where TDelegate : class
    {
        uint listenerCount { get; }

        /// <summary>
        /// A listener already added is refused unless allowDuplicates is set. Returns whether it
        /// was added.
        /// </summary>
        bool AddListener(TDelegate listener, bool allowDuplicates = false);

        /// <summary>
        /// Adds the listener and returns a binding that can later disable and enable it.
        /// </summary>
        IRelayBinding BindListener(TDelegate listener, bool allowDuplicates = false);

        /// <summary>
        /// Removes one occurrence. Returns whether there was one.
        /// </summary>
        bool RemoveListener(TDelegate listener);
    }
}
