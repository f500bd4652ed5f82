/*
 * Builds an HTML page line by line. Every string goes to the HttpResponse output when one is set
 * and to a StringBuilder when one is set; the StringBuilder constructors set only the builder, and
 * the response constructors set only the response. Each public helper formats a fragment, mostly
 * through a private Get* method, and hands it to Line or Append, which are the only methods that
 * write. With page output enabled, construction writes the doctype, the html and head openings and
 * two http-equiv meta tags. Head helpers such as Title, Meta and ScriptInclude therefore belong
 * before BodyStart, which closes head and opens body; BodyEnd closes the page.
 */
using System;
using System.Text;
using System.Web;

using Elnotra.Extensions;

namespace Elnotra.Utility.WebTest.Html
{

    /// <summary>
    /// Html 文档制作器。
    /// </summary>
    public sealed class HtmlBuilder
    {
        /// <summary>
        /// Text target for the StringBuilder constructors; stays null for the response
        /// constructors, and ToString then returns an empty string.
        /// </summary>
        internal StringBuilder Builder;
        /// <summary>
        /// When set, every Line and Append call writes straight to this response's output, in
        /// addition to Builder if that is set too.
        /// </summary>
        internal HttpResponse Response;

        /// <summary>
        /// Fixed at construction; decides whether InitBuilder writes the page preamble and touches
        /// the response.
        /// </summary>
        private bool _enablePagesOutput = false;
        /// <summary>
        /// 是否启用页面输出。
        /// </summary>
        public bool EnablePagesOutput
        {
            get { return _enablePagesOutput; }
            private set { _enablePagesOutput = value; }
        }

        /// <summary>
        /// Counts calls to Line(int, string) since construction; Append does not count. The first
        /// counted line is written without indentation.
        /// </summary>
        private int _lineCount = 0;
        /// <summary>
        /// 获取行数。
        /// </summary>
        public int LineCount
        {
            get { return _lineCount; }
            private set { _lineCount = value; }
        }

        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        public HtmlBuilder() : this(false) { }
        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        /// <param name="enablePagesOutput">是否启用页面输出</param>
        public HtmlBuilder(bool enablePagesOutput)
            : this(new StringBuilder(), enablePagesOutput) { }
        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        /// <param name="sb">指定的字符串生成器</param>
        public HtmlBuilder(StringBuilder sb) : this(sb, true) { }
        /// <summary>
        /// 初始化一个 HTML 文档制作器的新实例。
        /// </summary>
        /// <param name="sb">指定的字符串生成器</param>
        /// <param name="enablePagesOutput">是否启用页面输出</param>
        public HtmlBuilder(StringBuilder sb, bool enablePagesOutput)
        {
            // A null builder is replaced rather than rejected, so Builder is never null after
            // these constructors.
            if (sb == null) sb = new StringBuilder();

            this.Builder = sb;
            this.EnablePagesOutput = enablePagesOutput;

            InitBuilder();
        }
        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        public HtmlBuilder(HttpContext context) : this(context.Response) { }
        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        public HtmlBuilder(HttpResponse response) : this(response, true) { }
        /// <summary>
        /// 初始化一个 Html 文档制作器的新实例。
        /// </summary>
        /// <param name="enablePagesOutput">是否启用页面输出</param>
        public HtmlBuilder(HttpResponse response, bool enablePagesOutput)
        {
            // Builder stays null on this path, so all output goes only to the response.
            this.Response = response;
            this.EnablePagesOutput = enablePagesOutput;

            InitBuilder();
        }

        /// <summary>
        /// Resets LineCount and, when page output is enabled, prepares the response and writes the
        /// preamble. The head element is left open for the head helpers, and BodyStart later closes
        /// it.
        /// </summary>
        private void InitBuilder()
        {
            // 初始化行数
            LineCount = 0;

            // 初始化页面
            if (EnablePagesOutput)
            {
                if (this.Response != null)
                {
                    // Clearing drops anything already buffered in the response, so the doctype is
                    // the first text sent.
                    Response.Clear();
                    Response.ContentType = "text/html";
                }

                // As the first Line call this gets no leading spaces, whatever indent is passed.
                Line(0, "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                Line(0, "<html xmlns='http://www.w3.org/1999/xhtml'>");

                Line(0, "<head>");
                // Meta tags sit one level inside head, e.g. <meta http-equiv="Content-Type"
                // content="text/html; charset=utf-8" /> preceded by four spaces.
                MetaEquiv("Content-Type", "text/html; charset=utf-8");
                MetaEquiv("Content-Language", "zh-CN");
            }
        }

        /// <summary>
        /// 获取一个常用的暂无数据消息。
        /// </summary>
        public static string NullMessage
        {
            get
            {
                // The parameterless constructor turns page output off, so the result is only the
                // message line: no preamble and no indentation, because it is the first line.
                var html = new HtmlBuilder();
                html.Line("暂无数据！");

                return html.ToString();
            }
        }

        /// <summary>
        /// 文档等效标记格式化输出。
        /// </summary>
        public void MetaEquiv(
            string httpEquiv, string format, params object[] args)
        {
            // string.Format throws FormatException when format refers to more arguments than args
            // holds; the same holds for every format overload in this class.
            MetaEquiv(httpEquiv, string.Format(format, args));
        }
        /// <summary>
        /// 文档等效标记输出。
        /// </summary>
        public void MetaEquiv(string httpEquiv, string content)
        {
            Line(1, GetMetaEquiv(httpEquiv, content));
        }

        /// <summary>
        /// 标记包含。
        /// </summary>
        public void Meta(MetaTagInfo metaInfo)
        {
            // A null MetaTagInfo is skipped silently, whereas the string overloads always write a
            // tag.
            if (metaInfo != null) Line(1, GetMeta(metaInfo));
        }
        /// <summary>
        /// 名称标记格式化输出。
        /// </summary>
        public void Meta(string name, string format, params object[] args)
        {
            Meta(name, string.Format(format, args));
        }
        /// <summary>
        /// 名称标记输出。
        /// </summary>
        public void Meta(string name, string content)
        {
            Line(1, GetMeta(name, content));
        }
        public void Meta(string attribName, string attribValue, string format, params object[] args)
        {
            Meta(attribName, attribValue, string.Format(format, args));
        }
        public void Meta(string attribName, string attribValue, string content)
        {
            // Writes <meta attribName="attribValue" content="content" /> at indent 1. The name and
            // http-equiv overloads reach this method with attribName fixed to name or http-equiv.
            Line(1, GetMeta(attribName, attribValue, content));
        }

        /// <summary>
        /// 标题格式化包含。
        /// </summary>
        public void Title(string format, params object[] args)
        {
            Title(string.Format(format, args));
        }
        /// <summary>
        /// 标题包含。
        /// </summary>
        public void Title(string title)
        {
            Line(1, GetTitle(title));
        }

        /// <summary>
        /// 脚本库格式化包含。
        /// </summary>
        public void ScriptInclude(string format, params object[] args)
        {
            ScriptInclude(string.Format(format, args));
        }
        /// <summary>
        /// 脚本库包含。
        /// </summary>
        public void ScriptInclude(string link)
        {
            Line(1, GetScriptInclude(link));
        }

        /// <summary>
        /// 脚本区域格式化包含。
        /// </summary>
        public void ScriptArea(string format, params object[] args)
        {
            ScriptArea(string.Format(format, args));
        }
        /// <summary>
        /// 脚本区域包含。
        /// </summary>
        public void ScriptArea(string script)
        {
            Line(1, GetScriptArea(script));
        }

        /// <summary>
        /// 样式库格式化包含。
        /// </summary>
        public void StyleInclude(string format, params object[] args)
        {
            StyleInclude(string.Format(format, args));
        }
        /// <summary>
        /// 样式库包含。
        /// </summary>
        public void StyleInclude(string link)
        {
            Line(1, GetStyleInclude(link));
        }

        /// <summary>
        /// 样式区域格式化包含。
        /// </summary>
        public void StyleArea(string format, params object[] args)
        {
            StyleArea(string.Format(format, args));
        }
        /// <summary>
        /// 样式区域包含。
        /// </summary>
        public void StyleArea(string style)
        {
            Line(1, GetStyleArea(style));
        }

        /// <summary>
        /// 图标格式化包含。
        /// </summary>
        public void IconInclude(string format, params object[] args)
        {
            IconInclude(string.Format(format, args));
        }
        /// <summary>
        /// 图标包含。
        /// </summary>
        public void IconInclude(string link)
        {
            // Goes through Line(string), which also resolves to indent 1, so the result matches
            // the other head helpers.
            Line(GetIconInclude(link));
        }

        /// <summary>
        /// 开始一个主体区域。
        /// </summary>
        public void BodyStart()
        {
            BodyStart(null);
        }

        /// <summary>
        /// 开始一个主体区域。
        /// </summary>
        public void BodyStart(object htmlAttributes)
        {
            // Closes the head opened by InitBuilder. It is written even when page output is
            // disabled, so a builder made without the preamble gets a stray </head>.
            Line(0, "</head>");
            Line(0, GetBodyStart(htmlAttributes));
        }

        /// <summary>
        /// 结束主体区域。
        /// </summary>
        public void BodyEnd()
        {
            // Closes body and html. When a response is attached, the method then calls
            // Response.End, so nothing written after BodyEnd reaches the client.
            Line(0, "</body>");
            // Append adds no newline and does not count as a line, so </html> ends the text with
            // no trailing line break.
            Append("</html>");

            // 自动包在最后加入IO结束
            if (Response != null) Response.End();
        }

        /// <summary>
        /// 附加指定数量的空格。
        /// </summary>
        public void Append(int space)
        {
            // The spaces come from the TryFormatSpace extension and are appended with no newline.
            Append(space.TryFormatSpace());
        }

        /// <summary>
        /// 附加格式化字符串。
        /// </summary>
        public void Append(string format, params object[] args)
        {
            Append(string.Format(format, args));
        }
        /// <summary>
        /// 附加字符。
        /// </summary>
        public void Append(string str)
        {
            // Writes to both targets when both are set. Neither branch touches LineCount, so
            // appended text continues the current line.
            if (this.Response != null)
                Response.Output.Write(str);

            if (this.Builder != null)
                Builder.Append(str);
        }

        #region Blocks

        public void TagLine(TagBuilder tag)
        {
            // Uses indent 1, like the other Line helpers that take no indent.
            TagLine(1, tag);
        }
        public void TagLine(int indent, TagBuilder tag)
        {
            Line(indent, tag.ToString());
        }

        public void TestActionLine(string action, string project, DateTime start)
        {
            // Heading block of a test page: the action title, then the project with the start
            // time, then an hr with class action.
            Line("<h3>Test Action: {0}</h3>", action);
            Line("<h4 class=\"color-blue\">Test Project: <span class=\"color-red\">{0}</span> [{1}]</h4>", project, start.ToString());
            HorizontalRuleLine("action");
        }

        public void ActionLine(string action, params object[] args)
        {
            // Formats only when arguments are given. The text is then passed as an argument rather
            // than as a format, so braces in an action called without args stay literal.
            if (args != null && args.Length > 0) action = string.Format(action, args);

            Line("<h3>{0}</h3>", action);
            HorizontalRuleLine("action");
        }

        public void TestLine(string unit, object result)
        {
            TestLine(unit, result, null);
        }
        public void TestLine(string unit, object result, object target)
        {
            // With a target the line reads "unit： result / target", with the result in red and the
            // expected value in blue. A null target drops the second value.
            if (target != null) Line("<span class=\"font-bold\">{0}</span>： <span class=\"color-red\">{1}</span> / <span class=\"color-blue\">{2}</span><br/>", unit, result, target);
            else Line("<span class=\"font-bold\">{0}</span>： <span class=\"color-red\">{1}</span><br/>", unit, result);
        }

        public void TestParagraphLine(string unit, object result)
        {
            TestParagraphLine(unit, result, null);
        }

        public void TestParagraphLine(string unit, object result, object target)
        {
            // Same line as TestLine followed by an hr with class separation; callers use it for
            // the last item of a group.
            TestLine(unit, result, target);
            HorizontalRuleLine("separation");
        }

        public void TestProcessingLine(DateTime start)
        {
            TestProcessingLine(start, 0);
        }

        public void TestProcessingLine(DateTime start, int additionalConsumingMilliseconds)
        {
            // Elapsed time runs from start to now, truncated to whole milliseconds, and the
            // additional time is added to it and also shown on its own. E.g. 120.7 ms elapsed with
            // 300 additional gives Processing 420 ms, AdditionalConsuming 300 ms. Zero or negative
            // additional values are neither added nor shown.
            if (additionalConsumingMilliseconds > 0)
                Line("<h4 class=\"color-blue\">Processing: <span class=\"color-red\">{0}</span> ms, AdditionalConsuming: <span class=\"color-red\">{1}</span> ms</h4>", (int)(DateTime.Now - start).TotalMilliseconds + additionalConsumingMilliseconds, additionalConsumingMilliseconds);
            else Line("<h4 class=\"color-blue\">Processing: <span class=\"color-red\">{0}</span> ms</h4>", (int)(DateTime.Now - start).TotalMilliseconds);
        }

        public void HorizontalRuleLine(string className)
        {
            // The anonymous object's class property becomes the hr's class attribute through
            // PropertiesCollection.
            HorizontalRuleLine(new { @class = className });
        }

        public void HorizontalRuleLine(object htmlAttributes)
        {
            var hrTag = new TagBuilder("hr");

            if (htmlAttributes != null)
            {
                var attributes = new PropertiesCollection(htmlAttributes);
                hrTag.MergeAttributes(attributes);
            }

            // Rendered in self-closing form and written at indent 1.
            Line(hrTag.ToString(TagRenderMode.SelfClosing));
        }

        #endregion

        public void Line(string format, params object[] args)
        {
            // Every Line overload ends in Line(int, string); the overloads without an indent use
            // 1.
            Line(1, format, args);
        }

        /// <summary>
        /// 用参数格式化参数缩进的字符串。 
        /// </summary>
        public void Line(int indent, string format, params object[] args)
        {
            // Formats first, so the indent is applied to the finished string.
            Line(indent, string.Format(format, args));
        }

        public void Line(string str)
        {
            Line(1, str);
        }

        /// <summary>
        /// 换行参数缩进字符串。
        /// </summary>
        public void Line(int indent, string str)
        {
            // The counter is incremented before the check, so only the first call since
            // construction skips indentation.
            LineCount++;
            // Indent 2 prefixes eight spaces, at four per level.
            if (LineCount > 1) str = GetIndentString(indent) + str;

            // WriteLine and AppendLine both end the line with the platform newline.
            if (this.Response != null)
                Response.Output.WriteLine(str);

            if (this.Builder != null)
                Builder.AppendLine(str);
        }

        /// <summary>
        /// 返回当前对象的字符串。
        /// </summary>
        public override string ToString()
        {
            if (this.Builder != null)
                return Builder.ToString().TryTrimEnd(System.Environment.NewLine);

            // Reached only for the response constructors, which keep no builder.
            return string.Empty;
        }

        #region Private Methods

        /// <summary>
        /// Concatenates four spaces per level; for example, indent 3 gives twelve spaces, and
        /// indent 0 or below gives an empty string.
        /// </summary>
        private static string GetIndentString(int indent)
        {
            string spaces = "    ";
            string indentString = string.Empty;

            if (indent > 0)
            {
                for (int i = 0; i < indent; i++)
                {
                    indentString += spaces;
                }
            }

            return indentString;
        }

        private string GetMetaEquiv(string httpEquiv, string content)
        {
            return GetMeta("http-equiv", httpEquiv, content);
        }

        private string GetMeta(string name, string content)
        {
            return GetMeta("name", name, content);
        }

        private string GetMeta(MetaTagInfo metaInfo)
        {
            return GetMeta(metaInfo.AttributeName, metaInfo.AttributeValue, metaInfo.Content);
        }

        private string GetMeta(string attribName, string attribValue, string content)
        {
            // E.g. ("name", "keywords", "a,b") gives <meta name="keywords" content="a,b" />.
            // Values are inserted as given.
            return string.Format("<meta {0}=\"{1}\" content=\"{2}\" />", attribName, attribValue, content);
        }


        private string GetTitle(string title)
        {
            return string.Format("<title>{0}</title>", title);
        }


        private string GetScriptInclude(string link)
        {
            return string.Format("<script src=\"{0}\" type=\"text/javascript\"></script>", link);
        }
        private string GetScriptArea(string script)
        {
            return string.Format("<script type=\"text/javascript\">{0}</script>", script);
        }


        private string GetStyleInclude(string link)
        {
            return string.Format("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />", link);
        }
        private string GetStyleArea(string style)
        {
            return string.Format("<style>{0}</style>", style);
        }


        private string GetIconInclude(string link)
        {
            return string.Format("<link href=\"{0}\" rel=\"shortcut icon\" />", link);
        }

        private string GetBodyStart()
        {
            return GetBodyStart(null);
        }
        /// <summary>
        /// Merges any attributes from the anonymous object and renders only the opening body tag;
        /// the closing tag comes from BodyEnd.
        /// </summary>
        private string GetBodyStart(object htmlAttributes)
        {
            // 开始“body”标记
            var bodyTag = new TagBuilder("body");
            if (htmlAttributes != null) bodyTag.MergeAttributes(new PropertiesCollection(htmlAttributes));

            return bodyTag.ToString(TagRenderMode.StartTag);
        }

        #endregion

    }
}
