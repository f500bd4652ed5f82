/*
 * Keeps one process-wide map from string keys to Cache objects in the static field _cachePools, so
 * every caller in the process sees the same pools. GetCache creates a pool on first request.
 * ClearCache and AddOrSetCache replace the pool stored under a key, and RemoveCache and
 * ClearCachePools drop pools.
 */
using System.Collections.Generic;

namespace Elnotra.Caching
{
    /// <summary>
    /// 缓存池静态集合类。
    /// </summary>
    public class CachePools
    {
        /// <summary>
        /// 获取所有的缓存键字符串。
        /// </summary>
        public static ICollection<string> CachePoolKeys
        {
            get { return _cachePools.Keys; }
        }


        /// <summary>
        /// 清空缓存集合。
        /// </summary>
        public static void ClearCachePools()
        {
            // Swaps in a fresh collection instead of emptying the existing one, so a key
            // collection obtained earlier from CachePoolKeys still belongs to the discarded
            // instance.
            _cachePools = new KeyValueCollection<string, Cache>();
        }

        /// <summary>
        /// 是否已包含指定的缓存池键。
        /// </summary>
        /// <param name="cachePoolKey">缓存池键。</param>
        /// <returns></returns>
        public static bool ContainsCache(string cachePoolKey)
        {
            return _cachePools.ContainsKey(cachePoolKey);
        }

        /// <summary>
        /// 获取字符串缓存组。
        /// </summary>
        /// <param name="cachePoolKey">字符串缓存池键。</param>
        /// <returns></returns>
        public static Cache GetCache(string cachePoolKey)
        {
            // A new Cache is built on every call, even when the key is already present; the
            // indexer read that follows returns whatever entry is stored under the key.
            _cachePools.TryAdd(cachePoolKey, new Cache());
            return _cachePools[cachePoolKey];
        }

        /// <summary>
        /// 清空字符串缓存组。
        /// </summary>
        /// <param name="cachePoolKey">字符串缓存池键。</param>
        /// <returns></returns>
        public static Cache ClearCache(string cachePoolKey)
        {
            _cachePools.AddOrSet(cachePoolKey, new Cache());
            return _cachePools[cachePoolKey];
        }

        /// <summary>
        /// 添加或设置缓存组。
        /// </summary>
        /// <param name="cachePoolKey">字符串缓存池键。</param>
        /// <param name="cache">字符串缓存组。</param>
        public static void AddOrSetCache(string cachePoolKey, Cache cache)
        {
            _cachePools.AddOrSet(cachePoolKey, cache);
        }

        /// <summary>
        /// 移除缓存组。
        /// </summary>
        /// <param name="cachePoolKey">字符串缓存池键。</param>
        /// <returns></returns>
        public static bool RemoveCache(string cachePoolKey)
        {
            return _cachePools.Remove(cachePoolKey);
        }

        
        private static KeyValueCollection<string, Cache> _cachePools = new KeyValueCollection<string, Cache>();
    }
}
