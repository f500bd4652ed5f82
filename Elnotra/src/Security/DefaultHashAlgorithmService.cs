/*
 * Hashes strings with MD5 or an SHA family algorithm, and checks a stored hash by recomputing it.
 * EncryptString encodes the text with ElnotraSettings.AppEncoding, hashes the bytes, and passes
 * them to the virtual FormatEncryptString. That method formats them through AlgorithmHelper and,
 * when IsStandardComputing is false, transforms the text further with ForwardFormatChars.
 * VerfyEncryptString calls EncryptString and compares ordinally. A stored hash therefore matches
 * only when the same encoding, formatting override and IsStandardComputing value are in effect as
 * when it was produced.
 */
using Elnotra.Extensions;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Elnotra.Security
{
    /// <summary>
    /// 默认散列算法服务。
    /// </summary>
    public class DefaultHashAlgorithmService : IHashAlgorithmService
    {
        #region Singleton

        /// <summary>
        /// 获取默认散列算法服务单例。
        /// </summary>
        public static IHashAlgorithmService Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Created during static field initialization, so the shared instance reads
        /// ElnotraSettings.IsStandardComputing at that moment. A later change to the setting
        /// affects it only if its property is set again.
        /// </summary>
        private static IHashAlgorithmService _instance = new DefaultHashAlgorithmService();

        #endregion


        private bool _isStandardComputing;

        /// <summary>
        /// 构造散列算法服务实例。
        /// </summary>
        public DefaultHashAlgorithmService()
        {
            // Read once per instance; the property setter can change the value afterwards.
            IsStandardComputing = ElnotraSettings.IsStandardComputing;
        }



        /// <summary>
        /// 是否使用标准缩微计算。
        /// </summary>
        public bool IsStandardComputing
        {
            get { return _isStandardComputing; }
            set { _isStandardComputing = value; }
        }
        
        
        /// <summary>
        /// 执行验证哈希值。
        /// </summary>
        /// <param name="hash">哈希。</param>
        /// <param name="encryptString">已加密字符串。</param>
        /// <param name="originalString">原文字符串。</param>
        /// <returns>返回是否通过验证。</returns>
        public bool VerfyEncryptString(HashAlgorithm hash, string encryptString, string originalString)
        {
            // Only the five listed algorithms are verified. Any other value returns false, even
            // though EncryptString would hash it with MD5.
            switch (hash)
            {
                case HashAlgorithm.MD5:
                case HashAlgorithm.SHA1:
                case HashAlgorithm.SHA256:
                case HashAlgorithm.SHA384:
                case HashAlgorithm.SHA512:
                    try
                    {
                        string enString = EncryptString(hash, originalString);
                        // The ordinal comparison treats strings that differ only in letter case as
                        // different.
                        return encryptString.Equals(enString, StringComparison.Ordinal);
                    }
                    catch
                    {
                        // An exception from hashing, such as GetBytes on a null original, or from
                        // calling Equals on a null encryptString, becomes false instead of
                        // propagating.
                        return false;
                    }

                default:
                    return false;
            }
        }

        /// <summary>
        /// 执行加密字符串。
        /// </summary>
        /// <param name="hash">哈希。</param>
        /// <param name="originalString">原文字符串。</param>
        /// <returns>返回加密后的字符串。</returns>
        public string EncryptString(HashAlgorithm hash, string originalString)
        {
            // Assigned in every listed case before the switch ends; the default case returns
            // early, so the method never reads the variable unassigned.
            byte[] bytes;

            switch (hash)
            {
                case HashAlgorithm.MD5:
                    using (MD5 md5 = MD5.Create())
                        bytes = md5.ComputeHash(ElnotraSettings.AppEncoding.GetBytes(originalString));
                    break;

                case HashAlgorithm.SHA1:
                    using (SHA1 sha1 = new SHA1CryptoServiceProvider())
                        bytes = sha1.ComputeHash(ElnotraSettings.AppEncoding.GetBytes(originalString));
                    break;

                case HashAlgorithm.SHA256:
                    using (SHA256 sha256 = new SHA256Managed())
                        bytes = sha256.ComputeHash(ElnotraSettings.AppEncoding.GetBytes(originalString));
                    break;

                case HashAlgorithm.SHA384:
                    using (SHA384 sha384 = new SHA384Managed())
                        bytes = sha384.ComputeHash(ElnotraSettings.AppEncoding.GetBytes(originalString));
                    break;

                case HashAlgorithm.SHA512:
                    using (SHA512 sha512 = new SHA512Managed())
                        bytes = sha512.ComputeHash(ElnotraSettings.AppEncoding.GetBytes(originalString));
                    break;

                default:
                    // Unlisted values are hashed as MD5, so their output equals an MD5 result for
                    // the same text.
                    return EncryptString(HashAlgorithm.MD5, originalString);
            }

            return FormatEncryptString(bytes);
        }

        /// <summary>
        /// 格式化加密后的字符串。
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        protected virtual string FormatEncryptString(byte[] bytes)
        {
            // This method is virtual, so a subclass can change the text that both hashing and
            // verification produce.
            string encryptString = AlgorithmHelper.FormatHashString(bytes);

            // When the flag is false, the formatted text is passed through ForwardFormatChars.
            // Hashes made under one setting will not verify under the other.
            if (!IsStandardComputing)
                encryptString = AlgorithmHelper.ForwardFormatChars(encryptString);

            return encryptString;
        }
    }

}
