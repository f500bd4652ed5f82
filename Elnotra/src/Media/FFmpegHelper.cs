/*
 * Runs the bundled ffmpeg executable to grab a single frame from a video as an image.
 * CatchVideoShots builds the command line and calls Start, which puts the process in the calling
 * thread's slot. It then polls every 500 ms for up to 30 seconds until the output file exists and
 * passes the TryUsing check. Close, run in finally, waits up to a second, kills a process still
 * running and releases it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Elnotra.Media
{
    using Extensions;

    /// <summary>
    /// FFMPEG 助手。
    /// </summary>
    public class FFmpegHelper
    {
        private const string FFmpegEXE = "ffmpeg.exe";

        private static readonly FileInfo FFmpegEXEFile = new FileInfo(ElnotraHelper.CombineBinPath(FFmpegEXE));

        // 每个线程各有其进程：并发的快照互不覆盖、互不释放。
        [ThreadStatic]
        private static Process _current;

        private static void Start(string commandLine)
        {
            if (!FFmpegEXEFile.Exists)
                throw new ElnotraException("ImportComponents", FFmpegEXEFile.FullName);

            // Overwrites this thread's slot, so Close must run before the next Start on the same
            // thread or the earlier process is no longer reachable here.
            _current = new Process();
            _current.StartInfo.FileName = FFmpegEXEFile.FullName;
            _current.StartInfo.Arguments = commandLine;
            _current.StartInfo.UseShellExecute = false;
            _current.StartInfo.RedirectStandardInput = true;
            _current.StartInfo.RedirectStandardOutput = true;
            _current.StartInfo.CreateNoWindow = true;
            _current.EnableRaisingEvents = true;
            _current.Start();
        }

        private static void Close()
        {
            if (_current != null)
            {
                // 等待超时（如转换挂起）时结束外部进程，而不只释放句柄。
                if (!_current.WaitForExit(1000)) _current.Kill();
                _current.Close();
                _current.Dispose();
                _current = null;
            }
        }

        #region Video

        /// <summary>
        /// Returns the milliseconds waited until the shot was ready, or 0 on timeout; when
        /// TryIsNullOrEmpty holds for shotsPath, the video path with a jpg extension is used, e.g.
        /// a.mp4 becomes a.jpg.
        /// </summary>
        public static int CatchVideoShots(FileInfo videoFile, string shotsPath, string shotsTime)
        {
            if (!videoFile.Exists)
                throw new ElnotraException("FileNotExists", videoFile.FullName);

            if (shotsPath.TryIsNullOrEmpty())
                shotsPath = Path.ChangeExtension(videoFile.FullName, "jpg");

            // 如果已存在快照文件
            if (File.Exists(shotsPath))
                File.Delete(shotsPath);

            // Quotes are removed from shotsTime so it cannot end its quoted argument; -y allows
            // overwriting and -vframes 1 writes one frame.
            string param = string.Format(" -i \"{0}\" -y -f image2 -ss \"{1}\" -vframes 1 \"{2}\"",
                videoFile.FullName,
                (shotsTime ?? string.Empty).Replace("\"", string.Empty),
                shotsPath);

            // 总执行用时
            int exeTotalTime = 0;
            try
            {
                // 启动
                Start(param);

                // 最大等待30秒
                long totalMicroseconds = 30 * 1000 * 1000;
                // Ticks are 100 ns each, so dividing by 10 gives microseconds; 30 seconds is
                // 30,000,000 of them.
                long startMicroseconds = DateTime.Now.Ticks / 10;
                long endMicroseconds = DateTime.Now.Ticks / 10;

                while (endMicroseconds - startMicroseconds < totalMicroseconds)
                {
                    endMicroseconds = DateTime.Now.Ticks / 10;

                    // 文件已存在并且未被操作系统进程锁定
                    if (File.Exists(shotsPath)
                        // 且可进行读写操作
                        && !shotsPath.TryUsing())
                    {
                        // Microseconds divided by 1000 give milliseconds, e.g. 1,500,000 becomes
                        // 1500.
                        exeTotalTime = (int)((endMicroseconds - startMicroseconds) / 1000);

                        break;
                    }

                    // 500 毫秒检索一次
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Close();
            }

            // Stays 0 when the loop ran out of time without finding the shot.
            return exeTotalTime;
        }

        #endregion
    }

}
