/*
 * Reads, writes and removes files under Application.persistentDataPath, taking paths relative to
 * it. PersistentAssetProvider builds one PersistentAssetProviderStroage in its static constructor
 * and exposes it as impl, typed as the base class. Reads give null for a missing file instead of
 * throwing. Writes create the parent folders first and return the full path written.
 */
using System.IO;
using UnityEngine;

namespace Qualetro
{
    public sealed class PersistentAssetProviderStroage : PersistentAssetProviderImpl
    {
        public override string GetRealPath(string filepath)
        {
            // Path.Combine returns filepath as it stands when it is rooted, so an absolute path
            // bypasses the persistent folder.
            return Path.Combine(Application.persistentDataPath, filepath);
        }

        public override bool IsExists(string path)
        {
            string realPath = GetRealPath(path);
            // True for a folder as well as for a file.
            return File.Exists(realPath) || Directory.Exists(realPath);
        }

        public override void CreateDirectory(string path)
        {
            Directory.CreateDirectory(GetRealPath(path));
        }

        public override void RemoveFile(string filepath)
        {
            string realPath = GetRealPath(filepath);
            // Missing files are skipped, so removing twice does not throw.
            if (File.Exists(realPath))
            {
                File.Delete(realPath);
            }
        }

        public override void RemoveFiles(string path)
        {
            string realPath = GetRealPath(path);
            if (Directory.Exists(realPath))
            {
                // Recursive: the folder goes together with everything it contains.
                Directory.Delete(realPath, true);
            }
        }

        public override string ReadText(string filepath)
        {
            string realPath = GetRealPath(filepath);
            return File.Exists(realPath) ? File.ReadAllText(realPath) : null;
        }

        public override string WriteText(string filepath, string content)
        {
            string realPath = GetRealPath(filepath);
            // Without this, writing into a folder not made yet would throw; an existing file is
            // overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(realPath));
            File.WriteAllText(realPath, content);
            return realPath;
        }

        public override byte[] ReadBytes(string filepath)
        {
            string realPath = GetRealPath(filepath);
            return File.Exists(realPath) ? File.ReadAllBytes(realPath) : null;
        }

        public override string WriteBytes(string filepath, byte[] content)
        {
            string realPath = GetRealPath(filepath);
            Directory.CreateDirectory(Path.GetDirectoryName(realPath));
            File.WriteAllBytes(realPath, content);
            return realPath;
        }

        /// <summary>
        /// Copies into Application.streamingAssetsPath at the same relative path, overwriting any
        /// file there, and gives the destination path, or null when no persistent file exists.
        /// </summary>
        public override string CopyToStreamingAssets(string filepath)
        {
            string realPath = GetRealPath(filepath);
            if (!File.Exists(realPath))
            {
                return null;
            }
            string destPath = Path.Combine(Application.streamingAssetsPath, filepath);
            Directory.CreateDirectory(Path.GetDirectoryName(destPath));
            File.Copy(realPath, destPath, true);
            return destPath;
        }
    }

    public sealed class PersistentAssetProvider
    {
        /// <summary>
        /// Set once by the static constructor and never reassigned.
        /// </summary>
        public static readonly PersistentAssetProviderImpl impl;

        static PersistentAssetProvider()
        {
            impl = new PersistentAssetProviderStroage();
        }
    }

    /// <summary>
    /// Default behaviour for every operation is to do nothing and return null or false;
    /// PersistentAssetProviderStroage overrides each of them.
    /// </summary>
    public class PersistentAssetProviderImpl
    {
        public virtual string GetRealPath(string filepath)
        {
            return null;
        }

        public virtual bool IsExists(string path)
        {
            return false;
        }

        public virtual void CreateDirectory(string path)
        {
        }

        public virtual void RemoveFile(string filepath)
        {
        }

        public virtual void RemoveFiles(string path)
        {
        }

        public virtual string ReadText(string filepath)
        {
            return null;
        }

        public virtual string WriteText(string filepath, string content)
        {
            return null;
        }

        public virtual byte[] ReadBytes(string filepath)
        {
            return null;
        }

        public virtual string WriteBytes(string filepath, byte[] content)
        {
            return null;
        }

        public virtual string CopyToStreamingAssets(string filepath)
        {
            return null;
        }
    }
}
