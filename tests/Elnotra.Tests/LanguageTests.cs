/*
 * Checks how language packages map keys to localized text. It covers a package read from a
 * temporary XML file, the package shipped with the tests through the static LanguagePackage
 * members, exception messages built from package entries, enum texts that fall back to their
 * numbers, and the daily log file written by Logger.Current.
 */
using System;
using System.IO;
using System.Linq;
using Elnotra.Extensions;
using Elnotra.Language;
using Elnotra.Logging;
using Elnotra.Utility.WebTest;
using Xunit;

namespace Elnotra.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Has no entry in the shipped package, so its members fall back to their numbers; the
        /// negative member checks that negative values come through as well.
        /// </summary>
        private enum Unlisted
        {
            Third = 3,
            Below = -1
        }

        [Fact]
        public void PackageReadFromATestFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file,
                "<languagePackage name=\"test\" localName=\"测试\" version=\"2\" author=\"a\">" +
                "<enumerables><add typeFullName=\"X.Y\" description=\"XY\"><add key=\"One\" description=\"一\" /></add></enumerables>" +
                "<exceptions><add key=\"Broken\" description=\"坏了：{0}\" /><add key=\"Lost\" description=\"丢了\" /></exceptions>" +
                "<frameworks><add key=\"F\" description=\"框架\" /></frameworks>" +
                "<others><add key=\"O\" description=\"其它\" /></others></languagePackage>");

            var section = LanguagePackage<MyLanguagePackageSection>.Load(file);
            // The file is deleted before any assertion runs, so the returned section must already
            // hold everything it read.
            File.Delete(file);

            Assert.Equal("测试", section.LocalName);
            // Asking for "lost" finds the entry keyed "Lost", so lookup by key ignores case; an
            // integer instead indexes entries in file order.
            Assert.Equal("丢了", section.Exceptions["lost"].Description);
            Assert.Equal("Lost", section.Exceptions[1].Key);
            // An unknown key, the empty key and an index past the last entry each give null
            // instead of throwing.
            Assert.Null(section.Exceptions["Missing"]);
            Assert.Null(section.Exceptions[""]);
            Assert.Null(section.Exceptions[2]);
            Assert.Equal(new[] { "Broken", "Lost" }, section.Exceptions.GetKeys());
            Assert.Equal("一", section.Enumerables["X.Y"]["One"].Description);
            Assert.Null(section.Enumerables["X.Z"]);
            Assert.Equal("其它", section.Others["O"].Description);
        }

        [Fact]
        public void ShippedPackage()
        {
            Assert.Equal("zh-CN", LanguagePackage<LanguagePackageSection>.Name);
            Assert.Equal("IntCompare", LanguagePackage<LanguagePackageSection>.Enumerables[0].TypeFullName.Split('.').Last());
            Assert.NotEmpty(LanguagePackage<LanguagePackageSection>.Frameworks.Adds);
            Assert.NotEmpty(LanguagePackage<MyLanguagePackageSection>.Others.Adds);
        }

        [Fact]
        public void ExceptionMessageWithAndWithoutAnEntry()
        {
            // When the package has an entry, the message is its text with the argument filled in;
            // without one, the message is just the key and the argument is dropped.
            Assert.Equal("文件不存在：/a/b.mkv", new ElnotraException("FileNotExists", "/a/b.mkv").Message);
            Assert.Equal("NoSuchKey", new ElnotraException("NoSuchKey", "/a/b.mkv").Message);
        }

        [Fact]
        public void LoggerAppendsALineALevel()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // Counting the existing lines first lets the test compare only what this run appends
            // to the day's file.
            int before = File.Exists(file) ? File.ReadAllLines(file).Length : 0;

            Logger.Current.Debug("调试");
            Logger.Current.Information("信息");
            Logger.Current.Warning("警告");
            Logger.Current.Error("错误");
            Logger.Current.Fatal("致命");

            var lines = File.ReadAllLines(file).Skip(before).ToArray();
            Assert.Equal(5, lines.Length);
            Assert.EndsWith(" [Debug] 调试", lines[0]);
            Assert.EndsWith(" [Information] 信息", lines[1]);
            Assert.EndsWith(" [Warning] 警告", lines[2]);
            Assert.EndsWith(" [Error] 错误", lines[3]);
            Assert.EndsWith(" [Fatal] 致命", lines[4]);
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd "), lines[4]);
        }

        [Fact]
        public void EnumTextsFromThePackageElseValues()
        {
            // Keys are the package texts of the IntCompare members in declaration order, and
            // values are their numbers as strings.
            var texts = EnumHelper.ToDictionary<IntCompare>(EnumMatch.GetTextOrValue);
            Assert.Equal(new[] { "小于", "小于或等于", "等于", "大于", "大于或等于", "整除" }, texts.Keys);
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, texts.Values);

            var values = EnumHelper.ToDictionary<Unlisted>(EnumMatch.GetTextOrValue);
            Assert.Equal(new[] { "3", "-1" }, values.Keys);
            Assert.Equal(new[] { "3", "-1" }, values.Values);
        }
    }
}
