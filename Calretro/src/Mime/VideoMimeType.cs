namespace Calretro.Mime
{
    /// <summary>
    /// 影视Mime类型
    /// </summary>
    public enum VideoMimeType
    {
        /// <summary>
        /// Asf (Advanced Streaming Format) 视频格式
        /// </summary>
        [EnumExtension(Text = "Asf", ExtensionValue = "video/x-ms-asf")]
        Asf = 0,
        /// <summary>
        /// Avi视频格式
        /// </summary>
        [EnumExtension(Text = "Avi", ExtensionValue = "video/avi")]
        Avi = 1,
        /// <summary>
        /// Mp4 (Mpeg-4) 视频格式
        /// </summary>
        [EnumExtension(Text = "Mp4", ExtensionValue = "video/mpeg4")]
        Mp4 = 2,
        /// <summary>
        /// Rm (RealMedia) 视频格式
        /// </summary>
        [EnumExtension(Text = "Rm", ExtensionValue = "application/vnd.rn-realmedia")]
        Rm = 3,
        /// <summary>
        /// Rmvb (可变比特率 RealMedia) 视频格式
        /// </summary>
        [EnumExtension(Text = "Rmvb", ExtensionValue = "application/vnd.rn-realmedia-vbr")]
        Rmvb = 4,
        /// <summary>
        /// Shockwave (Adobe) 视频格式
        /// </summary>
        [EnumExtension(Text = "Swf", ExtensionValue = "application/x-shockwave-flash")]
        Swf = 5,
        /// <summary>
        /// Wmv (Windows Media Video) 视频格式
        /// </summary>
        [EnumExtension(Text = "Wmv", ExtensionValue = "video/x-ms-wmv")]
        Wmv = 6
    }
}
