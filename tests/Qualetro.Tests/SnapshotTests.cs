/*
 * Checks DataSnapshot, which captures PlayerPrefs entries and save files as text, compares them
 * with the current values and writes them back. The tests take a snapshot from prefs, parse it
 * from its encrypted and plain forms, detect changed keys, apply it, compare a file entry, and
 * refuse malformed text and keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Item = Qualetro.DataSnapshot.Item;
using ValueType = Qualetro.DataSnapshot.ValueType;

namespace Qualetro.Tests
{
    public class SnapshotTests : EngineTest
    {
        /// <summary>
        /// One key of each value type; CheckChangedValues reports changed keys in this list's
        /// order.
        /// </summary>
        private static readonly List<Item> Items = new List<Item>
        {
            new Item { key = "coins", type = ValueType.Int }, new Item { key = "volume", type = ValueType.Float },
            new Item { key = "sound", type = ValueType.Bool }, new Item { key = "name", type = ValueType.String },
            new Item { key = "levels", type = ValueType.IntArray }, new Item { key = "scores", type = ValueType.FloatArray },
            new Item { key = "flags", type = ValueType.BoolArray }, new Item { key = "names", type = ValueType.StringArray },
        };

        private static void SetLocalPrefs()
        {
            PlayerPrefs.SetInt("coins", 120);
            PlayerPrefs.SetFloat("volume", 0.5f);
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetString("name", "Ann");
            // Arrays are stored as one string joined by '|'; "a|b : c|" stands for three items,
            // the last of them empty.
            PlayerPrefs.SetString("levels", "3|0|7");
            PlayerPrefs.SetString("scores", "1.5|2");
            PlayerPrefs.SetString("flags", "True|False");
            PlayerPrefs.SetString("names", "a|b : c|");
        }

        private static string Snapshot()
        {
            var snap = new DataSnapshot { revision = 3, timestamp = 1700000000 };
            // Without a value each setter reads the current pref and returns false, because the
            // stored value then equals the pref.
            Assert.False(snap.SetInt("coins"));
            snap.SetFloat("volume");
            snap.SetBool("sound");
            snap.SetString("name");
            Assert.False(snap.SetIntArray("levels"));
            Assert.False(snap.SetFloatArray("scores"));
            Assert.False(snap.SetBoolArray("flags"));
            Assert.False(snap.SetStringArray("names"));
            return snap.ToString();
        }

        [Fact]
        public void SnapshotRestoresThePrefsItWasTakenFrom()
        {
            SetLocalPrefs();
            string text = Snapshot();
            Assert.DoesNotContain("Ann", text);

            var cloud = new DataSnapshot();
            // Parse accepts the output of EncryptValue here and the unencrypted ToString text in
            // the last test.
            Assert.True(cloud.Parse(FirebaseConstant.TPSCG.EncryptValue(text)));
            Assert.Equal(3, cloud.revision);
            Assert.Equal(1700000000, cloud.timestamp);
            Assert.Equal(new[] { 3, 0, 7 }, cloud.GetIntArray("levels"));
            Assert.Equal(new[] { "a", "b : c", "" }, cloud.GetStringArray("names"));
            Assert.Equal(new[] { 1.5f, 2f }, cloud.GetFloatArray("scores"));
            Assert.Equal(new[] { true, false }, cloud.GetBoolArray("flags"));
            Assert.Empty(cloud.CheckChangedValues(Items));

            PlayerPrefs.SetInt("coins", 5);
            PlayerPrefs.SetString("levels", "3|0");
            PlayerPrefs.SetString("names", "a|b");
            PlayerPrefs.DeleteKey("sound");
            // volume, name, scores and flags keep their values and are not reported; a deleted key
            // counts as changed.
            Assert.Equal(new List<string> { "coins", "sound", "levels", "names" }, cloud.CheckChangedValues(Items));

            // Apply writes the stored values back, so nothing differs afterwards and the deleted
            // sound key returns as 1.
            cloud.Apply();
            Assert.Empty(cloud.CheckChangedValues(Items));
            Assert.Equal(120, PlayerPrefs.GetInt("coins"));
            Assert.Equal("3|0|7", PlayerPrefs.GetString("levels"));
            Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        }

        [Fact]
        public void SetterTellsWhetherTheValueDiffersFromPrefs()
        {
            PlayerPrefs.SetInt("coins", 120);
            PlayerPrefs.SetString("levels", "3|0|7");
            var snap = new DataSnapshot();

            Assert.False(snap.SetInt("coins", 120));
            // A setter returns true when its value differs from the pref, and the snapshot then
            // holds the new value.
            Assert.True(snap.SetInt("coins", 121));
            Assert.Equal(121, snap.GetInt("coins"));
            Assert.True(snap.SetIntArray("levels", new[] { 3, 0 }));
            Assert.True(snap.SetIntArray("levels", new[] { 3, 0, 7, 256 }));
            Assert.Equal(new[] { 3, 0, 7, 256 }, snap.GetIntArray("levels"));
            // A key with no pref at all also counts as different.
            Assert.True(snap.SetStringArray("names", new[] { "x", "" }));
            Assert.Equal(new[] { "x", "" }, snap.GetStringArray("names"));
        }

        [Fact]
        public void AFileEntryIsComparedWithTheFileAndAppliedBackToIt()
        {
            var file = new List<Item> { new Item { key = "save.dat", type = ValueType.File } };
            string path = System.IO.Path.Combine(Application.persistentDataPath, "save.dat");
            string Read()
            {
                try
                {
                    // Reads the obscured save back; any failure, such as a missing file, yields
                    // null.
                    return OdinSerializer.SerializationUtility.DeserializeValue<string>(ObscuredFile.LoadObfuscatedBytesFromPersistentData("save.dat", DataSerializer.Config), OdinSerializer.DataFormat.Binary);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            void Write(string text)
            {
                // The save runs asynchronously, so the helper spins up to five seconds until the
                // file reads back as written.
                ObscuredFile.SaveToFileAsync(path, OdinSerializer.SerializationUtility.SerializeValue(text, OdinSerializer.DataFormat.Binary), true, null, DataSerializer.Config);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => Read() == text, 5000));
            }

            Write("level 3");
            var snap = new DataSnapshot();
            Assert.False(snap.SetFileContents("save.dat"));
            Write("level 1");
            // The snapshot still holds "level 3", so the rewritten file is reported as changed.
            Assert.Equal(new List<string> { "save.dat" }, snap.CheckChangedValues(file));

            snap.Apply();
            // Apply also writes the file asynchronously, so this waits for the old contents to
            // return.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => Read() == "level 3", 5000));
            Assert.Empty(snap.CheckChangedValues(file));
        }

        [Fact]
        public void BadSnapshotTextAndKeysAreRefused()
        {
            SetLocalPrefs();
            string text = Snapshot();
            var cloud = new DataSnapshot();

            Assert.False(cloud.Parse("no separator here"));
            // A failed parse leaves the snapshot empty.
            Assert.True(cloud.isEmpty);
            Assert.Throws<KeyNotFoundException>(() => cloud.Parse("coins : 5"));
            string damaged = FirebaseConstant.TPSCG.EncryptValue(text);
            // Cutting five characters off the encrypted text makes Parse throw rather than return
            // false.
            Assert.ThrowsAny<Exception>(() => cloud.Parse(damaged.Substring(0, damaged.Length - 5)));

            Assert.True(cloud.Parse(text));
            Assert.Throws<KeyNotFoundException>(() => cloud.GetInt("missing"));
            // name holds "Ann", so reading it as an int throws FormatException.
            Assert.Throws<FormatException>(() => cloud.GetInt("name"));
        }
    }
}
