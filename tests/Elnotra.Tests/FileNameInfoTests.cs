/*
 * Checks that FileNameInfo compares names without regard to case and handles a name that has no
 * extension.
 */
using Xunit;

namespace Elnotra.Tests
{
    public class FileNameInfoTests
    {
        [Fact]
        public void EqualsIgnoresCase()
        {
            var unit = new FileNameInfo("FileNameInfo.aspx");

            // Case differs in both the base name and the extension, yet Equals is true.
            Assert.True(unit.Equals(new FileNameInfo("fileNameInfo.ASPX")));
            Assert.False(unit.Equals(new FileNameInfo("FileNameInfo.html")));
        }

        [Fact]
        public void NameWithoutExtension()
        {
            var unit = new FileNameInfo("README");

            Assert.False(unit.HasExtension);
            Assert.Equal(string.Empty, unit.Extension);
            Assert.Equal("README", unit.ToString());
            Assert.Equal("NOTES", unit.ChangeBaseName("NOTES").ToString());
            // The extension is passed without a dot, and the dot is added.
            Assert.Equal("README.md", unit.ChangeExtension("md").ToString());
        }
    }
}
