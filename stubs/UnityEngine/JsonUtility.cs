// Stand-in for UnityEngine.JsonUtility (engine not available outside Unity): Unity's field rules (public and [SerializeField]
// fields, nested [Serializable] types, arrays and lists), with the work handed to Newtonsoft.Json. A reference to an engine
// object is written as its name and read as a Resources path.
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(),
            Converters = { new ObjectReferenceConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            Formatting formatting = prettyPrint ? Formatting.Indented : Formatting.None;
            if (!(obj is Object))
            {
                return JsonConvert.SerializeObject(obj, formatting, Settings);
            }
            JsonSerializer serializer = JsonSerializer.Create(Settings);
            JObject fields = new JObject();
            foreach (FieldInfo field in SerializedState.Fields(obj.GetType()))
            {
                object value = field.GetValue(obj);
                fields[field.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value, serializer);
            }
            return fields.ToString(formatting);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object instance = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, instance);
            return instance;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }

        private sealed class UnityFieldResolver : DefaultContractResolver
        {
            protected override System.Collections.Generic.List<MemberInfo> GetSerializableMembers(Type objectType)
                => SerializedState.Fields(objectType).Cast<MemberInfo>().ToList();

            // An engine object is read field by field even where it is also a collection (Animation).
            protected override JsonContract CreateContract(Type objectType)
                => typeof(Object).IsAssignableFrom(objectType) ? CreateObjectContract(objectType) : base.CreateContract(objectType);

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        private sealed class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType != JsonToken.String)
                {
                    reader.Skip();
                    return null;
                }
                return Resources.Load((string)reader.Value, objectType);
            }

            /// <summary>
            /// Unity writes a field that refers to an engine object as an object holding its
            /// instanceID, not as a name. ReadJson here skips any token that is not a string and
            /// gives null, so such a reference in JSON written by Unity reads back as null.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                => writer.WriteValue(Object.IsNull(value as Object) ? null : ((Object)value).name);
        }
    }
}
