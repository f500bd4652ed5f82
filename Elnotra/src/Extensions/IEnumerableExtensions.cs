/*
 * Null-tolerant LINQ helpers: one returns the first element matching a predicate, the other
 * projects a named property of each element to its string form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 可枚举集合扩展。
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// 尝试获取符合条件的单个元素（无集合或无匹配则返回默认值）。
        /// </summary>
        /// <typeparam name="TMode">元素类型。</typeparam>
        /// <param name="list">集合。</param>
        /// <param name="predicate">匹配条件。</param>
        /// <returns>返回第一个符合条件的元素。</returns>
        public static TMode TryGetSingle<TMode>(this IEnumerable<TMode> list, Func<TMode, bool> predicate)
        {
            if (list == null)
                return default(TMode);
            // Returns the first match and does not check that only one exists; a null predicate
            // with a non-null list throws ArgumentNullException.
            return list.FirstOrDefault(predicate);
        }

        /// <summary>
        /// 尝试将集合中每个元素指定名称的成员值转换为字符串数组。
        /// </summary>
        /// <typeparam name="TMode">元素类型。</typeparam>
        /// <param name="list">集合。</param>
        /// <param name="matchName">成员名称。</param>
        /// <param name="match">匹配方式。</param>
        /// <returns>返回字符串数组（无集合则为空数组）。</returns>
        public static string[] TryToStringArrayByMatchName<TMode>(this IEnumerable<TMode> list, string matchName, TypeMatch match)
        {
            if (list == null)
                return new string[0];

            // Looked up once on the static type TMode, not on each element's runtime type, so a
            // property declared only on a subclass is not found.
            var property = typeof(TMode).GetProperty(matchName);
            // ToArray forces evaluation, so the property is read from every element during this
            // call.
            return list.Select(e => property.GetValue(e, null).TryToString()).ToArray();
        }
    }
}
