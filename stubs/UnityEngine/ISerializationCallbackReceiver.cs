// Stand-in for UnityEngine.ISerializationCallbackReceiver (engine not available outside Unity): the calls an object gets around its serialization.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
