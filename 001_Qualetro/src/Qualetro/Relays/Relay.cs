/*
 * Typed relays for zero to four arguments: each Relay class gets its listener list from RelayBase,
 * and Dispatch calls the listeners in list order by index with the given arguments. The link
 * property creates one Link wrapping the relay on first read and returns that same object
 * afterwards.
 */
using System;
using System.Collections.Generic;

namespace Qualetro.Relays
{
    /// <summary>
    /// Calls every listener, with no value.
    /// </summary>
    public class Relay : RelayBase<Action>, IRelayLink
    {
        private IRelayLink _link;
        /// <summary>
        /// ??= builds the Link only on the first read; later reads return the cached one.
        /// </summary>
        public IRelayLink link => _link ??= new Link(this);

        public void Dispatch()
        {
            List<Action> actions = GetActions();

            for (int i = 0; i < actions.Count; i++)
            {
                // No exception is caught, so a listener that throws stops the loop and later
                // listeners in the list are not called for this dispatch.
                actions[i]();
            }
        }
    }

    /// <summary>
    /// Same pattern as Relay, passing one value to each listener.
    /// </summary>
    public class Relay<T> : RelayBase<Action<T>>, IRelayLink<T>
    {
        private IRelayLink<T> _link;
        public IRelayLink<T> link => _link ??= new Link<T>(this);

        public void Dispatch(T t)
        {
            List<Action<T>> actions = GetActions();
            
            for (int i = 0; i < actions.Count; i++)
            {
                actions[i](t);
            }
        }
    }

    public class Relay<T, U> : RelayBase<Action<T, U>>, IRelayLink<T, U>
    {
        private IRelayLink<T, U> _link;
        public IRelayLink<T, U> link => _link ??= new Link<T, U>(this);
        
        public void Dispatch(T t, U u)
        {
            List<Action<T, U>> actions = GetActions();

            for (int i = 0; i < actions.Count; i++)
            {
                actions[i](t, u);
            }
        }
    }

    public class Relay<T, U, V> : RelayBase<Action<T, U, V>>, IRelayLink<T, U, V>
    {
        private IRelayLink<T, U, V> _link;
        public IRelayLink<T, U, V> link => _link ??= new Link<T, U, V>(this);
        
        public void Dispatch(T t, U u, V v)
        {
            List<Action<T, U, V>> actions = GetActions();

            for (int i = 0; i < actions.Count; i++)
            {
                actions[i](t, u, v);
            }
        }
    }

    public class Relay<T, U, V, W> : RelayBase<Action<T, U, V, W>>, IRelayLink<T, U, V, W>
    {
        private IRelayLink<T, U, V, W> _link;
        public IRelayLink<T, U, V, W> link => _link ??= new Link<T, U, V, W>(this);
        
        public void Dispatch(T t, U u, V v, W w)
        {
            List<Action<T, U, V, W>> actions = GetActions();

            for (int i = 0; i < actions.Count; i++)
            {
                actions[i](t, u, v, w);
            }
        }
    }
}
