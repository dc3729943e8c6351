/*
 * Checks ConvertUtil's hashing, encryption and encoding helpers against known results and round
 * trips, and that decryption throws on a wrong key, cut text or text that is not base64.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Qualetro.Tests
{
    public class CryptoTests
    {
        /// <summary>
        /// A 32-byte key and a 16-byte iv, shared by both tests.
        /// </summary>
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("0123456789abcdef0123456789abcdef");
        private static readonly byte[] Iv = Encoding.UTF8.GetBytes("fedcba9876543210");

        [Fact]
        public void ConvertUtilHashesEncryptsAndEncodes()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ConvertUtil.MD5("abc"));
            // MD5Sum joins the digest bytes as decimal numbers with no separator: 0x90, 0x01,
            // 0x50, 0x98 give 144, 1, 80, 152, the start of the expected string.
            Assert.Equal("14418015260210791762141506312540225127114", ConvertUtil.MD5Sum("abc"));
            // MD5HashToInt is the first four digest bytes read as an Int32 in BitConverter's byte
            // order.
            Assert.Equal(BitConverter.ToInt32(Convert.FromHexString("90015098"), 0), ConvertUtil.MD5HashToInt("abc"));

            string text = "Score 100 — ünïcode 😀";
            string secret = ConvertUtil.Encrypt(text, Key, Iv);
            // The same key and iv give the same text each time, and by default the output holds
            // none of +, / or =; passing false gives another form that still round-trips.
            Assert.Equal(secret, ConvertUtil.Encrypt(text, Key, Iv));
            Assert.DoesNotMatch("[+/=]", secret);
            Assert.Equal(text, ConvertUtil.Decrypt(secret, Key, Iv));
            Assert.Equal(text, ConvertUtil.Decrypt(ConvertUtil.Encrypt(text, Key, Iv, false), Key, Iv, false));

            // Without an iv each text gets its own random one and still reads back.
            string data = ConvertUtil.EncryptData(text);
            Assert.NotEqual(data, ConvertUtil.EncryptData(text));
            Assert.Equal(text, ConvertUtil.DecryptData(data));

            // "??>" is the bytes 3F 3F 3E, standard base64 "Pz8+", web-safe "Pz8-"; "??>?" gives
            // "Pz8+Pw==", which loses its padding to become "Pz8-Pw".
            Assert.Equal("Pz8-", ConvertUtil.StringToWebSafeBase64("??>"));
            Assert.Equal("Pz8-Pw", ConvertUtil.StringToBase64("??>?"));
            Assert.Equal("??>?", ConvertUtil.Base64ToString("Pz8-Pw"));
            // JsonToBase64 produces standard base64 that Convert.FromBase64String reads.
            Assert.Equal("{\"a\":1}", Encoding.UTF8.GetString(Convert.FromBase64String(
                ConvertUtil.JsonToBase64(new Dictionary<string, object> { { "a", 1 } }))));

            // CreateNick keeps the last three digits, zero-padding short input: "12345" gives 345,
            // "7" gives 007; the speed converters scale by 3.6.
            Assert.Equal("Player345", ConvertUtil.CreateNick("12345"));
            Assert.Equal("Player007", ConvertUtil.CreateNick("7"));
            Assert.Equal(10f, ConvertUtil.ConvertSpeedH2M(36f));
            Assert.Equal(36f, ConvertUtil.ConvertSpeedM2H(10f));
        }

        [Fact]
        public void DecryptRefusesWrongKeyAndDamagedText()
        {
            string secret = ConvertUtil.Encrypt("coins=500", Key, Iv);
            byte[] otherKey = (byte[])Key.Clone();
            // Flipping one bit of the first key byte is enough to make decryption throw.
            otherKey[0] ^= 1;

            Assert.Throws<CryptographicException>(() => ConvertUtil.Decrypt(secret, otherKey, Iv));
            // Dropping the last four characters also throws, while text that is not base64 fails
            // earlier with a FormatException.
            Assert.Throws<CryptographicException>(() => ConvertUtil.Decrypt(secret.Substring(0, secret.Length - 4), Key, Iv));
            Assert.Throws<FormatException>(() => ConvertUtil.Decrypt("not*base64", Key, Iv));
        }
    }
}
