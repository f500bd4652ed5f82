namespace Calretro
{
    /// <summary>
    /// 排序类型
    /// </summary>
    public enum RankType
    {
        /// <summary>
        /// 默认排序方式，默认方式的排序不支持拼音排序。
        /// </summary>
        [EnumExtension(Text = "默认")]
        Default = 1,
        /// <summary>
        /// 以字符串方式排序，此种方式排序支持拼音排序。
        /// </summary>
        [EnumExtension(Text = "文本")]
        Text = 2,
        /// <summary>
        /// 以排列的顺序排序，子集必须是数字。
        /// </summary>
        [EnumExtension(Text = "本列")]
        Rank = 3
    }
}
