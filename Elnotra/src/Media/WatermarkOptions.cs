using System.Drawing;

namespace Elnotra.Media
{
    /// <summary>
    /// 水印选项（文本水印绘制于图像右下角）。
    /// </summary>
    public class WatermarkOptions
    {
        /// <summary>
        /// 构造默认水印选项实例。
        /// </summary>
        public WatermarkOptions()
        {
            Content = "Elnotra";
            FontFamily = "DejaVu Sans";
            FontSize = 12f;
            Color = Color.FromArgb(160, Color.White);
            Margin = 4;
        }

        /// <summary>
        /// 水印文本内容。
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 字体名称（系统中无此字体时由 GDI+ 替换为其默认字体）。
        /// </summary>
        public string FontFamily { get; set; }
        /// <summary>
        /// 字体大小（像素）。
        /// </summary>
        public float FontSize { get; set; }
        /// <summary>
        /// 文本颜色（含透明度）。
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// 距图像右下边缘的距离（像素）。
        /// </summary>
        public int Margin { get; set; }
    }
}
