/*
 * Wraps GetComponent and GetComponents, and adds predicate filtering, get-or-add, and a manual
 * walk up the parent chain. Each call queries the GameObject when it is made; nothing is cached.
 */
#region using

using System;
using UnityEngine;

#endregion

namespace Qualetro
{
    public static class ComponentExtension
    {
        public static bool Has<T>(this Component c) where T : Component
        {
            return c.GetComponent<T>() != null;
        }

        public static T Get<T>(this Component c) where T : Component
        {
            return c.GetComponent<T>();
        }

        public static T[] GetAll<T>(this Component c) where T : Component
        {
            return c.GetComponents<T>();
        }

        public static T[] GetAll<T>(this Component c, Func<T, bool> predicate) where T : Component
        {
            var result = c.GetAll<T>();

            if (result == null)
                return null;

            if (predicate == null)
                return result;

            // FindAll keeps the original component order and returns an empty array when nothing
            // matches.
            return Array.FindAll(result, (T t) => { return predicate(t); });
        }

        public static T GetFirst<T>(this Component c) where T : Component
        {
            return c.GetComponent<T>();
        }

        public static T GetFirst<T>(this Component c, Func<T, bool> predicate) where T : Component
        {
            T[] result = c.GetComponents<T>();
            if (result == null) return null;
            if (predicate == null) return (result.Length > 0) ? result[0] : null;
            // Sorting moves matching components ahead of the rest, then the first slot is checked.
            // Array.Sort is unstable, so among several matches the one returned need not be the
            // earliest.
            Array.Sort(result, (T t1, T t2) => { return (predicate(t1) ? 0 : 1) - (predicate(t2) ? 0 : 1); });
            return (result.Length > 0 && predicate(result[0])) ? result[0] : null;
        }

        public static T GetOrAddComponent<T>(this Component c) where T : Component
        {
            T component = c.GetComponent<T>();
            // Adds the component to c's GameObject only when none is found, so repeated calls
            // reuse the same instance.
            if (component == null) component = c.gameObject.AddComponent<T>();

            return component;
        }


        public static T GetComponentInParent<T>(this Component c,bool includeInactive) where T : Component
        {
            // Starts at the parent, so a T on c's own GameObject is never returned; the walk stops
            // at the first hit or past the root, giving null.
            Transform p = c.transform.parent;
            T result = null;
            while(result == null && p !=null)
            {
                result = p.GetComponent<T>();
                p = p.parent;
            }
            return result;
        }
    }
}
