// Stand-in for Unity's serialization of scripts (engine not available outside Unity): which fields are serialized, the default
// state a new object gets, the copy Instantiate makes, and blank placeholders for references no scene or prefab description sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedState
    {
        private const int MaxDepth = 7;
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
            {
                return cached;
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                fields.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && IsSerializable(f.FieldType)));
            }
            return fieldCache[type] = fields.ToArray();
        }

        internal static bool IsSerializable(Type type)
        {
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializableElement(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableElement(type.GetGenericArguments()[0]);
            }
            return IsSerializableElement(type);
        }

        private static bool IsSerializableElement(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray || type.IsGenericTypeDefinition || type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return false;
            }
            return type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System"));
        }

        private static bool IsSerializableClass(Type type)
            => !type.IsValueType && !type.IsArray && type != typeof(string) && !typeof(Object).IsAssignableFrom(type)
               && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));

        /// Unity's default serialized state: strings "", arrays and lists empty, serializable class fields instantiated.
        internal static void ApplyDefaults(object target) => ApplyDefaults(target, 0);

        private static void ApplyDefaults(object target, int depth)
        {
            foreach (FieldInfo field in Fields(target.GetType()))
            {
                object value = field.GetValue(target);
                Type type = field.FieldType;
                if (value == null)
                {
                    if (type == typeof(string))
                    {
                        value = "";
                    }
                    else if (type.IsArray)
                    {
                        value = Array.CreateInstance(type.GetElementType(), 0);
                    }
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        value = Activator.CreateInstance(type);
                    }
                    else if (IsSerializableClass(type) && depth < MaxDepth && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        value = Activator.CreateInstance(type, true);
                    }
                    field.SetValue(target, value);
                }
                if (value != null && IsSerializableClass(type) && depth < MaxDepth)
                {
                    ApplyDefaults(value, depth + 1);
                }
            }
        }

        /// The copy Instantiate makes: serialized fields by value, references to objects inside the copied hierarchy remapped.
        internal static void Copy(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Fields(from.GetType()))
            {
                field.SetValue(to, CopyValue(field.GetValue(from), field.FieldType, map, 0));
            }
        }

        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    Type elementType = array.GetType().GetElementType();
                    Array copy = Array.CreateInstance(elementType, array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        copy.SetValue(CopyValue(array.GetValue(i), elementType, map, depth), i);
                    }
                    return copy;
                case IList list when type.IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    Type itemType = value.GetType().GetGenericArguments()[0];
                    foreach (object item in list)
                    {
                        listCopy.Add(CopyValue(item, itemType, map, depth));
                    }
                    return listCopy;
            }
            // A struct is returned as it stands, so a list or class instance inside it stays
            // shared with the original and an object reference inside it is not remapped; Unity's
            // copy goes through each serialized struct field.
            if (value.GetType().IsValueType || depth >= MaxDepth)
            {
                return value;
            }
            // The copy keeps the value's runtime type, while Unity serializes by the field's
            // declared type, so there a subclass held in a base-class field comes back as the base
            // class.
            object instance = Activator.CreateInstance(value.GetType(), true);
            foreach (FieldInfo field in Fields(value.GetType()))
            {
                field.SetValue(instance, CopyValue(field.GetValue(value), field.FieldType, map, depth + 1));
            }
            return instance;
        }

        /// Scene and prefab content is not written: a serialized reference to a GameObject, Transform or Component that the
        /// description leaves unset gets the child object named after the field (a blank one if the description gives none),
        /// carrying that component.
        internal static void FillPlaceholders(Component component)
        {
            if (component is Transform)
            {
                return;
            }
            foreach (FieldInfo field in Fields(component.GetType()))
            {
                Type type = field.FieldType;
                // Only GameObject and non-abstract component fields are filled; other asset
                // references and abstract-typed fields stay unset, and Unity leaves unassigned
                // references null.
                bool reference = type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
                if (!reference || !Object.IsNull(field.GetValue(component) as Object))
                {
                    continue;
                }
                GameObject child = component.transform.Find(field.Name)?.gameObject;
                if (child == null)
                {
                    child = new GameObject(field.Name, component.gameObject.isAsset);
                    child.transform.SetParent(component.transform, false);
                }
                field.SetValue(component, type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform
                    : (object)(child.GetComponent(type) ?? child.AddComponent(type)));
            }
        }
    }
}
