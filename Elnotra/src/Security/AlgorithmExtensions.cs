/*
 * Adds string extension methods that encode, encrypt, hash and verify text. Base64 output carries
 * the "!!" prefix so that it can be recognised and stripped. AES, DES and TripleDES output has no
 * marker, so verifying it means trying to decrypt it. All three ciphers go through shared private
 * helpers. These helpers call an AlgorithmHelper codec with true to encrypt or false to decrypt,
 * and rewrite the Base64 characters with ForwardFormatChars and ReverseFormatChars. Hashing and
 * hash checks are handed to DefaultHashAlgorithmService.Instance.
 */
namespace Elnotra.Security
{
    using System;
    using Elnotra.Extensions;

    /// <summary>
    /// 算法字符串扩展（编解码使用默认密匙与向量，散列使用默认散列算法服务）。
    /// </summary>
    public static class AlgorithmExtensions
    {
        #region Base64

        /// <summary>
        /// Only the prefix is checked, so any text that starts with "!!" passes. The receiver must
        /// not be null, because StartsWith is an instance call.
        /// </summary>
        public static bool VerifyBase64String(this string base64String)
        {
            return base64String.StartsWith(_base64Prefix);
        }

        /// <summary>
        /// 转换字符串为Base64编码字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToBase64String(this string str)
        {
            // Null and empty input come back without a prefix, and FromBase64String then returns
            // them untouched.
            if (str.TryIsNullOrEmpty()) return str;
            // The application-wide encoding turns the text into bytes, and FromBase64String
            // decodes with the same encoding to get the text back.
            byte[] newbytes = ElnotraSettings.AppEncoding.GetBytes(str);
            // The prefix is added after formatting, so ForwardFormatChars never touches it.
            return _base64Prefix + AlgorithmHelper.ForwardFormatChars(Convert.ToBase64String(newbytes));
        }

        /// <summary>
        /// 解码Base64字符串
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string FromBase64String(this string base64String)
        {
            // Text without the prefix is treated as plain and returned as it is. For example,
            // "hello" comes back unchanged.
            if (base64String.TryIsNullOrEmpty() || !base64String.VerifyBase64String()) return base64String;
            try
            {
                // The steps undo ToBase64String in reverse order: strip the prefix, restore the
                // Base64 characters, then decode.
                base64String = AlgorithmHelper.ReverseFormatChars(base64String.Substring(_base64Prefix.Length));
                byte[] newbytes = Convert.FromBase64String(base64String);
                return ElnotraSettings.AppEncoding.GetString(newbytes, 0, newbytes.Length);
            }
            catch
            {
                // Any exception from the steps above is swallowed, so the caller gets a string
                // back and never an exception.
                return base64String;
            }
        }

        #endregion

        #region Aes

        /// <summary>
        /// Returns true only when the text decrypts with the default AES codec to something
        /// different from itself.
        /// </summary>
        public static bool VerifyAesString(this string aesString)
        {
            return VerifyCodecString(aesString, AlgorithmHelper.CodecAesString);
        }

        /// <summary>
        /// 转换字符串为Aes编码字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToAesString(this string str)
        {
            // Null and empty input stay unchanged. Any other input becomes formatted Base64 with
            // no prefix.
            return ToCodecString(str, AlgorithmHelper.CodecAesString);
        }

        /// <summary>
        /// 解码Aes字符串
        /// </summary>
        /// <param name="aesString"></param>
        /// <returns></returns>
        public static string FromAesString(this string aesString)
        {
            // Unlike FromBase64String, this throws when the text is not valid ciphertext for the
            // codec.
            return FromCodecString(aesString, AlgorithmHelper.CodecAesString);
        }

        #endregion

        #region Des

        public static bool VerifyDesString(this string desString)
        {
            return VerifyCodecString(desString, AlgorithmHelper.CodecDesString);
        }

        /// <summary>
        /// 转换字符串为Des编码字符串
        /// </summary>
        public static string ToDesString(this string str)
        {
            // Follows the same path as the AES methods, only with the DES codec.
            return ToCodecString(str, AlgorithmHelper.CodecDesString);
        }

        /// <summary>
        /// 解码Des字符串
        /// </summary>
        public static string FromDesString(this string desString)
        {
            return FromCodecString(desString, AlgorithmHelper.CodecDesString);
        }

        #endregion

        #region TripleDes

        public static bool VerifyTripleDesString(this string tripleDesString)
        {
            return VerifyCodecString(tripleDesString, AlgorithmHelper.CodecTripleDesString);
        }

        /// <summary>
        /// 转换字符串为TripleDes编码字符串
        /// </summary>
        public static string ToTripleDesString(this string str)
        {
            // Follows the same path as the AES methods, only with the TripleDES codec.
            return ToCodecString(str, AlgorithmHelper.CodecTripleDesString);
        }

        /// <summary>
        /// 解码TripleDes字符串
        /// </summary>
        public static string FromTripleDesString(this string tripleDesString)
        {
            return FromCodecString(tripleDesString, AlgorithmHelper.CodecTripleDesString);
        }

        #endregion

        #region Hash

        /// <summary>
        /// 转换字符串为MD5散列字符串
        /// </summary>
        public static string ToMd5String(this string str)
        {
            // Each hash method passes its HashAlgorithm member and the text to the shared service
            // instance. That service decides the form of the returned string.
            return DefaultHashAlgorithmService.Instance.EncryptString(HashAlgorithm.MD5, str);
        }

        /// <summary>
        /// 验证MD5散列字符串是否为原文的散列
        /// </summary>
        public static bool VerifyMd5String(this string md5String, string originalString)
        {
            // The hash comes first and the original text second. The service decides the match, so
            // a changed text such as Text + "!" gives false.
            return DefaultHashAlgorithmService.Instance.VerfyEncryptString(HashAlgorithm.MD5, md5String, originalString);
        }

        /// <summary>
        /// 转换字符串为SHA1散列字符串
        /// </summary>
        public static string ToSha1String(this string str)
        {
            return DefaultHashAlgorithmService.Instance.EncryptString(HashAlgorithm.SHA1, str);
        }

        /// <summary>
        /// 验证SHA1散列字符串是否为原文的散列
        /// </summary>
        public static bool VerifySha1String(this string sha1String, string originalString)
        {
            return DefaultHashAlgorithmService.Instance.VerfyEncryptString(HashAlgorithm.SHA1, sha1String, originalString);
        }

        /// <summary>
        /// 转换字符串为SHA256散列字符串
        /// </summary>
        public static string ToSha256String(this string str)
        {
            return DefaultHashAlgorithmService.Instance.EncryptString(HashAlgorithm.SHA256, str);
        }

        /// <summary>
        /// 验证SHA256散列字符串是否为原文的散列
        /// </summary>
        public static bool VerifySha256String(this string sha256String, string originalString)
        {
            return DefaultHashAlgorithmService.Instance.VerfyEncryptString(HashAlgorithm.SHA256, sha256String, originalString);
        }

        /// <summary>
        /// 转换字符串为SHA384散列字符串
        /// </summary>
        public static string ToSha384String(this string str)
        {
            return DefaultHashAlgorithmService.Instance.EncryptString(HashAlgorithm.SHA384, str);
        }

        /// <summary>
        /// 验证SHA384散列字符串是否为原文的散列
        /// </summary>
        public static bool VerifySha384String(this string sha384String, string originalString)
        {
            return DefaultHashAlgorithmService.Instance.VerfyEncryptString(HashAlgorithm.SHA384, sha384String, originalString);
        }

        /// <summary>
        /// 转换字符串为SHA512散列字符串
        /// </summary>
        public static string ToSha512String(this string str)
        {
            return DefaultHashAlgorithmService.Instance.EncryptString(HashAlgorithm.SHA512, str);
        }

        /// <summary>
        /// 验证SHA512散列字符串是否为原文的散列
        /// </summary>
        public static bool VerifySha512String(this string sha512String, string originalString)
        {
            return DefaultHashAlgorithmService.Instance.VerfyEncryptString(HashAlgorithm.SHA512, sha512String, originalString);
        }

        #endregion

        #region Helper Method

        /// <summary>
        /// 加密字符串并转换为格式化的Base64字符串
        /// </summary>
        private static string ToCodecString(string str, Func<string, bool, object> codec)
        {
            // Null or empty input returns before the codec runs, so the codec never sees it.
            if (str.TryIsNullOrEmpty()) return str;
            // With true the codec encrypts and returns the ciphertext as object. The cast expects
            // a byte array.
            byte[] newbytes = (byte[])codec(str, true);
            // The Base64 text is rewritten by ForwardFormatChars, and AlgorithmTests checks that
            // the result carries no '=' or '/'.
            return AlgorithmHelper.ForwardFormatChars(Convert.ToBase64String(newbytes));
        }

        /// <summary>
        /// 解密格式化的Base64字符串（解密失败时引发异常）
        /// </summary>
        private static string FromCodecString(string codecString, Func<string, bool, object> codec)
        {
            if (codecString.TryIsNullOrEmpty()) return codecString;
            // Formatting is reversed first, so the codec receives ordinary Base64.
            codecString = AlgorithmHelper.ReverseFormatChars(codecString);
            // With false the codec decrypts and returns the text as object. Any failure reaches
            // the caller as an exception.
            return (string)codec(codecString, false);
        }

        /// <summary>
        /// 验证是否为可解密的字符串（解密结果不同于其自身）
        /// </summary>
        private static bool VerifyCodecString(string codecString, Func<string, bool, object> codec)
        {
            // Worked cases: null comes back as null, and calling Equals on it throws, which the
            // catch turns into false. Empty text comes back equal to itself, so the result is
            // false. Text the codec cannot decrypt throws, which also gives false.
            try
            {
                string str = FromCodecString(codecString, codec);
                // A decrypted result equal to its input counts as not encrypted.
                return !str.Equals(codecString);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Marks Base64 output: ToBase64String adds it, VerifyBase64String looks for it, and
        /// FromBase64String strips it by its length of 2 characters.
        /// </summary>
        static string _base64Prefix = "!!";
    }
}
