using Xunit;

namespace Elnotra.Tests
{
    public class FileNameInfoTests
    {
        [Fact]
        public void PageValuesOfFileNameInfoAspx()
        {
            var unit = new FileNameInfo("FileNameInfo.aspx");

            Assert.Equal("FileNameInfo", unit.BaseName);
            Assert.Equal("aspx", unit.Extension);
            Assert.True(unit.HasExtension);
            Assert.Equal("NewFileNameInfo.aspx", unit.ChangeBaseName("NewFileNameInfo").ToString());
            Assert.Equal("FileNameInfo.html", unit.ChangeExtension(".html").ToString());
            Assert.True(unit.Equals(new FileNameInfo("fileNameInfo.ASPX")));
            Assert.False(unit.Equals(new FileNameInfo("FileNameInfo.html")));
            Assert.True(unit.EqualsExtension(".aspx"));
            Assert.True(unit.EqualsExtension("aspx"));
            Assert.Equal("FileNameInfo.aspx", unit.ToString());
        }

        [Fact]
        public void NameWithoutExtension()
        {
            var unit = new FileNameInfo("README");

            Assert.False(unit.HasExtension);
            Assert.Equal(string.Empty, unit.Extension);
            Assert.Equal("README", unit.ToString());
            Assert.Equal("NOTES", unit.ChangeBaseName("NOTES").ToString());
            Assert.Equal("README.md", unit.ChangeExtension("md").ToString());
        }
    }
}
