/*
 * Caches values by key and evicts the least recently used one. A dictionary points each key at its
 * node in a linked list kept in use order, so Get and Set can find, move or evict an entry without
 * scanning. Both must always hold the same keys.
 */
using System.Collections.Generic;

namespace Qualetro
{
    /// <summary>
    /// Holds at most capacity entries. Storing one more drops the entry read or stored longest ago.
    /// </summary>
    public sealed class LRUCache<TKey, TValue>
    {
        private readonly int capacity;
        /// <summary>
        /// Maps each key to its node in order, so a hit can move that node to the front without a
        /// search.
        /// </summary>
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> nodes = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
        // Most recently used first.
        private readonly LinkedList<KeyValuePair<TKey, TValue>> order = new LinkedList<KeyValuePair<TKey, TValue>>();

        public LRUCache(int capacity)
        {
            this.capacity = capacity;
        }

        public bool Get(TKey key, out TValue value)
        {
            if (nodes.TryGetValue(key, out LinkedListNode<KeyValuePair<TKey, TValue>> node))
            {
                order.Remove(node);
                order.AddFirst(node);
                value = node.Value.Value;
                return true;
            }
            value = default(TValue);
            return false;
        }

        public void Set(TKey key, TValue value)
        {
            if (nodes.TryGetValue(key, out LinkedListNode<KeyValuePair<TKey, TValue>> node))
            {
                order.Remove(node);
            }
            else if (nodes.Count >= capacity)
            {
                // The oldest key is read before its node leaves the list. With capacity 2, Set A
                // then Set B gives B,A, and Set C drops A. Setting a key already present only
                // replaces its entry, with no eviction.
                nodes.Remove(order.Last.Value.Key);
                order.RemoveLast();
            }
            nodes[key] = order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
        }
    }
}
