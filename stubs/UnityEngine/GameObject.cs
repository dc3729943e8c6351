// Stand-in for UnityEngine.GameObject (engine not available outside Unity): components, activity, hierarchy queries and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptAcrossLoads;
        internal bool isAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            isAsset = asAsset || Engine.BuildingAsset;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (!isAsset)
            {
                Engine.AddRoot(this);
            }
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is taken as a tag in this stub, while Unity throws when the tag being set is
        /// not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// An asset object still gets the active scene's name here, whereas Unity gives a prefab
        /// asset an invalid scene.
        /// </summary>
        public SceneManagement.Scene scene => new SceneManagement.Scene(keptAcrossLoads ? "DontDestroyOnLoad" : SceneManagement.SceneManager.GetActiveScene().name);

        /// <summary>
        /// This is a plain string compare, so an undefined tag just gives false here, where Unity
        /// also logs an error.
        /// </summary>
        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            Engine.OnActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));


        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> results = new List<T>();
            GetComponentsInChildren(includeInactive, results);
            return results.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            Collect(this, includeInactive, results);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
            => GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> results)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            results.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children.ToList())
            {
                Collect(child.gameObject, includeInactive, results);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> results = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    results.AddRange(t.gameObject.GetComponents<T>());
                }
            }
            return results.ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.SendMessageTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }


        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);

        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in Engine.Hierarchy(this).ToList())
            {
                if (go.activeInHierarchy)
                {
                    received |= Engine.SendMessageTo(go, methodName, parameter);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name) => Engine.Find(name);
    }
}
