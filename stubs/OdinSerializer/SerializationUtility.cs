// Stand-in for OdinSerializer's SerializationUtility (not on NuGet): values to bytes and back, handing the work to MessagePack.
using MessagePack;
using MessagePack.Resolvers;

namespace OdinSerializer
{
    public static class SerializationUtility
    {
        private static readonly MessagePackSerializerOptions Options = ContractlessStandardResolver.Options;

        public static byte[] SerializeValue<T>(T value, DataFormat format) => MessagePackSerializer.Serialize(value, Options);

        public static T DeserializeValue<T>(byte[] bytes, DataFormat format) => MessagePackSerializer.Deserialize<T>(bytes, Options);
    }
}
