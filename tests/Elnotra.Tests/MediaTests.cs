/*
 * Builds real media under a fresh temporary folder and checks what the media extensions report and
 * produce. xUnit creates one instance per test, so the constructor gives each test its own folder
 * and Dispose deletes it with everything in it. Video comes from ffmpeg's generated test sources
 * and images are drawn in one solid colour, so sizes, durations and formats are known in advance.
 * The tests read media and image info, check the errors for missing files and components, build
 * playlist XML, and make thumbnails and watermarks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Elnotra.Media;
using Xunit;

namespace Elnotra.Tests
{
    public class MediaTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public MediaTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// 由 ffmpeg 的测试源生成媒体文件。
        /// </summary>
        private string MakeMedia(string name, string arguments)
        {
            string file = Path.Combine(_folder, name);
            // With UseShellExecute off, ffmpeg is looked up on PATH and run directly. The -y flag
            // overwrites an existing file, -v error limits output to errors, and quoting the path
            // allows spaces. Waiting for exit before the existence check ensures the file is
            // complete.
            using (var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + arguments + " \"" + file + "\"") { UseShellExecute = false }))
                ffmpeg.WaitForExit();
            Assert.True(File.Exists(file));
            return file;
        }

        private string MakeImage(string name, int width, int height)
        {
            string file = Path.Combine(_folder, name);
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.SteelBlue);
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// Compares every pixel of before with the same position in after, so after must be at
        /// least as large.
        /// </summary>
        private static int CountChangedPixels(Bitmap before, Bitmap after)
        {
            int changed = 0;
            for (int x = 0; x < before.Width; x++)
                for (int y = 0; y < before.Height; y++)
                    if (before.GetPixel(x, y) != after.GetPixel(x, y)) changed++;
            return changed;
        }

        [Fact]
        public void VideoWithAudioHasNoSubtitlePart()
        {
            // Produces two seconds of a 160 by 96 test pattern at 10 frames per second with a sine
            // tone, written to Matroska under a non-ASCII name.
            string video = MakeMedia("视频.mkv", "-f lavfi -i testsrc=size=160x96:rate=10:duration=2 -f lavfi -i sine=duration=2 -c:v libx264 -preset ultrafast -pix_fmt yuv420p -c:a aac");

            var info = video.GetMediaInfo();

            Assert.Equal("视频.mkv", info.General.FileName);
            Assert.Equal("Matroska", info.General.Format);
            Assert.Equal(new FileInfo(video).Length, info.General.FileSize);
            // The range allows the container's duration to differ slightly from the requested two
            // seconds.
            Assert.InRange(info.General.Duration.TotalSeconds, 1.9, 2.2);
            Assert.Equal(160, info.Video.Width);
            Assert.Equal(96, info.Video.Height);
            Assert.Equal(10, info.Video.FrameRate);
            Assert.Equal("AAC", info.Audio.Format);
            Assert.Equal(44100, video.GetAudioInfo().SamplingRate);
            // The file has no subtitle stream and is not an image, so those parts stay null.
            Assert.Null(info.Subtitle);
            Assert.Null(info.Image);
        }

        [Fact]
        public void ImageFileHasItsImagePart()
        {
            string image = MakeImage("i.png", 40, 30);

            var info = image.GetImageInfo();

            Assert.Equal("PNG", info.Format);
            Assert.Equal(40, info.Width);
            Assert.Equal(30, info.Height);
            Assert.Null(image.GetMediaInfo().Video);
        }

        [Fact]
        public void MissingFilesThrowThePackageText()
        {
            string missing = Path.Combine(_folder, "missing.mkv");

            Assert.Equal("文件不存在：" + missing, Assert.Throws<ElnotraException>(() => missing.GetMediaInfo()).Message);
            // Both calls check for the file first, so each message is the package text followed by
            // the path.
            Assert.Equal("文件不存在：" + missing, Assert.Throws<ElnotraException>(() => missing.CatchVideoShots(null, "00:00:01")).Message);

            // The tests' bin folder has no ffmpeg.exe.
            string image = MakeImage("i.png", 4, 4);
            // An existing file gets past that check and fails on the missing component instead,
            // which the message names by its path under the bin folder.
            Assert.Equal("缺少导入的组件：" + ElnotraHelper.CombineBinPath("ffmpeg.exe"),
                Assert.Throws<ElnotraException>(() => image.CatchVideoShots(null, "00:00:01")).Message);
        }

        [Fact]
        public void PlaylistWritesEveryItem()
        {
            var info = MakeMedia("p.mp4", "-f lavfi -i testsrc=size=64x48:rate=5:duration=1 -c:v libx264 -preset ultrafast -pix_fmt yuv420p").GetMediaInfo();
            var first = new PlaylistItem(info, new Uri("http://127.0.0.1/a.mp4?x=1&y=2"));
            var second = new PlaylistItem(info, new Uri("http://127.0.0.1/b.mp4"));

            // The null item is skipped, so the two items follow each other directly; the ampersand
            // in the first URI is escaped and the title is the file name.
            string xml = new Playlist(new[] { first, null, second }).ToString();

            Assert.StartsWith("<Playlist><AutoLoad>true</AutoLoad><AutoPlay>true</AutoPlay>", xml);
            Assert.Contains("<Items><PlaylistItem><MediaSource>http://127.0.0.1/a.mp4?x=1&amp;y=2</MediaSource><Title>p.mp4</Title>", xml);
            Assert.Contains("<Width>64</Width><Height>48</Height></PlaylistItem><PlaylistItem><MediaSource>http://127.0.0.1/b.mp4</MediaSource>", xml);
            Assert.EndsWith("</PlaylistItem></Items></Playlist>", xml);
            // The second constructor argument is written out as AutoLoad.
            Assert.Contains("<AutoLoad>false</AutoLoad>", new Playlist(first, false, true).ToString());
        }

        [Fact]
        public void ThumbnailsKeepTheirProportionsWithinTheMaximum()
        {
            string thumb = Path.Combine(_folder, "t.jpg");

            var landscape = MakeImage("l.png", 400, 200).CreateThumbnail(thumb, false);
            // The 400 by 200 image is scaled to the 160-pixel maximum width and keeps its 2:1
            // shape, giving 160 by 80. It is saved as JPEG although the source is PNG.
            Assert.Equal(new Size(160, 80), landscape.ThumbSize);
            using (var image = Image.FromFile(thumb))
            {
                Assert.Equal(new Size(160, 80), image.Size);
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
            }

            using (var stream = File.OpenRead(MakeImage("p.png", 200, 400)))
            {
                var portrait = stream.CreateThumbnail(thumb, true);
                // The 200 by 400 image is limited by the 120-pixel maximum height instead, giving
                // 60 by 120.
                Assert.Equal(new Size(60, 120), portrait.ThumbSize);
            }
        }

        [Fact]
        public void WatermarkChangesThePixelsOfAFileAndOfAStream()
        {
            string file = MakeImage("w.png", 120, 60);
            using (var before = new Bitmap(file))
            {
                file.GenerateWatermark();
                using (var after = new Bitmap(file))
                    Assert.True(CountChangedPixels(before, after) > 20);

                // s.png is drawn the same way as w.png, so the unmarked bitmap of w.png also
                // serves as the reference for the stream.
                var stream = new MemoryStream();
                using (var source = File.OpenRead(MakeImage("s.png", 120, 60)))
                    source.CopyTo(stream);
                // The stream overload writes the marked image back into the stream, so the stream
                // is rewound before it is read.
                stream.GenerateWatermark("水印", new WatermarkOptions { Color = Color.Red, FontSize = 16f });
                stream.Position = 0;
                using (var after = new Bitmap(stream))
                {
                    Assert.Equal(ImageFormat.Png, after.RawFormat);
                    Assert.True(CountChangedPixels(before, after) > 20);
                    // The text itself is drawn in the option's colour, beside its dark shadow.
                    Assert.Contains(Enumerable.Range(0, after.Width * after.Height)
                        .Select(i => after.GetPixel(i % after.Width, i / after.Width)), p => p.R > 200 && p.G < 100);
                }
            }
        }
    }
}
