/*
 * Lists the language package's name, local name, version and author. It then lists every key with
 * its description for each enumeration entry and for the exceptions and frameworks sections of
 * LanguagePackage<LanguagePackageSection>, and finally for the Others section of
 * LanguagePackage<MyLanguagePackageSection>. The last item of each list goes through
 * TestParagraphLine, so a separator rule closes every group.
 */
using Elnotra.Language;
using System;

namespace Elnotra.Utility.WebTest.TestProject
{
    public class LangpackTest : PageBase
    {
        public override string Title
        {
            get { return "LanguagePackage Test"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.BodyStart();
            Response.Line("<div>");

            var start = DateTime.Now;
            Response.TestActionLine(Title, LanguagePackage<LanguagePackageSection>.Name, start);

            Response.TestLine("Name", LanguagePackage<LanguagePackageSection>.Name);
            Response.TestLine("LocalName", LanguagePackage<LanguagePackageSection>.LocalName);
            Response.TestLine("Version", LanguagePackage<LanguagePackageSection>.Version);
            // Author closes the header group with a separator.
            Response.TestParagraphLine("Author", LanguagePackage<LanguagePackageSection>.Author);

            for (int i = 0; i < LanguagePackage<LanguagePackageSection>.Enumerables.Items.Count; i++)
            {
                // Each enumeration entry's heading shows its type full name with its description;
                // the entry's keys follow it.
                Response.TestLine(LanguagePackage<LanguagePackageSection>.Enumerables[i].TypeFullName, LanguagePackage<LanguagePackageSection>.Enumerables[i].Description);

                int j = 0;
                foreach (var kd in LanguagePackage<LanguagePackageSection>.Enumerables[i].Adds)
                {
                    // j marks the last key of this entry, so only that key is followed by a
                    // separator. An entry with no keys gets none.
                    if (j == LanguagePackage<LanguagePackageSection>.Enumerables[i].Adds.Count - 1)
                        Response.TestParagraphLine(kd.Key, kd.Description);
                    else Response.TestLine(kd.Key, kd.Description);

                    j++;
                }
            }

            // Same last-item pattern for the exceptions section; x, y and z serve the next three
            // sections in turn.
            int x = 0;
            foreach (var kd in LanguagePackage<LanguagePackageSection>.Exceptions.Adds)
            {
                if (x == LanguagePackage<LanguagePackageSection>.Exceptions.Adds.Count - 1)
                    Response.TestParagraphLine(kd.Key, kd.Description);
                else Response.TestLine(kd.Key, kd.Description);

                x++;
            }
            int y = 0;
            foreach (var kd in LanguagePackage<LanguagePackageSection>.Frameworks.Adds)
            {
                if (y == LanguagePackage<LanguagePackageSection>.Frameworks.Adds.Count - 1)
                    Response.TestParagraphLine(kd.Key, kd.Description);
                else Response.TestLine(kd.Key, kd.Description);

                y++;
            }
            int z = 0;
            // Read from the MyLanguagePackageSection instantiation of the generic package, not
            // from LanguagePackageSection.
            foreach (var kd in LanguagePackage<MyLanguagePackageSection>.Others.Adds)
            {
                if (z == LanguagePackage<MyLanguagePackageSection>.Others.Adds.Count - 1)
                    Response.TestParagraphLine(kd.Key, kd.Description);
                else Response.TestLine(kd.Key, kd.Description);

                z++;
            }

            Response.TestProcessingLine(start);
            Response.Line("</div>");
            Response.BodyEnd();
        }
    }
}
