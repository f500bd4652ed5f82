using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Reflection;

namespace Calretro
{
    /// <summary>
    /// IList 的扩展类.<para></para>
    /// Note:IList&lt;T&gt; Collection&lt;T&gt[]; List&lt;T&gt;. List&lt;T&gt; 继承了 IList&lt;T&gt; 泛型接口、Collection&lt;T&gt; 类.
    /// </summary>
    public static class IListExtensions
    {
        /// <summary>
        /// 如果指定的索引在指定的集合中存在，则移除该索引处的数据.
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static void TryRemove<TValue>(this IList<TValue> list, int index)
        {
            if (list != null)
            {
                if (ContainsIndex(list, index)) list.RemoveAt(index);
            }
        }

        /// <summary>
        /// 判断当前实体集合中是否包含指定的索引,
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool ContainsIndex<TValue>(this IList<TValue> list, int index)
        {
            if (list == null) return false;
            return index >= 0 && index < list.Count;
        }

        /// <summary>
        /// 将 Mode 实体类转为 IList 实体集合类.
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam>
        /// <param name="mode">结构元素.</param>
        /// <returns>返回结构元素集合.</returns>
        public static IList<TMode> AsList<TMode>(this TMode mode)
        {
            IList<TMode> list = new List<TMode>();
            list.Add(mode);
            return list;
        }

        /// <summary>
        /// 反序集合
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam>
        /// <param name="list">要进行反序判断的实体集合.</param>
        /// <returns>返回反序后的实体集合.</returns>
        public static IList<TMode> Reverse<TMode>(this IList<TMode> list)
        {
            IList<TMode> result = new List<TMode>();
            for (int i = list.Count; i > 0; i--) result.Add(list[i - 1]);
            return result;
        }

        /// <summary>
        /// 截取集合片段.
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam>
        /// <param name="list">要截取的集合.</param>
        /// <param name="length">截取长度.当截取长度等于原集合且开始索引为0时，直接返回当前实体集合</param>
        /// <param name="index">截取开始索引.</param>
        /// <returns>返回截取片段实体集合.</returns>
        public static IList<TMode> Sub<TMode>(this IList<TMode> list, int length, int index)
        {
            // Only zero is rejected; a negative length produces an empty result, and a negative
            // index throws on the first read.
            if (length == 0) throw new ArgumentException("截取长度不能小于1");
            // When the slice covers the whole list from 0, the same instance is returned, so later
            // edits to the result alter the source.
            if (index == 0 && length == list.Count) return list;

            int indexLength = index + length;
            // The end is clamped to Count, e.g. Count 5, index 3, length 10 returns items 3 and 4.
            if (indexLength > list.Count) indexLength = list.Count;

            IList<TMode> result = new List<TMode>();
            for (int i = index; i < indexLength; i++) result.Add(list[i]);
            return result;
        }

        /// <summary>
        /// 将一个对象插入第一个位置.
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam> 
        /// <param name="list">实体集合.</param>
        /// <param name="mode">要插入的对象.</param>
        /// <returns>返回附加后的实体集合.</returns>
        public static IList<TMode> AddFirst<TMode>(this IList<TMode> list, TMode mode)
        {
            list.Insert(0, mode);
            return list;
        }

        /// <summary>
        /// 属性合并.
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam>
        /// <param name="list">当前节点属性集合.</param>
        /// <param name="list1">母版页的属性集合.</param>
        /// <returns>返回不重复的属性集合.</returns>
        public static IList<TMode> Merge<TMode>(this IList<TMode> list, IList<TMode> list1)
        {
            if (list == null && list1 == null) return null;
            else if (list == null) return list1;
            else if (list1 == null) return list;

            // Union removes duplicates using default equality, and items from list come before
            // those of list1.
            var results = list.Union(list1);
            return results.ToList();
        }

        #region 字符串方法

        /// <summary>
        /// 将集合值格式化成字符串.
        /// </summary>
        /// <typeparam name="TValue">集合类型.</typeparam>
        /// <param name="list">集合.</param>
        /// <returns></returns>
        public static string FormatString<TValue>(this IList<TValue> list)
        {
            return FormatString<TValue>(list, string.Empty);
        }

        /// <summary>
        /// 将集合值格式化成字符串.
        /// </summary>
        /// <typeparam name="TValue">集合类型</typeparam>
        /// <param name="list">集合.</param>
        /// <param name="connector">分隔符.</param>
        /// <returns></returns>
        public static string FormatString<TValue>(this IList<TValue> list, string connector)
        {
            if (list == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            int n = 0;
            foreach (var value in list)
            {
                sb.Append(value);
                // The cast to ICollection is needed because IList<T> exposes Count through
                // ICollection<T>; no separator follows the last item.
                if (!Helper.IsNullOrEmpty(connector) && n < ((ICollection<TValue>)list).Count - 1)
                    sb.Append(connector);
                n++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取指定索引的值.
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="list">要查找的集合.</param>
        /// <param name="index">索引</param>
        /// <param name="value">如果找到相应索引的值则返回指定的值，否则返回指定类型的默认值.</param>
        /// <returns>True:如果指定索引在集合中存在,否则返回 False.</returns>
        public static bool TryGetValue<TValue>(this IList<TValue> list, int index, out TValue value)
        {
            value = default(TValue);
            if (ContainsIndex(list, index))
            {
                value = list[index];
                return true;
            }

            return false;
        }

        #endregion

        #region 参数集处理

        /// <summary>
        /// 将存储的泛型集合转换成指定格式的字符串，如：a=1,b=2,c=3. 文本值在前、值在后.
        /// </summary>
        /// <param name="general"></param>
        /// <returns></returns>
        public static string ToParamString(this GeneralEntity general)
        {
            return ToParamString(general.AsList());
        }

        /// <summary>
        /// 将存储的泛型集合转换成指定格式的字符串，如：a=1,b=2,c=3. 文本值在前、值在后.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string ToParamString(this IList<GeneralEntity> list)
        {
            return ToParamString(list, ',', '=');
        }

        /// <summary>
        /// 将存储的泛型集合转换成指定格式的字符串，如：a=1,b=2,c=3. 文本值在前、值在后.
        /// </summary>
        /// <param name="list">要转换的自定义泛型集合.</param>
        /// <param name="delimiter">分隔符.</param>
        /// <param name="paramConnector">参数连接符.</param>
        /// <returns></returns>
        public static string ToParamString(this IList<GeneralEntity> list, char delimiter, char paramConnector)
        {
            if (list == null) return null;
            StringBuilder sb = new StringBuilder();
            int n = 0;
            foreach (var geo in list)
            {
                // Text and Value are written as-is, so values containing the delimiter or
                // connector will not round-trip through ToParams.
                sb.AppendFormat("{0}{1}{2}", geo.Text, paramConnector, geo.Value);
                if (n != list.Count - 1) sb.Append(delimiter);
                n++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 将存储的特殊格式的字符串转换成泛型集合，如：a=1,b=2,c=3. 文本值在前、值在后.
        /// </summary>
        /// <param name="paramString">要转换的字符串.</param>
        /// <returns></returns>
        public static IList<GeneralEntity> ToParams(this string paramString)
        {
            return ToParams(paramString, ',', '=');
        }

        /// <summary>
        /// 将存储的特殊格式的字符串转换成泛型集合，如：a=1,b=2,c=3. 文本值在前、值在后.
        /// </summary>
        /// <param name="paramString">要转换的字符串.</param>
        /// <param name="delimiter">分隔符.</param>
        /// <param name="paramConnector">参数连接符.</param>
        /// <returns></returns>
        public static IList<GeneralEntity> ToParams(this string paramString, char delimiter, char paramConnector)
        {
            string[] infos = null;
            // A string without the delimiter becomes a single entry.
            if (paramString.Contains(delimiter)) infos = paramString.Split(delimiter);
            else infos = new string[] { paramString };
            var list = new List<GeneralEntity>();

            foreach (var info in infos)
            {
                string[] kv = info.Split(paramConnector);
                // An entry without the connector (such as an empty string) is skipped; extra
                // connectors after the first are dropped.
                if (kv.Length < 2) continue;
                list.Add(new GeneralEntity { Text = kv[0], Value = kv[1] });
            }
            return list;
        }

        #endregion

        #region 实体和泛型集合的转换

        /// <summary>
        /// 转换为实体.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="sourceList">要转换的集合.</param>
        /// <param name="textKey">实体 text 值的 Key.</param>
        /// <param name="valueKey">实体 value 值的 Key.</param>
        /// <returns></returns>
        public static IList<GeneralEntity> ToGeneral<TSource>(this IList<TSource> sourceList, string textKey, string valueKey)
        {
            var keys = new List<ConvertMatchEntity>();
            keys.Add(new ConvertMatchEntity { SourceKey = textKey, EqualKey = "Text" });
            keys.Add(new ConvertMatchEntity { SourceKey = valueKey, EqualKey = "Value" });

            return ToEntities<TSource, GeneralEntity>(sourceList, keys);
        }

        /// <summary>
        /// 将一个类型实体集合转为另一个类型实体集合.
        /// </summary>
        /// <typeparam name="TSource">要转换源实体类型.</typeparam>
        /// <typeparam name="TOutput">要转换目的实体类型.</typeparam>
        /// <param name="sourceList">要转换的源实体.</param>
        /// <param name="matchKeys">匹配关系集合.</param>
        /// <returns></returns>
        public static IList<TOutput> ToEntities<TSource, TOutput>(this IList<TSource> sourceList, IList<ConvertMatchEntity> matchKeys)
        {
            IList<TOutput> list = new List<TOutput>();
            foreach (var sourceObj in sourceList)
            {
                list.Add(ToEntity<TSource, TOutput>(sourceObj, matchKeys));
            }
            return list;
        }

        /// <summary>
        /// 将一个类型的实体类转为另外一个实体类.
        /// </summary>
        /// <typeparam name="TSource">源实体类名.</typeparam>
        /// <typeparam name="TOutput">指结果实体类名.</typeparam>
        /// <param name="source">要转换的源实体.</param>
        /// <param name="matchKeys">匹配关系.</param>
        /// <returns></returns>
        public static TOutput ToEntity<TSource, TOutput>(this TSource source, IList<ConvertMatchEntity> matchKeys)
        {
            TOutput output = default(TOutput);
            if (source == null) return output;

            // TOutput needs a public parameterless constructor; an output is created even when no
            // property matches.
            output = Activator.CreateInstance<TOutput>();
            PropertyInfo[] sourcePis = Helper.GetAttributes<TSource>();
            PropertyInfo[] targetPis = Helper.GetAttributes<TOutput>();
            foreach (var sourcePi in sourcePis)
            {
                foreach (var targetPi in targetPis)
                {
                    bool flag = false;
                    foreach (var matchKey in matchKeys)
                    {
                        // A pairing applies only when both the source and target names match one
                        // mapping entry, so unmapped properties keep their defaults.
                        if (sourcePi.Name.EqualEntity(matchKey.SourceKey) &&
                            targetPi.Name.EqualEntity(matchKey.EqualKey))
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (flag)
                    {
                        var value = sourcePi.GetValue(source);
                        // The value goes through the typed SetValue, which converts it to the
                        // target property's type.
                        targetPi.SetValue(output, value);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// 判断两个实体集合中的值是否相等,各对应实体中除了指定的属性名，其它属性值相等则相等,否则返回 false.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceList">原实体集合.</param>
        /// <param name="equalList">对比的实体集合.</param>
        /// <returns></returns>
        public static bool EqualEntities<TEntity>(this IList<TEntity> sourceList, IList<TEntity> equalList)
        {
            return sourceList.EqualEntities(equalList, null);
        }

        /// <summary>
        /// 判断两个实体集合中的值是否相等,各对应实体中除了指定的属性名，其它属性值相等则相等,否则返回 false.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceList">原实体集合.</param>
        /// <param name="equalList">对比的实体集合.</param>
        /// <param name="keys">要做判断的属性名称集合，如果为 null 或集合个数小于1,则缺省使用当前类中所有的属性进行判断.</param>
        /// <returns></returns>
        public static bool EqualEntities<TEntity>(this IList<TEntity> sourceList, IList<TEntity> equalList, string[] keys)
        {
            // Unequal lengths throw rather than returning false; items are compared pairwise by
            // position.
            if (sourceList.Count != equalList.Count) throw new Exception("对比的两组集合包含的实体数不相等");

            for (int i = 0; i < equalList.Count; i++)
            {
                if (!sourceList[i].EqualEntity(equalList[i], keys)) return false;
            }
            return true;
        }

        /// <summary>
        /// 判断两个新实体中的值是否相等,各对应实体中的属性值相等则相等,否则返回 false.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceObj"></param>
        /// <param name="equalObj"></param>
        /// <returns></returns>
        public static bool EqualEntity<TEntity>(this TEntity sourceObj, TEntity equalObj)
        {
            // Strings are compared by value because their reflected properties (Length and the
            // indexer) would not compare content.
            if (typeof(TEntity) == typeof(string)) return Helper.Equal(sourceObj, equalObj);
            return sourceObj.EqualEntity(equalObj, null);
        }

        /// <summary>
        /// 判断要对比的两个新实体中的值是否相等,各对应实体中除了指定的属性名，其它属性值相等则相等,否则返回 false.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceObj"></param>
        /// <param name="equalObj"></param>
        /// <param name="keys">要做判断的属性名称集合，如果为 null 或集合个数小于1,则缺省使用当前类中所有的属性进行判断.</param>
        /// <returns></returns>
        public static bool EqualEntity<TEntity>(this TEntity sourceObj, TEntity equalObj, string[] keys)
        {
            if (sourceObj == null) throw new Exception(string.Format("源实体 [{0}] 不能为空", typeof(TEntity).FullName));
            if (equalObj == null) throw new Exception(string.Format("对比实体 [{0}] 不能为空", typeof(TEntity).FullName));

            PropertyInfo[] pis = Helper.GetAttributes<TEntity>();
            foreach (var pi in pis)
            {
                bool flag = false;
                // Names listed in keys limit the comparison to those properties; null or empty
                // keys compare every property.
                if (keys != null)
                {
                    foreach (var key in keys)
                    {
                        if (key.Equal(pi.Name))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                //如果 count 为0，相当于对当前类中的所有属性进行赋值.
                if (keys == null || keys.Length == 0 || flag)
                {
                    var sourceValue = pi.GetValue(sourceObj);
                    var equalValue = pi.GetValue(equalObj);
                    if (!sourceValue.Equal(equalValue)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 将两个实体集合中相同属性值的对象抽取出来加入到新实体集合中返回,只将有变更的实体加入到新集合中.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceList">要对比的实体集合.</param>
        /// <param name="equalList">要对比的实体集合.</param>
        /// <returns></returns>
        public static IList<TEntity> ChangeEntities<TEntity>(this IList<TEntity> sourceList, IList<TEntity> equalList)
        {
            return sourceList.ChangeEntities(equalList, null);
        }

        /// <summary>
        /// 将两个实体集合中相同属性值的对象抽取出来加入到新实体集合中返回,只将有变更的实体加入到新集合中.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceList">要对比的实体集合.</param>
        /// <param name="equalList">要对比的实体集合.</param>
        /// <param name="keys">要做判断的属性名称集合，如果为 null 或集合个数小于1，则缺省使用当前类中所有的属性进行判断.</param>
        /// <returns></returns>
        public static IList<TEntity> ChangeEntities<TEntity>(this IList<TEntity> sourceList, IList<TEntity> equalList, string[] keys)
        {
            var newList = new List<TEntity>();
            // Only the pairs both lists hold are compared; the longer list's extra items are ignored.
            for (int i = 0; i < equalList.Count && i < sourceList.Count; i++)
            {
                var newObj = sourceList[i].ChangeEntity(equalList[i], keys);
                if (newObj != null) newList.Add(newObj);
            }
            return newList;
        }

        /// <summary>
        /// 将两个实体中相同属性的值抽取出来加入到新实体中返回.
        /// 如果两实体的值相同但属性的内存地址不相同则不相同的属性级除外.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceObj"></param>
        /// <param name="equalObj"></param>
        /// <returns></returns>
        public static TEntity ChangeEntity<TEntity>(this TEntity sourceObj, TEntity equalObj)
        {
            return sourceObj.ChangeEntity(equalObj, null);
        }

        /// <summary>
        /// 将两个实体中相同属性的值抽取出来加入到新实体中返回.
        /// 如果两实体的值相同但属性的内存地址不相同则不相同的属性级除外.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="sourceObj"></param>
        /// <param name="equalObj"></param>
        /// <param name="keys">要做判断的属性名称集合，如果为 null 或集合个数小于1，则缺省使用当前类中所有的属性进行判断.</param>
        /// <returns>
        /// 只要新实体中的一个属性值不能赋值则返回默认实体，比如：
        /// GridViewLinkOption.Create().ToDefOpts();
        /// ToDefOpts：URLKey,DetailInfoURL,VCName,VCTypeName,Text.全部默认
        /// </returns>
        public static TEntity ChangeEntity<TEntity>(this TEntity sourceObj, TEntity equalObj, string[] keys)
        {
            PropertyInfo[] pis = Helper.GetAttributes<TEntity>();
            var newObj = default(TEntity);
            // Only entities that differ produce a new object; equal pairs yield the default, which
            // the caller filters out as null.
            if (!sourceObj.EqualEntity(equalObj, keys))
            {
                newObj = Activator.CreateInstance<TEntity>();
                foreach (var pi in pis) pi.SetNewEntity(sourceObj, equalObj, newObj);
            }
            return newObj;
        }

        private static void SetNewEntity<TEntity>(this PropertyInfo pi, TEntity sourceObj, TEntity equalObj, TEntity newObj)
        {
            var sourceValue = pi.GetValue(sourceObj);
            var equalValue = pi.GetValue(equalObj);
            switch (pi.PropertyType.FullName)
            {
                case "System.Boolean":
                    // Whether or not the flags agree, the result is always the source value.
                    pi.SetValue(newObj, (sourceValue.ToBool() == equalValue.ToBool()) ? equalValue.ToBool() : sourceValue.ToBool());
                    break;
                case "System.Int32":
                    // A negative source, such as the -1 from a failed conversion, takes the
                    // compared value; equal values also give the compared value.
                    pi.SetValue(newObj, (sourceValue.ToInt() >= 0 && sourceValue.ToInt() != equalValue.ToInt() ? sourceValue.ToInt() : equalValue.ToInt()));
                    break;
                case "System.DateTime":
                    // A source date equal to AppStart.NullDateTime counts as unset and the
                    // compared date is used instead.
                    pi.SetValue(newObj, sourceValue.ToDateTime().Equal(AppStart.NullDateTime) ? equalValue.ToDateTime() : sourceValue.ToDateTime());
                    break;
                case "System.String":
                    pi.SetValue(newObj, (sourceValue.ToStr().IsNullOrEmpty() ? equalValue.ToStr() : sourceValue.ToStr()));
                    break;
                default:
                    // Every other type keeps its own type: an empty source takes the compared value.
                    pi.SetValue(newObj, (sourceValue.ToStr().IsNullOrEmpty() ? equalValue : sourceValue));
                    break;
            }
        }

        #endregion
    }
}
