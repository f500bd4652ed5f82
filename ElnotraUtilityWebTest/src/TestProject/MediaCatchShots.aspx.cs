/*
 * Renders a test page that captures a frame from a demo video at a fixed timestamp into a JPEG,
 * makes a thumbnail of that JPEG and shows the thumbnail.
 */
namespace Elnotra.Utility.WebTest.TestProject
{
    using Elnotra.Media;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class MediaCatchShots : PageBase
    {
        public override string Title { get { return "Media CatchShots Test"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime start = DateTime.Now;
            Response.TestActionLine(Title,
                "/_demo.mkv", start);

            string path = Server.MapPath("/_demo.jpg");
            // The value returned here is passed on as the second argument of TestProcessingLine at
            // the end of the page.
            int consuming = MediaExtensions.CatchVideoShots(ElnotraHelper.CombineRootPath("_demo.mkv"), path, "00:05:01");

            MediaExtensions.CreateThumbnail(path, Server.MapPath("/_demo_thumb.jpg"), true);

            Response.Line("<div>");
            // The image is referenced by its site-relative URL, while the files above were written
            // to mapped physical paths.
            Response.Line("<img src=\"{0}\" alt=\"{1}\" />", "/_demo_thumb.jpg", "视频截图");
            Response.Line("</div>");

            Response.TestProcessingLine(start, consuming);

            Response.Line("</div>");   //  Demo div

            Response.BodyEnd();
        }
    }
}
