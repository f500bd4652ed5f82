/*
 * Test page for FileNameInfo built from "FileNameInfo.aspx". Each TestLine shows the value the
 * unit returns in red next to the expected value in blue, and the page closes with the elapsed
 * time.
 */
using System;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class FileNameInfoTest : PageBase
    {
        public override string Title
        {
            get { return "FileNameInfo Test"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            var unit = new FileNameInfo("FileNameInfo.aspx");

            Response.BodyStart();
            Response.Line("<div>");

            // Taken after the unit is built, so the reported time covers the checks but not the
            // construction.
            var start = DateTime.Now;
            Response.TestActionLine(Title, "FileNameInfo.aspx", start);

            Response.TestLine("BaseName", unit.BaseName, "FileNameInfo");
            Response.TestLine("Extension", unit.Extension, "aspx");
            Response.TestLine("HasExtension", unit.HasExtension, true);
            Response.TestLine("ChangeBaseName", unit.ChangeBaseName("NewFileNameInfo").ToString(), "NewFileNameInfo");
            Response.TestLine("ChangeExtension", unit.ChangeExtension(".html").ToString(), ".html");
            // The expected column here is the instance's own string form, so this line shows True
            // beside the file name.
            Response.TestLine("Equals", unit.Equals(unit), unit.ToString());
            Response.TestLine("EqualsExtension", unit.EqualsExtension(".aspx"), ".aspx");
            Response.TestLine("ToString", unit.ToString(), "FileNameInfo.aspx");

            Response.TestProcessingLine(start);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
