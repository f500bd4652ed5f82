/*
 * Test page that writes the current language package: its name, local name, version and author,
 * then each enumerable section, then the exception, framework and other sections. Every list of
 * key/description entries writes its last entry with TestParagraphLine instead of TestLine,
 * closing that group.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Configuration;
using Elnotra.Language;
using Elnotra.Utility.WebTest;

namespace Elnotra.Utility.WebTest.TestProject
{
    public partial class LangpackTest : PageBase
    {
        public override string Title
        {
            get { return "LanguagePackage Test"; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();

            Response.Line("<div>");

            DateTime now = DateTime.Now;
            Response.TestActionLine(Title, LanguagePackageHelper.Name, now);
            Response.TestLine("Name", LanguagePackageHelper.Name);
            Response.TestLine("LocalName", LanguagePackageHelper.LocalName);
            Response.TestLine("Version", LanguagePackageHelper.Version);
            // Author goes out as a paragraph line, closing the package header group before the
            // sections start.
            Response.TestParagraphLine("Author", LanguagePackageHelper.Author);

            // 遍历枚举包部分
            for (int i = 0; i < LanguagePackageHelper.Enumerables.Items.Count; i++)
            {
                // Each enumerable section gets a header line with its type full name and
                // description before its entries.
                Response.TestLine(
                    LanguagePackageHelper.Enumerables[i].TypeFullName,
                    LanguagePackageHelper.Enumerables[i].Description);

                // foreach gives no index, so jj counts entries to find the last one; with three
                // entries jj runs 0, 1, 2 and only the entry at 2, equal to Count - 1, is written
                // as a paragraph line.
                int jj = 0;
                foreach (KeyDescriptionConfigurationElement item in LanguagePackageHelper.Enumerables[i].Adds)
                {
                    if (jj == LanguagePackageHelper.Enumerables[i].Adds.Count - 1)
                        Response.TestParagraphLine(item.Key, item.Description);
                    else
                        Response.TestLine(item.Key, item.Description);
                    jj++;
                }
            }

            // 异常/框架/其它部分
            int j = 0;
            foreach (KeyDescriptionConfigurationElement item in LanguagePackageHelper.Exceptions.Adds)
            {
                if (j == LanguagePackageHelper.Exceptions.Adds.Count - 1)
                    Response.TestParagraphLine(item.Key, item.Description);
                else
                    Response.TestLine(item.Key, item.Description);
                j++;
            }

            int k = 0;
            foreach (KeyDescriptionConfigurationElement item in LanguagePackageHelper.Frameworks.Adds)
            {
                if (k == LanguagePackageHelper.Frameworks.Adds.Count - 1)
                    Response.TestParagraphLine(item.Key, item.Description);
                else
                    Response.TestLine(item.Key, item.Description);
                k++;
            }

            int l = 0;
            foreach (KeyDescriptionConfigurationElement item in LanguagePackageHelper.Others.Adds)
            {
                if (l == LanguagePackageHelper.Others.Adds.Count - 1)
                    Response.TestParagraphLine(item.Key, item.Description);
                else
                    Response.TestLine(item.Key, item.Description);
                l++;
            }

            // Uses the same start time passed to the action line at the top.
            Response.TestProcessingLine(now);

            Response.Line("</div>");

            Response.BodyEnd();
        }
    }
}
