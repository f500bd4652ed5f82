/*
 * Copies fields of the first audio stream into read-only properties at construction.
 */
using System;

namespace Elnotra.Media
{
    /// <summary>
    /// 音频信息。
    /// </summary>
    public class AudioInfo
    {
        /// <summary>
        /// Every value is read now, while the handle behind stream is still open; missing fields
        /// give empty strings or 0.
        /// </summary>
        internal AudioInfo(MediaInfo.MediaStream stream)
        {
            Format = stream.GetString("Format");
            Duration = stream.GetDuration();
            // The cast drops any fraction, so "128000.7" becomes 128000; absent or unparsable text
            // gives 0.
            BitRate = (int)stream.GetDouble("BitRate");
            Channels = (int)stream.GetDouble("Channels");
            SamplingRate = (int)stream.GetDouble("SamplingRate");
            Language = stream.GetString("Language/String");
        }

        /// <summary>
        /// 编码格式。
        /// </summary>
        public string Format { get; private set; }
        /// <summary>
        /// 时长。
        /// </summary>
        public TimeSpan Duration { get; private set; }
        /// <summary>
        /// 比特率（比特/秒，未知则为 0）。
        /// </summary>
        public int BitRate { get; private set; }
        /// <summary>
        /// 声道数。
        /// </summary>
        public int Channels { get; private set; }
        /// <summary>
        /// 采样率（赫兹）。
        /// </summary>
        public int SamplingRate { get; private set; }
        /// <summary>
        /// 语言。
        /// </summary>
        public string Language { get; private set; }
    }
}
