namespace Qualetro
{
    public sealed class PersistentAssetProviderStroage : PersistentAssetProviderImpl
    {
        public override string GetRealPath(string filepath)
        {
            return null;
        }

        public override bool IsExists(string path)
        {
            bool result;
            result = default(bool);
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

        public override string ReadText(string filepath)
        {
            return null;
        }

        public override string WriteText(string filepath, string content)
        {
            return null;
        }

        public override byte[] ReadBytes(string filepath)
        {
            return null;
        }

        public override string WriteBytes(string filepath, byte[] content)
        {
            return null;
        }

        public override string CopyToStreamingAssets(string filepath)
        {
            return null;
        }
    }

    public sealed class PersistentAssetProvider
    {
        public static readonly PersistentAssetProviderImpl impl;

        static PersistentAssetProvider()
        {
        }
    }

    public class PersistentAssetProviderImpl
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
