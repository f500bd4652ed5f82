using System;
using System.Linq;
using System.Text;

namespace Calretro
{
    /// <summary>
    /// StringBuilder 扩展类.
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// 判断 StringBuilder 是否包含指定的实体类型.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="testString"></param>
        /// <returns></returns>
        public static bool Contains(this StringBuilder sb, object testString)
        {
            string str = sb.ToString();
            // A null testString becomes an empty string through ToStr, which every string
            // contains, so the result is then true.
            return str.Contains(testString.ToStr());
        }

        /// <summary>
        /// 追加内容到结尾.
        /// </summary>
        /// <param name="sb">要追加的 StringBuilder.</param>
        /// <param name="format">复合格式字符串.</param>
        /// <param name="args">内容 Object 数组。可以包括需要带格式化的 0 个或多个对象.</param>
        /// <returns>返回添加后的 StringBuilder.</returns>
        public static StringBuilder AppendLine(this StringBuilder sb, string format, params object[] args)
        {
            // Reassigning sb to a new builder affects only the returned instance; a null
            // receiver's caller keeps null.
            if (sb == null) sb = new StringBuilder();
            return sb.AppendLine(string.Format(format, args));
        }

        /// <summary>
        /// 将当前的字符串生成器转换成不可变更的 string.
        /// </summary>
        /// <param name="sb"></param>
        /// <returns></returns>
        public static string ToStr(this StringBuilder sb)
        {
            // TrimEnd removes the trailing newline left by AppendLine so joined text has no final
            // line break.
            return sb.ToString().TrimEnd(Environment.NewLine);
        }

    }


}
