/*
 * Holds one meta tag's attribute name, attribute value and content.
 */
namespace Elnotra.Utility.WebTest.Html
{
    public class MetaTagInfo
    {
        public string AttributeName { get; set; }
        public string AttributeValue { get; set; }
        public string Content { get; set; }
    }
}
