/*
 * Classifies file extensions as image, audio or video by matching them against names listed on the
 * Audio, Image and Video mime enums, and builds comma-separated extension strings for file
 * filters. The static constructor loads the three lists once, and IsAudio, IsImage and IsVideo
 * share them through IsEqual. GetFileType chains those checks in a fixed order. GetFilters returns
 * built-in extension strings, or strings built from the enum lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace Calretro.Mime
{
    public class MimeHelper
    {
        /// <summary>
        /// Filled by the static constructor before any static member runs, so the Is* methods can
        /// rely on these lists.
        /// </summary>
        private static IList<EnumExtensionAttribute> _audios = null;
        private static IList<EnumExtensionAttribute> _images = null;
        private static IList<EnumExtensionAttribute> _videos = null;
        static MimeHelper()
        {
            _audios = EnumHelper.GetList<AudioMimeType>();
            _images = EnumHelper.GetList<ImageMimeType>();
            _videos = EnumHelper.GetList<VideoMimeType>();
        }
        /// <summary>
        /// Leading dots are stripped first, so ".png" and "png" match the same entry, and "..png"
        /// also becomes "png". A null extension would throw here; GetFileType guards against that
        /// case, but the public Is* methods pass it straight through.
        /// </summary>
        private static bool IsEqual(IList<EnumExtensionAttribute> list, string extension)
        {
            extension = extension.TrimStart(new char[] { '.' });
            foreach (var ext in list)
            {
				if (Helper.Equal(ext.Name, extension)) return true;
            }
            return false;
        }
        public static bool IsAudio(string extension)
        {
			return IsEqual(_audios, extension);
        }
        public static bool IsImage(string extension)
        {
			return IsEqual(_images, extension);
        }
        public static bool IsVideo(string extension)
        {
			return IsEqual(_videos, extension);
        }
        /// <summary>
        /// Only image types are resolved here: the string is parsed into an ImageMimeType using the
        /// given match type, and that value's name is returned in lower case.
        /// </summary>
        public static string GetExtension(string type, EnumMatchType matchType)
        {
            return GetExtension(EnumHelper.GetEnum<ImageMimeType>(type, matchType));
        }
        public static string GetExtension(ImageMimeType mimeType)
        {
            return EnumHelper.GetName(mimeType).ToLower();
        }
        /// <summary>
        /// Image is tested before audio and video, so an extension listed under more than one enum
        /// is reported as Image. Empty input and unknown extensions both give Default.
        /// </summary>
        public static MimeType GetFileType(string extension)
        {
            if (string.IsNullOrEmpty(extension))
                return MimeType.Default;
            if (IsImage(extension))
                return MimeType.Image;
            else if (IsAudio(extension))
                return MimeType.Audio;
            else if (IsVideo(extension))
                return MimeType.Video;
            return MimeType.Default;
        }
        /// <summary>
        /// Passes false, so callers get the built-in strings, for example "gif, jpg, png" for
        /// Image, rather than lists read from the enums.
        /// </summary>
        public static string GetFilters(MimeType mimeType)
        {
            return GetFilters(mimeType, false);
        }
        private static string GetFilters(MimeType mimeType, bool hasEnum)
        {
            string extension = string.Empty;
            switch(mimeType)
            { 
                case MimeType.Audio:
                    if (hasEnum)
                        extension = GetExtensions(EnumHelper.GetList<AudioMimeType>());
                    else
                        extension = "mp3, wma";
                    break;
                case MimeType.Image:
                    if (hasEnum)
                        extension = GetExtensions(EnumHelper.GetList<ImageMimeType>());
                    else
                        extension = "gif, jpg, png";
                    break;
                case MimeType.Video:
                    if (hasEnum)
                        extension = GetExtensions(EnumHelper.GetList<VideoMimeType>());
                    else
                        extension = "mp4, wmv";
                    break;
                // Every value other than Audio, Image and Video, including Default, gets the
                // document and archive list.
                default:
                    extension = "txt, doc, docx, xls, xlsx, ppt, pptx, rar, zip, 7z";
                    break;
            }
            return extension;
        }
        /// <summary>
        /// Lower-cases each name and adds ", " after every item except the one at the last index,
        /// so names Gif and Jpg give "gif, jpg". An empty array gives "".
        /// </summary>
        private static string GetExtensions(EnumExtensionAttribute[] exts)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in exts)
            {
                builder.Append(item.Name.ToLower());
                if (exts[exts.Length-1] != item)
                    builder.Append(", ");
            }
            return builder.ToString();
        }
    }
}
