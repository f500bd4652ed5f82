using System.Drawing;
using System.Drawing.Imaging;

namespace Elnotra.Media
{
    /// <summary>
    /// 图像格式信息。
    /// </summary>
    public class ImageFormatInfo
    {
        /// <summary>
        /// 由格式名称（如 Jpeg、Png）构造图像格式信息实例。
        /// </summary>
        /// <param name="name">格式名称。</param>
        public ImageFormatInfo(string name)
        {
            Format = (ImageFormat)new ImageFormatConverter().ConvertFromInvariantString(name);
        }

        /// <summary>
        /// 图像格式。
        /// </summary>
        public ImageFormat Format { get; private set; }
    }
}
