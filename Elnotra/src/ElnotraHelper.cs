/*
 * Finds the application's Bin and Root directories once, when the type is first used, and builds
 * paths under them. The static constructor fills a shared string collection through
 * InitDirectories. The two properties read its "Bin" and "Root" entries, and each Combine method
 * starts from one of them and hands its arguments to TryCombine. The log, lang and temp methods
 * first pass a fixed subfolder of Root through TryCreateDirectory and combine onto what that
 * returns. Because the collection is filled in the static constructor, every public member finds
 * both keys already present.
 */
using Elnotra.Extensions;
using System;
using System.IO;
using System.Linq;

namespace Elnotra
{
    /// <summary>
    /// Elnotra辅助器。
    /// </summary>
    public class ElnotraHelper
    {
        /// <summary>
        /// The suffix "Bin" plus the platform separator, matched against the end of the assembly
        /// directory to decide whether Root is the parent folder of Bin.
        /// </summary>
        private static readonly string BinReletivePhysicalPath;
        private static KeyValueCollection _directories;

        /// <summary>
        /// Runs once, before any static member is used. Both field assignments must come before
        /// InitDirectories, which reads the suffix and writes into the collection.
        /// </summary>
        static ElnotraHelper()
        {
            BinReletivePhysicalPath = "Bin" + Path.DirectorySeparatorChar;
            _directories = new KeyValueCollection();

            InitDirectories();
        }

        #region Directories

        private static void InitDirectories()
        {
            // Filling is skipped when entries already exist, so a repeated call never adds "Bin"
            // and "Root" a second time.
            if (_directories.Count < 1)
            {
                // 获取当前程序集目录
                string binDirectory = ElnotraInfo.CurrentAssembly.CodeBase;

                // 由地址转换为本地物理路径
                binDirectory = new Uri(binDirectory).LocalPath;
                // 获取绝对目录
                binDirectory = Path.GetDirectoryName(binDirectory);
                // 追加路径分隔符
                binDirectory = binDirectory.TryAppendEnd(Path.DirectorySeparatorChar);

                // The Bin entry is the folder holding the assembly file: its CodeBase URI is
                // turned into a local path, reduced to the directory, and given a trailing
                // separator so that later concatenation works.
                _directories.Add("Bin", binDirectory);

                string rootDirectory = string.Empty;

                // 绝对物理路径（如果存在“Bin”）
                var hasBin = binDirectory.TryEndsWith(BinReletivePhysicalPath);
                // For example, C:\app\Bin\ ends with the suffix and is trimmed with TryTrimEnd
                // toward C:\app\, keeping a trailing separator for the "log\\", "lang\\" and
                // "_temp\\" concatenations. A folder not ending in the suffix becomes Root
                // unchanged.
                if (hasBin)
                    rootDirectory = binDirectory.TryTrimEnd(BinReletivePhysicalPath);
                else
                    rootDirectory = binDirectory;

                _directories.Add("Root", rootDirectory);
            }
        }

        /// <summary>
        /// 根目录。
        /// </summary>
        public static string RootDirectory
        {
            get { return _directories["Root"]; }
        }
        /// <summary>
        /// 引导目录。
        /// </summary>
        public static string BinDirectory
        {
            get { return _directories["Bin"]; }
        }

        #endregion


        #region Directories and Files Combine

        /// <summary>
        /// 合并根目录物理路径。
        /// </summary>
        /// <param name="args">合并路径。</param>
        /// <returns>返回合并后的物理路径。</returns>
        public static string CombineRootPath(params object[] args)
        {
            // 合并后强制返回是否创建后的值
            return RootDirectory.TryCombine(args);
        }

        /// <summary>
        /// 合并引导目录物理路径。
        /// </summary>
        /// <param name="args">合并路径。</param>
        /// <returns>返回合并后的物理路径。</returns>
        public static string CombineBinPath(params object[] args)
        {
            // 合并后强制返回是否创建后的值
            return BinDirectory.TryCombine(args);
        }


        /// <summary>
        /// 合并存储日志的物理路径。
        /// </summary>
        /// <param name="args">合并路径。</param>
        /// <returns>返回合并后的物理路径。</returns>
        public static string CombineLogPath(params object[] args)
        {
            // The base for TryCombine is the string returned by TryCreateDirectory, not the raw
            // concatenation. The subfolder name is joined with a literal backslash rather than
            // Path.DirectorySeparatorChar.
            string logDirectory = (RootDirectory + "log\\").TryCreateDirectory();
            // 合并后强制返回是否创建后的值
            return logDirectory.TryCombine(args);
        }


        /// <summary>
        /// 合并存储语言的物理路径。
        /// </summary>
        /// <param name="args">合并路径。</param>
        /// <returns>返回合并后的物理路径。</returns>
        public static string CombineLangPath(params object[] args)
        {
            // Same pattern as the log path, with the "lang" subfolder of Root.
            string langDirectory = (RootDirectory + "lang\\").TryCreateDirectory();
            // 合并后强制返回是否创建后的值
            return langDirectory.TryCombine(args);
        }


        /// <summary>
        /// 合并存储临时的物理路径。
        /// </summary>
        /// <param name="args">合并路径。</param>
        /// <returns>返回合并后的物理路径。</returns>
        public static string CombineTempPath(params object[] args)
        {
            // Same pattern again, with the "_temp" subfolder of Root.
            string tempDirectory = (RootDirectory + "_temp\\").TryCreateDirectory();
            // 合并后强制返回是否创建后的值
            return tempDirectory.TryCombine(args);
        }

        #endregion

    }
}
