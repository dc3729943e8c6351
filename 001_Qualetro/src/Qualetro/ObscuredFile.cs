using System;
using System.IO;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Files whose bytes are obfuscated with the key of a Settings.
    /// </summary>
    public static class ObscuredFile
    {
        public sealed class Settings
        {
            public readonly byte[] key;

            public Settings(byte[] key)
            {
                this.key = key;
            }
        }

        /// <summary>
        /// Null when the file is missing.
        /// </summary>
        public static byte[] LoadObfuscatedBytesFromPersistentData(string relativePath, Settings settings)
        {
            string path = Path.Combine(Application.persistentDataPath, relativePath);
            return File.Exists(path) ? Obfuscate(File.ReadAllBytes(path), settings) : null;
        }

        /// <summary>
        /// Writes in the background; onDone gets whether the file was written.
        /// </summary>
        public static void SaveToFileAsync(string filepath, byte[] data, bool obfuscate, Action<bool> onDone, Settings settings)
        {
            // The bytes are encoded on the calling thread. Only directory creation and the write
            // run in the pool task, and onDone is then called from that pool thread.
            byte[] bytes = obfuscate ? Obfuscate(data, settings) : data;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filepath));
                    File.WriteAllBytes(filepath, bytes);
                }
                catch (Exception)
                {
                    onDone?.Invoke(false);
                    return;
                }
                onDone?.Invoke(true);
            });
        }

        private static byte[] Obfuscate(byte[] data, Settings settings)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // The key repeats over the data: with a 3-byte key, data byte 4 is XORed with
                // key[1].
                result[i] = (byte)(data[i] ^ settings.key[i % settings.key.Length]);
            }
            return result;
        }
    }
}
