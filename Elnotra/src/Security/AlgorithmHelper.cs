/*
 * Encrypts and decrypts strings with AES, DES or TripleDES, hex-formats hash bytes, and swaps some
 * Base64 characters for alternates. Each cipher has three overloads. The two-argument one calls
 * the out overload, which takes a key and IV from KeyIvHelper, reports them as Base64 in a
 * KeyIvPair and passes them to the explicit overload. The explicit overload builds the transform
 * and hands it to CodecString. Encryption returns the ciphertext as a byte array, while decryption
 * expects Base64 text and returns a string, so the caller must Base64-encode between the two.
 * ForwardFormatChars and ReverseFormatChars map between the two character sets in _formatChars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Elnotra.Security
{
    /// <summary>
    /// 算法助理。
    /// </summary>
    public class AlgorithmHelper
    {
        /// <summary>
        /// 格式化哈希字符串。
        /// </summary>
        /// <param name="bytes">哈希字节数组。</param>
        /// <returns>返回哈希字符串。</returns>
        public static string FormatHashString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two lowercase hex digits, for example {0x0A, 0xFF} gives "0aff";
            // an empty array gives "" and a null array throws.
            foreach (var b in bytes)
                sb.Append(b.ToString("x2")); // x2表示十六进制两位
            return sb.ToString();
        }

        #region CodecAesString


        /// <summary>
        /// 对字符串进行加密或解密操作（AES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecAesString(string str, bool isEncrypted)
        {
            KeyIvPair keyIv;
            // The key/IV pair is discarded; only the cipher result is returned.
            return CodecAesString(str, isEncrypted, out keyIv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（AES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <param name="keyIv">加解密密匙对。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecAesString(string str, bool isEncrypted,
            out KeyIvPair keyIv)
        {
            // 获取默认值
            var key = KeyIvHelper.Key256;
            var iv = KeyIvHelper.IV128;
            // The pair holds Base64 text of exactly the bytes used below, so it can later be
            // decoded and passed to the explicit overload.
            keyIv = new KeyIvPair(Convert.ToBase64String(key),
                Convert.ToBase64String(iv));

            return CodecAesString(str, isEncrypted, key, iv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（AES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <param name="key">密匙。</param>
        /// <param name="iv">向量。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecAesString(string str, bool isEncrypted,
            byte[] key, byte[] iv)
        {
            // An empty array raises ArgumentNullException as well; a wrong key or IV size is
            // rejected later by the algorithm's setters.
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("key");
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("iv");

            // Aes.Create uses CBC mode with PKCS7 padding by default, so the ciphertext length is
            // rounded up to a multiple of 16 bytes.
            Aes aes = Aes.Create();
            aes.Key = key;
            aes.IV = iv;

            ICryptoTransform cryptor = null;
            if (isEncrypted)
                cryptor = aes.CreateEncryptor();
            else
                cryptor = aes.CreateDecryptor();

            if (aes != null) aes.Clear();

            return CodecString(str, cryptor, isEncrypted);
        }
        #endregion

        #region CodecDesString


        /// <summary>
        /// 对字符串进行加密或解密操作（DES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecDesString(string str, bool isEncrypted)
        {
            KeyIvPair keyIv;
            return CodecDesString(str, isEncrypted, out keyIv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（DES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <param name="keyIv">加解密密匙对。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecDesString(string str, bool isEncrypted,
            out KeyIvPair keyIv)
        {
            // 获取默认值
            var key = KeyIvHelper.Key64;
            var iv = KeyIvHelper.IV64;
            keyIv = new KeyIvPair(Convert.ToBase64String(key),
                Convert.ToBase64String(iv));

            return CodecDesString(str, isEncrypted, key, iv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（DES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密还是解密。</param>
        /// <param name="key">密匙。</param>
        /// <param name="iv">向量。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecDesString(string str, bool isEncrypted,
            byte[] key, byte[] iv)
        {
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("key");
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("iv");

            // DES requires an 8-byte key and an 8-byte IV; other lengths make the setters throw.
            DES des = new DESCryptoServiceProvider();
            des.Key = key;
            des.IV = iv;

            ICryptoTransform cryptor = null;
            if (isEncrypted)
                cryptor = des.CreateEncryptor();
            else
                cryptor = des.CreateDecryptor();

            if (des != null) des.Clear();

            return CodecString(str, cryptor, isEncrypted);
        }
        #endregion

        #region CodecTripleDesString


        /// <summary>
        /// 对字符串进行加密或解密操作（TripleDES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密形式还是解密形式。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecTripleDesString(string str, bool isEncrypted)
        {
            KeyIvPair keyIv;
            return CodecTripleDesString(str, isEncrypted, out keyIv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（TripleDES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密形式还是解密形式。</param>
        /// <param name="keyIv">加解密密匙对。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecTripleDesString(string str, bool isEncrypted,
            out KeyIvPair keyIv)
        {
            // 获取默认值
            var key = KeyIvHelper.Key192;
            var iv = KeyIvHelper.IV64;
            keyIv = new KeyIvPair(Convert.ToBase64String(key),
                Convert.ToBase64String(iv));

            return CodecTripleDesString(str, isEncrypted, key, iv);
        }
        /// <summary>
        /// 对字符串进行加密或解密操作（TripleDES）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="isEncrypted">判断是加密形式还是解密形式。</param>
        /// <param name="key">密匙。</param>
        /// <param name="iv">向量。</param>
        /// <returns>返回加密或解密操作后的值。</returns>
        public static object CodecTripleDesString(string str, bool isEncrypted,
            byte[] key, byte[] iv)
        {
            if (key == null || key.Length <= 0)
                throw new ArgumentNullException("key");
            if (iv == null || iv.Length <= 0)
                throw new ArgumentNullException("iv");

            // TripleDES accepts a 16- or 24-byte key and needs an 8-byte IV.
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
            tripleDes.Key = key;
            tripleDes.IV = iv;

            ICryptoTransform cryptor = null;
            if (isEncrypted)
                cryptor = tripleDes.CreateEncryptor();
            else
                cryptor = tripleDes.CreateDecryptor();

            if (tripleDes != null) tripleDes.Clear();

            return CodecString(str, cryptor, isEncrypted);
        }
        #endregion


        #region Helper Method

        /// <summary>
        /// 对字符串进行加密或解密操作。
        /// </summary>
        /// <param name="str">待操作字符串。</param>
        /// <param name="cryptor">加密或解密转换器接口。</param>
        /// <param name="isEncrypted">判断是加密形式还是解密形式。</param>
        /// <returns>返回字符串。</returns>
        private static object CodecString(string str,
            ICryptoTransform cryptor, bool isEncrypted)
        {
            // Empty or null input raises ArgumentNullException, so an empty string can be neither
            // encrypted nor decrypted.
            if (str == null || str.Length <= 0)
                throw new ArgumentNullException("str");
            if (cryptor == null)
                throw new ArgumentNullException("cryptor");

            MemoryStream mStream = null;
            CryptoStream encStream = null;

            if (!isEncrypted)
            {
                // 解密时，转换数据为字节流
                var bytes = Convert.FromBase64String(str);
                mStream = new MemoryStream(bytes);
            }
            else
                mStream = new MemoryStream();

            // In Write mode, plaintext written to the CryptoStream is transformed into mStream; in
            // Read mode, plaintext is pulled out of the ciphertext held in mStream.
            encStream = new CryptoStream(mStream, cryptor,
                isEncrypted ? CryptoStreamMode.Write : CryptoStreamMode.Read);

            object returnValue = null;
            if (isEncrypted)
            {
                // The writer encodes as UTF-8 by default. Closing it also closes the CryptoStream,
                // which writes the final padded block, so this must happen before
                // mStream.ToArray() or the last block is missing; ToArray still works on a closed
                // MemoryStream.
                StreamWriter sw = new StreamWriter(encStream);  // CryptoStream：Write
                sw.Write(str);
                sw.Close();

                returnValue = mStream.ToArray();
            }
            else
            {
                // With a different key or IV, the padding check usually fails and throws
                // CryptographicException.
                StreamReader sr = new StreamReader(encStream);  // CryptoStream：Read
                returnValue = sr.ReadToEnd();
                sr.Close();
            }

            // These streams were already closed through the writer or reader, and closing them
            // again has no effect.
            if (encStream != null) encStream.Close();
            if (mStream != null) mStream.Close();

            return returnValue;
        }
        #endregion


        /// <summary>
        /// 获取转换格式字符。
        /// </summary>
        /// <returns></returns>
        internal static IDictionary<string, string> _formatChars = GetFormatChars();
        /// <summary>
        /// '=', '+' and '/' map to '_', '-' and '!'. None of the replacements occur in the Base64
        /// alphabet, so for Base64 input the mapping can be reversed exactly.
        /// </summary>
        private static IDictionary<string, string> GetFormatChars()
        {
            return new Dictionary<string, string>
            {
                { "=", "_" },
                { "+", "-" },
                { "/", "!" }
            };
        }
        /// <summary>
        /// 正向格式化特殊字符。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ForwardFormatChars(string str)
        {
            if (String.IsNullOrEmpty(str))
                return str;

            // The replacement characters never equal any key, so the order in which the dictionary
            // is enumerated does not change the result; for example, "ab+/c=" becomes "ab-!c_".
            foreach (var fc in _formatChars)
            {
                if (str.Contains(fc.Key))
                    str = str.Replace(fc.Key, fc.Value);
            }
            return str;
        }
        /// <summary>
        /// 反向格式化特殊字符。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReverseFormatChars(string str)
        {
            if (String.IsNullOrEmpty(str))
                return str;

            foreach (var fc in _formatChars)
            {
                // Any '_', '-' or '!' is converted back, including ones that did not come from
                // ForwardFormatChars; for example, "ab-!c_" becomes "ab+/c=".
                if (str.Contains(fc.Value))
                    str = str.Replace(fc.Value, fc.Key);
            }
            return str;
        }
    }
}
