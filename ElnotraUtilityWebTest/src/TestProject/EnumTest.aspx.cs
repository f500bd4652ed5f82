/*
 * Renders a test page that turns the IntCompare enum into a key/value collection and prints each
 * entry's key and value, then the elapsed time. Writes in this order: body start, a wrapping div,
 * the action heading, the entry lines and the timing, with BodyEnd last.
 */
namespace Elnotra.Utility.WebTest.TestProject
{
    using Elnotra.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class EnumTest : PageBase
    {
        public override string Title { get { return "EnumExtensions Test"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime start = DateTime.Now;
            Response.TestActionLine(Title, "Enum to Dictionary", start);
            KeyValueCollection kvs = EnumHelper.ToDictionary<IntCompare>(EnumMatch.GetTextOrValue);
            int i = 0;
            foreach (var item in kvs)
            {
                // The last entry is written with TestParagraphLine instead of TestLine; with three
                // entries, only index 2 takes it.
                if (i == kvs.Count - 1)
                    Response.TestParagraphLine("Text/DefaultValue", item.Key + "/" + item.Value);
                else
                    Response.TestLine("Text/DefaultValue", item.Key + "/" + item.Value);

                i++;
            }

            Response.TestProcessingLine(start);

            Response.Line("</div>");   //  Demo div

            Response.BodyEnd();
        }
    }
}
