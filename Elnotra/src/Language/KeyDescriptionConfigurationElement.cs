using System.Xml.Serialization;

namespace Elnotra.Language
{
    /// <summary>
    /// 关键字描述配置项。
    /// </summary>
    public class KeyDescriptionConfigurationElement
    {
        /// <summary>
        /// 关键字。
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// 描述。
        /// </summary>
        [XmlAttribute("description")]
        public string Description { get; set; }
    }
}
