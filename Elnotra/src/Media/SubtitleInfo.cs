/*
 * Holds a subtitle stream's format and language, read once by the internal constructor from the
 * MediaInfo stream fields "Format" and "Language/String", and read-only outside the class.
 */
namespace Elnotra.Media
{
    /// <summary>
    /// 字幕信息。
    /// </summary>
    public class SubtitleInfo
    {
        internal SubtitleInfo(MediaInfo.MediaStream stream)
        {
            Format = stream.GetString("Format");
            Language = stream.GetString("Language/String");
        }

        /// <summary>
        /// 格式。
        /// </summary>
        public string Format { get; private set; }
        /// <summary>
        /// 语言。
        /// </summary>
        public string Language { get; private set; }
    }
}
