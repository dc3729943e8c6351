/*
 * Gives each relay arity a link that forwards the listening calls to the relay it was made for.
 * Listeners added through a link live in that relay's list and follow its duplicate rule and
 * ordering.
 */
namespace Qualetro.Relays
{
    /// <summary>
    /// What a relay's link property hands out: its listening side passed on to the relay, so the
    /// holder of a link cannot dispatch.
    /// </summary>
    public abstract class LinkBase<TDelegate> : IRelayLinkBase<TDelegate> where TDelegate : class
    {
        /// <summary>
        /// This is the only state a link holds. Every member reads or changes this relay's
        /// listeners directly, not a copy.
        /// </summary>
        private readonly IRelayLinkBase<TDelegate> relay;

        protected LinkBase(IRelayLinkBase<TDelegate> relay)
        {
            this.relay = relay;
        }

        public uint listenerCount => relay.listenerCount;

        public bool AddListener(TDelegate listener, bool allowDuplicates = false)
        {
            return relay.AddListener(listener, allowDuplicates);
        }

        /// <summary>
        /// The binding comes from the relay itself, so enabling or disabling it later acts on the
        /// relay, not through this link.
        /// </summary>
        public IRelayBinding BindListener(TDelegate listener, bool allowDuplicates = false)
        {
            return relay.BindListener(listener, allowDuplicates);
        }

        public bool RemoveListener(TDelegate listener)
        {
            return relay.RemoveListener(listener);
        }
    }

    public sealed class Link : LinkBase<System.Action>, IRelayLink
    {
        /// <summary>
        /// Each Link takes a relay with the same argument types, so a link and its relay always
        /// share one delegate type.
        /// </summary>
        public Link(Relay owner) : base(owner) { }
    }

    public sealed class Link<T> : LinkBase<System.Action<T>>, IRelayLink<T>
    {
        public Link(Relay<T> owner) : base(owner) { }
    }

    public sealed class Link<T, U> : LinkBase<System.Action<T, U>>, IRelayLink<T, U>
    {
        public Link(Relay<T, U> owner) : base(owner) { }
    }

    public sealed class Link<T, U, V> : LinkBase<System.Action<T, U, V>>, IRelayLink<T, U, V>
    {
        public Link(Relay<T, U, V> owner) : base(owner) { }
    }

    public sealed class Link<T, U, V, W> : LinkBase<System.Action<T, U, V, W>>, IRelayLink<T, U, V, W>
    {
        public Link(Relay<T, U, V, W> owner) : base(owner) { }
    }
}
