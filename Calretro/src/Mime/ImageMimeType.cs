namespace Calretro.Mime
{
    /// <summary>
    /// 图片Mime类型
    /// </summary>
    public enum ImageMimeType
    {
        /// <summary>
        /// 位图 (bmp) 图像格式
        /// </summary>
        [EnumExtension(Text = "位图 (bmp) 图像格式", ExtensionValue = "image/bmp")]
        Bmp = 0,

        /// <summary>
        /// 增强型图元文件 (emf) 格式
        /// </summary>
        [EnumExtension(Text = "增强型图元文件 (emf) 格式", ExtensionValue = "image/x-emf")]
        Emf = 1,

        /// <summary>
        /// 图形交换格式 (gif) 图像格式
        /// </summary>
        [EnumExtension(Text = "图形交换格式 (gif) 图像格式", ExtensionValue = "image/gif")]
        Gif = 2,

        /// <summary>
        /// W3C 可移植网络图形 (png) 图像格式
        /// </summary>
        [EnumExtension(Text = "W3C 可移植网络图形 (png) 图像格式", ExtensionValue = "image/png")]
        Png = 3,

        /// <summary>
        /// Windows 图元文件 (wmf) 图像格式
        /// </summary>
        [EnumExtension(Text = "Windows 图元文件 (wmf) 图像格式", ExtensionValue = "image/x-wmf")]
        Wmf = 4,

        /// <summary>
        /// Windows 图标图像格式
        /// </summary>
        [EnumExtension(Text = "Windows 图标图像格式", ExtensionValue = "image/x-icon")]
        Ico = 5,

        /// <summary>
        /// 联合图像专家组 (jpeg) 图像格式
        /// </summary>
        [EnumExtension(Text = "联合图像专家组 (jpeg) 图像格式", ExtensionValue = "image/jpeg")]
        Jpg = 6,

        /// <summary>
        /// 标记图像文件格式 (tiff)
        /// </summary>
        [EnumExtension(Text = "标记图像文件格式 (tiff)", ExtensionValue = "image/tiff")]
        Tif = 7,
    }
}
