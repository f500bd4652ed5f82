/*
 * Null-tolerant string helpers that compare by ordinal, ignoring case, plus file system helpers
 * for creating directories and checking exclusive access.
 */
using System;
using System.IO;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 字符串扩展。
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 默认的字符串比较方式（忽略大小写的序号比较）。
        /// </summary>
        public const StringComparison DefaultComparison = StringComparison.OrdinalIgnoreCase;

        #region Handle

        /// <summary>
        /// 尝试判断是否为空引用或Empty字符串。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <returns>返回是否为空。</returns>
        public static bool TryIsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 尝试以默认比较方式进行相等比较。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="compareStr">比较字符串。</param>
        /// <returns>返回是否相等。</returns>
        public static bool TryEquals(this string str, string compareStr)
        {
            // Static string.Equals treats two nulls as equal and a single null as unequal, so no
            // null checks are needed.
            return string.Equals(str, compareStr, DefaultComparison);
        }

        /// <summary>
        /// 尝试以默认比较方式判断结尾是否为指定字符串。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="end">结尾。</param>
        /// <returns>返回是否以其结尾。</returns>
        public static bool TryEndsWith(this string str, string end)
        {
            // A null on either side reports false instead of throwing.
            if (str == null || end == null)
                return false;
            return str.EndsWith(end, DefaultComparison);
        }

        /// <summary>
        /// 尝试剪裁结尾处的指定字符串（一次）。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <param name="end">结尾。</param>
        /// <returns>返回剪裁后的字符串。</returns>
        public static string TryTrimEnd(this string str, string end)
        {
            // Returns str unchanged, including null, when end is null or empty or does not match.
            if (end.TryIsNullOrEmpty() || !str.TryEndsWith(end))
                return str;
            // Removes one occurrence only, matched ignoring case: "a.aspx.ASPX" trimmed of ".aspx"
            // gives "a.aspx".
            return str.Substring(0, str.Length - end.Length);
        }

        #endregion

        #region IO

        /// <summary>
        /// 尝试创建目录（已存在则不创建）。
        /// </summary>
        /// <param name="directory">目录物理路径。</param>
        /// <returns>返回目录物理路径。</returns>
        public static string TryCreateDirectory(this string directory)
        {
            // CreateDirectory also creates any missing parent directories.
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            // Returns its input so calls can be chained.
            return directory;
        }

        /// <summary>
        /// 尝试判断文件是否正被使用（无法独占读写）。
        /// </summary>
        /// <param name="file">文件物理路径。</param>
        /// <returns>返回是否正被使用。</returns>
        public static bool TryUsing(this string file)
        {
            try
            {
                // FileShare.None fails if any other handle is open on the file; disposing the
                // stream releases the lock before false is returned.
                using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // a missing file also yields true; UnauthorizedAccessException is not caught and
                // propagates.
                return true;
            }
        }

        #endregion
    }
}
