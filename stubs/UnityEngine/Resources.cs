// Stand-in for UnityEngine.Resources (engine not available outside Unity): reads 001_Qualetro/Resources as copied next to the
// assembly. Text and bytes load as TextAsset, a ScriptableObject from path.json, a GameObject from the prefab description
// path.prefab.json (a field given as "." or "./Child", or a list of them, points inside the prefab); art (textures, sprites, clips, fonts, materials) is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private const string PrefabExtension = ".prefab.json";
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object cached) && !Object.IsNull(cached))
            {
                return cached;
            }
            Object asset = LoadAsset(path, type);
            if (asset != null)
            {
                loaded[(path, type)] = asset;
            }
            return asset;
        }

        private static Object LoadAsset(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            string name = Path.GetFileName(path);
            if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(file + PrefabExtension))
            {
                GameObject prefab = LoadPrefab(JObject.Parse(File.ReadAllText(file + PrefabExtension)), name);
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (!File.Exists(file + ".json") || type.IsAbstract)
                {
                    return null;
                }
                ScriptableObject settings = ScriptableObject.Create(type, File.ReadAllText(file + ".json"));
                settings.name = name;
                return settings;
            }
            // Any file named path.* other than a prefab description loads as a TextAsset of its
            // raw bytes, so asking for Object at an image or ScriptableObject path gives bytes
            // here, where Unity gives the imported asset.
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                string dir = Path.GetDirectoryName(file);
                string text = Directory.Exists(dir)
                    ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault(f => !f.EndsWith(PrefabExtension))
                    : null;
                return text == null ? null : new TextAsset(File.ReadAllBytes(text)) { name = name };
            }
            if (type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            // Made whether or not any file exists at the path, so art never loads as null here,
            // while Unity returns null when nothing is at that path.
            Object art = (Object)Activator.CreateInstance(type, true);
            art.name = name;
            return art;
        }

        private static GameObject LoadPrefab(JObject description, string name)
        {
            GameObject prefab = null;
            bool outer = Engine.BuildingAsset;
            Engine.BuildingAsset = true;
            try
            {
                List<(Component, string, GameObject, JToken)> links = new List<(Component, string, GameObject, JToken)>();
                Engine.Load(() =>
                {
                    prefab = Build(description, name, links);
                    foreach ((Component component, string field, GameObject owner, JToken value) in links)
                    {
                        Link(component, field, owner, value);
                    }
                });
            }
            finally
            {
                Engine.BuildingAsset = outer;
            }
            return prefab;
        }

        private static GameObject Build(JObject description, string name, List<(Component, string, GameObject, JToken)> links)
        {
            GameObject go = new GameObject((string)description["name"] ?? name, true);
            go.activeSelfValue = (bool?)description["active"] ?? true;
            if (description["localPosition"] is JObject position)
            {
                go.transform.localPosition = position.ToObject<Vector3>();
            }
            foreach (JObject entry in description["components"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
            {
                Type type = FindType((string)entry["type"]);
                Component component = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                if (entry["fields"] is JObject fields)
                {
                    foreach (JProperty link in fields.Properties().Where(p => IsLink(p.Value) || (p.Value is JArray items && items.Count > 0 && items.All(IsLink))).ToList())
                    {
                        links.Add((component, link.Name, go, link.Value));
                        link.Remove();
                    }
                    JsonUtility.FromJsonOverwrite(fields.ToString(), component);
                }
                if (component is Behaviour behaviour && entry["enabled"] != null)
                {
                    behaviour.SetEnabledSilently((bool)entry["enabled"]);
                }
            }
            foreach (JObject child in description["children"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
            {
                Build(child, "GameObject", links).transform.SetParent(go.transform, false);
            }
            return go;
        }

        /// A field given as "." or "./Child/Path" points at an object inside the prefab: the described object or one below it.
        /// An array or list field takes a list of such paths.
        private static void Link(Component component, string field, GameObject owner, JToken value)
        {
            System.Reflection.FieldInfo info = SerializedState.Fields(component.GetType()).First(f => f.Name == field);
            object Target(string path, Type type)
            {
                GameObject target = path == "." ? owner : owner.transform.Find(path.Substring(2))?.gameObject;
                return type == typeof(GameObject) ? target : (object)target?.GetComponent(type);
            }
            if (value is JArray paths)
            {
                Type element = info.FieldType.IsArray ? info.FieldType.GetElementType() : info.FieldType.GetGenericArguments()[0];
                System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (JToken path in paths)
                {
                    list.Add(Target((string)path, element));
                }
                info.SetValue(component, info.FieldType.IsArray ? list.GetType().GetMethod("ToArray").Invoke(list, null) : list);
                return;
            }
            info.SetValue(component, Target((string)value, info.FieldType));
        }

        private static bool IsLink(JToken value) => value.Type == JTokenType.String && ((string)value == "." || ((string)value).StartsWith("./"));

        internal static Type FindType(string name)
            => typeof(Resources).Assembly.GetTypes().FirstOrDefault(t => t.FullName == name)
               ?? typeof(Resources).Assembly.GetTypes().FirstOrDefault(t => t.Name == name)
               ?? throw new ArgumentException("Unknown component type in a prefab description: " + name);
    }
}
