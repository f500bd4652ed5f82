namespace Elnotra.Security
{
    /// <summary>
    /// 散列算法服务接口。
    /// </summary>
    public interface IHashAlgorithmService
    {
        /// <summary>
        /// 执行验证哈希值。
        /// </summary>
        /// <param name="hash">哈希。</param>
        /// <param name="encryptString">已加密字符串。</param>
        /// <param name="originalString">原文字符串。</param>
        /// <returns>返回是否通过验证。</returns>
        bool VerfyEncryptString(HashAlgorithm hash, string encryptString, string originalString);

        /// <summary>
        /// 执行加密字符串。
        /// </summary>
        /// <param name="hash">哈希。</param>
        /// <param name="originalString">原文字符串。</param>
        /// <returns>返回加密后的字符串。</returns>
        string EncryptString(HashAlgorithm hash, string originalString);
    }
}
