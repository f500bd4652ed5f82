/*
 * Appends timestamped, level-tagged lines to a per-day log file; each level method passes its own
 * name as the tag to one shared writer.
 */
using System;
using System.IO;

namespace Elnotra.Logging
{
    /// <summary>
    /// 日志记录器（每条记录以“时间 [级别] 消息”一行追加到日志目录下当天的日志文件）。
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Shared instance; the class still has an implicit public constructor, and because the
        /// lock is per instance, writes are serialized only among callers of the same instance.
        /// </summary>
        private static readonly Logger _current = new Logger();
        private readonly object _syncRoot = new object();

        /// <summary>
        /// 获取应用程序的日志记录器。
        /// </summary>
        public static Logger Current
        {
            get { return _current; }
        }

        #region Levels

        /// <summary>
        /// 记录调试消息。
        /// </summary>
        /// <param name="message">消息。</param>
        public void Debug(string message)
        {
            Write("Debug", message);
        }
        /// <summary>
        /// 记录信息消息。
        /// </summary>
        /// <param name="message">消息。</param>
        public void Information(string message)
        {
            Write("Information", message);
        }
        /// <summary>
        /// 记录警告消息。
        /// </summary>
        /// <param name="message">消息。</param>
        public void Warning(string message)
        {
            Write("Warning", message);
        }
        /// <summary>
        /// 记录错误消息。
        /// </summary>
        /// <param name="message">消息。</param>
        public void Error(string message)
        {
            Write("Error", message);
        }
        /// <summary>
        /// 记录致命消息。
        /// </summary>
        /// <param name="message">消息。</param>
        public void Fatal(string message)
        {
            Write("Fatal", message);
        }

        #endregion

        private void Write(string level, string message)
        {
            // Read once so the timestamp in the line and the day in the file name agree, even
            // across midnight.
            var now = DateTime.Now;
            // Level "Error" with message "disk full" gives the date, the time to milliseconds,
            // then " [Error] disk full" and a newline.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, message, Environment.NewLine);

            // The encoding is re-read from settings on each write; AppendAllText creates the file
            // when it is absent.
            lock (_syncRoot)
                File.AppendAllText(ElnotraHelper.CombineLogPath(now.ToString("yyyy-MM-dd"), ".log"), line, ElnotraSettings.AppEncoding);
        }
    }
}
