/*
 * Captures container-level fields of a media file, read from its general stream, into read-only
 * properties.
 */
using System;

namespace Elnotra.Media
{
    /// <summary>
    /// 媒体常规信息。
    /// </summary>
    public class GeneralInfo
    {
        internal GeneralInfo(MediaInfo.MediaStream stream)
        {
            // Holds the library's FileNameExtension field text as returned.
            FileName = stream.GetString("FileNameExtension");
            Format = stream.GetString("Format");
            // Parsed as a double and truncated to long; a missing field yields 0.
            FileSize = (long)stream.GetDouble("FileSize");
            Duration = stream.GetDuration();
            // Missing or unparsable text yields 0, and any fraction is dropped.
            OverallBitRate = (int)stream.GetDouble("OverallBitRate");
        }

        /// <summary>
        /// 文件名。
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// 容器格式。
        /// </summary>
        public string Format { get; private set; }
        /// <summary>
        /// 文件大小（字节）。
        /// </summary>
        public long FileSize { get; private set; }
        /// <summary>
        /// 时长。
        /// </summary>
        public TimeSpan Duration { get; private set; }
        /// <summary>
        /// 总比特率（比特/秒）。
        /// </summary>
        public int OverallBitRate { get; private set; }
    }
}
