// Stand-in for UnityEngine.ScriptableObject (engine not available outside Unity): created with Unity's default serialized state, then Awake and OnEnable.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = Create(type, null);
            return instance;
        }

        internal static ScriptableObject Create(Type type, string json)
        {
            // An abstract type throws here, unlike Unity, which logs an error and returns null.
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = "";
            SerializedState.ApplyDefaults(instance);
            if (json != null)
            {
                JsonUtility.FromJsonOverwrite(json, instance);
            }
            Engine.CallMessage(instance, "Awake", null);
            Engine.CallMessage(instance, "OnEnable", null);
            return instance;
        }
    }
}
