/*
 * Sends one message at each logging level through Logger.Current and echoes each message on the
 * page. It then logs the key ImportComponents at error level and shows the description the
 * language package holds under that key. The page shows what was sent, not what the logger
 * recorded.
 */
using System;

using Elnotra.Logging;
using Elnotra.Language;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class LoggerTest : PageBase
    {
        public override string Title
        {
            get { return "Logger Test"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();
            Response.Line("<div>");

            var start = DateTime.Now;
            Response.TestActionLine(Title, "Log", start);

            // 调试
            var debug = "测试调试记录！";
            // The page line after each call repeats the same text that was passed to the logger.
            Logger.Current.Debug(debug);
            Response.TestLine("Debug", debug);
            // 信息
            var information = "测试信息记录！";
            Logger.Current.Information(information);
            Response.TestLine("Information", information);
            // 警告
            var warning = "测试警告记录！";
            Logger.Current.Warning(warning);
            Response.TestLine("Warning", warning);
            // 错误
            var error = "测试错误记录！";
            Logger.Current.Error(error);
            Response.TestLine("Error", error);
            // 致命
            var fatal = "测试致命记录！";
            Logger.Current.Fatal(fatal);
            // Fatal is the last level, so its line closes the group with a separator.
            Response.TestParagraphLine("Fatal", fatal);

            // 语言记录
            var exception = LanguagePackage<LanguagePackageSection>.Exceptions["ImportComponents"].Description;
            // Only the key string is passed to the logger, while the page shows the description
            // looked up from the exceptions section just above.
            Logger.Current.Error("ImportComponents");
            Response.TestParagraphLine("ImportComponents", exception);

            Response.TestProcessingLine(start);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
