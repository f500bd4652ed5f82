/*
 * Test page that writes each key of ElnotraSettings.Settings with its value, between an action
 * header line and a closing processing line.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Configuration;
using Elnotra.Utility.WebTest;

namespace Elnotra.Utility.WebTest.TestProject
{
    public partial class ElnotraSettingsTest : PageBase
    {
        public override string Title
        {
            get { return "ElnotraSettings Test"; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            // One timestamp is taken so the header line and the closing processing line refer to
            // the same start time.
            DateTime now = DateTime.Now;
            Response.TestActionLine(Title, "ElnotraSettings", now);

            foreach (string key in ElnotraSettings.Settings.AllKeys)
                Response.TestLine(key, ElnotraSettings.Settings[key].Value);

            Response.TestProcessingLine(now);

            Response.Line("</div>");

            Response.BodyEnd();
        }
    }
}
