using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calretro;
using System.Collections;

namespace Calretro
{
    /// <summary>
    /// 泛型扩展类.
    /// </summary>
    public static class TModeExtensions
    {
        /// <summary>
        /// 以类型方式获取实体类型的 TAttribute 特性.
        /// </summary>
        /// <typeparam name="TAttribute">特性类名.</typeparam>
        /// <param name="entityType">实体类型.</param>
        /// <returns>指定类型的特性.</returns>
        public static TAttribute GetAttribute<TAttribute>(this Type entityType)
        {
            Type attribType = typeof(TAttribute);
            //判断是否有指定的特性
            object[] attribs = entityType.GetCustomAttributes(attribType, false);
            // GetCustomAttributes returns an empty array rather than null when nothing matches;
            // either way the missing attribute is reported as unsupported.
            if (attribs == null || attribs.Length == 0)
            {
                throw new NotSupportedException(
                    string.Format("[{0}] 不被支持，请确定是否已设置 [{1}] 属性",
                        entityType.FullName,
                        attribType.FullName));
            }

            // Only the first matching attribute is returned; inherited attributes are ignored
            // because inherit is false.
            return (TAttribute)attribs[0];
        }

        /// <summary>
        /// 匹配指定实体集合中的指定键值的实体.
        /// </summary>
        /// <typeparam name="TMode">实体类.</typeparam>
        /// <param name="list">实体集合.</param>
        /// <param name="matchKey">要匹配的属性名称.</param>
        /// <param name="matchValue">要匹配的值.</param>
        /// <returns>符合匹配条件的第一个实体.</returns>
        public static TMode Match<TMode>(this IEnumerable<TMode> list, string matchKey, object matchValue)
        {
            foreach (var mode in list)
            {
                // A new KeyValueDictionary is built for every element, so the cost grows with list
                // size times property count.
                var dic = new KeyValueDictionary(mode);
                object value;
                // If the key is absent, value keeps its default null, so a null matchValue matches
                // the first element lacking the key.
                dic.TryGetValue(matchKey, out value);
                if (HelperExtensions.Equal(value, matchValue)) return mode;
            }
            // No match yields null for reference types and the zero value for value types,
            // indistinguishable from a genuine default element.
            return default(TMode);
        }

        /// <summary>
        /// 分页集合.
        /// </summary>
        /// <typeparam name="TMode">结构元素类.</typeparam>
        /// <param name="list">结构集合.</param>
        /// <param name="pageIndex">页码.</param>
        /// <param name="pageSize">每页数量.</param>
        /// <returns>分页后的集合.</returns>
        public static IEnumerable<TMode> Paging<TMode>(this IEnumerable<TMode> list, int pageIndex, int pageSize)
        {
            // Page numbers are 1-based; zero or negative pages are treated as page 1, e.g.
            // pageIndex 3, pageSize 10 skips 20 items and takes 10.
            if (pageIndex < 1) pageIndex = 1;
            if (pageIndex > 1)
                return list.Skip(pageSize * (pageIndex - 1)).Take(pageSize);
            else
                return list.Take(pageSize);
        }



        /// <summary>
        /// 以类型名称方式创建实例.<para></para>
        /// 用法://string name="Calretro.QueryDefinition.Calretro.BasicStructValues.Table.ResultDefinition,Calretro.QueryDefinition.Calretro.BasicStructValues"
        /// </summary>
        /// <param name="typeName">From the type of the created as an Type object name.</param>
        /// <returns>Returns a create instance reference</returns>
        public static object Create(this string typeName)
        {
            // The last comma-separated segment is taken as the assembly name, used only to build
            // the error messages below.
            var array = HelperExtensions.SplitLastIndexOf(typeName, ",");
            var assembly = array[array.Length - 1].Trim() + ".dll";
            try
            {                
                // GetType is called with throwOnError false and ignoreCase true, so an unknown
                // type yields null and CreateInstance then throws ArgumentNullException.
                return Activator.CreateInstance(Type.GetType(typeName, false, true));
            }
            catch (ArgumentNullException)
            {
                // The class name for the message is the text after the last dot of the type part,
                // e.g. "A.B.Table" gives "Table".
                array = Helper.SplitLastIndexOf(array[0], ".");
                throw new ArgumentNullException(string.Format("从模块文件［{0}］中未能成功加载类［{1}］实例。", assembly, array[array.Length - 1].Trim()));
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new System.IO.FileNotFoundException(string.Format("模块文件［{0}］未能成功加载。", assembly));
            }
        }

        /// <summary>
        /// 创建实例.
        /// </summary>
        /// <typeparam name="TMode">要创建的模式类.</typeparam>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static TMode Create<TMode>(this string typeName)
        {
            return Create<TMode>(typeName, true);
        }

        /// <summary>
        /// 创建实例.
        /// </summary>
        /// <typeparam name="TMode">要创建的模式类.</typeparam>
        /// <param name="typeName">实例名.</param>
        /// <param name="isRenvania">是否是 SS 的命名空间.格式如： BasicStructValues.Table.ResultDefinition,Calretro.QueryDefinition.BasicStructValues</param>
        /// <returns></returns>
        public static TMode Create<TMode>(this string typeName, bool isRenvania)
        {
            // With isRenvania false the name is used as given; otherwise both the type and assembly
            // parts are prefixed with "Calretro." when they do not already start with it.
            if (!isRenvania) return (TMode)Create(typeName);
            else
            {
                string[] navSchemeNames = null;
                if (typeName.Contains(",")) navSchemeNames = typeName.Split(',');
                else navSchemeNames = new string[] { typeName };

                // StartsWith is case-sensitive here while GetType ignores case, so "calretro.X"
                // still gets a second prefix.
                if (!navSchemeNames[0].StartsWith("Calretro")) navSchemeNames[0] = Helper.Append("Calretro", ".", navSchemeNames[0].Trim());
                if (navSchemeNames.Length > 1)
                {
                    navSchemeNames[1] = navSchemeNames[1].Trim();
                    if (!navSchemeNames[1].StartsWith("Calretro")) navSchemeNames[1] = Helper.Append("Calretro", ".", navSchemeNames[1].Trim());
                }

                // The parts are rejoined with ", "; any segments after the second are dropped.
                if (navSchemeNames.Length > 1) return (TMode)Create(Helper.Append(navSchemeNames[0], ", ", navSchemeNames[1]));
                else return (TMode)Create(navSchemeNames[0]);
            }
        }

        /// <summary>
        /// 获取指定字段名在此数组中的索引.
        /// </summary>
        /// <param name="fis">当前字段集合.</param>
        /// <param name="fieldName">要查找的字段名称.</param>
        /// <returns>如果未找到指定的键，则为 -1</returns>
        public static int GetFieldIndex(this FieldInfo[] fis, string fieldName)
        {
            int[] vs = GetFieldIndexs(fis, new string[] { fieldName });
            return (vs != null && vs.Length > 0) ? vs[0] : -1;
        }

        /// <summary>
        /// 获取指定的属性名称集合在当前集合中对应的索引数组.
        /// </summary>
        /// <param name="fis">当前字段集合.</param>
        /// <param name="fieldNames">属性名集合.</param>
        /// <returns></returns>
        public static int[] GetFieldIndexs(this FieldInfo[] fis, string[] fieldNames)
        {
            // A null names array throws, but a null fis array would fail only when the inner loop
            // reads its Length.
            if (fieldNames == null) throw new ArgumentNullException("要查找的字段名称集合不能为空！");
            int[] fields = new int[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // Each unmatched name keeps -1, and the first match wins when two fields share a
                // name under Helper.Equal.
                fields[i] = -1;
                for (int j = 0; j < fis.Length; j++)
                {
                    if (Helper.Equal(fis[j].Name, fieldNames[i]))
                    {
                        fields[i] = j;
                        break;
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// 获取指定属性名称在当前集合中对应的数组索引.
        /// </summary>
        /// <param name="pis">当前属性集合.</param>
        /// <param name="attribName">要查找的实体的属性名.</param>
        /// <returns>如果未找到指定的键，则为 -1</returns>
        public static int GetIndex(this PropertyInfo[] pis, string attribName)
        {
            int[] vs = GetIndexs(pis, new string[] { attribName });
            return (vs != null && vs.Length > 0) ? vs[0] : -1;
        }

        /// <summary>
        /// 获取指定的属性名称集合在当前集合中对应的索引数组.
        /// </summary>
        /// <param name="pis">当前属性集合.</param>
        /// <param name="attribNames">属性名集合.</param>
        /// <returns></returns>
        public static int[] GetIndexs(this PropertyInfo[] pis, string[] attribNames)
        {
            if (attribNames == null) throw new ArgumentNullException("要查找的属性名称集合不能为空！");
            int[] fields = new int[attribNames.Length];
            for (int i = 0; i < attribNames.Length; i++)
            {
                fields[i] = -1;
                for (int j = 0; j < pis.Length; j++)
                {
                    if (Helper.Equal(pis[j].Name, attribNames[i]))
                    {
                        fields[i] = j;
                        break;
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// 设置属性值.
        /// </summary>
        /// <typeparam name="TOutput"></typeparam>
        /// <param name="pi"></param>
        /// <param name="output"></param>
        /// <param name="value"></param>
        public static void SetValue<TOutput>(this PropertyInfo pi, TOutput output, object value)
        {
            // bool, int and DateTime get typed conversion and a string property gets a string; any
            // other type, such as decimal, takes the value converted to it (a nullable type to its
            // underlying type).
            if (pi.PropertyType.FullName == "System.Boolean")
                pi.SetValue(output, value.ToBool(), null);
            else if (pi.PropertyType.FullName == "System.Int32")
                pi.SetValue(output, value.ToInt(), null);
            else if (pi.PropertyType.FullName == "System.DateTime")
                pi.SetValue(output, value.ToDateTime(DateTime.Now), null);
            else if (pi.PropertyType.FullName == "System.String")
                pi.SetValue(output, value.ToStr(), null);
            else
                pi.SetValue(output, value == null || pi.PropertyType.IsInstanceOfType(value) ? value
                    : Convert.ChangeType(value, Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType, null), null);
        }

        /// <summary>
        /// 获取属性值.
        /// </summary>
        /// <param name="pi"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static object GetValue<TSource>(this PropertyInfo pi, TSource source)
        {
            return pi.GetValue(source, null);
        }

        /// <summary>
        /// 获取实体指定属性的值:当前只支持获取属性 GET 访问可见的.Note:当前并不支持简单的类型.
        /// </summary>
        /// <typeparam name="TMode">要解析的值类.</typeparam>
        /// <param name="attribName">要获取值的属性名.大小写敏感.</param>
        /// <returns></returns>
        public static object GetAttributeValue<TMode>(this TMode mode, string attribName)
        {
            var results = mode.GetAttributeValues(new string[] { attribName });
            // First is safe because the result array always has exactly one slot; an unknown name
            // yields null.
            return results.First();
        }

        /// <summary>
        /// 获取实体指定属性的值:当前只支持获取属性 GET 访问可见的.Note:当前并不支持简单的类型.
        /// </summary>
        /// <typeparam name="TMode">要解析的值类.</typeparam>
        /// <param name="attribNames">要获取值的属性名.大小写敏感.</param>
        /// <returns></returns>
        public static object[] GetAttributeValues<TMode>(this TMode mode, string[] attribNames)
        {
            var results = new object[attribNames.Length];
            var pis = Helper.GetAttributes<TMode>();
            for (int i = 0; i < attribNames.Length; i++)
            {
                foreach (var pi in pis)
                {
                    if (Helper.Equal(pi.Name, attribNames[i]))
                    {
                        // Values are read via the declared TMode, so properties existing only on a
                        // derived runtime type are not found.
                        results[i] = pi.GetValue(mode);
                        break;
                    }
                }
            }
            return results;
        }








        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool IsBool(this object b)
        {
            return Is<bool>(b);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool IsDateTime(this object dt)
        {
            return Is<DateTime>(dt);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsDecimal(this object d)
        {
            return Is<decimal>(d);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsDouble(this object d)
        {
            return Is<double>(d);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static bool IsInt(this object i)
        {
            return Is<int>(i);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsStr(this object str)
        {
            return Is<string>(str);
        }

        /// <summary>
        /// 验证实体值是否能转换成指定的类型.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool Is<TOutput>(this object source)
        {
            TOutput defaulValue=default(TOutput);
            // The source is passed as object so To's switch sees the runtime value rather than a
            // generic TSource.
            var value = To<object, TOutput>(source, defaulValue);//传入主类型来兼容
            if (!HelperExtensions.Equal(value, defaulValue)) return true;
            // A result equal to default(TOutput) is also what a failed conversion gives, so valid
            // inputs like 0, false or an empty string are converted once more to tell them apart.
            try { return Convert.ChangeType(source, typeof(TOutput), null) != null; }
            catch { return false; }
        }


        
        /// <summary>
        /// 转化为 bool 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static bool ToBool<TSource>(this TSource source)
        {
            return ToBool<TSource>(source, false);
        }

        /// <summary>
        /// 转化为 bool 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static bool ToBool<TSource>(this TSource source, bool defaultValue)
        {
            return source.To(defaultValue);
        }

        /// <summary>
        /// 转化为 DateTime 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static DateTime ToDateTime<TSource>(this TSource source)
        {
            // An unparsable date falls back to AppStart.NullDateTime, which SetNewEntity compares
            // against to detect an unset date.
            return ToDateTime(source, AppStart.NullDateTime);
        }

        /// <summary>
        /// 转化为 DateTime 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static DateTime ToDateTime<TSource>(this TSource source, DateTime defaultValue)
        {
            return source.To(defaultValue);
        }

        /// <summary>
        /// 转化为 decimal 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static decimal ToDecimal<TSource>(this TSource source)
        {
            return ToDecimal<TSource>(source, 0m);
        }

        /// <summary>
        /// 转化为 decimal 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static decimal ToDecimal<TSource>(this TSource source, decimal defaultValue)
        {
            return source.To(defaultValue);
        }

        /// <summary>
        /// 转化为 double 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static double ToDouble<TSource>(this TSource source)
        {
            return ToDouble<TSource>(source, 0);
        }

        /// <summary>
        /// 转化为 double 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static double ToDouble<TSource>(this TSource source, double defaultValue)
        {
            return source.To(defaultValue);
        }

        /// <summary>
        /// 转化为 int 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static int ToInt<TSource>(this TSource source)
        {
            // Default is -1, not 0, so callers can tell a failed conversion from a genuine zero;
            // SetNewEntity relies on this with its ">= 0" test.
            return ToInt<TSource>(source, -1);
        }

        /// <summary>
        /// 转化为 int 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static int ToInt<TSource>(this TSource source, int defaultValue)
        {
            return To(source, defaultValue);
        }

        /// <summary>
        /// 转化为 string 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <returns>返回转换后的结果.</returns>
        public static string ToStr<TSource>(this TSource source)
        {
            return ToStr<TSource>(source, string.Empty);
        }

        /// <summary>
        /// 转化为 string 类型数据.
        /// </summary>
        /// <param name="source">要转换的对象.</param>
        /// <param name="defaultValue">默认值.</param>
        /// <returns>返回转换后的结果.</returns>
        public static string ToStr<TSource>(this TSource source, string defaultValue)
        {
            return source.To(defaultValue);
        }

        /// <summary>
        /// 转化为指定类型.
        /// </summary>
        /// <typeparam name="TOutput">输出类通用类型.</typeparam>
        /// <param name="source">实体值.</param>
        /// <returns></returns>
        public static TOutput To<TSource, TOutput>(this TSource source)
        {
            return To(source, default(TOutput));
        }

        /// <summary>
        /// Note.当除了字符转为其它类型时,将提示:不能将源类[System.String]转为目标类[System.Int32].<para></para>
        /// 
        /// 在 异常情况下将返回 defaultValue.<para></para>
        /// 摒弃Nullable&lt;T&gt;类型.<para></para>
        /// 当需要给一个 string 赋予一个 int 的 0 值时，此时 0 的赋值对于 string 来说是没有任何意义的.
        /// 
        /// </summary>
        /// <typeparam name="TOutput">要转换成的类型.</typeparam>
        /// <param name="source"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static TOutput To<TSource, TOutput>(this TSource source, TOutput defaultValue)
        {
            // A null source never reaches Convert and yields defaultValue directly; for value
            // types TSource this test is always false.
            if (source == null) return defaultValue;
            else
            {
                //XAP 中类型转换有可能报错，如果不想让程序出错，可以将抛出的异常屏蔽掉.
                try
                {
                    object output = null;
                    // Dispatch is by exact full type name, so Nullable<T>, enums and any type not
                    // listed fall to the default branch and are only cast.
                    switch (typeof(TOutput).FullName)
                    {
                        case "System.Boolean":
                            output = Convert.ToBoolean(source);
                            break;
                        case "System.Byte":
                            output = Convert.ToByte(source);
                            break;
                        case "System.Char":
                            output = Convert.ToChar(source);
                            break;
                        case "System.DateTime":
                            output = Convert.ToDateTime(source);
                            break;
                        case "System.Decimal":
                            output = Convert.ToDecimal(source);
                            break;
                        case "System.Double":
                            output = Convert.ToDouble(source);
                            break;
                        case "System.Int16":
                            output = Convert.ToInt16(source);
                            break;
                        case "System.Int32":
                            output = Convert.ToInt32(source);
                            break;
                        case "System.Int64":
                            output = Convert.ToInt64(source);
                            break;
                        case "System.SByte":
                            output = Convert.ToSByte(source);
                            break;
                        case "System.Single":
                            output = Convert.ToSingle(source);
                            break;
                        case "System.String":
                            output = Convert.ToString(source);
                            break;
                        case "System.UInt16":
                            output = Convert.ToUInt16(source);
                            break;
                        case "System.UInt32":
                            output = Convert.ToUInt32(source);
                            break;
                        case "System.UInt64":
                            output = Convert.ToUInt64(source);
                            break;
                        default:
                            output = source;
                            break;
                    }
                    // The unbox cast is exact: a boxed int source with TOutput object works, but a
                    // boxed int read as long through the default branch would throw and be
                    // swallowed.
                    return (TOutput)output;
                }
                catch
                {
                    //不处理异常
                }
                // Any conversion or cast failure (format, overflow, invalid cast) ends here, so an
                // unparsable string and an out-of-range number both give defaultValue.
                return defaultValue;
            }
        }

    }
}
