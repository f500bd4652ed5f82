/*
 * Checks HtmlBuilder output line by line. With page output, lines are wrapped in a document head
 * and body; without it, only the written lines appear. The cases cover formatted, indented, meta,
 * script, style, test, action and timing lines. The last test covers TagBuilder's attribute
 * encoding in every render mode.
 */
using System;
using System.Text;
using Elnotra.Utility.WebTest.Html;
using Xunit;

namespace Elnotra.Tests
{
    public class HtmlBuilderTests
    {
        /// <summary>
        /// Output is split on the platform newline, so the expected text uses the same separator.
        /// </summary>
        private static readonly string NewLine = Environment.NewLine;

        [Fact]
        public void PageOutputWritesTheDocumentHead()
        {
            var sb = new StringBuilder();
            // Passing a StringBuilder turns page output on and writes into that builder, as the
            // final check on sb shows.
            var html = new HtmlBuilder(sb);

            // Title formats its arguments, so "T{0}" with 1 gives "T1".
            html.Title("T{0}", 1);
            html.StyleInclude("/a.css");
            html.BodyStart(new { id = "x" });
            html.TestLine("unit", true, "expected");
            html.BodyEnd();

            string[] lines = html.ToString().Split(new[] { NewLine }, StringSplitOptions.None);
            Assert.StartsWith("<!DOCTYPE html", lines[0]);
            Assert.Equal("<html xmlns='http://www.w3.org/1999/xhtml'>", lines[1]);
            Assert.Equal("<head>", lines[2]);
            Assert.Equal("    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />", lines[3]);
            Assert.Equal("    <title>T1</title>", lines[5]);
            Assert.Equal("    <link href=\"/a.css\" rel=\"stylesheet\" type=\"text/css\" />", lines[6]);
            Assert.Equal("</head>", lines[7]);
            Assert.Equal("<body id=\"x\">", lines[8]);
            Assert.Equal("    <span class=\"font-bold\">unit</span>： <span class=\"color-red\">True</span> / <span class=\"color-blue\">expected</span><br/>", lines[9]);
            Assert.Equal("</body>", lines[10]);
            Assert.Equal("</html>", lines[11]);
            Assert.Equal(12, lines.Length);
            // The given builder ends at </html> with no trailing newline.
            Assert.EndsWith("</html>", sb.ToString());
            Assert.Equal(11, html.LineCount);
        }

        [Fact]
        public void WithoutPageOutputOnlyTheLinesAreWritten()
        {
            // The parameterless constructor writes no doctype, head or body, only the lines added
            // below.
            var html = new HtmlBuilder();

            html.Line("first");
            // Indent level 2 prefixes eight spaces.
            html.Line(2, "{0}", "second");
            // Append with 2 writes two &nbsp; and adds no line break, so "x" and the next meta tag
            // share one line.
            html.Append(2);
            html.Append("{0}", "x");
            html.Meta("keywords", "a");
            // This overload formats its content, so "{0}" with "b" gives content "b".
            html.Meta("property", "og:title", "{0}", "b");
            html.Meta(new MetaTagInfo { AttributeName = "name", AttributeValue = "c", Content = "d" });
            // A null MetaTagInfo writes nothing, and no line for it appears in the expected
            // output.
            html.Meta(null);
            html.ScriptInclude("/a.js");
            html.ScriptArea("var a = {0};", 1);
            // Doubled braces are format escapes, so the style block renders single braces.
            html.StyleArea("p {{ {0} }}", "color: red;");
            html.IconInclude("/i.ico");
            // Without an expected value, the test line has no " / " part.
            html.TestLine("unit", 0);
            // This call writes its test line followed by the separation rule <hr
            // class="separation" />.
            html.TestParagraphLine("unit", false, false);
            // The cast selects the attribute overload, and null attributes give a bare <hr />.
            html.HorizontalRuleLine((object)null);

            Assert.Equal(string.Join(NewLine,
                "first",
                "        second",
                "&nbsp;&nbsp;x    <meta name=\"keywords\" content=\"a\" />",
                "    <meta property=\"og:title\" content=\"b\" />",
                "    <meta name=\"c\" content=\"d\" />",
                "    <script src=\"/a.js\" type=\"text/javascript\"></script>",
                "    <script type=\"text/javascript\">var a = 1;</script>",
                "    <style>p { color: red; }</style>",
                "    <link href=\"/i.ico\" rel=\"shortcut icon\" />",
                "    <span class=\"font-bold\">unit</span>： <span class=\"color-red\">0</span><br/>",
                "    <span class=\"font-bold\">unit</span>： <span class=\"color-red\">False</span> / <span class=\"color-blue\">False</span><br/>",
                "    <hr class=\"separation\" />",
                "    <hr />"), html.ToString());
        }

        [Fact]
        public void ActionAndProcessingLines()
        {
            // Passing false turns page output off, so the text begins directly with the action
            // heading.
            var html = new HtmlBuilder(new StringBuilder(), false);

            // The date follows the project name inside brackets. Only the text up to "[" is
            // checked.
            html.TestActionLine("Act", "Proj", new DateTime(2020, 1, 2));
            // ActionLine formats its arguments and adds <hr class="action" /> after the heading.
            html.ActionLine("{0} {1}", "a", 1);
            // With no arguments, the text is written as is. Formatting "{literal}" would throw
            // FormatException.
            html.ActionLine("{literal}");
            // Started one second ago with 500 extra milliseconds, the processing time is about
            // 1000 + 500 = 1500, and the pattern 1[5-9]\d\d accepts values up to 1999.
            html.TestProcessingLine(DateTime.Now.AddSeconds(-1), 500);
            // A negative extra value omits the AdditionalConsuming part. The "$" anchor shows this
            // line ends the output.
            html.TestProcessingLine(DateTime.Now, -5);

            string text = html.ToString();
            Assert.StartsWith("<h3>Test Action: Act</h3>" + NewLine + "    <h4 class=\"color-blue\">Test Project: <span class=\"color-red\">Proj</span> [", text);
            Assert.Contains("<h3>a 1</h3>" + NewLine + "    <hr class=\"action\" />", text);
            Assert.Contains("<h3>{literal}</h3>", text);
            Assert.Matches("Processing: <span class=\"color-red\">1[5-9]\\d\\d</span> ms, AdditionalConsuming: <span class=\"color-red\">500</span> ms", text);
            Assert.Matches("Processing: <span class=\"color-red\">\\d+</span> ms</h4>$", text);
        }

        [Fact]
        public void TagBuilderEncodesValuesInEveryMode()
        {
            var tag = new TagBuilder("a");
            // PropertiesCollection turns the anonymous object's properties into name-value pairs
            // for the merge.
            tag.MergeAttributes(new Elnotra.PropertiesCollection(new { title = "say \"hi\" & go", href = "/x" }));
            // The second merge replaces href with "/y" in its original place after title, and the
            // null id becomes id="".
            tag.MergeAttributes(new Elnotra.PropertiesCollection(new { href = "/y", id = (string)null }));

            // HtmlAttributeEncode turns each quote into &quot; and & into &amp;, in the full and
            // the opening tag alike.
            Assert.Equal("<a title=\"say &quot;hi&quot; &amp; go\" href=\"/y\" id=\"\"></a>", tag.ToString());
            Assert.Equal("<a title=\"say &quot;hi&quot; &amp; go\" href=\"/y\" id=\"\">", tag.ToString(TagRenderMode.StartTag));
            Assert.Equal("</a>", tag.ToString(TagRenderMode.EndTag));
            // With no attributes, the self-closing form is just the name followed by " />".
            Assert.Equal("<br />", new TagBuilder("br").ToString(TagRenderMode.SelfClosing));
        }
    }
}
