/*
 * Exercises the persistent and streaming file providers in a directory under DataPath that is
 * unique to each test. The persistent test writes, reads, locates and removes files through
 * PersistentAssetProvider.impl. The streaming test creates a shipped file by copying a persistent
 * file to streaming assets and then deleting the persistent original, so only the streaming copy
 * exists when its loop starts. It then runs the same checks against the registered streaming
 * provider and against a plain StreamingAssetProviderImpl.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;
using LocationType = Qualetro.StreamingAssetProvider.LocationType;

namespace Qualetro.Tests
{
    public class FileProviderTests : EngineTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own directory name:
        /// "t" followed by 32 hex digits.
        /// </summary>
        private readonly string dir = "t" + Guid.NewGuid().ToString("N");

        [Fact]
        public void PersistentFilesAreWrittenReadAndRemoved()
        {
            PersistentAssetProviderImpl files = PersistentAssetProvider.impl;
            string file = dir + "/save.txt";

            // WriteText returns the full path it wrote, which is the relative name joined onto
            // DataPath.
            Assert.Equal(Path.Combine(DataPath, file), files.WriteText(file, "level 3"));
            Assert.True(files.IsExists(file));
            Assert.Equal("level 3", files.ReadText(file));
            files.WriteBytes(file, new byte[] { 0, 255 });
            Assert.Equal(new byte[] { 0, 255 }, files.ReadBytes(file));

            // After removal, both read methods return null instead of throwing.
            files.RemoveFile(file);
            Assert.False(files.IsExists(file));
            Assert.Null(files.ReadText(file));
            Assert.Null(files.ReadBytes(file));
            files.CreateDirectory(dir + "/sub");
            Assert.True(files.IsExists(dir + "/sub"));
            // RemoveFiles is given the directory, so the sub directory created above is removed
            // with it.
            files.RemoveFiles(dir);
            Assert.False(files.IsExists(dir));
        }

        [Fact]
        public void StreamingFilesReadThroughTheirPersistentCopy()
        {
            string file = dir + "/table.txt";
            PersistentAssetProvider.impl.WriteText(file, "shipped");
            // shipped is the path of the streaming copy; the finally block deletes that copy's
            // directory.
            string shipped = PersistentAssetProvider.impl.CopyToStreamingAssets(file);
            PersistentAssetProvider.impl.RemoveFile(file);
            try
            {
                Assert.IsType<StreamingAssetProviderAos>(StreamingAssetProvider.impl);
                foreach (StreamingAssetProviderImpl files in new[] { StreamingAssetProvider.impl, new StreamingAssetProviderImpl() })
                {
                    Assert.Equal(LocationType.StreamingAssets, files.GetLocations(file));
                    Assert.Equal("shipped", files.ReadText(file));
                    // A write always goes to persistent data. Afterwards the file is in both
                    // locations, plain reads return the persistent copy, and ReadText with true
                    // returns the streaming one.
                    Assert.Equal(Path.Combine(DataPath, file), files.WriteText(file, "changed"));
                    Assert.Equal(LocationType.PersistentData | LocationType.StreamingAssets, files.GetLocations(file));
                    Assert.Equal("changed", Encoding.UTF8.GetString(files.ReadBytes(file)));
                    Assert.Equal("shipped", files.ReadText(file, true));
                    // Removing deletes only the persistent copy, so the file still exists through
                    // streaming assets. This also puts the file back in the state the second loop
                    // pass starts from.
                    files.RemoveFile(file);
                    Assert.True(files.IsExists(file));

                    // A name found in neither location gives None, false from Touch, and null from
                    // both the read and the copy.
                    Assert.Equal(LocationType.None, files.GetLocations(dir + "/none.txt"));
                    Assert.False(files.Touch(dir + "/none.txt"));
                    Assert.Null(files.ReadText(dir + "/none.txt"));
                    Assert.Null(files.CopyToPersistentAssets(dir + "/none.txt"));
                }
                Assert.Equal(Path.Combine(DataPath, file), StreamingAssetProvider.impl.CopyToPersistentAssets(file));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(shipped), true);
            }
        }
    }
}
