/*
 * Captures the format and pixel dimensions of the first image stream, read once at construction.
 */
namespace Elnotra.Media
{
    /// <summary>
    /// 图像信息。
    /// </summary>
    public class ImageInfo
    {
        internal ImageInfo(MediaInfo.MediaStream stream)
        {
            Format = stream.GetString("Format");
            // Fractions are truncated, and absent or unparsable values become 0.
            Width = (int)stream.GetDouble("Width");
            Height = (int)stream.GetDouble("Height");
        }

        /// <summary>
        /// 格式。
        /// </summary>
        public string Format { get; private set; }
        /// <summary>
        /// 宽度（像素）。
        /// </summary>
        public int Width { get; private set; }
        /// <summary>
        /// 高度（像素）。
        /// </summary>
        public int Height { get; private set; }
    }
}
