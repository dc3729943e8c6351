/*
 * Gives files shipped in the streaming assets a writable overlay in the persistent data.
 * StreamingAssetProvider picks the implementation once from Application.platform:
 * StreamingAssetProviderAos on Android, StreamingAssetProviderImpl elsewhere. Removals only reach
 * the persistent copy, so after one a read falls back to the shipped version. Touch and
 * CopyToPersistentAssets carry a shipped file over into the persistent data.
 */
using System.IO;
using System.Text;
using UnityEngine;

namespace Qualetro
{
    // On Android the streaming assets lie inside the package, so files are read through a copy in the persistent data.
    public sealed class StreamingAssetProviderAos : StreamingAssetProviderImpl
    {
        public override string GetRealPath(string filepath)
        {
            // Always the persistent path, even before any copy exists; ReadText and ReadBytes call
            // Touch first to make that copy.
            return PersistentAssetProvider.impl.GetRealPath(filepath);
        }

        public override StreamingAssetProvider.LocationType GetLocations(string path)
        {
            return base.GetLocations(path);
        }

        public override void CreateDirectory(string path)
        {
            base.CreateDirectory(path);
        }

        public override void RemoveFile(string filepath)
        {
            base.RemoveFile(filepath);
        }

        public override void RemoveFiles(string path)
        {
            base.RemoveFiles(path);
        }

        public override bool Touch(string filepath, bool clean = false)
        {
            return base.Touch(filepath, clean);
        }

        public override string ReadText(string filepath, bool clean = false)
        {
            // Reads the persistent copy as text directly instead of decoding its bytes as the base
            // class does.
            return Touch(filepath, clean) ? PersistentAssetProvider.impl.ReadText(filepath) : null;
        }

        public override string WriteText(string filepath, string content)
        {
            return base.WriteText(filepath, content);
        }

        public override byte[] ReadBytes(string filepath, bool clean = false)
        {
            return Touch(filepath, clean) ? PersistentAssetProvider.impl.ReadBytes(filepath) : null;
        }

        public override string WriteBytes(string filepath, byte[] content)
        {
            return base.WriteBytes(filepath, content);
        }
    }

    public sealed class StreamingAssetProvider
    {
        [System.Flags]
        public enum LocationType
        {
            /// <summary>
            /// Used as flags, so a value of 3 means the file exists in both places.
            /// </summary>
            None = 0,
            PersistentData = 1,
            StreamingAssets = 2,
        }

        public static readonly StreamingAssetProviderImpl impl;

        static StreamingAssetProvider()
        {
            impl = Application.platform == RuntimePlatform.Android ? new StreamingAssetProviderAos() : new StreamingAssetProviderImpl();
        }
    }

    // A copy in the persistent data wins over the file shipped in the streaming assets; writes go to the persistent data,
    // and clean drops that copy first.
    public class StreamingAssetProviderImpl
    {
        public virtual string GetRealPath(string filepath)
        {
            // A path found in neither place still gives the streaming assets path, so callers get
            // a path even for a missing file.
            return PersistentAssetProvider.impl.IsExists(filepath) ? PersistentAssetProvider.impl.GetRealPath(filepath) : Path.Combine(Application.streamingAssetsPath, filepath);
        }

        public virtual bool IsExists(string path)
        {
            return GetLocations(path) != StreamingAssetProvider.LocationType.None;
        }

        public virtual StreamingAssetProvider.LocationType GetLocations(string path)
        {
            StreamingAssetProvider.LocationType result;
            result = default(StreamingAssetProvider.LocationType);
            // A file present in both places yields PersistentData | StreamingAssets; one in
            // neither yields None, which IsExists reads as false.
            if (PersistentAssetProvider.impl.IsExists(path))
            {
                result |= StreamingAssetProvider.LocationType.PersistentData;
            }
            string streamingPath = Path.Combine(Application.streamingAssetsPath, path);
            if (File.Exists(streamingPath) || Directory.Exists(streamingPath))
            {
                result |= StreamingAssetProvider.LocationType.StreamingAssets;
            }
            return result;
        }

        public virtual void CreateDirectory(string path)
        {
            PersistentAssetProvider.impl.CreateDirectory(path);
        }

        public virtual void RemoveFile(string filepath)
        {
            // Only the persistent copy is deleted, so later reads see the shipped file again.
            PersistentAssetProvider.impl.RemoveFile(filepath);
        }

        public virtual void RemoveFiles(string path)
        {
            PersistentAssetProvider.impl.RemoveFiles(path);
        }

        // Makes sure a copy lies in the persistent data.
        public virtual bool Touch(string filepath, bool clean = false)
        {
            bool result;
            if (clean)
            {
                // The copy is dropped first so the shipped file is copied over afresh.
                RemoveFile(filepath);
            }
            if (!PersistentAssetProvider.impl.IsExists(filepath))
            {
                CopyToPersistentAssets(filepath);
            }
            // Rechecked after copying: false when the file exists in neither place.
            result = PersistentAssetProvider.impl.IsExists(filepath);
            return result;
        }

        public virtual string ReadText(string filepath, bool clean = false)
        {
            // Decoded as UTF-8 from the bytes; null when no file is found.
            byte[] bytes = ReadBytes(filepath, clean);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public virtual string WriteText(string filepath, string content)
        {
            return PersistentAssetProvider.impl.WriteText(filepath, content);
        }

        public virtual byte[] ReadBytes(string filepath, bool clean = false)
        {
            if (clean)
            {
                // Unlike Touch, clean here copies nothing over, so the read then falls back to the
                // shipped file.
                RemoveFile(filepath);
            }
            string realPath = GetRealPath(filepath);
            return File.Exists(realPath) ? File.ReadAllBytes(realPath) : null;
        }

        public virtual string WriteBytes(string filepath, byte[] content)
        {
            return PersistentAssetProvider.impl.WriteBytes(filepath, content);
        }

        public virtual string CopyToPersistentAssets(string filepath)
        {
            // Returns the persistent path written, or null without writing when the shipped file
            // is missing; an existing copy is overwritten.
            string streamingPath = Path.Combine(Application.streamingAssetsPath, filepath);
            return File.Exists(streamingPath) ? PersistentAssetProvider.impl.WriteBytes(filepath, File.ReadAllBytes(streamingPath)) : null;
        }
    }
}
