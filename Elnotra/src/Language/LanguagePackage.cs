/*
 * Deserializes the zh-CN.xml language file once into a section object and exposes its header
 * attributes and description collections as static properties. The file is read when the static
 * field initializes, on first use of a closed generic type, and each distinct TSection gets its
 * own loaded copy.
 */
using System.IO;
using System.Xml.Serialization;

namespace Elnotra.Language
{
    /// <summary>
    /// 语言包（由语言目录下的语言包文件载入一次）。
    /// </summary>
    /// <typeparam name="TSection">语言包配置节类型。</typeparam>
    public static class LanguagePackage<TSection>
        where TSection : LanguagePackageSection
    {
        private const string PackageFileName = "zh-CN.xml";

        /// <summary>
        /// A missing or malformed file makes this initializer throw, and every later access for
        /// this TSection then throws TypeInitializationException.
        /// </summary>
        private static readonly TSection _section = Load(ElnotraHelper.CombineLangPath(PackageFileName));

        /// <summary>
        /// 由指定的语言包文件载入配置节。
        /// </summary>
        /// <param name="packageFile">语言包文件物理路径。</param>
        /// <returns>返回语言包配置节。</returns>
        internal static TSection Load(string packageFile)
        {
            // Overriding the root name lets any TSection subclass read the same languagePackage
            // root element.
            var serializer = new XmlSerializer(typeof(TSection), new XmlRootAttribute("languagePackage"));
            // The using block closes the stream even when deserialization throws.
            using (var stream = File.OpenRead(packageFile))
                return (TSection)serializer.Deserialize(stream);
        }

        #region Properties

        /// <summary>
        /// 名称。
        /// </summary>
        public static string Name
        {
            // Values come straight from the deserialized XML, so an absent attribute or element
            // reads as null.
            get { return _section.Name; }
        }
        /// <summary>
        /// 本地名称。
        /// </summary>
        public static string LocalName
        {
            get { return _section.LocalName; }
        }
        /// <summary>
        /// 版本。
        /// </summary>
        public static string Version
        {
            get { return _section.Version; }
        }
        /// <summary>
        /// 作者。
        /// </summary>
        public static string Author
        {
            get { return _section.Author; }
        }
        /// <summary>
        /// 枚举描述集合。
        /// </summary>
        public static EnumerableConfigurationCollection Enumerables
        {
            get { return _section.Enumerables; }
        }
        /// <summary>
        /// 异常描述集合。
        /// </summary>
        public static KeyDescriptionConfigurationCollection Exceptions
        {
            get { return _section.Exceptions; }
        }
        /// <summary>
        /// 框架描述集合。
        /// </summary>
        public static KeyDescriptionConfigurationCollection Frameworks
        {
            get { return _section.Frameworks; }
        }
        /// <summary>
        /// 其它描述集合。
        /// </summary>
        public static KeyDescriptionConfigurationCollection Others
        {
            get { return _section.Others; }
        }

        #endregion
    }
}
