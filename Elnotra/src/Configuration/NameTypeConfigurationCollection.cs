/*
 * Exposes a configuration section's list of name/type elements, keyed by each element's Name, so
 * that add, remove and clear entries in the config file map onto the base class's keyed storage.
 * When the section is read, the configuration system creates each element through CreateNewElement
 * and stores it under the key that GetElementKey returns. The string indexer and both Remove
 * overloads look elements up by that same Name key. All instances return one shared, static, empty
 * property collection from Properties.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;

namespace Elnotra.Configuration
{
    /// <summary>
    /// 名称类型配置项集合。
    /// </summary>
    [ConfigurationCollection(typeof(NameTypeConfigurationElement),
        CollectionType = ConfigurationElementCollectionType.AddRemoveClearMap)]
    public sealed class NameTypeConfigurationCollection
        : ConfigurationElementCollection
    {
        // 创建共享配置项属性集合

        private static ConfigurationPropertyCollection properties =
            new ConfigurationPropertyCollection();


        public NameTypeConfigurationCollection() { }
        public NameTypeConfigurationElement this[int index]
        {
            get { return (NameTypeConfigurationElement)this.BaseGet(index); }
            // The existing element at index is removed before inserting, so assigning replaces
            // that slot instead of shifting later elements one place down.
            set
            {
                if (this.BaseGet(index) != null)
                    this.BaseRemoveAt(index);
                this.BaseAdd(index, value);
            }
        }

        /// <summary>
        /// `new` hides the base string indexer; the lookup goes through the Name key from
        /// GetElementKey and returns null when no element has that name.
        /// </summary>
        new public NameTypeConfigurationElement this[string name]
        {
            get
            {
                return (NameTypeConfigurationElement)this.BaseGet(name);
            }
        }

        /// <summary>
        /// 添加名称类型配置项到集合。
        /// </summary>
        /// <param name="element">名称类型配置项。</param>
        public void Add(NameTypeConfigurationElement element)
        {
            this.BaseAdd(element);
        }

        /// <summary>
        /// 清空名称类型配置项集合。
        /// </summary>
        public void Clear()
        {
            this.BaseClear();
        }

        /// <summary>
        /// 创建新的名称类型配置项实例。
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new NameTypeConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Name is the only key, so two elements count as the same entry whenever their names
            // match, whatever their types.
            return ((NameTypeConfigurationElement)element).Name;
        }

        /// <summary>
        /// 获取指定名称类型配置项的索引。
        /// </summary>
        /// <param name="element">名称类型配置项。</param>
        /// <returns></returns>
        public int IndexOf(NameTypeConfigurationElement element)
        {
            return this.BaseIndexOf(element);
        }

        /// <summary>
        /// 从集合中移除指定名称的配置项。
        /// </summary>
        /// <param name="name">配置项名称。</param>
        public void Remove(String name)
        {
            this.BaseRemove(name);
        }

        /// <summary>
        /// 从集合中移除指定名称类型配置项。
        /// </summary>
        /// <param name="element">名称类型配置项。</param>
        public void Remove(NameTypeConfigurationElement element)
        {
            // Removal goes by Name, so it drops whichever stored element has that name, even if it
            // is a different instance from element.
            this.BaseRemove(element.Name);
        }

        /// <summary>
        /// 在指定的索引位置移除名称类型配置项。
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        /// <summary>
        /// 指示是否可移除配置元素。
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override bool IsElementRemovable(ConfigurationElement element)
        {
            return base.IsElementRemovable(element);
        }

        /// <summary>
        /// 获取只读属性集合。
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                // One static, empty collection is shared by every instance, so the collection
                // element itself declares no attributes of its own.
                return properties;
            }
        }
    }
}
