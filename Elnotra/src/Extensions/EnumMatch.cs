namespace Elnotra.Extensions
{
    /// <summary>
    /// 枚举成员匹配方式。
    /// </summary>
    public enum EnumMatch
    {
        /// <summary>
        /// 取语言包中的成员文本，无文本则取成员的值。
        /// </summary>
        GetTextOrValue
    }
}
