/*
 * Renders a test page that runs one fixed string through Base64, three symmetric ciphers and five
 * hashes, writing each result and its verification outcome as HTML. It inherits from PageBase,
 * whose OnInit replaces Response with an unbuffered HtmlBuilder and whose OnPreLoad writes the
 * title and theme, so Page_Load only writes the body. Output appears in call order: body start, an
 * opening line, each algorithm's lines, a closing line, then body end.
 */
using System;
using System.Web;
using System.Web.UI;
using Elnotra.Security;
using Elnotra.Utility.WebTest;

namespace Elnotra.Utility.WebTest.TestProject
{
    public partial class AlgorithmTest : PageBase
    {
        /// <summary>
        /// PageBase.OnPreLoad writes this as the document title, and Page_Load reuses it as the
        /// label of the opening test line.
        /// </summary>
        public override string Title
        {
            get { return "Algorithm Test"; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Mixes Chinese and ASCII text so every round trip also covers multibyte characters.
            string testStr = "我是谁？；Who am I ?";

            Response.BodyStart();

            Response.Line("<div>");

            // This value is captured once and passed to both TestActionLine and
            // TestProcessingLine, so the opening and closing lines share one timestamp.
            DateTime now = DateTime.Now;
            Response.TestActionLine(Title, testStr, now);

            string base64 = testStr.ToBase64String();
            // Reversible encodings show the encoded text beside its decoded form, which should
            // equal testStr.
            Response.TestLine("Base64 加/解密", base64, base64.FromBase64String());
            // The third argument is the expected outcome, and every verify line on this page
            // expects true.
            Response.TestParagraphLine("Base64 验证", base64.VerifyBase64String(), true);

            // Aes, Des and Triple Des repeat the same encode, decode and verify pattern.
            string aes = testStr.ToAesString();
            Response.TestLine("Aes 加/解密", aes, aes.FromAesString());
            Response.TestParagraphLine("Aes 验证", aes.VerifyAesString(), true);

            string des = testStr.ToDesString();
            Response.TestLine("Des 加/解密", des, des.FromDesString());
            Response.TestParagraphLine("Des 验证", des.VerifyDesString(), true);

            string tripleDes = testStr.ToTripleDesString();
            Response.TestLine("Triple Des 加/解密", tripleDes, tripleDes.FromTripleDesString());
            Response.TestParagraphLine("Triple Des 验证", tripleDes.VerifyTripleDesString(), true);

            // Hashes are one-way, so verification rehashes testStr and compares rather than
            // decoding.
            string md5 = testStr.ToMd5String();
            Response.TestLine("MD5 加密", md5);
            Response.TestParagraphLine("MD5 验证", md5.VerifyMd5String(testStr), true);

            string sha1 = testStr.ToSha1String();
            Response.TestLine("SHA1 加密", sha1);
            Response.TestParagraphLine("SHA1 验证", sha1.VerifySha1String(testStr), true);

            string sha256 = testStr.ToSha256String();
            Response.TestLine("SHA256 加密", sha256);
            Response.TestParagraphLine("SHA256 验证", sha256.VerifySha256String(testStr), true);

            string sha384 = testStr.ToSha384String();
            Response.TestLine("SHA384 加密", sha384);
            Response.TestParagraphLine("SHA384 验证", sha384.VerifySha384String(testStr), true);

            string sha512 = testStr.ToSha512String();
            Response.TestLine("SHA512 加密", sha512);
            Response.TestParagraphLine("SHA512 验证", sha512.VerifySha512String(testStr), true);

            Response.TestProcessingLine(now);

            // This closes the div opened before the tests, and BodyEnd then closes what BodyStart
            // opened.
            Response.Line("</div>");

            Response.BodyEnd();
        }
    }
}
