namespace Elnotra.Utility.WebTest.Html
{
    using Elnotra.Extensions;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Text;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
	
    /// <summary>
    /// HTML 构建器。
    /// </summary>
    public sealed class HtmlBuilder
    {
		#region Custom HTML

        /// <summary>
        /// Builder and Response are independent sinks; Append and Line write to every sink that is
        /// non-null, so a builder made from a response alone keeps Builder null and ToString
        /// returns an empty string.
        /// </summary>
        internal StringBuilder Builder;
        internal HttpResponse Response;

		/// <summary>
        /// 无内容时返回的消息。
        /// </summary>
        public static string NullMessage
        {
            get
            {
                // A fresh builder with page output off, so only the message line is held and no
                // document head is written.
                HtmlBuilder html = new HtmlBuilder();

                html.Line("暂无数据！");

                return html.ToString();
            }
        }

        /// <summary>
        /// 构造一个 HTML 构建器。
        /// </summary>
        public HtmlBuilder() : this(false)
        {
        }

        /// <summary>
        /// 使用指定的输出配置构造一个 HTML 构建器。
        /// </summary>
        /// <param name="enablePagesOutput"></param>
        public HtmlBuilder(bool enablePagesOutput) : this(new StringBuilder(), enablePagesOutput)
        {
        }

        /// <summary>
        /// 使用指定的 StringBuilder 构造一个 HTML 构建器。
        /// </summary>
        /// <param name="sb">指定的 StringBuilder</param>
        public HtmlBuilder(StringBuilder sb) : this(sb, true)
        {
        }

        /// <summary>
        /// 使用指定的 StringBuilder 与 输出配置构造一个 HTML 构建器。
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        /// <param name="enablePagesOutput">启用页面输出</param>
        public HtmlBuilder(StringBuilder sb, bool enablePagesOutput)
        {
            // A null StringBuilder is replaced rather than rejected, so this builder always has a
            // text sink.
            if (sb == null)
                sb = new StringBuilder();

            Builder = sb;

            EnablePagesOutput = enablePagesOutput;
            InitBuilder();
        }

        /// <summary>
        /// 使用指定的 HTTP 上下文构造一个 HTML 构建器。
        /// </summary>
        /// <param name="context">HTTP 上下文</param>
        public HtmlBuilder(HttpContext context) : this(context.Response)
        {
        }

        /// <summary>
        /// 使用指定的 HTTP 响应构造一个 HTML 构建器。
        /// </summary>
        /// <param name="response">HTTP 响应</param>
        public HtmlBuilder(HttpResponse response) : this(response, true)
        {
        }

        /// <summary>
        /// 使用指定的 HTTP 响应与 输出配置构造一个 HTML 构建器。
        /// </summary>
        /// <param name="response">HTTP 响应</param>
        /// <param name="enablePagesOutput">启用页面输出</param>
        public HtmlBuilder(HttpResponse response, bool enablePagesOutput)
        {
            // Builder stays null here, so output goes only to the response and ToString returns an
            // empty string.
            Response = response;

            EnablePagesOutput = enablePagesOutput;
            InitBuilder();
        }

        /// <summary>
        /// 可用页面输出。
        /// </summary>
        public bool EnablePagesOutput
        {
            get;
            private set;
        }
        /// <summary>
        ///  行计数。
        /// </summary>
        public int LineCount
        {
            get;
            private set;
        }
		/// <summary>
		/// Must run after EnablePagesOutput is set, since it decides whether the head is written;
		/// LineCount resets so the first line written is never indented.
		/// </summary>
		private void InitBuilder()
        {
            LineCount = 0;

            if (EnablePagesOutput)
            {
                if (Response != null)
                {
                    // Clears anything already buffered so the doctype is the first output of the
                    // response.
                    Response.Clear();
                    Response.ContentType = "text/html";
                }
                
                // The head is left open; BodyStart writes the closing head tag, so head content
                // such as Title or StyleInclude must come between construction and BodyStart.
                Line(0, "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                Line(0, "<html xmlns='http://www.w3.org/1999/xhtml'>");
                Line(0, "<head>");

                MetaEquiv("Content-Type", "text/html; charset=utf-8");
                MetaEquiv("Content-Language", "zh-CN");
            }
        }

        /// <summary>
        /// 元数据模拟HTTP标头。
        /// </summary>
        /// <param name="httpEquiv">HTTP标头块</param>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void MetaEquiv(string httpEquiv, string format, params object[] args)
        {
            this.MetaEquiv(httpEquiv, string.Format(format, args));
        }
        /// <summary>
        /// 元数据模拟HTTP标头。
        /// </summary>
        /// <param name="httpEquiv">HTTP标头块</param>
        /// <param name="content">字串</param>
        public void MetaEquiv(string httpEquiv, string content)
        {
            this.Line(1, this.GetMetaEquiv(httpEquiv, content));
        }
        /// <summary>
        /// 元数据。
        /// </summary>
        /// <param name="metaInfo">元数据信息</param>
        public void Meta(MetaTagInfo metaInfo)
        {
            if (metaInfo != null)
                this.Line(1, GetMeta(metaInfo));
        }
        /// <summary>
        /// 元数据。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Meta(string name, string format, params object[] args)
        {
            this.Meta(name, string.Format(format, args));
        }
        /// <summary>
        /// 元数据。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="content">字串</param>
        public void Meta(string name, string content)
        {
            this.Line(1, this.GetMeta(name, content));
        }
        /// <summary>
        /// 元数据。
        /// </summary>
        /// <param name="attribName">属性名称</param>
        /// <param name="attribValue">属性值</param>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Meta(string attribName, string attribValue, string format, params object[] args)
        {
            this.Meta(attribName, attribValue, string.Format(format, args));
        }
        /// <summary>
        /// 元数据。
        /// </summary>
        /// <param name="attribName">属性名称</param>
        /// <param name="attribValue">属性值</param>
        /// <param name="content">字串</param>
        public void Meta(string attribName, string attribValue, string content)
        {
            this.Line(1, this.GetMeta(attribName, attribValue, content));
        }

        /// <summary>
        /// 标题。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Title(string format, params object[] args)
        {
            this.Title(string.Format(format, args));
        }
        /// <summary>
        /// 标题。
        /// </summary>
        /// <param name="title">标题</param>
        public void Title(string title)
        {
            this.Line(1, this.GetTitle(title));
        }

        /// <summary>
        /// 脚本包含。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void ScriptInclude(string format, params object[] args)
        {
            this.ScriptInclude(string.Format(format, args));
        }
        /// <summary>
        /// 脚本包含。
        /// </summary>
        /// <param name="link">链接</param>
        public void ScriptInclude(string link)
        {
            this.Line(1, this.GetScriptInclude(link));
        }

        /// <summary>
        /// 脚本区域。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void ScriptArea(string format, params object[] args)
        {
            this.ScriptArea(string.Format(format, args));
        }
        /// <summary>
        /// 脚本区域。
        /// </summary>
        /// <param name="script">脚本</param>
        public void ScriptArea(string script)
        {
            this.Line(1, this.GetScriptArea(script));
        }

        /// <summary>
        /// 样式包含。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void StyleInclude(string format, params object[] args)
        {
            this.StyleInclude(string.Format(format, args));
        }
        /// <summary>
        /// 样式包含。
        /// </summary>
        /// <param name="link">链接</param>
        public void StyleInclude(string link)
        {
            this.Line(1, this.GetStyleInclude(link));
        }

        /// <summary>
        /// 样式区域。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void StyleArea(string format, params object[] args)
        {
            this.StyleArea(string.Format(format, args));
        }
        /// <summary>
        /// 样式区域。
        /// </summary>
        /// <param name="style">样式</param>
        public void StyleArea(string style)
        {
            this.Line(1, this.GetStyleArea(style));
        }

        /// <summary>
        /// 图标包含。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void IconInclude(string format, params object[] args)
        {
            this.IconInclude(string.Format(format, args));
        }
        /// <summary>
        /// 图标包含。
        /// </summary>
        /// <param name="link">链接</param>
        public void IconInclude(string link)
        {
            // Uses the default indent of 1 through Line(string), matching the other head entries.
            this.Line(this.GetIconInclude(link));
        }

        /// <summary>
        /// 正文开始。
        /// </summary>
        public void BodyStart()
        {
            this.BodyStart(null);
        }
        /// <summary>
        /// 正文开始。
        /// </summary>
        /// <param name="htmlAttributes">HTML特性</param>
        public void BodyStart(object htmlAttributes)
        {
            // Closes the head opened in InitBuilder; calling this twice or without page output
            // gives unbalanced markup.
            this.Line(0, "</head>");
            this.Line(0, this.GetBodyStart(htmlAttributes));
        }
        /// <summary>
        /// 正文结束。
        /// </summary>
        public void BodyEnd()
        {
            this.Line(0, "</body>");
            // Append rather than Line, so the document ends without a trailing newline.
            this.Append("</html>");

            // HttpResponse.End stops the request once the page is complete; nothing written after
            // BodyEnd reaches the client.
            if (this.Response != null)
                this.Response.End();
        }

        /// <summary>
        /// 附加指定数量的空格。
        /// </summary>
        /// <param name="space">数量</param>
        public void Append(int space)
        {
            // TryFormatSpace comes from Elnotra.Extensions; its exact output is not shown here.
            this.Append(space.TryFormatSpace());
        }
        /// <summary>
        /// 附加指定类型的格式化字串。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Append(string format, params object[] args)
        {
            this.Append(string.Format(format, args));
        }
        /// <summary>
        /// 附加。
        /// </summary>
        /// <param name="str">字串</param>
        public void Append(string str)
        {
            // The same text goes to both sinks when both are set, keeping response and builder
            // identical.
            if (this.Response != null)
                this.Response.Output.Write(str);

            if (this.Builder != null)
                this.Builder.Append(str);
        }

        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="tag">标签</param>
        public void TagLine(TagBuilder tag)
        {
            this.TagLine(1, tag);
        }
        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="indent">缩进</param>
        /// <param name="tag">标签</param>
        public void TagLine(int indent, TagBuilder tag)
        {
            this.Line(indent, tag.ToString());
        }

        /// <summary>
        /// 测试动作行。
        /// </summary>
        /// <param name="action">动作</param>
        /// <param name="project">项目</param>
        /// <param name="start">开始</param>
        public void TestActionLine(string action, string project, DateTime start)
        {
            this.Line("<h3>Test Action: {0}</h3>", action);
            this.Line("<h4 class=\"color-blue\">Test Project: <span class=\"color-red\">{0}</span> [{1}]</h4>", project, start.ToString());
            this.HorizontalRuleLine("action");
        }
        /// <summary>
        /// 动作行。
        /// </summary>
        /// <param name="action">动作</param>
        /// <param name="args">参数</param>
        public void ActionLine(string action, params object[] args)
        {
            // Formats only when arguments are given, so an action with literal braces and no
            // arguments is written as-is without a FormatException.
            if (args != null && args.Length > 0)
                action = string.Format(action, args);

            this.Line("<h3>{0}</h3>", action);
            this.HorizontalRuleLine("action");
        }
        /// <summary>
        /// 测试行。
        /// </summary>
        /// <param name="unit">单位</param>
        /// <param name="result">结果</param>
        public void TestLine(string unit, object result)
        {
            this.TestLine(unit, result, null);
        }
        /// <summary>
        /// 测试行。
        /// </summary>
        /// <param name="unit">单位</param>
        /// <param name="result">结果</param>
        /// <param name="target">目标</param>
        public void TestLine(string unit, object result, object target)
        {
            if (target != null)
                this.Line("<span class=\"font-bold\">{0}</span>： <span class=\"color-red\">{1}</span> / <span class=\"color-blue\">{2}</span><br/>", unit, result, target);
            else
                this.Line("<span class=\"font-bold\">{0}</span>： <span class=\"color-red\">{1}</span><br/>", unit, result);
        }
        /// <summary>
        /// 测试段落行。
        /// </summary>
        /// <param name="unit">单位</param>
        /// <param name="result">结果</param>
        public void TestParagraphLine(string unit, object result)
        {
            this.TestParagraphLine(unit, result, null);
        }
        /// <summary>
        /// 测试段落行。
        /// </summary>
        /// <param name="unit">单位</param>
        /// <param name="result">结果</param>
        /// <param name="target">目标</param>
        public void TestParagraphLine(string unit, object result, object target)
        {
            this.TestLine(unit, result, target);
            this.HorizontalRuleLine("separation");
        }
        /// <summary>
        /// 测试处理行。
        /// </summary>
        /// <param name="start">开始</param>
        public void TestProcessingLine(DateTime start)
        {
            this.TestProcessingLine(start, 0);
        }
        /// <summary>
        /// 测试处理行。
        /// </summary>
        /// <param name="start">开始</param>
        /// <param name="additionalConsumingMilliseconds">附加消耗毫秒数</param>
        public void TestProcessingLine(DateTime start, int additionalConsumingMilliseconds)
        {
            // The reported total adds the extra milliseconds to the wall-clock time; e.g. 120 ms
            // elapsed plus 300 additional gives 420 ms, with 300 shown separately. Zero or
            // negative values fall to the plain form.
            if (additionalConsumingMilliseconds > 0)
                this.Line("<h4 class=\"color-blue\">Processing: <span class=\"color-red\">{0}</span> ms, AdditionalConsuming: <span class=\"color-red\">{1}</span> ms</h4>",
                    (int)(DateTime.Now - start).TotalMilliseconds + additionalConsumingMilliseconds, additionalConsumingMilliseconds);
            else
                this.Line("<h4 class=\"color-blue\">Processing: <span class=\"color-red\">{0}</span> ms</h4>",
                    (int)(DateTime.Now - start).TotalMilliseconds);
        }

        /// <summary>
        /// 水平线。
        /// </summary>
        /// <param name="className">类名</param>
        public void HorizontalRuleLine(string className)
        {
            this.HorizontalRuleLine(new { @class = className });
        }
        /// <summary>
        /// 水平线。
        /// </summary>
        /// <param name="htmlAttributes">HTML特性</param>
        public void HorizontalRuleLine(object htmlAttributes)
        {
            TagBuilder tag = new TagBuilder("hr");
            if (htmlAttributes != null)
            {
                // Anonymous-object properties become attributes, e.g. new { @class = "action" }
                // gives class="action".
                PropertiesCollection props = new PropertiesCollection(htmlAttributes);
                tag.MergeAttributes(props);
            }

            // SelfClosing renders the hr as a single void tag, as XHTML requires.
            this.Line(tag.ToString(TagRenderMode.SelfClosing));
        }

        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Line(string format, params object[] args)
        {
            this.Line(1, format, args);
        }
        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="indent">缩进</param>
        /// <param name="format">格式化字串</param>
        /// <param name="args">参数</param>
        public void Line(int indent, string format, params object[] args)
        {
            this.Line(indent, string.Format(format, args));
        }
        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="str">字串</param>
        public void Line(string str)
        {
            this.Line(1, str);
        }
        /// <summary>
        /// 行。
        /// </summary>
        /// <param name="indent">缩进</param>
        /// <param name="str">字串</param>
        public void Line(int indent, string str)
        {
            // The count is incremented before the check, so only the first line ever written (the
            // doctype, or the first line when page output is off) is left unindented.
            this.LineCount++;

            if (this.LineCount > 1)
                str = GetIndentString(indent) + str;

            if (this.Response != null)
                this.Response.Output.WriteLine(str);

            if (this.Builder != null)
                this.Builder.AppendLine(str);
        }
		#endregion Custom HTML
		
		#region ToString

		/// <summary>
		/// 返回 HTML 构建器的字符串内容。
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (Builder != null)
                return Builder.ToString().TryTrimEnd(Environment.NewLine);

            return string.Empty;
        }
		#endregion ToString

        #region GetHtml

        private static string GetIndentString(int indent)
        {
            // Each indent level is four spaces, e.g. indent 2 gives eight; zero or negative gives
            // none.
            string indentStr = "    ";
            string indentString = "";
            if (indent > 0)
                for (int i = 0; i < indent; i++)
                    indentString += indentStr;

            return indentString;
        }

        private string GetMetaEquiv(string httpEquiv, string content)
        {
            return this.GetMeta("http-equiv", httpEquiv, content);
        }

        private string GetMeta(string name, string content)
        {
            return this.GetMeta("name", name, content);
        }

        private string GetMeta(MetaTagInfo metaInfo)
        {
            return this.GetMeta(metaInfo.AttributeName, metaInfo.AttributeValue, metaInfo.Content);
        }

        private string GetMeta(string attribName, string attribValue, string content)
        {
            // Arguments are inserted without HTML encoding, so values containing quotes break the
            // attribute.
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
            return this.GetBodyStart(null);
        }
        /// <summary>
        /// Builds only the start tag; BodyEnd writes the matching close.
        /// </summary>
        private string GetBodyStart(object htmlAttributes)
        {
            TagBuilder tag = new TagBuilder("body");
            if (htmlAttributes != null)
                tag.MergeAttributes(new PropertiesCollection(htmlAttributes));

            return tag.ToString(TagRenderMode.StartTag);
        }
        #endregion GetHtml

    }
}
