namespace Elnotra
{
    /// <summary>
    /// 属性集合（对象的公共属性名称与值）。
    /// </summary>
    public class PropertiesCollection : KeyValueCollection<string, object>
    {
        /// <summary>
        /// 由对象的公共属性构造属性集合实例。
        /// </summary>
        /// <param name="obj">对象（如匿名对象 new { @class = "action" }）。</param>
        public PropertiesCollection(object obj)
            : base()
        {
            if (obj == null)
                return;

            foreach (var property in obj.GetType().GetProperties())
                Add(property.Name, property.GetValue(obj, null));
        }
    }
}
