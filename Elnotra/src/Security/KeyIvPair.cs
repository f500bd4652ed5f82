namespace Elnotra.Security
{
    /// <summary>
    /// 加解密密匙对（Base64 字符串形式的密匙与向量）。
    /// </summary>
    public class KeyIvPair
    {
        /// <summary>
        /// 构造加解密密匙对实例。
        /// </summary>
        /// <param name="key">Base64 字符串形式的密匙。</param>
        /// <param name="iv">Base64 字符串形式的向量。</param>
        public KeyIvPair(string key, string iv)
        {
            Key = key;
            IV = iv;
        }

        /// <summary>
        /// 密匙（Base64 字符串）。
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// 向量（Base64 字符串）。
        /// </summary>
        public string IV { get; private set; }
    }
}
