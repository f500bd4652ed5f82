/*
 * Test page that reads media information for a demo file under the site root and embeds a
 * Silverlight object sized to that video's width and height. The object's initParams carries a
 * one-item playlist built from that media info and an absolute URL for the file. HeadInclude is
 * overridden to add silverlight.js before the base theme stylesheet.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Configuration;
using Elnotra.Media;
using Elnotra.Utility.WebTest;

namespace Elnotra.Utility.WebTest.TestProject
{
    public partial class MediaPlayerTest : PageBase
    {
        public override string Title
        {
            get { return "MediaPlayer Test"; }
        }


        protected override void HeadInclude()
        {
            // 包含控件
            Response.ScriptInclude("/silverlight.js");

            // Calling the base after the script include keeps the theme stylesheet in the head;
            // leaving this out would drop it.
            base.HeadInclude();
        }

        /// <summary>
        /// This relative name serves twice: joined to the root path to read the file, and after a
        /// leading slash as the URL path.
        /// </summary>
        private string DemoFilePath
        {
            get { return "_demo.mp4"; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime now = DateTime.Now;
            Response.TestActionLine(Title, DemoFilePath, now);

            // 媒体信息
            MediaInfo media = new MediaInfo(new System.IO.FileInfo(ElnotraHelper.CombineRootPath(DemoFilePath)));

            //播放面板
            Response.Line("<div id=\"mediaPlayer\">");

            // Line fills {0} and {1} with the video width and height, so the object matches the
            // file's frame size.
            Response.Line("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"{0}px\" height=\"{1}px\">",
                media.Video.Width, media.Video.Height);

            Response.Line("<param name=\"source\" value=\"/ClientBin/Calretro.MediaPlayer.UI.xap\"/>");
            Response.Line("<param name=\"onError\" value=\"onSilverlightError\" />");
            Response.Line("<param name=\"minRuntimeVersion\" value=\"4.0.50401.0\" />");
            Response.Line("<param name=\"autoUpgrade\" value=\"true\" />");
            Response.Line("<param name=\"enableHtmlAccess\" value=\"true\" />");
            Response.Line("<param name=\"enableGPUAcceleration\" value=\"true\" />");

            // 播放列表
            Uri uri = new Uri(Request.Url, "/" + DemoFilePath);
            Playlist list = new Playlist(new PlaylistItem(media, uri));

            // The value is quoted with single quotes so double quotes from list.ToString() can sit
            // inside the attribute.
            Response.Line("<param name=\"initParams\" value='id=,playerSettings={0}' />", list.ToString());
            Response.Line("</object>");

            Response.Line("</div>");

            Response.TestProcessingLine(now);

            Response.Line("</div>");

            Response.BodyEnd();
        }
    }
}
