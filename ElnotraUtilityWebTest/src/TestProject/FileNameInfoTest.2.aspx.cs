/*
 * Renders a test page that builds a FileNameInfo for a fixed file name and prints each member's
 * result beside an expected value, then the elapsed time.
 */
namespace Elnotra.Utility.WebTest.TestProject
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class FileNameInfoTest : PageBase
    {
        public override string Title { get { return "FileNameInfo Test"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            FileNameInfo fn = new FileNameInfo("FileNameInfo.aspx");

            Response.BodyStart();

            Response.Line("<div>");

            DateTime start = DateTime.Now;
            Response.TestActionLine(Title,
                "FileNameInfo.aspx", start);

            // Each TestLine takes a label, the actual result and the expected value; nothing on
            // this page compares them, so a mismatch only shows in the output.
            Response.TestLine("BaseName", fn.BaseName, "FileNameInfo");
            Response.TestLine("Extension", fn.Extension, "aspx");
            Response.TestLine("HasExtension", fn.HasExtension, true);
            Response.TestLine("ChangeBaseName", fn.ChangeBaseName("NewFileNameInfo").ToString(), "NewFileNameInfo");
            Response.TestLine("ChangeExtension", fn.ChangeExtension(".html").ToString(), ".html");
            // Equals is called with the instance itself, so the expected column holds the name
            // string rather than true.
            Response.TestLine("Equals", fn.Equals(fn), fn.ToString());
            Response.TestLine("EqualsExtension", fn.EqualsExtension(".aspx"), ".aspx");
            Response.TestLine("ToString", fn.ToString(), "FileNameInfo.aspx");

            Response.TestProcessingLine(start);

            Response.Line("</div>");   //  Demo div

            Response.BodyEnd();
        }
    }
}
