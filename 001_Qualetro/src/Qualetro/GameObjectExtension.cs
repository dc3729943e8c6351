/*
 * Extension methods on GameObject for reading and adding components, searching the transform
 * hierarchy up or down, naming an object by its path, setting layers and switching objects on and
 * off. Component lookups hand off to Unity's GetComponent and GetComponents on the object itself.
 * The hierarchy helpers recurse through transform parents or children. ToggleItems runs a list of
 * objects through ToggleActive(bool), which calls SetActive only when the state would change.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Qualetro
{
    public static class GameObjectExtension
    {
        public static bool Has<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>() != null;
        }

        public static T Get<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>();
        }

        public static T[] GetAll<T>(this GameObject go) where T : Component
        {
            return go.GetComponents<T>();
        }

        public static T[] GetAll<T>(this GameObject go, Func<T, bool> predicate) where T : Component
        {
            return go.GetAll<T>().Where(t => predicate(t)).ToArray();
        }

        public static T GetFirst<T>(this GameObject go) where T : Component
        {
            // Indexes the GetComponents array directly, so an object with no T throws
            // IndexOutOfRangeException instead of returning null.
            return go.GetAll<T>()[0];
        } 
           
        public static T GetFirst<T>(this GameObject go, Func<T, bool> predicate) where T : Component
        {
            // First throws InvalidOperationException when no component of T matches the predicate.
            return go.GetAll<T>().ToList().First(predicate);
        } 
            
        /// <summary>
        /// The T on go and its active descendants, without the inactive ones that
        /// GetComponentsInChildren(true) would add.
        /// </summary>
        public static IEnumerable<T> GetComponentsInChildrenWithoutAll<T>(this GameObject go) where T : Component
        {
            return go.GetComponentsInChildren<T>(false);
        }

        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            T t = go.GetComponent<T>();
            if (t == null)
            {
                t = go.AddComponent<T>();              
            }
            return t;
        }

        /// <summary>
        /// Searches ancestors only, starting at the parent and never at go itself; reaching an
        /// object with no parent ends the search with null.
        /// </summary>
        public static T GetComponentInParent<T>(this GameObject go, bool includeInactive) where T : Component
        {
            if (!go.transform.parent)
            {
                return null;
            }

            T t = go.transform.parent.gameObject.GetComponent<T>();
            if (t != null)
            {
                // A match on an inactive parent is passed over unless includeInactive is set, and
                // the search carries on one level up.
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    return t;
                }
            }

            return go.transform.parent.gameObject.GetComponentInParent<T>(includeInactive);
        }

        /// <summary>
        /// Prepends each ancestor's name with '/', so Hand under Arm under Body gives
        /// "Body/Arm/Hand".
        /// </summary>
        public static string GetFullName(this GameObject go)
        {
            string name = go.name;
            Transform parent = go.transform.parent;
            while (parent != null)
            {
                name = parent.name + "/" + name;
                parent = parent.parent;
            }
            return name;
        }

        /// <summary>
        /// Depth-first search that checks go before its children and returns the first object whose
        /// name matches, or null; enumerating a transform also visits inactive children.
        /// </summary>
        public static GameObject FindGameObject(this GameObject go, string name)
        {
            if (go.name == name)
            {
                return go;
            }

            foreach (Transform child in go.transform)
            {
                GameObject found = child.gameObject.FindGameObject(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the layer on go and on every descendant, inactive ones included.
        /// </summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            foreach (Transform child in go.transform)
            {
                child.gameObject.SetLayer(layer);
            }
        }

        public static void ToggleActive(this GameObject go)
        {
            go.SetActive(!go.activeSelf);
        }

        public static void ToggleActive(this GameObject go, bool active)
        {
            if (go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        /// <summary>
        /// With 4 items and index 1, items 0 and 1 turn on and items 2 and 3 turn off by default;
        /// onlyOne turns on item 1 alone; reversed inverts either pattern. By default an index of
        /// -1 turns every item off, and an index at or past Count turns every item on.
        /// </summary>
        public static void ToggleItems(this IList<GameObject> items, int index, bool onlyOne = false, bool reversed = false)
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
