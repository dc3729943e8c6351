/*
 * Reflection helpers that test for primitive values or lists of them, and that read a public field
 * or property by name or follow a dotted path of them. GetNestedObject calls GetFieldOrProperty
 * once per path segment and turns any failure along the way into default(T).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


namespace Qualetro
{
    public static class ObjectExtension
    {
        public static bool IsNumbericType(this object obj)
        {
            // IsPrimitive also covers bool and char; for a list only the first element decides,
            // and an empty list gives false.
            return obj.GetType().IsPrimitive || 
            (obj is IList && 
                (obj as IList).Count > 0 &&
                (obj as IList)[0].GetType().IsPrimitive);
        }

        public static bool IsNumbericType(this Type type)
        {
            // List<int> passes, but int[] does not, because arrays are not generic types.
            return type.IsPrimitive || typeof(System.Collections.IList).IsAssignableFrom(type) && 
                type.IsGenericType &&
                type.GetGenericArguments()[0].IsPrimitive;
        }

        public static T GetNestedObject<T>(this object obj, string path)
        {
            try
            {
                // The path "a.b" reads member a of obj, then member b of that value; a missing
                // member, a null along the path or a failed cast all give default(T).
                var parts = path.Split('.');
                var currentObj = obj;
                foreach (var part in parts)
                {
                    currentObj = GetFieldOrProperty<object>(currentObj, part);
                }
                return (T)currentObj;
            }
            catch
            {
                return default(T);
            }
        }

        public static T GetField<T>(this object obj, string name, BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) {
            var field = obj.GetType().GetField(name, bindingFlags);
            return (T) field.GetValue(obj);
        }

        public static T GetProperty<T>(this object obj, string name, BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) {
            var prop = obj.GetType().GetProperty(name, bindingFlags);
            return (T) prop.GetValue(obj);
        }

        /// <summary>
        /// Fields win over properties of the same name, and when neither exists ArgumentException
        /// is thrown. The default flags reach public instance and static members only.
        /// </summary>
        public static T GetFieldOrProperty<T>(this object obj, string name, BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
        {
            Type currentType = obj.GetType();
            MemberInfo mi = currentType.GetField(name, bindingFlags);
            if(mi != null) {
                var field = obj.GetType().GetField(name, bindingFlags);
                return (T) field.GetValue(obj);
            }
            mi = currentType.GetProperty(name, bindingFlags);
            if(mi != null) {
                var prop = obj.GetType().GetProperty(name, bindingFlags);
                return (T) prop.GetValue(obj);
            }
            throw new ArgumentException();
        }
    }


}
