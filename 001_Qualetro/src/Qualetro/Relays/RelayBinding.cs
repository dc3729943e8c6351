namespace Qualetro.Relays
{
    /// <summary>
    /// Ties one listener to one relay link. Only this class can change enabled.
    /// </summary>
    public class RelayBinding<TDelegate> : IRelayBinding where TDelegate : class
    {
        protected IRelayLinkBase<TDelegate> relay { get; private set; }
        protected TDelegate listener { get; private set; }

        public bool enabled { get; private set; }
        public bool allowDuplicates { get; set; }
    }
}
