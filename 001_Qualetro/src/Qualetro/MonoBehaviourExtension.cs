/*
 * Mirrors the GameObject helpers for a MonoBehaviour. Component lookups run through the
 * behaviour's own GetComponent calls, which search its GameObject, and the activation helpers
 * forward to the GameObject versions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Qualetro
{
    public static class MonoBehaviourExtension
    {
        public static void Log(this MonoBehaviour mo, string message)
        {
            // Passing the behaviour as context lets the Unity console highlight its object when
            // the entry is selected.
            Debug.Log(message, mo);
        }

        public static bool Has<T>(this MonoBehaviour mo) where T : Component
        {
            return mo.GetComponent<T>() != null;
        }

        public static T Get<T>(this MonoBehaviour mo) where T : Component
        {
            return mo.GetComponent<T>();
        }

        public static T[] GetAll<T>(this MonoBehaviour mo) where T : Component
        {
            return mo.GetComponents<T>();
        }

        public static T[] GetAll<T>(this MonoBehaviour mo, Func<T, bool> predicate) where T : Component
        {
            return mo.GetAll<T>().Where(t => predicate(t)).ToArray();
        }

        public static T GetFirst<T>(this MonoBehaviour mo) where T : Component
        {
            // An object with no T throws IndexOutOfRangeException here, and First throws
            // InvalidOperationException in the predicate overload.
            return mo.GetAll<T>()[0];
        } 
            
        public static T GetFirst<T>(this MonoBehaviour mo, Func<T, bool> predicate) where T : Component
        {
            return mo.GetAll<T>().ToList().First(predicate);
        } 
            
        public static T GetOrAddComponent<T>(this MonoBehaviour mo) where T : Component
        {
            T t = mo.GetComponent<T>();
            if (t == null)
            {
                // The new component goes on the behaviour's GameObject.
                t = mo.gameObject.AddComponent<T>();              
            }
            return t;
        }

        public static void ToggleActive(this MonoBehaviour mo)
        {
            // Switches the whole GameObject on or off, not the behaviour's enabled flag.
            mo.gameObject.ToggleActive();
        }

        public static void ToggleActive(this MonoBehaviour mo, bool active)
        {
            mo.gameObject.ToggleActive(active);
        }

        /// <summary>
        /// Follows the same rule as the GameObject version: with index 2, items 0 to 2 turn on,
        /// onlyOne leaves just item 2 on, and reversed inverts the result.
        /// </summary>
        public static void ToggleItems(this IList<MonoBehaviour> items, int index, bool onlyOne = false, bool reversed = false)
        {
            for (int i = 0; i < items.Count; i++)
            {
                bool active = onlyOne ? i == index : i <= index;
                if (reversed)
                {
                    active = !active;
                }
                items[i].ToggleActive(active);
            }
        }
    }
}
