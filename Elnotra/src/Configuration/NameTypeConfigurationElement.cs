/*
 * Maps one configuration element with a required name attribute, which also serves as its key
 * within its collection, and an optional type attribute, both kept in the base
 * ConfigurationElement property bag.
 */
using System.Configuration;

namespace Elnotra.Configuration
{
    /// <summary>
    /// 名称类型配置项。
    /// </summary>
    public sealed class NameTypeConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// 获取或设置名称（集合中的键）。
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// 获取或设置类型名称。
        /// </summary>
        [ConfigurationProperty("type")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }
}
