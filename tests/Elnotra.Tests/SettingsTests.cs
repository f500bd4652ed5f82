/*
 * Checks the settings read from Elnotra.config and the typed members built on them.
 * ElnotraSettings.Settings is one shared collection, so the test that edits it first saves every
 * key and value, then puts them back afterwards in the same order.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Xunit;

namespace Elnotra.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ShippedSettingsInFileOrder()
        {
            // Keys are listed in the order the file holds them.
            Assert.Equal(new[] { "IsStandardComputing", "AppEncoding", "DefaultImageFormat", "DefaultThumbnailMaxSize" }, ElnotraSettings.Settings.AllKeys);
        }

        [Fact]
        public void ChangedKeyInACopyOfTheFile()
        {
            string copy = Path.GetTempFileName();
            // The copy with a changed thumbnail size is loaded on its own and leaves the shared
            // settings untouched.
            File.WriteAllText(copy, File.ReadAllText(ElnotraHelper.CombineRootPath("Elnotra.config")).Replace("160, 120", "64, 48"));

            var settings = ElnotraSettings.LoadSettings(copy);

            Assert.Equal("64, 48", settings["DefaultThumbnailMaxSize"].Value);
            Assert.Equal("utf-8", settings["AppEncoding"].Value);
            // A file that does not exist yields an empty collection rather than an exception.
            Assert.Empty(ElnotraSettings.LoadSettings(copy + ".missing").AllKeys);
            File.Delete(copy);
        }

        [Fact]
        public void TypedMembersParseValuesElseFallBackToDefaults()
        {
            var settings = ElnotraSettings.Settings;
            string[] keys = settings.AllKeys;
            string[] values = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
                values[i] = settings[keys[i]].Value;

            try
            {
                settings["IsStandardComputing"].Value = "false";
                settings["AppEncoding"].Value = "gb2312";
                settings["DefaultImageFormat"].Value = "Png";
                settings["DefaultThumbnailMaxSize"].Value = "200, 150";

                // The typed members read the collection on each access, so edits take effect at
                // once.
                Assert.False(ElnotraSettings.IsStandardComputing);
                Assert.Equal("gb2312", ElnotraSettings.AppEncoding.WebName);
                Assert.Equal(ImageFormat.Png, ElnotraSettings.DefaultImageFormat.Format);
                Assert.Equal(new Size(200, 150), ElnotraSettings.DefaultThumbnailMaxSize);

                settings.Remove("IsStandardComputing");
                settings.Remove("DefaultThumbnailMaxSize");
                settings["AppEncoding"].Value = "no-such-encoding";
                settings["DefaultImageFormat"].Value = "NoSuchFormat";

                // Removed keys and values that cannot be parsed fall back to true, UTF-8, JPEG and
                // 160 by 120.
                Assert.True(ElnotraSettings.IsStandardComputing);
                Assert.Equal(Encoding.UTF8, ElnotraSettings.AppEncoding);
                Assert.Equal(ImageFormat.Jpeg, ElnotraSettings.DefaultImageFormat.Format);
                Assert.Equal(new Size(160, 120), ElnotraSettings.DefaultThumbnailMaxSize);

                settings.Add("IsStandardComputing", "not a bool");
                Assert.True(ElnotraSettings.IsStandardComputing);
            }
            finally
            {
                // Clearing and then re-adding in the saved order keeps the key order that the
                // first test expects.
                settings.Clear();
                for (int i = 0; i < keys.Length; i++)
                    settings.Add(keys[i], values[i]);
            }
        }
    }
}
