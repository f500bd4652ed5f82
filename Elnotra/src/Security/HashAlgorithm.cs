namespace Elnotra.Security
{
    /// <summary>
    /// 散列算法。
    /// </summary>
    public enum HashAlgorithm
    {
        /// <summary>
        /// MD5。
        /// </summary>
        MD5,
        /// <summary>
        /// SHA1。
        /// </summary>
        SHA1,
        /// <summary>
        /// SHA256。
        /// </summary>
        SHA256,
        /// <summary>
        /// SHA384。
        /// </summary>
        SHA384,
        /// <summary>
        /// SHA512。
        /// </summary>
        SHA512
    }
}
