using System.Collections.Generic;

namespace Elnotra
{
    /// <summary>
    /// 泛型键值集合。
    /// </summary>
    /// <typeparam name="TKey">键类型。</typeparam>
    /// <typeparam name="TValue">值类型。</typeparam>
    public class KeyValueCollection<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// 构造泛型键值集合实例。
        /// </summary>
        public KeyValueCollection()
            : base()
        { }

        /// <summary>
        /// 尝试添加键值（键已存在时不做更改）。
        /// </summary>
        /// <param name="key">键。</param>
        /// <param name="value">值。</param>
        /// <returns>返回是否已添加。</returns>
        public bool TryAdd(TKey key, TValue value)
        {
            if (ContainsKey(key))
                return false;

            Add(key, value);
            return true;
        }

        /// <summary>
        /// 添加或设置键值。
        /// </summary>
        /// <param name="key">键。</param>
        /// <param name="value">值。</param>
        public void AddOrSet(TKey key, TValue value)
        {
            this[key] = value;
        }
    }
}
