using System.Xml.Serialization;

namespace Elnotra.Language
{
    /// <summary>
    /// 枚举描述配置项（其关键字为枚举成员名称）。
    /// </summary>
    public class EnumerableConfigurationElement : KeyDescriptionConfigurationCollection
    {
        /// <summary>
        /// 枚举类型全名。
        /// </summary>
        [XmlAttribute("typeFullName")]
        public string TypeFullName { get; set; }

        /// <summary>
        /// 描述。
        /// </summary>
        [XmlAttribute("description")]
        public string Description { get; set; }
    }
}
