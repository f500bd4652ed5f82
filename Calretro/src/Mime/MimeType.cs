/*
 * Lists the broad media categories, each labelled with display text through EnumExtension but,
 * unlike the per-format enums, with no ExtensionValue.
 */
namespace Calretro.Mime
{
    /// <summary>
    /// Mime类型
    /// </summary>
    public enum MimeType
    {
        [EnumExtension(Text = "默认")]
        Default = 0,
        [EnumExtension(Text = "音频")]
        Audio = 1,

        [EnumExtension(Text = "图片")]
        Image = 2,
        [EnumExtension(Text = "视频")]
        Video = 3,
    }
}
