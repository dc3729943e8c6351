/*
 * Routes typed events between Unity code through a shared instance: callers subscribe a callback
 * for an event type and an optional tag, and Dispatch calls every callback stored under that same
 * type and tag. EventBus is the static entry point; it sends a null tag to the untagged overloads
 * and forwards everything to EventBusInternal.Instance. That instance keeps two maps, one for
 * callbacks that take only the event and one for callbacks that also take a param. The subscriber
 * components and EventBusExtension tie a subscription to a GameObject: a bind stores a caller that
 * subscribes or unsubscribes, and Unity's Awake/OnDestroy or OnEnable/OnDisable messages invoke
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro.EventBusSystem
{
    /// <summary>
    /// Key for both observer maps: two keys match when they hold the same Type and their tags are
    /// equal by EqualityComparer&lt;object&gt;.Default, so string tags match by value.
    /// </summary>
    internal sealed class DictionaryKey
    {
        public Type type;
        public object tag;

        public override int GetHashCode()
        {
            // Combines the type's hash with the tag's hash, using 345 in place of the hash of a
            // null tag.
            return type.GetHashCode() ^ (tag == null ? 345 : tag.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var key = obj as DictionaryKey;

            if (key == null)
            {
                return false;
            }

            // Type objects are compared by reference; typeof(T) yields one Type instance per type,
            // so this matches whenever both keys name the same T.
            return key.type == this.type && EqualityComparer<object>.Default.Equals(this.tag, key.tag);
        }
    }

    /// <summary>
    /// Static facade over EventBusInternal.Instance. Every tagged overload hands a null tag to its
    /// untagged overload, which uses EventBusInternal.DefaultTag, so Subscribe&lt;int&gt;(null,
    /// cb), Subscribe&lt;int&gt;(cb) and Subscribe&lt;int&gt;("default", cb) all land on the same
    /// key.
    /// </summary>
    public static class EventBus
    {
        public static void Clear()
        {
            EventBusInternal.Instance.Clear();
        }

        public static void Subscribe<T>(Action<T> eventCallback)
        {
            EventBusInternal.Instance.Subscribe(eventCallback);
        }

        public static void Subscribe<T>(object tag, Action<T> eventCallback)
        {
            if (tag == null)
            {
                Subscribe(eventCallback);
            }
            else
            {
                EventBusInternal.Instance.Subscribe(tag, eventCallback);
            }
        }

        public static void Subscribe<T>(Action<T, object> eventCallback)
        {
            EventBusInternal.Instance.Subscribe(eventCallback);
        }

        public static void Subscribe<T>(object tag, Action<T, object> eventCallback)
        {
            if (tag == null)
            {
                Subscribe(eventCallback);
            }
            else
            {
                EventBusInternal.Instance.Subscribe(tag, eventCallback);
            }
        }

        public static void Unsubscribe<T>(Action<T> eventCallback)
        {
            EventBusInternal.Instance.Unsubscribe(eventCallback);
        }

        public static void Unsubscribe<T>(object tag, Action<T> eventCallback)
        {
            if (tag == null)
            {
                Unsubscribe(eventCallback);
            }
            else
            {
                EventBusInternal.Instance.Unsubscribe(tag, eventCallback);
            }
        }

        public static void Unsubscribe<T>(Action<T, object> eventCallback)
        {
            EventBusInternal.Instance.Unsubscribe(eventCallback);
        }

        public static void Unsubscribe<T>(object tag, Action<T, object> eventCallback)
        {
            if (tag == null)
            {
                Unsubscribe(eventCallback);
            }
            else
            {
                EventBusInternal.Instance.Unsubscribe(tag, eventCallback);
            }
        }

        /// <summary>
        /// T is the static type at the call site and the key uses typeof(T), so dispatching a
        /// derived event through a base-typed variable reaches only the base type's subscribers.
        /// </summary>
        public static void Dispatch<T>(T action)
        {
            EventBusInternal.Instance.Dispatch(action);
        }
        
        /// <summary>
        /// The param goes to callbacks of shape Action&lt;T, object&gt;; callbacks of shape
        /// Action&lt;T&gt; under the same key are also called, without it.
        /// </summary>
        public static void Dispatch<T>(T action, object param)
        {
            EventBusInternal.Instance.Dispatch(action, param);
        }
        
        public static void Dispatch<T>(object tag, T action, object param)
        {
            if (tag == null)
            {
                Dispatch(action, param);
            }
            else
            {
                EventBusInternal.Instance.Dispatch(tag, action, param);
            }
        }
    }

    /// <summary>
    /// Subscribes once in Awake and stays subscribed until the component is destroyed.
    /// </summary>
    public class EventBusDestroySubscriber : EventBusSubscriberBase
    {
        void Awake()
        {
            Subscribe();
        }

        void OnDestroy()
        {
            Unsubscribe();
        }
    }
    
    /// <summary>
    /// Subscribes on each OnEnable and unsubscribes on each OnDisable, so a bound callback is
    /// active only while the component is enabled and resumes when it is re-enabled.
    /// </summary>
    public class EventBusDisableSubscriber : EventBusSubscriberBase
    {
        void OnEnable()
        {
            Subscribe();
        }

        void OnDisable()
        {
            Unsubscribe();
        }
    }

    public static class EventBusExtension
    {
        //Subscribe to event bus that will be unsubscribe until the game object is disabled
        public static void BindUntilDisable<T>(this GameObject go, Action<T> onEvent)
        {
            // A null tag reaches EventBus as null and is stored under the default tag.
            GetOrAddComponent<T, EventBusDisableSubscriber>(go, null, onEvent);
        }
        
        public static void BindUntilDisable<T>(this GameObject go, object tag, Action<T> onEvent)
        {
            GetOrAddComponent<T, EventBusDisableSubscriber>(go, tag, onEvent);
        }
        
        public static void BindUntilDisable<T>(this GameObject go, Action<T, object> onEvent)
        {
            GetOrAddComponent<T, EventBusDisableSubscriber>(go, null, onEvent);
        }
        
        public static void BindUntilDisable<T>(this GameObject go, object tag, Action<T, object> onEvent)
        {
            GetOrAddComponent<T, EventBusDisableSubscriber>(go, tag, onEvent);
        }

        //Subscribe to event bus that will be unsubscribe until the game object is destroyed
        public static void BindUntilDestroy<T>(this GameObject go, Action<T> onEvent)
        {
            GetOrAddComponent<T, EventBusDestroySubscriber>(go, null, onEvent);
        }
        
        public static void BindUntilDestroy<T>(this GameObject go, object tag, Action<T> onEvent)
        {
            GetOrAddComponent<T, EventBusDestroySubscriber>(go, tag, onEvent);
        }
        
        public static void BindUntilDestroy<T>(this GameObject go, Action<T, object> onEvent)
        {
            GetOrAddComponent<T, EventBusDestroySubscriber>(go, null, onEvent);
        }
        
        public static void BindUntilDestroy<T>(this GameObject go, object tag, Action<T, object> onEvent)
        {
            GetOrAddComponent<T, EventBusDestroySubscriber>(go, tag, onEvent);
        }

        /// <summary>
        /// Reuses the object's existing component of type S if it has one. Each component keeps one
        /// caller per callback shape, so a second bind of the same shape on the same component
        /// replaces the stored caller rather than adding another.
        /// </summary>
        static void GetOrAddComponent<T, S>(GameObject go, object tag, Action<T> onEvent) where S : EventBusSubscriberBase
        {
            var comp = go.GetComponent<S>();
            
            if (comp == null)
            {
                comp = go.AddComponent<S>();
            }

            // Whether this subscribes at once depends on the component's subscribed flag; on an
            // inactive object Unity delays Awake and OnEnable until activation, so the
            // subscription waits too.
            comp.SetSubscribeCaller(tag, onEvent);
        }
        
        static void GetOrAddComponent<T, S>(GameObject go, object tag, Action<T, object> onEvent) where S : EventBusSubscriberBase
        {
            var comp = go.GetComponent<S>();
            
            if (comp == null)
            {
                comp = go.AddComponent<S>();
            }

            comp.SetSubscribeCaller(tag, onEvent);
        }
    }
    
    /// <summary>
    /// Holds the subscriptions behind EventBus. Each map goes from a type and tag to callbacks
    /// keyed by HashOf, each wrapped in a delegate that casts the dispatched value back to T before
    /// calling it.
    /// </summary>
    public class EventBusInternal : SingletonMB<EventBusInternal>
    {
        public const string DefaultTag = "default";

        /// <summary>
        /// Both maps are null until Awake or Clear runs; any Subscribe, Unsubscribe or Dispatch
        /// reaching this instance before then would hit a null reference.
        /// </summary>
        Dictionary<DictionaryKey, Dictionary<int, OnEventWrapper>> eventObservers;
        Dictionary<DictionaryKey, Dictionary<int, OnEventWithParamWrapper>> eventWithParamObservers;

        void Awake()
        {
            Clear();
        }

        /// <summary>
        /// Method and target, as Mono hashes a delegate. .NET's Delegate.GetHashCode leaves the
        /// method out, so every handler of one closure or of static methods would share a slot.
        /// </summary>
        static int HashOf(Delegate callback)
        {
            // Because the value comes from Method and Target rather than the delegate instance, a
            // new delegate made from the same method group on the same object, e.g.
            // Unsubscribe<int>(OnScore) after Subscribe<int>(OnScore), maps to the same entry and
            // removes it.
            return callback.Method.GetHashCode() ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(callback.Target);
        }

        public void Clear()
        {
            // Replacing both maps drops every subscription at once; callbacks that a running
            // Dispatch has already copied still run.
            eventObservers = new Dictionary<DictionaryKey, Dictionary<int, OnEventWrapper>>();
            eventWithParamObservers = new Dictionary<DictionaryKey, Dictionary<int, OnEventWithParamWrapper>>();
        }

        public void Subscribe<T>(Action<T> eventCallback)
        {
            Subscribe<T>(DefaultTag, eventCallback);
        }

        public void Subscribe<T>(object tag, Action<T> eventCallback)
        {
            var type = typeof(T);
            var key = new DictionaryKey()
            {
                type = type,
                tag = tag,
            };

            Dictionary<int, OnEventWrapper> callbacks;
            if (!eventObservers.TryGetValue(key, out callbacks))
            {
                callbacks = new Dictionary<int, OnEventWrapper>();
                eventObservers.Add(key, callbacks);
            }

            var hash = HashOf(eventCallback);
            
            // One entry per HashOf value, so subscribing the same method and target again is a
            // no-op and a single Unsubscribe removes it.
            if (callbacks.ContainsKey(hash)) //already added
            {
                return;
            }

            // The cast to T holds for values from Dispatch, which looks up this map by typeof(T)
            // and so passes a value of type T.
            OnEventWrapper onEvent = type => eventCallback((T) type);

            callbacks.Add(hash, onEvent);
        }

        public void Subscribe<T>(Action<T, object> eventCallback)
        {
            Subscribe(DefaultTag, eventCallback);
        }

        public void Subscribe<T>(object tag, Action<T, object> eventCallback)
        {
            var type = typeof(T);
            var key = new DictionaryKey()
            {
                type = type,
                tag = tag,
            };

            Dictionary<int, OnEventWithParamWrapper> callbacks;
            if (!eventWithParamObservers.TryGetValue(key, out callbacks))
            {
                callbacks = new Dictionary<int, OnEventWithParamWrapper>();
                eventWithParamObservers.Add(key, callbacks);
            }

            var hash = HashOf(eventCallback);
            
            if (callbacks.ContainsKey(hash)) //already added
            {
                return;
            }

            OnEventWithParamWrapper onEvent = (type, param) => eventCallback((T) type, param);

            callbacks.Add(hash, onEvent);
        }

        public void Unsubscribe<T>(Action<T> eventCallback)
        {
            Unsubscribe<T>(DefaultTag, eventCallback);
        }

        public void Unsubscribe<T>(object tag, Action<T> eventCallback)
        {
            var type = typeof(T);
            var key = new DictionaryKey()
            {
                type = type,
                tag = tag,
            };

            Dictionary<int, OnEventWrapper> callbacks;
            // No entry for this type and tag means nothing was subscribed under it; an inner map
            // is left in place even after its last callback is removed.
            if (!eventObservers.TryGetValue(key, out callbacks))
            {
                return;
            }

            var hash = HashOf(eventCallback);
            
            // Removing a hash that is absent does nothing.
            callbacks.Remove(hash);
        }

        public void Unsubscribe<T>(Action<T, object> eventCallback)
        {
            Unsubscribe<T>(DefaultTag, eventCallback);
        }

        public void Unsubscribe<T>(object tag, Action<T, object> eventCallback)
        {
            var type = typeof(T);
            var key = new DictionaryKey()
            {
                type = type,
                tag = tag,
            };

            Dictionary<int, OnEventWithParamWrapper> callbacks;
            if (!eventWithParamObservers.TryGetValue(key, out callbacks))
            {
                return;
            }

            var hash = HashOf(eventCallback);
            
            callbacks.Remove(hash);
        }

        public void Dispatch<T>(T action)
        {
            // A plain dispatch gives param callbacks a null param.
            Dispatch(DefaultTag, action, null);
        }

        public void Dispatch<T>(T action, object param)
        {
            Dispatch(DefaultTag, action, param);
        }

        /// <summary>
        /// Param callbacks run before plain ones; within each group the order is the dictionary's
        /// enumeration order, not a promised subscription order. A listener unsubscribed by an
        /// earlier callback in this same call still runs, because the copy is taken before any
        /// callback runs.
        /// </summary>
        public void Dispatch<T>(object tag, T action, object param)
        {
            var type = typeof(T);
            var key = new DictionaryKey()
            {
                type = type,
                tag = tag,
            };

            Dictionary<int, OnEventWithParamWrapper> callbacksWithParam;
            if (eventWithParamObservers.TryGetValue(key, out callbacksWithParam))
            {
                // A copy of the listeners is called, so a callback may subscribe or unsubscribe
                // on this same type and tag.
                foreach(var lCallback in new List<OnEventWithParamWrapper>(callbacksWithParam.Values))
                {
                    lCallback(action, param);
                }
            }

            Dictionary<int, OnEventWrapper> callbacks;
            if (eventObservers.TryGetValue(key, out callbacks))
            {
                foreach(var lCallback in new List<OnEventWrapper>(callbacks.Values))
                {
                    lCallback(action);
                }
            }
        }
    }
    
    /// <summary>
    /// Base for the two subscriber components: a bind stores callers that subscribe or unsubscribe
    /// one callback, and each subclass's Unity messages call Subscribe and Unsubscribe to run them.
    /// </summary>
    public class EventBusSubscriberBase : MonoBehaviour
    {
        /// <summary>
        /// Each field holds the caller for the one bound callback of its shape; while it is null,
        /// Subscribe and Unsubscribe only update subscribed.
        /// </summary>
        protected Action<bool> subscribeCaller;
        protected Action<bool> subscribeCallerWithParam;

        /// <summary>
        /// Set between Subscribe and Unsubscribe. A caller set while it is on subscribes at once,
        /// since AddComponent runs Awake and OnEnable before the bind sets its caller.
        /// </summary>
        bool subscribed;

        protected void Subscribe()
        {
            subscribed = true;
            subscribeCaller?.Invoke(true);
            subscribeCallerWithParam?.Invoke(true);
        }

        protected void Unsubscribe()
        {
            // After this, a later bind stores its caller without subscribing until the next
            // Subscribe.
            subscribed = false;
            subscribeCaller?.Invoke(false);
            subscribeCallerWithParam?.Invoke(false);
        }

        //subscribe into event bus without parameters
        public void SetSubscribeCaller<T>(object tag, Action<T> onEvent)
        {
            // The caller captures tag and onEvent, so a later Unsubscribe passes the same method
            // and target and HashOf finds the same entry.
            subscribeCaller = active =>
            {
                if (active)
                {
                    EventBus.Subscribe<T>(tag, onEvent);
                }
                else
                {
                    EventBus.Unsubscribe<T>(tag, onEvent);
                }
            };
            if (subscribed)
            {
                subscribeCaller(true);
            }
        }

        //subscribe into event bus with parameters
        public void SetSubscribeCaller<T>(object tag, Action<T, object> onEvent)
        {
            subscribeCallerWithParam = active =>
            {
                if (active)
                {
                    EventBus.Subscribe<T>(tag, onEvent);
                }
                else
                {
                    EventBus.Unsubscribe<T>(tag, onEvent);
                }
            };
            if (subscribed)
            {
                subscribeCallerWithParam(true);
            }
        }
    }
}
