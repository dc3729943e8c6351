namespace Qualetro
{
    public class ResourceAssetProviderEmbed : Qualetro.IResourceAssetProviderImpl
    {
        public T Load<T>(string name) where T : UnityEngine.Object
        {
            return null;
        }

        public T Load<T>(string name, string path) where T : UnityEngine.Object
        {
            return null;
        }
    }

    public sealed class ResourceAssetProvider
    {
        private static readonly Qualetro.IResourceAssetProviderImpl impl;

        static ResourceAssetProvider()
        {
        }

        public static T Load<T>(string name) where T : UnityEngine.Object
        {
            return null;
        }

        public static T Load<T>(string name, string path) where T : UnityEngine.Object
        {
            return null;
        }

        public static UnityEngine.GameObject CreateGameObject(string name)
        {
            return null;
        }

        public static UnityEngine.GameObject CreateGameObject(UnityEngine.Transform parent, string name)
        {
            return null;
        }

        public static UnityEngine.GameObject CreateGameObject(UnityEngine.Transform parent, string name, string path)
        {
            return null;
        }

        public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject prefab)
        {
            return null;
        }

        public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject prefab, UnityEngine.Transform parent)
        {
            return null;
        }

        public static UnityEngine.AudioSource CreateAudioSource(UnityEngine.Transform parent, string name, string path)
        {
            return null;
        }

        public static void SetTexture(UITexture uiTexture, string name)
        {
        }

        public static void SetTexture(UITexture uiTexture, string name, string path)
        {
        }
    }
}
