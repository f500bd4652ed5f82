/*
 * Captures a frame at 00:05:01 from _demo.mkv in the site root into /_demo.jpg, makes
 * /_demo_thumb.jpg from that frame and shows the thumbnail on the page. The value CatchVideoShots
 * returns is reported as additional processing time.
 */
using System;

using Elnotra.Media;
using Elnotra.Extensions;
using Elnotra.Web;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class MediaCatchShots : PageBase
    {
        public override string Title
        {
            get { return "Media CatchShots Test"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();
            Response.Line("<div>");

            var start = DateTime.Now;
            Response.TestActionLine(Title, "/_demo.mkv", start);

            // 创建图片
            var outputFullName = Server.MapPath("/_demo.jpg");
            // consuming is passed to TestProcessingLine as extra milliseconds. A positive value is
            // both added to the measured time and shown on its own; zero or less is left out.
            var consuming = MediaExtensions.CatchVideoShots(ElnotraHelper.CombineRootPath("_demo.mkv"), outputFullName, "00:05:01");
            // Reads the frame just written to outputFullName, so this call must follow the
            // capture.
            MediaExtensions.CreateThumbnail(outputFullName, Server.MapPath("/_demo_thumb.jpg"), true);

            Response.Line("<div>");
            Response.Line("<img src=\"{0}\" alt=\"{1}\" />", "/_demo_thumb.jpg", "视频截图");
            Response.Line("</div>");

            Response.TestProcessingLine(start, consuming);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
