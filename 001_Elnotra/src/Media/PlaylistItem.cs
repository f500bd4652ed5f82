using System;
using System.Security;
using System.Text;
using Elnotra.Extensions;

namespace Elnotra.Media
{
    /// <summary>
    /// 播放列表项目。
    /// </summary>
    public class PlaylistItem
    {
        /// <summary>
        /// 构造一个播放列表项目实例。
        /// </summary>
        /// <param name="info">媒体信息。</param>
        /// <param name="mediaSource">播放器获取媒体的地址。</param>
        public PlaylistItem(MediaInfo info, Uri mediaSource)
        {
            Info = info;
            MediaSource = mediaSource;
        }

        private readonly MediaInfo Info;
        private readonly Uri MediaSource;

        /// <summary>
        /// 将项目转换为XML字符串。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The size and length come from the general part, the frame size from the video part
            // (0 for media without video).
            StringBuilder sb = new StringBuilder();
            sb.Append("<PlaylistItem>");
            sb.Append("<MediaSource>{0}</MediaSource>", SecurityElement.Escape(MediaSource.AbsoluteUri));
            sb.Append("<Title>{0}</Title>", SecurityElement.Escape(Info.General.FileName));
            sb.Append("<FileSize>{0}</FileSize>", Info.General.FileSize);
            sb.Append("<Duration>{0}</Duration>", Info.General.Duration);
            sb.Append("<Width>{0}</Width>", Info.Video == null ? 0 : Info.Video.Width);
            sb.Append("<Height>{0}</Height>", Info.Video == null ? 0 : Info.Video.Height);
            sb.Append("</PlaylistItem>");
            return sb.ToString();
        }
    }
}
