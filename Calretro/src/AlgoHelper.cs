/*
 * Turns hash bytes into lowercase hex, AES-encrypts a string to raw bytes or decrypts Base64
 * ciphertext back to a string, and swaps three Base64 symbols for other characters and back.
 * CodecAesString builds the transform from the given key and IV and passes it to CodecString,
 * which does the stream work. Both swap methods read one shared table.
 */
namespace Calretro
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class AlgoHelper
    {
        /// <summary>
        /// Built once when the type loads; ForwardFormatChars maps each key to its value, and
        /// ReverseFormatChars maps each value back to its key.
        /// </summary>
        internal static IDictionary<string, string> _formatChars = GetFormatChars();

        /// <summary>
        /// 转换字节数组为hash字符串
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        public static string FormatHashString(byte[] bs)
        {
            // Each byte becomes two lowercase hex digits, so {0x0A, 0xFF} gives "0aff" and an
            // empty array gives an empty string.
            StringBuilder result = new StringBuilder();
            foreach (byte b in bs)
                result.Append(b.ToString("x2"));
            return result.ToString();
        }

        /// <summary>
        /// Aes编解码字符串
        /// </summary>
        /// <param name="str">加解密字符串</param>
        /// <param name="key">安全密钥</param>
        /// <param name="iv">向量</param>
        /// <param name="isEncrypted">是否为加密字符串</param>
        /// <returns></returns>
        public static object CodecAesString(string str, byte[] key, byte[] iv, bool isEncrypted)
        {
            // Only null or empty is checked here; the AES Key and IV setters below throw for
            // lengths AES does not accept.
            if (key == null || key.Length <= 0) throw new ArgumentNullException("key");
            if (iv == null || iv.Length <= 0) throw new ArgumentNullException("iv");

            Aes aesAlgo = new AesManaged();
            aesAlgo.Key = key;
            aesAlgo.IV = iv;
            ICryptoTransform cryptor = null;
            if (isEncrypted)
                cryptor = aesAlgo.CreateEncryptor();
            else cryptor = aesAlgo.CreateDecryptor();
            if (aesAlgo != null) aesAlgo.Clear();
            return CodecString(str, cryptor, isEncrypted);
        }

        private static object CodecString(string str, ICryptoTransform cryptor, bool isEncrypted)
        {
            // Empty text is rejected in both directions, so an empty plain string cannot be
            // encrypted either.
            if (str == null || str.Length <= 0) throw new ArgumentNullException("str");
            if (cryptor == null) throw new ArgumentNullException("cryptor");

            MemoryStream ms = null;
            CryptoStream cs = null;
            byte[] temp;
            if (!isEncrypted)
            {
                // Encryption returns raw bytes, so the caller must Base64-encode them before
                // passing them back here for decryption.
                temp = System.Convert.FromBase64String(str);
                ms = new MemoryStream(temp);
            }
            else
                ms = new MemoryStream();
            cs = new CryptoStream(ms, cryptor, isEncrypted ? CryptoStreamMode.Write : CryptoStreamMode.Read);
            object result = null;
            if (isEncrypted)
            {
                StreamWriter swr = new StreamWriter(cs);
                swr.Write(str);
                // Closing the writer also closes the CryptoStream, which writes the final padded
                // block before ms is read.
                swr.Close();
                result = ms.ToArray();
            }
            else
            {
                StreamReader sr = new StreamReader(cs);
                result = sr.ReadToEnd();
                sr.Close();
            }
            if (cs != null) cs.Close();
            if (ms != null) ms.Close();
            return isEncrypted ? (byte[])result : (string)result;
        }

        private static IDictionary<string, string> GetFormatChars()
        {
            var dic = new Dictionary<string, string>();
            // These are the three non-alphanumeric Base64 symbols, and their replacements never
            // occur in Base64 output, so swapping back is unambiguous: "ab+/c==" becomes "ab-$c__"
            // and back.
            dic.Add("=", "_");
            dic.Add("+", "-");
            dic.Add("/", "$");
            return dic;
        }

        public static string ForwardFormatChars(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            foreach (var item in _formatChars)
            {
                if (str.Contains(item.Key))
                    str = str.Replace(item.Key, item.Value);
            }
            return str;
        }

        public static string ReverseFormatChars(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            foreach (var item in _formatChars)
            {
                if (str.Contains(item.Value))
                    str = str.Replace(item.Value, item.Key);
            }
            return str;
        }
    }
}
