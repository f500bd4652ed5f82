/*
 * Reads app settings once from Elnotra.config under the root path and exposes typed values that
 * fall back to fixed defaults when a key is missing or its text cannot be converted. Only the
 * collection is cached, so each typed getter re-reads and re-converts the stored string on every
 * access.
 */
using System.Configuration;
using System.Drawing;
using System.Text;
using Elnotra.Extensions;
using Elnotra.Media;

namespace Elnotra
{
    /// <summary>
    /// Elnotra 设置（读取根目录下的 Elnotra.config 的 appSettings 键值，仅读取一次）。
    /// </summary>
    public static class ElnotraSettings
    {
        private const string SettingsFileName = "Elnotra.config";

        /// <summary>
        /// The initializer runs once, on first use of the type; an exception while loading surfaces
        /// as TypeInitializationException on that access and on every later one.
        /// </summary>
        private static readonly KeyValueConfigurationCollection _settings = LoadSettings(ElnotraHelper.CombineRootPath(SettingsFileName));

        /// <summary>
        /// 由指定的设置文件载入键值设置。
        /// </summary>
        /// <param name="settingsFile">设置文件物理路径。</param>
        /// <returns>返回键值设置集合（文件不存在则为空集合）。</returns>
        internal static KeyValueConfigurationCollection LoadSettings(string settingsFile)
        {
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = settingsFile };
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None).AppSettings.Settings;
        }

        /// <summary>
        /// 获取指定键的设置值（键不存在则为空引用）。
        /// </summary>
        private static string GetValue(string key)
        {
            var element = Settings[key];
            // An absent key yields null rather than throwing, which leaves each getter below to
            // choose its default.
            return element == null ? null : element.Value;
        }

        #region Properties

        /// <summary>
        /// 获取所有键值设置。
        /// </summary>
        public static KeyValueConfigurationCollection Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// 获取是否使用标准缩微计算（默认是）。
        /// </summary>
        public static bool IsStandardComputing
        {
            // Passes true as the fallback value to TryToBool.
            get { return GetValue("IsStandardComputing").TryToBool(true); }
        }

        /// <summary>
        /// 获取应用程序编码（默认 UTF-8）。
        /// </summary>
        public static Encoding AppEncoding
        {
            get
            {
                try
                {
                    // Names such as "utf-8" or "us-ascii" resolve here; a null or unknown name
                    // throws and lands in the catch.
                    return Encoding.GetEncoding(GetValue("AppEncoding"));
                }
                catch
                {
                    return Encoding.UTF8;
                }
            }
        }

        /// <summary>
        /// 获取默认图像格式（默认 Jpeg）。
        /// </summary>
        public static ImageFormatInfo DefaultImageFormat
        {
            get
            {
                try
                {
                    // Any exception while converting the configured name falls back to Jpeg.
                    return new ImageFormatInfo(GetValue("DefaultImageFormat"));
                }
                catch
                {
                    return new ImageFormatInfo("Jpeg");
                }
            }
        }

        /// <summary>
        /// 获取默认缩略图最大尺寸（默认 160, 120）。
        /// </summary>
        public static Size DefaultThumbnailMaxSize
        {
            get
            {
                try
                {
                    // Parses with the invariant culture, so "320, 240" becomes width 320 and
                    // height 240; any exception from a missing or malformed value yields 160 by
                    // 120.
                    return (Size)new SizeConverter().ConvertFromInvariantString(GetValue("DefaultThumbnailMaxSize"));
                }
                catch
                {
                    return new Size(160, 120);
                }
            }
        }

        #endregion
    }
}
