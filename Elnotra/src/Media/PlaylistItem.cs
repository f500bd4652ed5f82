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
        private readonly MediaInfo _info;
        private readonly Uri _mediaSource;

        /// <summary>
        /// 构造一个播放列表项目实例。
        /// </summary>
        /// <param name="info">媒体信息。</param>
        /// <param name="mediaSource">播放器获取媒体的地址。</param>
        public PlaylistItem(MediaInfo info, Uri mediaSource)
        {
            _info = info;
            _mediaSource = mediaSource;
        }

        /// <summary>
        /// 将项目转换为XML字符串。
        /// </summary>
        /// <returns>返回项目的XML字符串。</returns>
        public override string ToString()
        {
            // The size and length come from the general part, the frame size from the video part
            // (0 for media without video).
            StringBuilder sb = new StringBuilder();
            sb.Append("<PlaylistItem>");
            sb.Append("<MediaSource>{0}</MediaSource>", SecurityElement.Escape(_mediaSource.AbsoluteUri));
            sb.Append("<Title>{0}</Title>", SecurityElement.Escape(_info.General.FileName));
            sb.Append("<FileSize>{0}</FileSize>", _info.General.FileSize);
            sb.Append("<Duration>{0}</Duration>", _info.General.Duration);
            sb.Append("<Width>{0}</Width>", _info.Video == null ? 0 : _info.Video.Width);
            sb.Append("<Height>{0}</Height>", _info.Video == null ? 0 : _info.Video.Height);
            sb.Append("</PlaylistItem>");
            return sb.ToString();
        }
    }
}
