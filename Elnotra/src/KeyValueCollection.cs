namespace Elnotra
{
    /// <summary>
    /// 键值集合。
    /// </summary>
    public class KeyValueCollection : KeyValueCollection<string, string>
    {
        /// <summary>
        /// 构造键值集合实例。
        /// </summary>
        public KeyValueCollection()
            : base()
        { }

    }
}
