/*
 * Holds enum description entries read from repeated add elements and offers lookup by position or
 * by enum type full name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Elnotra.Extensions;

namespace Elnotra.Language
{
    /// <summary>
    /// 枚举描述配置项集合。
    /// </summary>
    public class EnumerableConfigurationCollection
    {
        #region Properties

        [XmlElement("add")]
        public List<EnumerableConfigurationElement> Items { get; set; }
        #endregion


        public EnumerableConfigurationElement this[int index]
        {
            get
            {
                // An out-of-range index returns null rather than throwing.
                if (index >= 0 && index < Items.Count)
                    return Items[index];
                return null;
            }
        }
        public EnumerableConfigurationElement this[string typeFullName]
        {
            // Matches the type name ignoring case and returns the first match, or null when
            // nothing matches or Items is null.
            get { return Items.TryGetSingle(e => e.TypeFullName.TryEquals(typeFullName)); }
        }
    }
}
