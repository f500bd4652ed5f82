/*
 * Converts between the ImageMimeType enum and ImageFormat values, and writes image bytes out
 * either as a data URI string or as a file. Values that match nothing in either conversion fall
 * back to Jpg. SaveImage fixes the path's extension to match the MIME type before writing, so the
 * path it returns may differ from the one passed in.
 */
namespace Calretro.Mime
{
    using System;

    using Calretro.NetFramework;

    public static class ImageMimeTypeExtensions
    {
        public static ImageFormat ToImageFormat(this ImageMimeType mimeType)
        {
            // Any value without a case, including an undefined enum number, maps to Jpg.
            switch (mimeType)
            {
                case ImageMimeType.Bmp:
                    return ImageFormat.Bmp;
                case ImageMimeType.Emf:
                    return ImageFormat.Emf;
                case ImageMimeType.Gif:
                    return ImageFormat.Gif;
                case ImageMimeType.Png:
                    return ImageFormat.Png;
                case ImageMimeType.Wmf:
                    return ImageFormat.Wmf;
                case ImageMimeType.Ico:
                    return ImageFormat.Ico;
                case ImageMimeType.Jpg:
                    return ImageFormat.Jpg;
                case ImageMimeType.Tif:
                    return ImageFormat.Tif;
                default:
                    return ImageFormat.Jpg;
            }
        }

        public static ImageMimeType ToImageMimeType(this ImageFormat imageFormat)
        {
            if (imageFormat == ImageFormat.Bmp)
                return ImageMimeType.Bmp;
            else if (imageFormat == ImageFormat.Emf)
                return ImageMimeType.Emf;
            else if (imageFormat == ImageFormat.Gif)
                return ImageMimeType.Gif;
            else if (imageFormat == ImageFormat.Png)
                return ImageMimeType.Png;
            else if (imageFormat == ImageFormat.Wmf)
                return ImageMimeType.Wmf;
            else if (imageFormat == ImageFormat.Ico)
                return ImageMimeType.Ico;
            else if (imageFormat == ImageFormat.Jpg)
                return ImageMimeType.Jpg;
            else if (imageFormat == ImageFormat.Tif)
                return ImageMimeType.Tif;
            else return ImageMimeType.Jpg;
        }

        public static string ToImageBase64(this byte[] imgBytes, ImageMimeType mimeType)
        {
            // Builds "data:<mime>;base64,<payload>", where the MIME text comes from EnumHelper's
            // extension value for the enum; a null imgBytes throws NullReferenceException when
            // imgBytes.Length is read.
            return string.Format("data:{0};base64,{1}", EnumHelper.GetExtensionValue(mimeType).ToString(), Convert.ToBase64String(imgBytes, 0, imgBytes.Length));
        }

        public static string SaveImage(this byte[] imgBytes, ImageMimeType mimeType, string physicalPath)
        {
            string[] nameExtPart = physicalPath.SplitFileNameAndExtension(false);
            string lastExtPart = nameExtPart[1];
            // When the extension part does not equal the enum name, it is replaced: Ico, Jpg and
            // Tif get their fixed text, and any other value gets its lowercase name, for example
            // Png gives "png".
            if (!lastExtPart.Equal(mimeType.ToString()))
            {
                switch (mimeType)
                {
                    case ImageMimeType.Ico:
                        lastExtPart = "ico";
                        break;
                    case ImageMimeType.Jpg:
                        lastExtPart = "jpg";
                        break;
                    case ImageMimeType.Tif:
                        lastExtPart = "tif";
                        break;
                    default:
                        lastExtPart = mimeType.ToString().ToLowerInvariant();
                        break;
                }
                physicalPath = physicalPath.ChangeExtension(lastExtPart);
            }
            // Any existing file at the final path is removed before writing.
            if (physicalPath.ExistsFile())
                physicalPath.DeleteFile();
            // FileMode.Create creates the file or truncates an existing one, and the using block
            // disposes the stream even if Write throws.
            using (System.IO.FileStream fs = new System.IO.FileStream(physicalPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                fs.Write(imgBytes, 0, imgBytes.Length);
                fs.Close();
            }
            return physicalPath;
        }
    }
}
