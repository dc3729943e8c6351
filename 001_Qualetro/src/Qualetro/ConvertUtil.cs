/*
 * Converts speeds between two units, builds nickname strings, hashes text with MD5 into hex,
 * decimal-digit or integer forms, and encrypts or decrypts text with AES in CBC mode. Encrypt
 * turns the cipher bytes from EncryptAES into base64 and, by default, into the web-safe form made
 * by Base64ToWebSafeBase64. Decrypt undoes this through Base64ToBytes, which rebuilds the stripped
 * padding, and then DecryptAES. Both sides must agree on the key, the iv (or both pass null so the
 * iv travels in the first 16 bytes) and the safeBase64 flag. EncryptData and DecryptData fix the
 * key to the class key.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
    public sealed partial class ConvertUtil
    {
        /// <summary>
        /// The UTF-8 bytes of the string are used as the raw AES key, so their count must be a
        /// legal AES key size (16, 24 or 32) or setting Key in CreateAES throws; the IV below must
        /// come to 16 bytes to match the 128-bit block.
        /// </summary>
        public static readonly byte[] QUALETRO_AES_KEY = Encoding.UTF8.GetBytes( "AES_KEY_PLACEHOLDER_32_BYTES____" );
        public static readonly byte[] QUALETRO_AES_IV = Encoding.UTF8.GetBytes( "AES_IV_PLACEHLDR" );
        
        /// <summary>
        /// Divides by 3.6, the km/h to m/s factor, so 36 gives 10.
        /// </summary>
        public static float ConvertSpeedH2M( float kmsSpeed )
        {
            return kmsSpeed / 3.6f;
        }

        /// <summary>
        /// Inverse of ConvertSpeedH2M: 10 gives 36.
        /// </summary>
        public static float ConvertSpeedM2H( float blockSpeed )
        {
            return blockSpeed * 3.6f;
        }

        public static string CreateNick( string pid )
        {
            // Pads with leading zeros to at least three characters, then keeps the last three, so
            // "7" gives prefix + "007" and "12345" gives prefix + "345"; a null pid throws.
            var digits = pid.PadLeft(3, '0');
            var length = digits.Length;
            var copyStart = length - 3;

            return EntityConst.NICK_NAME_PREFIX + digits.Substring( copyStart );
        }	
        
        /// <summary>
        /// Source of the random iv that EncryptAES makes when none is passed.
        /// </summary>
        private static RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider();
        /// <summary>
        /// One MD5 instance reused by every call of MD5(Stream).
        /// </summary>
        private static MD5 md5 = System.Security.Cryptography.MD5.Create();
        /// <summary>
        /// Hashes the stream from its current position to the end and writes each of the 16 hash
        /// bytes as two lowercase hex digits, giving 32 characters; byte 0x0A becomes "0a".
        /// </summary>
        public static string MD5( System.IO.Stream data )
        {
            var hash = md5.ComputeHash( data );

            StringBuilder builder = new StringBuilder();
            for ( int i = 0; i < hash.Length; i++ )
            {
                builder.Append( hash[i].ToString( "x2" ) );
            }
            return builder.ToString();
        }

        public static string MD5( string data )
        {
            return MD5( new System.IO.MemoryStream( Encoding.UTF8.GetBytes( data ) ) );
        }

        /// <summary>
        /// Reads the hex hash back in pairs and appends each byte as a decimal number with no
        /// separator, so the pairs "0a" and "ff" give "10255"; the result is 16 to 48 digits long,
        /// and different hashes can give the same string.
        /// </summary>
        public static string MD5Sum( string data )
        {
            var result = MD5( data );

            StringBuilder builder = new StringBuilder();
            for ( int i = 0; i < result.Length; i += 2 )
            {
                var ch = result.Substring( i, 2 );
                var byteValue = Convert.ToInt32( ch, 16 );
                builder.Append( byteValue );
            }

            return builder.ToString();
        }

        /// <summary>
        /// Takes the first four hash bytes as an int in the platform's byte order, so the result
        /// can be negative; a fresh MD5 instance is made and disposed on each call.
        /// </summary>
        public static int MD5HashToInt( string input )
        {
            using ( var md5 = System.Security.Cryptography.MD5.Create() )
            {
                return BitConverter.ToInt32( md5.ComputeHash( UTF8Encoding.Default.GetBytes( input ) ), 0 );
            }
        }

        /// <summary>
        /// Builds a CBC cipher with PKCS7 padding; the caller owns it and must dispose it, as
        /// EncryptAES and DecryptAES do with using.
        /// </summary>
        private static RijndaelManaged CreateAES( Byte[] key, Byte[] iv )
        {
            var aesAlg = new RijndaelManaged();
            aesAlg.Mode = CipherMode.CBC;
            aesAlg.Key = key;
            aesAlg.IV = iv;
            aesAlg.Padding = PaddingMode.PKCS7;

            return aesAlg;
        }

        // Without an iv a random one is made and put before the cipher bytes.
        public static byte[] EncryptAES( string data, byte[] key, byte[] iv )
        {
            byte[] head = new byte[0];
            if ( iv == null )
            {
                iv = new byte[16];
                RNG.GetBytes( iv );
                head = iv;
            }
            using ( var aes = CreateAES( key, iv ) )
            using ( var encryptor = aes.CreateEncryptor() )
            {
                byte[] bytes = Encoding.UTF8.GetBytes( data );
                // PKCS7 always adds 1 to 16 bytes, so 5 input bytes give 16 cipher bytes and 16
                // give 32; with a random iv the result is 16 bytes longer still.
                byte[] cipher = encryptor.TransformFinalBlock( bytes, 0, bytes.Length );
                byte[] result = new byte[head.Length + cipher.Length];
                Buffer.BlockCopy( head, 0, result, 0, head.Length );
                Buffer.BlockCopy( cipher, 0, result, head.Length, cipher.Length );
                return result;
            }
        }

        /// <summary>
        /// Mirrors EncryptAES: with a null iv the first 16 bytes of data are taken as the iv and
        /// skipped, so data must hold at least 16 bytes; a wrong key or iv makes the padding check
        /// throw a CryptographicException or returns wrong bytes.
        /// </summary>
        public static byte[] DecryptAES( byte[] data, byte[] key, byte[] iv )
        {
            int offset = 0;
            if ( iv == null )
            {
                iv = new byte[16];
                Buffer.BlockCopy( data, 0, iv, 0, iv.Length );
                offset = iv.Length;
            }
            using ( var aes = CreateAES( key, iv ) )
            using ( var decryptor = aes.CreateDecryptor() )
            {
                return decryptor.TransformFinalBlock( data, offset, data.Length - offset );
            }
        }

        /// <summary>
        /// safeBase64 must match on Decrypt, since the web-safe form swaps two characters and drops
        /// the '=' padding.
        /// </summary>
        public static string Encrypt( string data, byte[] key, byte[] iv = null, bool safeBase64 = true )
        {
            string input = Convert.ToBase64String( EncryptAES( data, key, iv ) );
            return safeBase64 ? Base64ToWebSafeBase64( input ) : input;
        }

        public static string Decrypt( string data, byte[] key, byte[] iv = null, bool safeBase64 = true )
        {
            return Encoding.UTF8.GetString( DecryptAES( Base64ToBytes( data, safeBase64 ), key, iv ) );
        }

        public static string EncryptData( string data, byte[] iv = null, bool safeBase64 = true )
        {
            return Encrypt( data, QUALETRO_AES_KEY, iv, safeBase64 );
        }

        public static string DecryptData( string data, byte[] iv = null, bool safeBase64 = true )
        {
            return Decrypt( data, QUALETRO_AES_KEY, iv, safeBase64 );
        }

        /// <summary>
        /// Serializes with MiniJSON and returns standard base64 with its padding kept.
        /// </summary>
        public static string JsonToBase64( Dictionary<string, object> data )
        {
            return Convert.ToBase64String( Encoding.UTF8.GetBytes( MiniJSON.Json.Serialize( data ) ) );
        }

        public static string StringToWebSafeBase64( string data )
        {
            return Base64ToWebSafeBase64( Convert.ToBase64String( Encoding.UTF8.GetBytes( data ) ) );
        }

        /// <summary>
        /// Maps '+' to '-' and '/' to '_' and drops '=', so "ab+/==" becomes "ab-_"; Base64ToBytes
        /// reverses this.
        /// </summary>
        public static string Base64ToWebSafeBase64( string data )
        {
            StringBuilder sb = new StringBuilder();
            foreach ( char ch in data )
            {
                switch ( ch )
                {
                    case '+':
                        sb.Append( "-" );
                        break;
                    case '/':
                        sb.Append( "_" );
                        break;
                    case '=':
                        sb.Append( "" );
                        break;
                    default:
                        sb.Append( ch );
                        break;
                }
            }
            
            return sb.ToString();
        }

        public static string StringToBase64( string data, bool safeBase64 = true )
        {
            // With safeBase64 the same mapping as Base64ToWebSafeBase64 is applied inline.
            string input = Convert.ToBase64String( Encoding.UTF8.GetBytes( data ) );
            if ( safeBase64 )
            {
                StringBuilder sb = new StringBuilder();
                foreach ( char ch in input )
                {
                    switch ( ch )
                    {
                        case '+':
                            sb.Append( "-" );
                            break;
                        case '/':
                            sb.Append( "_" );
                            break;
                        case '=':
                            sb.Append( "" );
                            break;
                        default:
                            sb.Append( ch );
                            break;
                    }
                }
                return sb.ToString();
            }
            
            return input;
        }

        public static string Base64ToString( string data, bool safeBase64 = true )
        {
            return Encoding.UTF8.GetString( Base64ToBytes( data, safeBase64 ) );
        }

        private static byte[] Base64ToBytes( string data, bool safeBase64 )
        {
            // Web-safe mode maps '-' and '_' back to '+' and '/' and keeps any '=' already
            // present.
            if ( safeBase64 )
            {
                StringBuilder sb = new StringBuilder();
                int n = data.Length;
                int p = 0;
                int mod = 0;
                for ( int i = 0; i < n; ++i )
                {
                    char ch = data[i];
                    switch ( ch )
                    {
                        case '-':
                            sb.Append( '+' );
                            continue;
                        case '_':
                            sb.Append( '/' );
                            continue;
                        case '=':
                            ++p;
                            break;
                    }
                    sb.Append( ch );
                }
                // Padding is rebuilt from the length alone: a remainder of 2 adds "==", 3 adds
                // "=", 0 adds nothing, so "YWI" becomes "YWI=". A remainder of 1 adds three, which
                // no valid encoding has, so FromBase64String throws FormatException.
                mod = sb.Length % 4;
                if ( mod == 1 ) p = 3;
                else if ( mod == 3 ) p = 1;
                else if ( mod == 2 ) p = 2;
                else p = 0;
                for ( int i = 0; i < p; ++i )
                {
                    sb.Append( '=' );
                }

                return Convert.FromBase64String( sb.ToString() );
            }
            
            // Standard mode passes the input as is, so it must already carry its padding.
            return Convert.FromBase64String( data );
        }
    }
}
