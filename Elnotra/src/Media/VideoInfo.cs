/*
 * Captures a video stream's format, duration, bit rate, pixel size and frame rate from a MediaInfo
 * stream in the internal constructor. These values cannot be changed from outside the class
 * afterwards.
 */
using System;

namespace Elnotra.Media
{
    /// <summary>
    /// 视频信息。
    /// </summary>
    public class VideoInfo
    {
        internal VideoInfo(MediaInfo.MediaStream stream)
        {
            Format = stream.GetString("Format");
            Duration = stream.GetDuration();
            // GetDouble gives a double, and the int cast drops any fraction, so a value read as
            // 1279.6 becomes 1279.
            BitRate = (int)stream.GetDouble("BitRate");
            Width = (int)stream.GetDouble("Width");
            Height = (int)stream.GetDouble("Height");
            // FrameRate alone keeps its fraction, such as 29.97.
            FrameRate = stream.GetDouble("FrameRate");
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
        /// 宽度（像素）。
        /// </summary>
        public int Width { get; private set; }
        /// <summary>
        /// 高度（像素）。
        /// </summary>
        public int Height { get; private set; }
        /// <summary>
        /// 帧率（帧/秒）。
        /// </summary>
        public double FrameRate { get; private set; }
    }
}
