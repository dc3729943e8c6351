/*
 * Loads assets from Unity's Resources folders by name, optionally under a subfolder, and builds on
 * that to instantiate prefabs, fetch their AudioSource and set UI textures. ResourceAssetProvider
 * forwards every load to one ResourceAssetProviderEmbed created in its static constructor, so the
 * other helpers all end in Resources.Load.
 */
namespace Qualetro
{
    public class ResourceAssetProviderEmbed : Qualetro.IResourceAssetProviderImpl
    {
        public T Load<T>(string name) where T : UnityEngine.Object
        {
            return UnityEngine.Resources.Load<T>(name);
        }

        public T Load<T>(string name, string path) where T : UnityEngine.Object
        {
            // An empty or null path loads name directly; name "Coin" with path "Prefabs/UI" loads
            // "Prefabs/UI/Coin".
            return UnityEngine.Resources.Load<T>(string.IsNullOrEmpty(path) ? name : path + "/" + name);
        }
    }

    public sealed class ResourceAssetProvider
    {
        private static readonly Qualetro.IResourceAssetProviderImpl impl;

        static ResourceAssetProvider()
        {
            impl = new ResourceAssetProviderEmbed();
        }

        public static T Load<T>(string name) where T : UnityEngine.Object
        {
            return impl.Load<T>(name);
        }

        public static T Load<T>(string name, string path) where T : UnityEngine.Object
        {
            return impl.Load<T>(name, path);
        }

        // Each CreateGameObject gives null when no prefab has that name.
        public static UnityEngine.GameObject CreateGameObject(string name)
        {
            return CreateGameObject(null, name, null);
        }

        public static UnityEngine.GameObject CreateGameObject(UnityEngine.Transform parent, string name)
        {
            return CreateGameObject(parent, name, null);
        }

        public static UnityEngine.GameObject CreateGameObject(UnityEngine.Transform parent, string name, string path)
        {
            UnityEngine.GameObject prefab = Load<UnityEngine.GameObject>(name, path);
            return prefab == null ? null : Instantiate(prefab, parent);
        }

        public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject prefab)
        {
            return Instantiate(prefab, null);
        }

        public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject prefab, UnityEngine.Transform parent)
        {
            // A null parent leaves the copy at the scene root.
            return UnityEngine.Object.Instantiate(prefab, parent);
        }

        public static UnityEngine.AudioSource CreateAudioSource(UnityEngine.Transform parent, string name, string path)
        {
            UnityEngine.GameObject go = CreateGameObject(parent, name, path);
            // Also null when the prefab has no AudioSource, since GetComponent then returns null;
            // the created object stays in the scene either way.
            return go == null ? null : go.GetComponent<UnityEngine.AudioSource>();
        }

        public static void SetTexture(UITexture uiTexture, string name)
        {
            SetTexture(uiTexture, name, null);
        }

        public static void SetTexture(UITexture uiTexture, string name, string path)
        {
            // A name that fails to load sets the texture to null rather than leaving the old one
            // in place.
            uiTexture.mainTexture = Load<UnityEngine.Texture>(name, path);
        }
    }
}
