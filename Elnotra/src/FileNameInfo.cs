/*
 * Splits a file name into base name and extension and treats names that differ only in letter case
 * as equal. Each change method builds a new instance by re-parsing the joined text, and no
 * instance is mutated after construction.
 */
using System.IO;
using Elnotra.Extensions;

namespace Elnotra
{
    /// <summary>
    /// 文件名信息。
    /// </summary>
    public class FileNameInfo
    {
        /// <summary>
        /// 由文件名构造文件名信息实例。
        /// </summary>
        /// <param name="fileName">文件名（如 FileNameInfo.aspx）。</param>
        public FileNameInfo(string fileName)
        {
            // Directory parts are dropped and only the last dot splits: "dir/archive.tar.gz" gives
            // base "archive.tar" and extension "gz".
            BaseName = Path.GetFileNameWithoutExtension(fileName);
            // TrimStart removes the dot that GetExtension keeps, leaving an empty string when
            // there is no extension.
            Extension = Path.GetExtension(fileName).TrimStart('.');
        }

        #region Properties

        /// <summary>
        /// 基本名称（不含扩展名）。
        /// </summary>
        public string BaseName { get; private set; }

        /// <summary>
        /// 扩展名（不含“.”，无扩展名则为 Empty 字符串）。
        /// </summary>
        public string Extension { get; private set; }

        /// <summary>
        /// 是否有扩展名。
        /// </summary>
        public bool HasExtension
        {
            get { return !Extension.TryIsNullOrEmpty(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 更改基本名称。
        /// </summary>
        /// <param name="baseName">新的基本名称。</param>
        /// <returns>返回新的文件名信息。</returns>
        public FileNameInfo ChangeBaseName(string baseName)
        {
            // Because the joined text is re-parsed, a dotted base name on an extensionless
            // instance is split again: ChangeBaseName("a.b") then yields base "a" and extension
            // "b".
            return new FileNameInfo(HasExtension ? baseName + "." + Extension : baseName);
        }

        /// <summary>
        /// 更改扩展名。
        /// </summary>
        /// <param name="extension">新的扩展名（“.html”与“html”相同）。</param>
        /// <returns>返回新的文件名信息。</returns>
        public FileNameInfo ChangeExtension(string extension)
        {
            // An empty extension gives "name.", which re-parses as having no extension.
            return new FileNameInfo(BaseName + "." + extension.TrimStart('.'));
        }

        /// <summary>
        /// 比较扩展名是否相同（“.aspx”与“aspx”相同）。
        /// </summary>
        /// <param name="extension">扩展名。</param>
        /// <returns>返回是否相同。</returns>
        public bool EqualsExtension(string extension)
        {
            // A null argument is compared as empty, so it matches only an extensionless name.
            return Extension.TryEquals((extension ?? string.Empty).TrimStart('.'));
        }

        /// <summary>
        /// 比较文件名是否相同。
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FileNameInfo;
            // Compares the joined names ignoring case, so "A.ASPX" equals "a.aspx".
            return other != null && ToString().TryEquals(other.ToString());
        }

        /// <summary>
        /// 获取哈希代码。
        /// </summary>
        public override int GetHashCode()
        {
            // Lower-casing keeps the hash consistent with the case-insensitive Equals for ordinary
            // letters.
            return ToString().ToLowerInvariant().GetHashCode();
        }

        /// <summary>
        /// 返回完整文件名。
        /// </summary>
        public override string ToString()
        {
            return HasExtension ? BaseName + "." + Extension : BaseName;
        }

        #endregion
    }
}
