/*
 * Writes a prefab description into a fresh folder under Resources, then checks that
 * ResourceAssetProvider loads it and instantiates it under a parent only when given that folder's
 * path, and returns null for unknown names.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ResourceProviderTests : EngineTest
    {
        [Fact]
        public void PrefabsLoadAndInstantiateByNameAndPath()
        {
            // A new GUID per run keeps the folder unique; finally deletes it even when an assert
            // fails.
            string path = "t" + Guid.NewGuid().ToString("N");
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Jingle.prefab.json"), "{\"name\":\"Jingle\",\"components\":[{\"type\":\"AudioSource\"}]}");
            try
            {
                var parent = new GameObject("Parent").transform;
                GameObject prefab = ResourceAssetProvider.Load<GameObject>("Jingle", path);

                GameObject jingle = ResourceAssetProvider.CreateGameObject(parent, "Jingle", path);
                Assert.NotSame(prefab, jingle);
                Assert.Same(parent, jingle.transform.parent);
                Assert.NotNull(ResourceAssetProvider.CreateAudioSource(parent, "Jingle", path));
                // The game object and the audio source each add one child under the parent.
                Assert.Equal(2, parent.childCount);

                // Without the folder path the same name is not found.
                Assert.Null(ResourceAssetProvider.Load<GameObject>("Jingle"));
                Assert.Null(ResourceAssetProvider.CreateGameObject(parent, "Missing", path));
                Assert.Null(ResourceAssetProvider.CreateAudioSource(parent, "Missing", path));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
