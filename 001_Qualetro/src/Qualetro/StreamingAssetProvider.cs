namespace Qualetro
{
    public sealed class StreamingAssetProviderAos : StreamingAssetProviderImpl
    {
        public override string GetRealPath(string filepath)
        {
            return null;
        }

        public override StreamingAssetProvider.LocationType GetLocations(string path)
        {
            StreamingAssetProvider.LocationType result;
            result = default(StreamingAssetProvider.LocationType);
            return result;
        }

        public override void CreateDirectory(string path)
        {
        }

        public override void RemoveFile(string filepath)
        {
        }

        public override void RemoveFiles(string path)
        {
        }

        public override bool Touch(string filepath, bool clean = false)
        {
            bool result;
            result = default(bool);
            return result;
        }

        public override string ReadText(string filepath, bool clean = false)
        {
            return null;
        }

        public override string WriteText(string filepath, string content)
        {
            return null;
        }

        public override byte[] ReadBytes(string filepath, bool clean = false)
        {
            return null;
        }

        public override string WriteBytes(string filepath, byte[] content)
        {
            return null;
        }
    }

    public sealed class StreamingAssetProvider
    {
        [System.Flags]
        public enum LocationType
        {
            None = 0,
            PersistentData = 1,
            StreamingAssets = 2,
        }

        public static readonly StreamingAssetProviderImpl impl;

        static StreamingAssetProvider()
        {
        }
    }

    public class StreamingAssetProviderImpl
    {
        public virtual string GetRealPath(string filepath)
        {
            return null;
        }

        public virtual bool IsExists(string path)
        {
            bool result;
            result = default(bool);
            return result;
        }

        public virtual StreamingAssetProvider.LocationType GetLocations(string path)
        {
            StreamingAssetProvider.LocationType result;
            result = default(StreamingAssetProvider.LocationType);
            return result;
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

        public virtual bool Touch(string filepath, bool clean = false)
        {
            bool result;
            result = default(bool);
            return result;
        }

        public virtual string ReadText(string filepath, bool clean = false)
        {
            return null;
        }

        public virtual string WriteText(string filepath, string content)
        {
            return null;
        }

        public virtual byte[] ReadBytes(string filepath, bool clean = false)
        {
            return null;
        }

        public virtual string WriteBytes(string filepath, byte[] content)
        {
            return null;
        }

        public virtual string CopyToPersistentAssets(string filepath)
        {
            return null;
        }
    }
}
