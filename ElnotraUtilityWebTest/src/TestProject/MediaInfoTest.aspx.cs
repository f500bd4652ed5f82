/*
 * Reads the media information of _demo.mkv in the site root. For each of the general, video,
 * audio, subtitle and image parts that is not null, it prints every public property of that part's
 * type by reflection as a name and value line. The last property of each part goes through
 * TestParagraphLine, so a separator closes each group; parts that are null are skipped with no
 * output.
 */
using System;
using System.IO;
using System.Reflection;

using Elnotra.Media;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class MediaInfoTest : PageBase
    {
        public override string Title
        {
            get { return "MediaInfo Test"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();
            Response.Line("<div>");

            var start = DateTime.Now;
            Response.TestActionLine(Title, "/_demo.mkv", start);

            var info = new MediaInfo(new FileInfo(ElnotraHelper.CombineRootPath("_demo.mkv")));

            // count is reset at the start of each part, so one variable serves all five loops.
            int count = 0;
            if (info.General != null)
            {
                // Properties come from the declared GeneralInfo type, and reflection does not
                // promise their order.
                var properties = typeof(GeneralInfo).GetProperties();
                count = 0;
                foreach (var p in properties)
                {
                    // The index matches the last property only once, so exactly one separator
                    // follows each part.
                    if (count == properties.Length - 1)
                        Response.TestParagraphLine(p.Name, p.GetValue(info.General, null));
                    else Response.TestLine(p.Name, p.GetValue(info.General, null));

                    count++;
                }
            }
            if (info.Video != null)
            {
                // Same pattern for the video part; audio, subtitle and image follow below.
                var properties = typeof(VideoInfo).GetProperties();
                count = 0;
                foreach (var p in properties)
                {
                    if (count == properties.Length - 1)
                        Response.TestParagraphLine(p.Name, p.GetValue(info.Video, null));
                    else Response.TestLine(p.Name, p.GetValue(info.Video, null));

                    count++;
                }
            }
            if (info.Audio != null)
            {
                var properties = typeof(AudioInfo).GetProperties();
                count = 0;
                foreach (var p in properties)
                {
                    if (count == properties.Length - 1)
                        Response.TestParagraphLine(p.Name, p.GetValue(info.Audio, null));
                    else Response.TestLine(p.Name, p.GetValue(info.Audio, null));

                    count++;
                }
            }
            if (info.Subtitle != null)
            {
                var properties = typeof(SubtitleInfo).GetProperties();
                count = 0;
                foreach (var p in properties)
                {
                    if (count == properties.Length - 1)
                        Response.TestParagraphLine(p.Name, p.GetValue(info.Subtitle, null));
                    else Response.TestLine(p.Name, p.GetValue(info.Subtitle, null));

                    count++;
                }
            }
            if (info.Image != null)
            {
                var properties = typeof(ImageInfo).GetProperties();
                count = 0;
                foreach (var p in properties)
                {
                    if (count == properties.Length - 1)
                        Response.TestParagraphLine(p.Name, p.GetValue(info.Image, null));
                    else Response.TestLine(p.Name, p.GetValue(info.Image, null));

                    count++;
                }
            }

            Response.TestProcessingLine(start);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
