/*
 * Page base that hides Page.Response behind an HtmlBuilder wrapping the real response, created in
 * OnInit with output buffering turned off. In OnPreLoad the builder writes the page title and then
 * calls HeadInclude, which subclasses override to add head resources around the theme stylesheet.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Media;
using Elnotra.Utility.WebTest.Html;

namespace Elnotra.Utility.WebTest
{
    public class PageBase : System.Web.UI.Page
    {
        public virtual string Title
        {
            get { return string.Empty; }
        }

        public virtual string Theme
        {
            get { return "/TestProject/_themepack/themes.css"; }
        }

        private HtmlBuilder _response;
        public new HtmlBuilder Response
        {
            get { return _response; }
            private set { _response = value; }
        }


        protected override void OnInit(EventArgs e)
        {
            // Buffering is switched off so builder output is not held until the page finishes.
            base.Response.BufferOutput = false;
            // base.Response is needed here because Response now means the builder; until this line
            // runs, the builder property is null.
            Response = new HtmlBuilder(base.Response);

            base.OnInit(e);
        }

        protected override void OnPreLoad(EventArgs e)
        {
            Response.Title(Title);
            HeadInclude();

            base.OnPreLoad(e);
        }


        protected virtual void HeadInclude()
        {
            // 包含主题
            Response.StyleInclude(Theme);
        }
    }
}
