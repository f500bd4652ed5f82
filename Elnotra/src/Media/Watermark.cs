using System.Drawing;
using System.Drawing.Text;
using System.IO;
using Elnotra.Extensions;

namespace Elnotra.Media
{
    /// <summary>
    /// 水印（将文本水印绘制到图像，并写回图像的来源）。
    /// </summary>
    public class Watermark
    {
        private readonly WatermarkOptions _options;

        /// <summary>
        /// 以默认选项构造水印实例。
        /// </summary>
        public Watermark()
            : this(new WatermarkOptions())
        {
        }

        /// <summary>
        /// 以指定选项构造水印实例。
        /// </summary>
        /// <param name="options">水印选项。</param>
        public Watermark(WatermarkOptions options)
        {
            _options = options ?? new WatermarkOptions();
        }

        #region Generate

        /// <summary>
        /// 生成水印（使用选项中的文本）。
        /// </summary>
        /// <param name="imageFile">图像文件。</param>
        public void Generate(FileInfo imageFile)
        {
            Generate(imageFile, _options.Content);
        }

        /// <summary>
        /// 生成水印（使用选项中的文本）。
        /// </summary>
        /// <param name="imageStream">图像流（可读写、可定位）。</param>
        public void Generate(Stream imageStream)
        {
            Generate(imageStream, _options.Content);
        }

        /// <summary>
        /// 生成指定文本的水印。
        /// </summary>
        /// <param name="imageFile">图像文件。</param>
        /// <param name="content">水印文本内容。</param>
        public void Generate(FileInfo imageFile, string content)
        {
            // The file is read into an expandable memory stream first, so it is not locked when
            // written back.
            using (var stream = new MemoryStream())
            {
                using (var file = imageFile.OpenRead())
                    file.CopyTo(stream);

                Generate(stream, content);
                File.WriteAllBytes(imageFile.FullName, stream.ToArray());
            }
        }

        /// <summary>
        /// 生成指定文本的水印。
        /// </summary>
        /// <param name="imageStream">图像流（可读写、可定位）。</param>
        /// <param name="content">水印文本内容。</param>
        public void Generate(Stream imageStream, string content)
        {
            imageStream.Position = 0;
            using (var image = new Bitmap(imageStream))
            {
                var format = image.RawFormat;
                using (var bitmap = new Bitmap(image))
                {
                    Draw(bitmap, content.TryIsNullOrEmpty() ? _options.Content : content);

                    imageStream.Position = 0;
                    imageStream.SetLength(0);
                    bitmap.Save(imageStream, format);
                }
            }
        }

        #endregion

        private void Draw(Image image, string content)
        {
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font(_options.FontFamily, _options.FontSize, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(_options.Color))
            using (var shadow = new SolidBrush(Color.FromArgb(_options.Color.A, Color.Black)))
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

                // A shadow one pixel down and right keeps the text readable on light images.
                var size = graphics.MeasureString(content, font);
                float x = image.Width - size.Width - _options.Margin;
                float y = image.Height - size.Height - _options.Margin;
                graphics.DrawString(content, font, shadow, x + 1, y + 1);
                graphics.DrawString(content, font, brush, x, y);
            }
        }
    }
}
