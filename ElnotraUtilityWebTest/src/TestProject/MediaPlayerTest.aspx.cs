/*
 * Renders a Silverlight object sized to the video of _demo.mp4 in the site root, with the player
 * package and its settings as params. A playlist built from the file's media info and its URL on
 * this site is passed as the playerSettings init parameter. HeadInclude adds silverlight.js to the
 * head.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Elnotra.Extensions;
using Elnotra.Media;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class MediaPlayerTest : PageBase
    {
        public override string Title
        {
            get { return "MediaPlayer Test"; }
        }

        protected override void HeadInclude()
        {
            // Written before the base class's head content, so this script tag precedes it.
            Response.ScriptInclude("/silverlight.js");

            base.HeadInclude();
        }

        private string DemoFilePath
        {
            get { return "_demo.mp4"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();
            Response.Line("<div>");

            var start = DateTime.Now;
            Response.TestActionLine(Title, DemoFilePath, start);

            // 媒体信息
            var info = new MediaInfo(new FileInfo(ElnotraHelper.CombineRootPath(DemoFilePath)));

            // 播放器容器
            Response.Line("<div id=\"mediaPlayer\">");
            // Requires the file to have a video part, because Width and Height are read from
            // info.Video directly.
            Response.Line("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"{0}px\" height=\"{1}px\">", info.Video.Width, info.Video.Height);
            Response.Line("<param name=\"source\" value=\"/ClientBin/Calretro.MediaPlayer.UI.xap\"/>");
            Response.Line("<param name=\"onError\" value=\"onSilverlightError\" />");
            Response.Line("<param name=\"minRuntimeVersion\" value=\"4.0.50401.0\" />");
            Response.Line("<param name=\"autoUpgrade\" value=\"true\" />");
            Response.Line("<param name=\"enableHtmlAccess\" value=\"true\" />");
            Response.Line("<param name=\"enableGPUAcceleration\" value=\"true\" />");

            // 播放列表
            var mediaUri = new Uri(Request.Url, "/" + DemoFilePath);
            var playlist = new Playlist(new PlaylistItem(info, mediaUri));

            // 初始化参数
            Response.Line("<param name=\"initParams\" value='id=,playerSettings={0}' />", playlist.ToString());
            Response.Line("</object>");
            // 容器结束
            Response.Line("</div>");

            Response.TestProcessingLine(start);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
