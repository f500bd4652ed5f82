/*
 * Extension entry points for reading media details, capturing video frames, building thumbnails
 * and applying watermarks, each a thin pass-through to MediaInfo, FFmpegHelper, Thumbnail or
 * Watermark. Every path-string overload wraps the path in a FileInfo and calls the matching
 * FileInfo overload, which holds the single call into the helper; stream overloads go to the
 * helper directly. Each call creates its own helper object, so no state is kept between calls, and
 * nothing here checks that a file exists or that an operation succeeded.
 */
using System.IO;

namespace Elnotra.Media
{
    /// <summary>
    /// 媒体扩展。
    /// </summary>
    public static class MediaExtensions
    {
        #region Audio

        #region GetAudioInfo(this string audioFile)
        /// <summary>
        /// 获取音频信息。
        /// </summary>
        /// <param name="audioFile">音频物理路径。</param>
        /// <returns></returns>
        public static AudioInfo GetAudioInfo(this string audioFile)
        {
            // new FileInfo accepts a path to a file that does not exist and throws only for a
            // null, empty or malformed path, so existence is not checked at this point.
            return GetAudioInfo(new FileInfo(audioFile));
        }
        #endregion

        #region GetAudioInfo(this FileInfo audioFile)
        /// <summary>
        /// 获取音频信息。
        /// </summary>
        /// <param name="audioFile">音频文件。</param>
        /// <returns></returns>
        public static AudioInfo GetAudioInfo(this FileInfo audioFile)
        {
            // A full MediaInfo is built and only its Audio part is handed back; a caller needing
            // both audio and image details can build it once through GetMediaInfo instead of
            // calling both accessors.
            MediaInfo info = GetMediaInfo(audioFile);
            return info.Audio;
        }
        #endregion

        #endregion

        #region Image

        #region GetImageInfo(this string imageFile)
        /// <summary>
        /// 获取图像信息。
        /// </summary>
        /// <param name="imageFile">图像物理路径。</param>
        /// <returns></returns>
        public static ImageInfo GetImageInfo(this string imageFile)
        {
            // Same conversion as the audio overload: the path becomes a FileInfo and the FileInfo
            // overload does the work.
            return GetImageInfo(new FileInfo(imageFile));
        }
        #endregion

        #region GetImageInfo(this FileInfo imageFile)
        /// <summary>
        /// 获取图像信息。
        /// </summary>
        /// <param name="imageFile">图像文件。</param>
        /// <returns></returns>
        public static ImageInfo GetImageInfo(this FileInfo imageFile)
        {
            // Builds the same MediaInfo as GetAudioInfo and returns its Image part, so each
            // accessor constructs its own MediaInfo.
            MediaInfo info = GetMediaInfo(imageFile);
            return info.Image;
        }
        #endregion

        #region GetMediaInfo(this string mediaFile)
        /// <summary>
        /// 获取媒体信息。
        /// </summary>
        /// <param name="mediaFile">媒体物理路径。</param>
        /// <returns></returns>
        public static MediaInfo GetMediaInfo(this string mediaFile)
        {
            // The string and FileInfo forms differ only in this conversion; the FileInfo overload
            // is the one the audio and image accessors call.
            return GetMediaInfo(new FileInfo(mediaFile));
        }
        #endregion

        #region GetMediaInfo(this FileInfo mediaFile)
        /// <summary>
        /// 获取媒体信息。
        /// </summary>
        /// <param name="mediaFile">媒体文件。</param>
        /// <returns></returns>
        public static MediaInfo GetMediaInfo(this FileInfo mediaFile)
        {
            // Returns a fresh MediaInfo on every call; nothing is cached, so repeated calls for
            // the same file repeat the construction.
            return new MediaInfo(mediaFile);
        }
        #endregion

        #endregion

        #region CatchVideoShots

        #region CatchVideoShots(this string videoFile, string shotsPath, string shotsTime)
        /// <summary>
        /// 捕获视频快照。
        /// </summary>
        /// <param name="videoFile">视频物理路径。</param>
        /// <param name="shotsPath">截取图片物理路径。</param>
        /// <param name="shotsTime">截取时间。</param>
        /// <returns></returns>
        public static int CatchVideoShots(this string videoFile, string shotsPath, string shotsTime)
        {
            // shotsPath and shotsTime go on untouched; no parsing or path handling happens in this
            // layer.
            return CatchVideoShots(new FileInfo(videoFile), shotsPath, shotsTime);
        }
        #endregion

        #region CatchVideoShots(this FileInfo videoFile, string shotsPath, string shotsTime)
        /// <summary>
        /// 捕获视频快照。
        /// </summary>
        /// <param name="videoFile">视频文件。</param>
        /// <param name="shotsPath">截取图片物理路径。</param>
        /// <param name="shotsTime">截取时间。</param>
        /// <returns></returns>
        public static int CatchVideoShots(this FileInfo videoFile, string shotsPath, string shotsTime)
        {
            // The integer from FFmpegHelper.CatchVideoShots is returned unchanged, so its meaning
            // is whatever that helper defines.
            return FFmpegHelper.CatchVideoShots(videoFile, shotsPath, shotsTime);
        }
        #endregion

        #endregion

        #region CreateThumbnail

        #region CreateThumbnail(this string imageFile, string saveFile, bool enableWatermark)
        /// <summary>
        /// 创建缩略图。
        /// </summary>
        /// <remarks>
        /// ImageInfo：返回图像全格式名、格式名、缩略图路径和包含缩略图的内存流。
        /// </remarks>
        /// <param name="imageFile">原始图像物理路径。</param>
        /// <param name="saveFile">生成缩略图物理路径。</param>
        /// <param name="enableWatermark">是否启用水印。</param>
        /// <returns></returns>
        public static ThumbnailInfo CreateThumbnail(this string imageFile, string saveFile, bool enableWatermark)
        {
            // Converts the path and defers to the FileInfo overload, which creates the Thumbnail.
            return CreateThumbnail(new FileInfo(imageFile), saveFile, enableWatermark);
        }
        #endregion

        #region CreateThumbnail(this FileInfo imageFile, string saveFile, bool enableWatermark)
        /// <summary>
        /// 创建缩略图。
        /// </summary>
        /// <remarks>
        /// ImageInfo：返回图像全格式名、格式名、缩略图路径和包含缩略图的内存流。
        /// </remarks>
        /// <param name="imageFile">原始图像文件。</param>
        /// <param name="saveFile">生成缩略图物理路径。</param>
        /// <param name="enableWatermark">是否启用水印。</param>
        /// <returns></returns>
        public static ThumbnailInfo CreateThumbnail(this FileInfo imageFile, string saveFile, bool enableWatermark)
        {
            // A new Thumbnail is created for each call and dropped after Create returns; only the
            // ThumbnailInfo it yields reaches the caller.
            return new Thumbnail().Create(imageFile, saveFile, enableWatermark);
        }
        #endregion

        #region CreateThumbnail(this Stream imageStream, string saveFile, bool enableWatermark)
        /// <summary>
        /// 创建缩略图。
        /// </summary>
        /// <remarks>
        /// ImageInfo：返回图像全格式名、格式名、缩略图路径和包含缩略图的内存流。
        /// </remarks>
        /// <param name="imageStream">图像流。</param>
        /// <param name="saveFile">生成缩略图物理路径。</param>
        /// <param name="enableWatermark">是否启用水印。</param>
        /// <returns></returns>
        public static ThumbnailInfo CreateThumbnail(this Stream imageStream, string saveFile, bool enableWatermark)
        {
            // The stream goes to Thumbnail.Create as given: it is neither rewound nor disposed
            // here, so its position and lifetime stay with the caller and with Create.
            return new Thumbnail().Create(imageStream, saveFile, enableWatermark);
        }
        #endregion
        
        #endregion

        #region GenerateWatermark

        #region GenerateWatermark(this string imageFile)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageFile">原始图像物理路径。</param>
        public static void GenerateWatermark(this string imageFile)
        {
            // Converts the path; like every GenerateWatermark overload it returns nothing, so no
            // result of the watermarking reaches the caller.
            GenerateWatermark(new FileInfo(imageFile));
        }
        #endregion

        #region GenerateWatermark(this FileInfo imageFile)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageFile">原始图像文件。</param>
        public static void GenerateWatermark(this FileInfo imageFile)
        {
            // The parameterless Watermark constructor is used, which is what the summary calls the
            // current watermark configuration; the overloads taking WatermarkOptions use new
            // Watermark(options) instead.
            new Watermark().Generate(imageFile);
        }
        #endregion

        #region GenerateWatermark(this Stream imageStream)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageStream">原始图像流。</param>
        public static void GenerateWatermark(this Stream imageStream)
        {
            // The stream is passed through as given, with no rewind or disposal in this method.
            new Watermark().Generate(imageStream);
        }
        #endregion

        #region GenerateWatermark(this string imageFile, string watermarkContent)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageFile">原始图像物理路径。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        public static void GenerateWatermark(this string imageFile, string watermarkContent)
        {
            // Same path conversion; watermarkContent is passed on untouched to the FileInfo
            // overload.
            GenerateWatermark(new FileInfo(imageFile), watermarkContent);
        }
        #endregion

        #region GenerateWatermark(this FileInfo imageFile, string watermarkContent)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageFile">原始图像文件。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        public static void GenerateWatermark(this FileInfo imageFile, string watermarkContent)
        {
            // A default-configured Watermark, with watermarkContent given to Generate alongside
            // the file.
            new Watermark().Generate(imageFile, watermarkContent);
        }
        #endregion

        #region GenerateWatermark(this Stream imageStream, string watermarkContent)
        /// <summary>
        /// 根据当前水印配置生成水印图像。
        /// </summary>
        /// <param name="imageStream">原始图像流。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        public static void GenerateWatermark(this Stream imageStream, string watermarkContent)
        {
            // Stream variant of the content overload; the stream is handed over without being
            // rewound or disposed here.
            new Watermark().Generate(imageStream, watermarkContent);
        }
        #endregion

        #region GenerateWatermark(this string imageFile, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageFile">原始图像物理路径。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this string imageFile, WatermarkOptions options)
        {
            // Path conversion for the options overload; options is forwarded as received, with no
            // check on it.
            GenerateWatermark(new FileInfo(imageFile), options);
        }
        #endregion

        #region GenerateWatermark(this FileInfo imageFile, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageFile">原始图像文件。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this FileInfo imageFile, WatermarkOptions options)
        {
            // options goes to the Watermark constructor, not to Generate, so the settings apply
            // only to this one Watermark instance for this call.
            new Watermark(options).Generate(imageFile);
        }
        #endregion

        #region GenerateWatermark(this Stream imageStream, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageStream">原始图像流。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this Stream imageStream, WatermarkOptions options)
        {
            // Same construction with options as the FileInfo overload, applied to the stream as
            // given.
            new Watermark(options).Generate(imageStream);
        }
        #endregion

        #region GenerateWatermark(this string imageFile, string watermarkContent, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageFile">原始图像物理路径。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this string imageFile, string watermarkContent, WatermarkOptions options)
        {
            // Path conversion for the overload that takes both content and options; both are
            // forwarded unchanged.
            GenerateWatermark(new FileInfo(imageFile), watermarkContent, options);
        }
        #endregion

        #region GenerateWatermark(this FileInfo imageFile, string watermarkContent, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageFile">原始图像文件。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this FileInfo imageFile, string watermarkContent, WatermarkOptions options)
        {
            // Combines both routes: options configure the new Watermark, and watermarkContent is
            // passed to Generate.
            new Watermark(options).Generate(imageFile, watermarkContent);
        }
        #endregion

        #region GenerateWatermark(this Stream imageStream, string watermarkContent, WatermarkOptions options)
        /// <summary>
        /// 根据指定参数生成水印。
        /// </summary>
        /// <param name="imageStream">原始图像流。</param>
        /// <param name="watermarkContent">水印文本内容。</param>
        /// <param name="options">参数选项。</param>
        public static void GenerateWatermark(this Stream imageStream, string watermarkContent, WatermarkOptions options)
        {
            // Stream form of the content-and-options overload; like the other stream overloads it
            // leaves the stream's position and disposal to the caller.
            new Watermark(options).Generate(imageStream, watermarkContent);
        } 
        #endregion

        #endregion

    }
}
