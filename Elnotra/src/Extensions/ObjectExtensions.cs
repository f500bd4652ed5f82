/*
 * Converts arbitrary objects to typed values, strings and arrays without throwing, returning a
 * caller-chosen default on failure. Most members funnel into the three-argument TryTo. It returns
 * the default for null, picks a Convert call by the target type's full name, and casts the result
 * to TOutput through object; its out flag reports success, and the TryIsXxx methods expose that
 * flag. The string helpers build on TryToString, so a null reads as an empty string. The equality
 * helpers first compare type full names, then the string forms of values, properties or fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 对象扩展。
    /// </summary>
    public static class ObjectExtensions
    {
        #region Handle
        /// <summary>
        /// 尝试使用特定符号连接字符串。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <param name="args">参数列表。</param>
        /// <returns>返回连接的字符串。</returns>
        public static string TryCombine(this object obj, params object[] args)
        {
            var builder = new StringBuilder();
            // StringBuilder.Append(object) appends nothing for null, so null obj or null arguments
            // are skipped; for example "a".TryCombine(1, null, 'b') gives "a1b".
            builder.Append(obj);
            foreach (var arg in args)
                builder.Append(arg);
            return builder.ToString();
        }

        /// <summary>
        /// 尝试判断是否为空引用或Empty字符串。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <returns>返回字符串。</returns>
        public static string TryIsNullOrEmpty(this object obj)
        {
            // Passing string.Empty means null and empty-text inputs both come back as an empty
            // string rather than null.
            return TryIsNullOrEmpty(obj, string.Empty);
        }
        /// <summary>
        /// 尝试判断是否为空引用或Empty字符串。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回字符串。</returns>
        public static string TryIsNullOrEmpty(this object obj, string defaultValue)
        {
            // The emptiness test runs on the string form of obj, not on obj itself, so a non-null
            // object whose text is empty also falls back to defaultValue.
            string str = obj.TryToString();
            if (str.TryIsNullOrEmpty())
                return defaultValue;
            return str;
        }

        /// <summary>
        /// 尝试相等比较。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <param name="compareObj">比较对象。</param>
        /// <returns>返回布尔值。</returns>
        public static bool TryEqualsByString(this object obj, object compareObj)
        {
            // Both null gives true; exactly one null gives false.
            if (obj == null || compareObj == null)
                return obj == compareObj;

            Type type = obj.GetType();
            // Types are compared by full name, not by Type identity. For example, int 5 against
            // long 5 is false here, before any value is compared.
            if (!type.FullName.TryEquals(compareObj.GetType().FullName))
                return false;

            string val1 = obj.TryToString();
            string val2 = compareObj.TryToString();
            // For matching types, equality is text equality; for example, two ints 5 and 5 both
            // become "5" and compare equal.
            return val1.TryEquals(val2);
        }
        /// <summary>
        /// 尝试使用属性进行相等比较。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <param name="compareObj">比较对象。</param>
        /// <returns>返回布尔值。</returns>
        public static bool TryEqualsByProperties(this object obj, object compareObj)
        {
            if (obj == null || compareObj == null)
                return obj == compareObj;

            Type type = obj.GetType();
            if (!type.FullName.TryEquals(compareObj.GetType().FullName))
                return false;

            // 索引器（如 string 的 Chars）须有索引参数才能读取，不参与比较。
            PropertyInfo[] properties = obj.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToArray();
            // Each object becomes a string of "Name=X,Value=Y" pairs joined by ';', in the same
            // property order; for example, A=1 and B="x" give "Name=A,Value=1;Name=B,Value=x".
            // Values are formatted with their ToString, so reference-type properties that keep the
            // default ToString contribute only their type name.
            StringBuilder builder1 = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();
            for (int i = 0; i < properties.Length; i++)
            {
                // Exceptions thrown by a property getter are not caught and reach the caller.
                builder1.AppendFormat("Name={0},Value={1}", properties[i].Name, properties[i].GetValue(obj, null));
                builder2.AppendFormat("Name={0},Value={1}", properties[i].Name, properties[i].GetValue(compareObj, null));
                if (i < properties.Length - 1)
                {
                    builder1.Append(";");
                    builder2.Append(";");
                }
            }
            return builder1.ToString().TryEquals(builder2.ToString());
        }
        /// <summary>
        /// 尝试使用字段进行相等比较。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <param name="compareObj">比较对象。</param>
        /// <returns>返回布尔值。</returns>
        public static bool TryEqualsByFields(this object obj, object compareObj)
        {
            if (obj == null || compareObj == null)
                return obj == compareObj;

            Type type = obj.GetType();
            if (!type.FullName.TryEquals(compareObj.GetType().FullName))
                return false;

            // GetFields with no binding flags returns only public fields, both instance and
            // static, so private state takes no part in the comparison.
            FieldInfo[] fields = obj.GetType().GetFields();
            StringBuilder builder1 = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                builder1.AppendFormat("Name={0},Value={1}", fields[i].Name, fields[i].GetValue(obj));
                builder2.AppendFormat("Name={0},Value={1}", fields[i].Name, fields[i].GetValue(compareObj));
                if (i < fields.Length - 1)
                {
                    builder1.Append(";");
                    builder2.Append(";");
                }
            }
            return builder1.ToString().TryEquals(builder2.ToString());
        }

        /// <summary>
        /// 尝试在字符串两边追加字符串。
        /// </summary>
        /// <param name="obj">字符串。</param>
        /// <param name="startAndEnd">开始和结尾。</param>
        /// <returns>返回字符串。</returns>
        public static string TryAppend(this object obj,
            object startAndEnd)
        {           
            // 同时追加开头和结尾
            string str = obj.TryAppendStart(startAndEnd);
            // The prefix is added first and the suffix is added to that result. "abc" with "'"
            // gives "'abc'". A lone "'" with "'" stays "'", because it already starts and ends
            // with the marker.
            return str.TryAppendEnd(startAndEnd);
        }
        /// <summary>
        /// 尝试在开头追加字符串。
        /// </summary>
        /// <param name="obj">字符串。</param>
        /// <param name="start">开始。</param>
        /// <returns>返回字符串。</returns>
        public static string TryAppendStart(this object obj, object start)
        {
            string str = obj.TryToString();
            string startStr = start.TryToString();

            // When both texts test empty the result is string.Empty; when only one does, the other
            // is returned unchanged, so a marker is never wrapped around nothing.
            if (str.TryIsNullOrEmpty() && startStr.TryIsNullOrEmpty())
                return string.Empty;
            if (str.TryIsNullOrEmpty())
                return startStr;
            if (startStr.TryIsNullOrEmpty())
                return str;

            // The prefix is added only if it is not already present under
            // StringExtensions.DefaultComparison: "path" with "/" gives "/path", while "/path"
            // stays as it is.
            if (!str.StartsWith(startStr, StringExtensions.DefaultComparison))
                str = startStr + str;
            return str;
        }
        /// <summary>
        /// 尝试在结尾追加字符串。
        /// </summary>
        /// <param name="obj">字符串。</param>
        /// <param name="end">结尾。</param>
        /// <returns>返回字符串。</returns>
        public static string TryAppendEnd(this object obj, object end)
        {
            string str = obj.TryToString();
            string endStr = end.TryToString();

            if (str.TryIsNullOrEmpty() && endStr.TryIsNullOrEmpty())
                return string.Empty;
            if (str.TryIsNullOrEmpty())
                return endStr;
            if (endStr.TryIsNullOrEmpty())
                return str;

            // The suffix is added only if it is not already present: "file" with ".txt" gives
            // "file.txt", while "file.txt" stays as it is.
            if (!str.EndsWith(endStr, StringExtensions.DefaultComparison))
                str += endStr;
            return str;
        }
        /// <summary>
        /// 尝试转换为小写字符串（如布尔值 true）。
        /// </summary>
        /// <param name="obj">对象。</param>
        /// <returns>返回小写字符串。</returns>
        public static string TryToLowerString(this object obj)
        {
            // Convert.ToString(true) yields "True", and this turns it into "true"; a null turns
            // into "".
            return obj.TryToString().ToLowerInvariant();
        }

        /// <summary>
        /// 尝试将单个对象作为可枚举集合。
        /// </summary>
        /// <typeparam name="TMode">对象类型。</typeparam>
        /// <param name="obj">对象。</param>
        /// <returns>返回只含该对象的集合。</returns>
        public static IEnumerable<TMode> TryAsEnumerable<TMode>(this TMode obj)
        {
            // Even a null obj is wrapped, giving a one-element sequence that holds null.
            return new TMode[] { obj };
        }
        #endregion


        #region ToArray
        /// <summary>
        /// 尝试转换成32位整数数组。
        /// </summary>
        /// <param name="args">参数数组。</param>
        /// <returns>返回32位整数数组。</returns>
        public static int[] TryToIntArray(this object[] args)
        {
            return args.TryToArray<int>();
        }
        /// <summary>
        /// 尝试转换成布尔数组。
        /// </summary>
        /// <param name="args">参数数组。</param>
        /// <returns>返回布尔数组。</returns>
        public static bool[] TryToBoolArray(this object[] args)
        {
            return args.TryToArray<bool>();
        }
        /// <summary>
        /// 尝试转换成字符串数组。
        /// </summary>
        /// <param name="args">参数数组。</param>
        /// <returns>返回字符串数组。</returns>
        public static string[] TryToStringArray(this object[] args)
        {
            return args.TryToArray<string>();
        }
        /// <summary>
        /// 尝试转换成日期数组。
        /// </summary>
        /// <param name="args">参数数组。</param>
        /// <returns>返回日期数组。</returns>
        public static DateTime[] TryToDateTimeArray(this object[] args)
        {
            return args.TryToArray<DateTime>();
        }
        /// <summary>
        /// 尝试转换成指定类型的数组。
        /// </summary>
        /// <typeparam name="TOutput">转换象类型。</typeparam>
        /// <param name="args">参数数组。</param>
        /// <returns>返回指定类型的数据。</returns>
        public static TOutput[] TryToArray<TOutput>(this object[] args)
        {
            // The method group binds to the one-argument TryTo, so elements that fail to convert
            // become default(TOutput). For example, {"1", "x", null} as int gives {1, 0, 0}, and a
            // null element in TryToStringArray stays null rather than "". A null args array makes
            // Array.ConvertAll throw ArgumentNullException.
            return Array.ConvertAll<object, TOutput>(args, TryTo<TOutput>);
        }
        #endregion

        #region IsType
        /// <summary>
        /// 尝试判断是否为System.Int32数据类型。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回是或否。</returns>
        public static bool TryIsInt(this object arg)
        {
            bool isint;
            // Only the out flag matters here; the default value passed in is discarded.
            TryTo<int>(arg, Int32Extensions.Nullable, out isint);
            return isint;
        }

        /// <summary>
        /// 尝试判断是否为System.Boolean数据类型。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回是否。</returns>
        public static bool TryIsBool(this object arg)
        {
            bool isbool;
            TryTo<bool>(arg, false, out isbool);
            return isbool;
        }

        /// <summary>
        /// 尝试判断是否为System.String数据类型。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回是否。</returns>
        public static bool TryIsString(this object arg)
        {
            bool isstring;
            // Convert.ToString seldom fails, so any non-null argument whose ToString does not
            // throw reports true, including 5.
            TryTo<string>(arg, string.Empty, out isstring);
            return isstring;
        }

        /// <summary>
        /// 尝试判断是否为System.DateTime数据类型。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回是否。</returns>
        public static bool TryIsDateTime(this object arg)
        {
            bool isdatetime;
            // Convert.ToDateTime parses strings with the current culture but throws
            // InvalidCastException for numeric types, so 5 reports false.
            TryTo<DateTime>(arg, DateTimeExtenions.Nullable, out isdatetime);
            return isdatetime;
        }
        #endregion

        #region ToType
        /// <summary>
        /// 尝试类型转换（64位整数）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回类型。</returns>
        public static long TryToLong(this object arg)
        {
            // The fallback for long is -1, unlike the int and DateTime overloads, which use their
            // Nullable constants.
            return TryToLong(arg, -1);
        }
        /// <summary>
        /// 尝试类型转换（64位整数）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回类型。</returns>
        public static long TryToLong(this object arg, long defaultValue)
        {
            return TryTo<long>(arg, defaultValue);
        }

        /// <summary>
        /// 尝试类型转换（32位整数）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回类型。</returns>
        public static int TryToInt(this object arg)
        {
            return TryToInt(arg, Int32Extensions.Nullable);
        }
        /// <summary>
        /// 尝试类型转换（32位整数）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回类型。</returns>
        public static int TryToInt(this object arg, int defaultValue)
        {
            return TryTo<int>(arg, defaultValue);
        }

        /// <summary>
        /// 尝试类型转换（布尔值）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回类型。</returns>
        public static bool TryToBool(this object arg)
        {
            return TryToBool(arg, false);
        }
        /// <summary>
        /// 尝试类型转换（布尔值）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回类型。</returns>
        public static bool TryToBool(this object arg, bool defaultValue)
        {
            return TryTo<bool>(arg, defaultValue);
        }

        /// <summary>
        /// 尝试类型转换（字符串）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回类型。</returns>
        public static string TryToString(this object arg)
        {
            return TryToString(arg, string.Empty);
        }
        /// <summary>
        /// 尝试类型转换（字符串）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回类型。</returns>
        public static string TryToString(this object arg, string defaultValue)
        {
            return TryTo<string>(arg, defaultValue);
        }

        /// <summary>
        /// 尝试类型转换（日期）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <returns>返回类型。</returns>
        public static DateTime TryToDateTime(this object arg)
        {
            return TryToDateTime(arg, DateTimeExtenions.Nullable);
        }
        /// <summary>
        /// 尝试类型转换（日期）。
        /// </summary>
        /// <param name="arg">参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回类型。</returns>
        public static DateTime TryToDateTime(this object arg, DateTime defaultValue)
        {
            return TryTo<DateTime>(arg, defaultValue);
        }

        /// <summary>
        /// 尝试类型转换。
        /// </summary>
        /// <typeparam name="TOutput">输出类型。</typeparam>
        /// <param name="arg">输入参数。</param>
        /// <returns>返回TOutput类型。</returns>
        public static TOutput TryTo<TOutput>(this object arg)
        {
            // default(TOutput) is 0, false, null or DateTime.MinValue, depending on the target
            // type.
            return TryTo<TOutput>(arg, default(TOutput));
        }
        /// <summary>
        /// 尝试类型转换。
        /// </summary>
        /// <typeparam name="TOutput">输出类型。</typeparam>
        /// <param name="arg">输入参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>返回TOutput类型。</returns>
        public static TOutput TryTo<TOutput>(this object arg,
            TOutput defaultValue)
        {
            bool isTOuput;
            // The success flag is discarded; callers cannot tell a converted value that equals
            // defaultValue from a failed conversion.
            return arg.TryTo<TOutput>(defaultValue, out isTOuput);
        }
        /// <summary>
        /// 尝试类型转换。
        /// </summary>
        /// <typeparam name="TOutput">输出类型。</typeparam>
        /// <param name="arg">输入参数。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <param name="isTOuput">是否转换输出类型。</param>
        /// <returns>返回TOutput类型。</returns>
        public static TOutput TryTo<TOutput>(this object arg,
            TOutput defaultValue,
            out bool isTOuput)
        {
            // Only a true null is caught here. DBNull.Value passes on and fails inside the Convert
            // calls, for example with InvalidCastException for Int32, which also yields
            // defaultValue with the flag false.
            if (arg == null)
            {
                isTOuput = false;
                return defaultValue;
            }

            // Each case calls the matching Convert method and turns any exception into
            // defaultValue with the flag false. Convert rounds to the nearest even integer, so
            // TryTo<int>(2.5) gives 2 and TryTo<int>(3.5) gives 4, while the string "2.5" fails
            // with FormatException and gives the default. Nullable targets such as int? do not
            // match any case, because their full name is System.Nullable`1[...].
            switch (typeof(TOutput).FullName)
            {
                case "System.Boolean":
                    try
                    {
                        // Strings must read "true" or "false" in any letter case; "1" throws
                        // FormatException, while the number 1 converts to true.
                        bool value = Convert.ToBoolean(arg);
                        isTOuput = true;
                        return TryParse<bool, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Byte":
                    try
                    {
                        // Values out of range, such as 300 or -1, throw OverflowException, so the
                        // default is returned.
                        byte value = Convert.ToByte(arg);
                        isTOuput = true;
                        return TryParse<byte, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Char":
                    try
                    {
                        // A string converts only if it holds exactly one character; "ab" throws
                        // FormatException.
                        char value = Convert.ToChar(arg);
                        isTOuput = true;
                        return TryParse<char, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.DateTime":
                    try
                    {
                        // Strings are parsed with the current culture, so the same text can
                        // succeed on one machine and fall back on another.
                        DateTime value = Convert.ToDateTime(arg);
                        isTOuput = true;
                        return TryParse<DateTime, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Decimal":
                    try
                    {
                        decimal value = Convert.ToDecimal(arg);
                        isTOuput = true;
                        return TryParse<decimal, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Double":
                    try
                    {
                        double value = Convert.ToDouble(arg);
                        isTOuput = true;
                        return TryParse<double, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Int16":
                    try
                    {
                        short value = Convert.ToInt16(arg);
                        isTOuput = true;
                        return TryParse<short, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Int32":
                    try
                    {
                        int value = Convert.ToInt32(arg);
                        isTOuput = true;
                        return TryParse<int, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Int64":
                    try
                    {
                        long value = Convert.ToInt64(arg);
                        isTOuput = true;
                        return TryParse<long, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.SByte":
                    try
                    {
                        sbyte value = Convert.ToSByte(arg);
                        isTOuput = true;
                        return TryParse<sbyte, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.Single":
                    try
                    {
                        float value = Convert.ToSingle(arg);
                        isTOuput = true;
                        return TryParse<float, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.String":
                    try
                    {
                        // Convert.ToString formats IFormattable values with the current culture,
                        // so 1.5 can read "1,5" under some cultures.
                        string value = Convert.ToString(arg);
                        isTOuput = true;
                        return TryParse<string, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.UInt16":
                    try
                    {
                        // Negative numbers such as -1 throw OverflowException and fall back to
                        // defaultValue.
                        ushort value = Convert.ToUInt16(arg);
                        isTOuput = true;
                        return TryParse<ushort, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.UInt32":
                    try
                    {
                        uint value = Convert.ToUInt32(arg);
                        isTOuput = true;
                        return TryParse<uint, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                case "System.UInt64":
                    try
                    {
                        ulong value = Convert.ToUInt64(arg);
                        isTOuput = true;
                        return TryParse<ulong, TOutput>(value);
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
                default:
                    try
                    {
                        // No conversion is attempted here, only a cast. It succeeds when arg's
                        // runtime type is TOutput, derives from it or implements it, or is the
                        // value type underlying a nullable TOutput. A string "5" for int? or a
                        // string for Guid therefore gives defaultValue.
                        TOutput value = TryParse<object, TOutput>(arg);
                        isTOuput = true;
                        return value;
                    }
                    catch
                    {
                        isTOuput = false;
                        return defaultValue;
                    }
            }

        }

        /// <summary>
        /// 尝试以特定方式转换为指定类型。
        /// </summary>
        /// <typeparam name="TInput">要转换的类型。</typeparam>
        /// <typeparam name="TOutput">转换类型参数要转换成的类型。</typeparam>
        /// <param name="value">要转换的值。</param>
        /// <returns>返回指定类型。</returns>
        private static TOutput TryParse<TInput, TOutput>(TInput value)
        {
            // C# allows no direct cast between two unconstrained type parameters, so the value is
            // boxed to object and then cast. In the typed cases TOutput is the same type as
            // TInput, so the cast cannot fail there.
            return (TOutput)(object)value;
        }
        #endregion
    }
}
