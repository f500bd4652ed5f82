using System.Xml.Serialization;

namespace Elnotra.Language
{
    /// <summary>
    /// 语言包配置节（由 XmlSerializer 读取语言包文件的根元素 languagePackage）。
    /// </summary>
    public class LanguagePackageSection
    {
        #region Properties

        /// <summary>
        /// 名称。
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// 本地名称。
        /// </summary>
        [XmlAttribute("localName")]
        public string LocalName { get; set; }

        /// <summary>
        /// 版本。
        /// </summary>
        [XmlAttribute("version")]
        public string Version { get; set; }

        /// <summary>
        /// 作者。
        /// </summary>
        [XmlAttribute("author")]
        public string Author { get; set; }

        /// <summary>
        /// 枚举描述集合。
        /// </summary>
        [XmlElement("enumerables")]
        public EnumerableConfigurationCollection Enumerables { get; set; }

        /// <summary>
        /// 异常描述集合。
        /// </summary>
        [XmlElement("exceptions")]
        public KeyDescriptionConfigurationCollection Exceptions { get; set; }

        /// <summary>
        /// 框架描述集合。
        /// </summary>
        [XmlElement("frameworks")]
        public KeyDescriptionConfigurationCollection Frameworks { get; set; }

        /// <summary>
        /// 其它描述集合。
        /// </summary>
        [XmlElement("others")]
        public KeyDescriptionConfigurationCollection Others { get; set; }

        #endregion
    }
}
