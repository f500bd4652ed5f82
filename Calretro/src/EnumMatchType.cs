namespace Calretro
{
    /// <summary>
    /// 枚举成员匹配判断方式
    /// </summary>
    public enum EnumMatchType
    {
        /// <summary>
        /// 当设置为此值时，EnumExtension扩展内容中，判断的是枚举名字。
        /// </summary>
        [EnumExtension(Text = "枚举名")]
        Name = 1,
        /// <summary>
        /// 当设置为此值时，EnumExtension扩展内容中，判断的是枚举常数值。
        /// </summary>
        [EnumExtension(Text = "常数值")]
        Value = 2,
        /// <summary>
        /// 当设置为此值时，EnumExtension扩展内容中，判断的是枚举文字说明。
        /// </summary>
        [EnumExtension(Text = "文本")]
        Text = 3,
        /// <summary>
        /// 当设置为此值时，EnumExtension扩展内容中，判断的是枚举EnumExtension.ExtensionValue的值。
        /// </summary>
        [EnumExtension(Text = "扩展值")]
        ExtensionValue = 4
    }
}
