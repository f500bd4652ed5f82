using System;
using System.Linq;
using System.Text;

namespace Elnotra.Extensions
{
    /// <summary>
    /// <see cref="StringBuilder"/> 静态操作扩展实现类。
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// 判断是否包含指定串。
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool Contains(this StringBuilder sb, string str)
        {
            // Builds the full string on each call, so the cost grows with the builder's length.
            return sb.ToString().Contains(str);
        }

        /// <summary>
        /// 增加指定字符串的格式（参见：http://msdn.microsoft.com/zh-cn/library/system.text.stringbuilder.appendformat.aspx）。
        /// </summary>
        /// <param name="sb">StringBuilder。</param>
        /// <param name="format">格式。</param>
        /// <param name="args">参数。</param>
        /// <returns>链式操作。</returns>
        public static StringBuilder Append(this StringBuilder sb, string format, params object[] args)
        {
            // Instance Append overloads win when they fit, so sb.Append("text") with no arguments
            // never reaches this method. With arguments, braces in format are placeholders.
            return sb.AppendFormat(format, args);
        }

        /// <summary>
        /// 增加字符串的之后增加换行符。
        /// </summary>
        /// <param name="sb">StringBuilder。</param>
        /// <param name="value">要增加的字符串。</param>
        /// <returns>链式操作。</returns>
        public static StringBuilder Line(this StringBuilder sb, string value)
        {
            return sb.AppendLine(value);
        }

        /// <summary>
        /// 增加字符串格式的之后增加换行符。
        /// </summary>
        /// <param name="sb">StringBuilder。</param>
        /// <param name="format">格式。</param>
        /// <param name="args">参数。</param>
        /// <returns>链式操作。</returns>
        public static StringBuilder Line(this StringBuilder sb, string format, params object[] args)
        {
            // Formats through the Append extension above, then adds Environment.NewLine.
            return sb
                .Append(format, args)
                .AppendLine();
        }
    }
}
