/*
 * Test page that sends one fixed message to Logger.Current at each level from Debug to Fatal and
 * writes each message on the page beside its level name, with Fatal as a paragraph line. It then
 * logs an error by the key ImportComponents.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Configuration;
using Elnotra.Language;
using Elnotra.Logging;
using Elnotra.Utility.WebTest;

namespace Elnotra.Utility.WebTest.TestProject
{
    public partial class LoggerTest : PageBase
    {
        public override string Title
        {
            get { return "Logger Test"; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime now = DateTime.Now;
            Response.TestActionLine(Title, "Log", now);

            string debug = "测试调试记录！";
            Logger.Current.Debug(debug);
            Response.TestLine("Debug", debug);

            string info = "测试信息记录！";
            Logger.Current.Information(info);
            Response.TestLine("Information", info);

            string warn = "测试警告记录！";
            Logger.Current.Warning(warn);
            Response.TestLine("Warning", warn);

            string error = "测试错误记录！";
            Logger.Current.Error(error);
            Response.TestLine("Error", error);

            string fatal = "测试致命记录！";
            Logger.Current.Fatal(fatal);
            Response.TestParagraphLine("Fatal", fatal);

            // The logger is given the key ImportComponents itself, while the page shows that key's
            // description read from the language package's exception section.
            string msg = LanguagePackageHelper.Exceptions["ImportComponents"].Description;
            Logger.Current.Error("ImportComponents");
            Response.TestParagraphLine("ImportComponents", msg);

            Response.TestProcessingLine(now);

            Response.Line("</div>");

            Response.BodyEnd();
        }
    }
}
