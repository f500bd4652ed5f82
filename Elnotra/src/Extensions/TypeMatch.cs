namespace Elnotra.Extensions
{
    /// <summary>
    /// 类型成员匹配方式。
    /// </summary>
    public enum TypeMatch
    {
        /// <summary>
        /// 按属性名称匹配。
        /// </summary>
        PropertyName
    }
}
