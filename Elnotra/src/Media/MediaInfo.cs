/*
 * Reads a media file's properties through the native MediaInfo C API: a handle is created,
 * configured, opened on the file, queried for the first stream of each kind, then closed and
 * freed. Each per-kind info object reads all its fields in its own constructor through a
 * MediaStream that wraps the open handle, so every value is captured before the handle is
 * released. Properties for stream kinds absent from the file, or all of them when opening fails,
 * stay null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Elnotra.Media
{
    /// <summary>
    /// 媒体信息（通过 MediaInfo 库 libmediainfo 读取，文件中没有的部分为空引用）。
    /// </summary>
    public class MediaInfo
    {
        /// <summary>
        /// Resolved by the runtime's native loader on the first P/Invoke call; if it cannot be
        /// loaded, that call throws DllNotFoundException.
        /// </summary>
        private const string MediaInfoLibrary = "libmediainfo.so.0";

        #region MediaInfoA (UTF-8 C API)

        [DllImport(MediaInfoLibrary)]
        private static extern IntPtr MediaInfoA_New();
        [DllImport(MediaInfoLibrary)]
        private static extern IntPtr MediaInfoA_Option(IntPtr handle, string option, string value);
        [DllImport(MediaInfoLibrary)]
        private static extern IntPtr MediaInfoA_Open(IntPtr handle, string fileName);
        [DllImport(MediaInfoLibrary)]
        private static extern IntPtr MediaInfoA_Count_Get(IntPtr handle, int streamKind, IntPtr streamNumber);
        [DllImport(MediaInfoLibrary)]
        private static extern IntPtr MediaInfoA_Get(IntPtr handle, int streamKind, IntPtr streamNumber, string parameter, int infoKind, int searchKind);
        [DllImport(MediaInfoLibrary)]
        private static extern void MediaInfoA_Close(IntPtr handle);
        [DllImport(MediaInfoLibrary)]
        private static extern void MediaInfoA_Delete(IntPtr handle);

        // 流类型：General 0、Video 1、Audio 2、Text 3、Image 5；信息类型：Text 1；查找类型：Name 0。
        private const int GeneralKind = 0, VideoKind = 1, AudioKind = 2, TextKind = 3, ImageKind = 5;
        private const int InfoText = 1, InfoName = 0;

        #endregion

        /// <summary>
        /// 读取媒体文件的信息。
        /// </summary>
        /// <param name="mediaFile">媒体文件。</param>
        public MediaInfo(FileInfo mediaFile)
        {
            // The full path is the format argument for the "FileNotExists" language entry.
            if (!mediaFile.Exists)
                throw new ElnotraException("FileNotExists", mediaFile.FullName);

            IntPtr handle = MediaInfoA_New();
            try
            {
                // 文件名与字段按 UTF-8 传递，文件也按 UTF-8 文件名打开（如 Mono 所写）；否则 libmediainfo 按进程的区域设置解读。
                MediaInfoA_Option(handle, "CharSet", "UTF-8");
                MediaInfoA_Option(handle, "setlocale_LC_CTYPE", "C.UTF-8");
                // A zero result means the file could not be opened; returning here still runs the
                // finally block.
                if (MediaInfoA_Open(handle, mediaFile.FullName) == IntPtr.Zero)
                    return;

                // Each info object must be built here, before the finally block releases the
                // handle its MediaStream borrows.
                if (HasStream(handle, GeneralKind)) General = new GeneralInfo(new MediaStream(handle, GeneralKind));
                if (HasStream(handle, VideoKind)) Video = new VideoInfo(new MediaStream(handle, VideoKind));
                if (HasStream(handle, AudioKind)) Audio = new AudioInfo(new MediaStream(handle, AudioKind));
                if (HasStream(handle, TextKind)) Subtitle = new SubtitleInfo(new MediaStream(handle, TextKind));
                if (HasStream(handle, ImageKind)) Image = new ImageInfo(new MediaStream(handle, ImageKind));
            }
            finally
            {
                // Runs on every path, including the early return and any exception, closing the
                // file before the handle is freed.
                MediaInfoA_Close(handle);
                MediaInfoA_Delete(handle);
            }
        }

        private static bool HasStream(IntPtr handle, int streamKind)
        {
            // Stream number -1 asks for the count of streams of that kind rather than for one
            // stream; a non-zero count means the kind is present.
            return MediaInfoA_Count_Get(handle, streamKind, new IntPtr(-1)) != IntPtr.Zero;
        }

        #region Properties

        /// <summary>
        /// 常规信息。
        /// </summary>
        public GeneralInfo General { get; private set; }
        /// <summary>
        /// 视频信息（第一个视频流）。
        /// </summary>
        public VideoInfo Video { get; private set; }
        /// <summary>
        /// 音频信息（第一个音频流）。
        /// </summary>
        public AudioInfo Audio { get; private set; }
        /// <summary>
        /// 字幕信息（第一个字幕流）。
        /// </summary>
        public SubtitleInfo Subtitle { get; private set; }
        /// <summary>
        /// 图像信息（第一个图像流）。
        /// </summary>
        public ImageInfo Image { get; private set; }

        #endregion

        /// <summary>
        /// 媒体流字段读取器（读取指定类型的第一个流的字段）。
        /// </summary>
        internal class MediaStream
        {
            /// <summary>
            /// A borrowed handle, not owned: it stays valid only until the enclosing constructor's
            /// finally block releases it.
            /// </summary>
            private readonly IntPtr _handle;
            private readonly int _streamKind;

            internal MediaStream(IntPtr handle, int streamKind)
            {
                _handle = handle;
                _streamKind = streamKind;
            }

            /// <summary>
            /// 获取字段的文本值（无此字段则为 Empty 字符串）。
            /// </summary>
            internal string GetString(string field)
            {
                // Stream number zero selects the first stream of the kind; a zero pointer from the
                // library converts to null, which is replaced by Empty.
                return Marshal.PtrToStringAnsi(MediaInfoA_Get(_handle, _streamKind, IntPtr.Zero, field, InfoText, InfoName)) ?? string.Empty;
            }

            /// <summary>
            /// 获取字段的数值（无此字段或无法转换则为 0）。
            /// </summary>
            internal double GetDouble(string field)
            {
                double value;
                // On failure TryParse sets value to 0; the invariant culture parses "1.5" the same
                // under any locale, and NumberStyles.Float accepts exponents but not thousands
                // separators.
                double.TryParse(GetString(field), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                return value;
            }

            /// <summary>
            /// 获取时长（字段 Duration 以毫秒计）。
            /// </summary>
            internal TimeSpan GetDuration()
            {
                // A Duration of "5000" becomes 5 seconds; an absent field gives TimeSpan.Zero.
                return TimeSpan.FromMilliseconds(GetDouble("Duration"));
            }
        }
    }
}
