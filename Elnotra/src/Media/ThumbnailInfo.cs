/*
 * Computes a thumbnail size from an image size by fitting the image's larger side to a configured
 * maximum. The constructor stores the image size and takes the format and the maximum thumbnail
 * size from ElnotraSettings. It then calls ComputingThumbSize, which reads those properties. All
 * setters are private, so the result is fixed once construction ends.
 */
using System.Drawing;

namespace Elnotra.Media
{
    /// <summary>
    /// 缩略图信息。
    /// </summary>
    public class ThumbnailInfo
    {
        private Size _imageSize;
        private Size _thumbSize;
        private ImageFormatInfo _formatInfo;
        private Size _maxThumbSize;

        /// <summary>
        /// 构造缩略图信息实例。
        /// </summary>
        /// <param name="imageSize">图片大小。</param>
        public ThumbnailInfo(Size imageSize)
        {
            ImageSize = imageSize;

            FormatInfo = ElnotraSettings.DefaultImageFormat;
            MaxThumbSize = ElnotraSettings.DefaultThumbnailMaxSize;

            // This call must stay last, because ComputingThumbSize reads ImageSize and
            // MaxThumbSize and would otherwise compute from zero sizes.
            ThumbSize = ComputingThumbSize();
        }


        /// <summary>
        /// 计算缩略尺寸。
        /// </summary>
        /// <returns></returns>
        private Size ComputingThumbSize()
        {
            // 计算比例与缩微图的大小
            double width, height;

            // 按原图比例计算缩略尺寸
            if (ImageSize.Width > ImageSize.Height)
            {
                // 宽大于高则以大者比例为基准
                width = MaxThumbSize.Width;
                // For example, an 800x600 image with a 200x200 maximum gives width 200 and height
                // 600 * (200 / 800) = 150. The division is done in double because width is a
                // double.
                height = ImageSize.Height * (width / ImageSize.Width);
            }
            else
            {
                // 高大时于以大者比例为基准
                height = MaxThumbSize.Height;
                // This branch also handles square images. For example, 600x800 with a 200x200
                // maximum gives height 200 and width 200 / 800 * 600 = 150.
                width = height / ImageSize.Height * ImageSize.Width;
            }
            
            // 如果最大尺寸小于原尺寸则等于最大尺寸
            if (width > MaxThumbSize.Width)
                width = MaxThumbSize.Width;
            // The clamps matter when the maximum is not square. For example, 800x600 with a
            // 200x100 maximum first yields 200x150, then the height is cut to 100, giving 200x100,
            // which no longer keeps the image's ratio.
            if (height > MaxThumbSize.Height)
                height = MaxThumbSize.Height;

            // The casts truncate toward zero, so 133.3 becomes 133.
            return new Size((int)width, (int)height);
        }

        #region Properties

        /// <summary>
        /// 图片大小。
        /// </summary>
        public Size ImageSize
        {
            get { return _imageSize; }
            private set { _imageSize = value; }
        }
        /// <summary>
        /// 缩略大小。
        /// </summary>
        public Size ThumbSize
        {
            get { return _thumbSize; }
            private set { _thumbSize = value; }
        }
        
        /// <summary>
        /// 格式信息。
        /// </summary>
        public ImageFormatInfo FormatInfo
        {
            get { return _formatInfo; }
            private set { _formatInfo = value; }
        }

        /// <summary>
        /// 缩略图的最大大小。
        /// </summary>
        public Size MaxThumbSize
        {
            get { return _maxThumbSize; }
            private set { _maxThumbSize = value; }
        }

        #endregion

    }
}
