/*
 * Holds the add elements of a key/description list filled by XmlSerializer from <add> elements,
 * with lookups by position and by key. GetKeys collects each element's Key property into a string
 * array. Both indexers return null for a position out of range or an empty key instead of
 * throwing.
 */
using System.Collections.Generic;
using Elnotra.Extensions;
using System.Xml.Serialization;

namespace Elnotra.Language
{
    /// <summary>
    /// 关键字描述配置项集合。
    /// </summary>
    public class KeyDescriptionConfigurationCollection
    {
        #region Properties

        [XmlElement("add")]
        public List<KeyDescriptionConfigurationElement> Adds { get; set; }
        #endregion


        /// <summary>
        /// 获取所有关键字集。
        /// </summary>
        /// <returns>返回关键字集合。</returns>
        public string[] GetKeys()
        {
            return Adds.TryToStringArrayByMatchName("Key", TypeMatch.PropertyName);
        }


        public KeyDescriptionConfigurationElement this[int index]
        {
            get
            {
                if (index >= 0 && index < Adds.Count)
                    return Adds[index];
                return null;
            }
        }
        public KeyDescriptionConfigurationElement this[string key]
        {
            get
            {
                if (string.IsNullOrEmpty(key))
                    return null;
                return Adds.TryGetSingle(e => e.Key.TryEquals(key));
            }
        }
    }
}
