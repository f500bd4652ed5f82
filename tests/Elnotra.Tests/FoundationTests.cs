/*
 * Checks the library's root and bin folders and root path joining, the case-insensitive string
 * extensions, directory creation, and detection of a locked file.
 */
using System;
using System.IO;
using Elnotra.Extensions;
using Xunit;

// 设置、语言包与日志为进程内共享的静态状态：测试依次运行。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elnotra.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void RootDirectoryIsTheAbsoluteFolderOfTheLibrary()
        {
            // The test run shadow-copies the assembly; the root is where it was built, the run's base folder.
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            Assert.True(Path.IsPathRooted(ElnotraHelper.RootDirectory));
            Assert.Equal(folder, ElnotraHelper.RootDirectory);
            Assert.Equal(folder, ElnotraHelper.BinDirectory);
            // CombineRootPath joins the root, the name and the extension as given, so the
            // extension carries its own dot.
            Assert.Equal(folder + "a.txt", ElnotraHelper.CombineRootPath("a", ".txt"));
        }

        [Fact]
        public void StringRulesIgnoreCaseAndTrimOnce()
        {
            Assert.True("ABC".TryEquals("abc"));
            Assert.False("ABC".TryEquals(null));
            // Suffix matching ignores case, and a null receiver gives false instead of throwing.
            Assert.True("/site/bin/".TryEndsWith("Bin/"));
            Assert.False(((string)null).TryEndsWith("x"));
            // The suffix is removed ignoring case. "a\n\n" loses only one "\n", and a suffix that
            // is absent leaves the text unchanged.
            Assert.Equal("/site/", "/site/bin/".TryTrimEnd("Bin/"));
            Assert.Equal("a\n", "a\n\n".TryTrimEnd("\n"));
            Assert.Equal("abc", "abc".TryTrimEnd("x"));
        }

        [Fact]
        public void FilesAndDirectories()
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // TryCreateDirectory returns the path it created, here a unique folder under the
            // temporary path.
            Assert.Equal(directory, directory.TryCreateDirectory());
            Assert.True(Directory.Exists(directory));

            string file = Path.Combine(directory, "using.txt");
            File.WriteAllText(file, "x");
            // FileShare.None keeps the file locked while it is open, so TryUsing reports it in
            // use. After disposal, TryUsing gives false.
            using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.True(file.TryUsing());
            Assert.False(file.TryUsing());

            // Removes the temporary folder and its file.
            Directory.Delete(directory, true);
        }
    }
}
