namespace Calretro
{
    /// <summary>
    /// 布尔类型（是/否）
    /// </summary>
    public enum BooleanType
    {
        /// <summary>
        /// 否，EnumExtension.ExtensionValue为 false 布尔值。
        /// </summary>
        [EnumExtension(Text = "否", ExtensionValue = false)]
        False = 0,
        /// <summary>
        /// 是，EnumExtension.ExtensionValue为 true 布尔值。
        /// </summary>
        [EnumExtension(Text = "是", ExtensionValue = true)]
        True = 1
    }
}
