// Stand-in for UnityEngine.Texture2D (engine not available outside Unity): an image's size and its encoded bytes; LoadImage reads the size from a PNG or JPEG header, EncodeToPNG gives the bytes back.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private byte[] encoded;

        private Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Reads only the width and height from a PNG or JPEG header and keeps a copy of the bytes;
        /// unlike Unity, no pixels are decoded. Data that is neither gives an 8x8 texture and
        /// false, as in Unity.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data != null && (ReadPngSize(data, out int w, out int h) || ReadJpegSize(data, out w, out h)))
            {
                width = w;
                height = h;
                encoded = (byte[])data.Clone();
                return true;
            }
            width = 8;
            height = 8;
            encoded = null;
            return false;
        }

        /// <summary>
        /// Unity encodes the texture's current pixels. Here a loaded PNG comes back byte for byte.
        /// A loaded JPEG or a texture made by size alone gives a blank, fully transparent 8-bit
        /// RGBA PNG of that size, at least 1x1; a 2x1 texture writes one all-zero row of 1 + 2*4 =
        /// 9 bytes.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            if (encoded != null && ReadPngSize(encoded, out _, out _))
            {
                return (byte[])encoded.Clone();
            }
            return BlankPng(Math.Max(1, width), Math.Max(1, height));
        }

        private static bool ReadPngSize(byte[] data, out int w, out int h)
        {
            w = h = 0;
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data.Length < 24 || data[12] != 'I' || data[13] != 'H' || data[14] != 'D' || data[15] != 'R')
            {
                return false;
            }
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            w = BigEndian(data, 16, 4);
            h = BigEndian(data, 20, 4);
            return w > 0 && h > 0;
        }

        private static bool ReadJpegSize(byte[] data, out int w, out int h)
        {
            w = h = 0;
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 4 <= data.Length)
            {
                if (data[i] != 0xFF)
                {
                    return false;
                }
                byte marker = data[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                {
                    i += 2;
                    continue;
                }
                int length = BigEndian(data, i + 2, 2);
                bool frame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (frame)
                {
                    if (i + 9 > data.Length)
                    {
                        return false;
                    }
                    h = BigEndian(data, i + 5, 2);
                    w = BigEndian(data, i + 7, 2);
                    return w > 0 && h > 0;
                }
                if (marker == 0xD9 || marker == 0xDA)
                {
                    return false;
                }
                i += 2 + length;
            }
            return false;
        }

        private static int BigEndian(byte[] data, int offset, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | data[offset + i];
            }
            return value;
        }

        private static byte[] BlankPng(int w, int h)
        {
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, w);
            WriteBigEndian(header, 4, h);
            header[8] = 8;
            header[9] = 6;
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + w * 4];
                for (int y = 0; y < h; y++)
                {
                    zlib.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", pixels.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            byte[] chunk = new byte[12 + data.Length];
            WriteBigEndian(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, (int)Crc32(chunk, 4, 4 + data.Length));
            png.Write(chunk, 0, chunk.Length);
        }

        private static void WriteBigEndian(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
