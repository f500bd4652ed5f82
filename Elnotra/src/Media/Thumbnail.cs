/*
 * Builds a thumbnail from an image file or stream, saves it to a path and can then stamp a text
 * watermark on it. The file overload opens a read stream and hands it to the stream overload. The
 * stream overload decodes the image, asks ThumbnailInfo for the target size and output format,
 * draws the scaled copy and saves it. The watermark step comes last and works on the saved file.
 * The ThumbnailInfo built from the source size is returned in both cases.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Elnotra.Media
{
    /// <summary>
    /// 缩略图。
    /// </summary>
    public class Thumbnail
    {
        /// <summary>
        /// 创建缩略图。
        /// </summary>
        /// <param name="imageFile">原始图像文件。</param>
        /// <param name="saveFile">生成缩略图物理路径。</param>
        /// <param name="enableWatermark">是否启用水印。</param>
        /// <returns>返回缩略图信息。</returns>
        public ThumbnailInfo Create(FileInfo imageFile, string saveFile, bool enableWatermark)
        {
            // The stream stays open until the stream overload returns, because GDI+ needs the
            // source stream for as long as the decoded image is alive.
            using (var stream = imageFile.OpenRead())
                return Create(stream, saveFile, enableWatermark);
        }

        /// <summary>
        /// 创建缩略图。
        /// </summary>
        /// <param name="imageStream">原始图像流。</param>
        /// <param name="saveFile">生成缩略图物理路径。</param>
        /// <param name="enableWatermark">是否启用水印。</param>
        /// <returns>返回缩略图信息。</returns>
        public ThumbnailInfo Create(Stream imageStream, string saveFile, bool enableWatermark)
        {
            ThumbnailInfo info;

            using (var image = Image.FromStream(imageStream))
            {
                info = new ThumbnailInfo(image.Size);

                using (var thumb = new Bitmap(info.ThumbSize.Width, info.ThumbSize.Height))
                {
                    using (var graphics = Graphics.FromImage(thumb))
                    {
                        // Bicubic interpolation smooths the downscaled copy, and DrawImage
                        // stretches the source to exactly ThumbSize.
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(image, 0, 0, info.ThumbSize.Width, info.ThumbSize.Height);
                    }

                    thumb.Save(saveFile, info.FormatInfo.Format);
                }
            }

            // The watermark reads the finished file back from disk, so it must run after Save has
            // written and closed it. It uses the default WatermarkOptions.
            if (enableWatermark)
                new Watermark().Generate(new FileInfo(saveFile));

            return info;
        }
    }
}
