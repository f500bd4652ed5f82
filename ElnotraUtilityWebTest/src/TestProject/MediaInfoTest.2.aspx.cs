/*
 * Renders a test page that reads media details from a demo video file and prints every property of
 * each present section (general, video, audio, subtitle, image), then the elapsed time. Each
 * section is read through reflection on its declared type, so a property added to one of those
 * types adds a line to the page with no change here. A section that is null is skipped entirely.
 */
namespace Elnotra.Utility.WebTest.TestProject
{
    using Elnotra.Media;
    using System;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class MediaInfoTest : PageBase
    {
        public override string Title { get { return "MediaInfo Test"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime start = DateTime.Now;
            Response.TestActionLine(Title,
                "/_demo.mkv", start);

            MediaInfo mi = new MediaInfo(new FileInfo(ElnotraHelper.CombineRootPath("_demo.mkv")));
            // One counter serves all five loops; each section resets it to zero before its loop,
            // so the last-index check works per section.
            int i = 0;
            if (mi.General != null)
            {
                // Properties come from the declared type, not from the runtime type of mi.General,
                // so members that exist only on a subclass are not listed.
                System.Reflection.PropertyInfo[] props = typeof(GeneralInfo).GetProperties();
                i = 0;
                // GetValue with a null index array reads a non-indexed property; a getter that
                // throws surfaces as a TargetInvocationException and propagates out of Page_Load.
                foreach (var item in props)
                {
                    // The section's final property goes through the paragraph variant, which
                    // closes the section; with 10 properties, index 9 takes it.
                    if (i == props.Length - 1)
                        Response.TestParagraphLine(item.Name, item.GetValue(mi.General, null));
                    else
                        Response.TestLine(item.Name, item.GetValue(mi.General, null));

                    i++;
                }
            }

            // The video, audio, subtitle and image blocks repeat the general block, each with its
            // own type.
            if (mi.Video != null)
            {
                System.Reflection.PropertyInfo[] props = typeof(VideoInfo).GetProperties();
                i = 0;
                foreach (var item in props)
                {
                    if (i == props.Length - 1)
                        Response.TestParagraphLine(item.Name, item.GetValue(mi.Video, null));
                    else
                        Response.TestLine(item.Name, item.GetValue(mi.Video, null));

                    i++;
                }
            }

            if (mi.Audio != null)
            {
                System.Reflection.PropertyInfo[] props = typeof(AudioInfo).GetProperties();
                i = 0;
                foreach (var item in props)
                {
                    if (i == props.Length - 1)
                        Response.TestParagraphLine(item.Name, item.GetValue(mi.Audio, null));
                    else
                        Response.TestLine(item.Name, item.GetValue(mi.Audio, null));

                    i++;
                }
            }

            if (mi.Subtitle != null)
            {
                System.Reflection.PropertyInfo[] props = typeof(SubtitleInfo).GetProperties();
                i = 0;
                foreach (var item in props)
                {
                    if (i == props.Length - 1)
                        Response.TestParagraphLine(item.Name, item.GetValue(mi.Subtitle, null));
                    else
                        Response.TestLine(item.Name, item.GetValue(mi.Subtitle, null));

                    i++;
                }
            }

            if (mi.Image != null)
            {
                System.Reflection.PropertyInfo[] props = typeof(ImageInfo).GetProperties();
                i = 0;
                foreach (var item in props)
                {
                    if (i == props.Length - 1)
                        Response.TestParagraphLine(item.Name, item.GetValue(mi.Image, null));
                    else
                        Response.TestLine(item.Name, item.GetValue(mi.Image, null));

                    i++;
                }
            }

            Response.TestProcessingLine(start);

            Response.Line("</div>");   //  Demo div

            Response.BodyEnd();
        }
    }
}
