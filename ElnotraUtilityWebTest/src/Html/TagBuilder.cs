/*
 * Builds the markup for one HTML tag from a name and attributes, which can be merged in over
 * several calls. Values are stored as strings and encoded only when the tag is rendered. The
 * render mode picks a full element, an opening tag, a closing tag or a self-closing tag.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Elnotra.Utility.WebTest.Html
{
    /// <summary>
    /// Html 标签制作器。
    /// </summary>
    public class TagBuilder
    {
        private readonly string _tagName;
        /// <summary>
        /// Attributes keep their insertion order. HtmlBuilderTests shows that a merged duplicate
        /// keeps its first position while taking the new value.
        /// </summary>
        private readonly KeyValueCollection<string, string> _attributes = new KeyValueCollection<string, string>();

        /// <summary>
        /// 初始化一个 Html 标签制作器的新实例。
        /// </summary>
        /// <param name="tagName">标签名称</param>
        public TagBuilder(string tagName)
        {
            _tagName = tagName;
        }

        /// <summary>
        /// 合并属性（同名属性取新值）。
        /// </summary>
        /// <param name="attributes">属性名称与值</param>
        public void MergeAttributes(IDictionary<string, object> attributes)
        {
            // A null value is stored as an empty string and renders as name="". Other values go
            // through ToString.
            foreach (var attribute in attributes)
                _attributes.AddOrSet(attribute.Key, attribute.Value == null ? string.Empty : attribute.Value.ToString());
        }

        /// <summary>
        /// 返回完整标签。
        /// </summary>
        public override string ToString()
        {
            return ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 按渲染模式返回标签。
        /// </summary>
        /// <param name="renderMode">标签渲染模式</param>
        public string ToString(TagRenderMode renderMode)
        {
            // A closing tag carries no attributes, so it returns before they are written.
            if (renderMode == TagRenderMode.EndTag)
                return string.Format("</{0}>", _tagName);

            // Attribute values are encoded, so a quote cannot end the attribute.
            var sb = new StringBuilder("<").Append(_tagName);
            foreach (var attribute in _attributes)
                sb.AppendFormat(" {0}=\"{1}\"", attribute.Key, HttpUtility.HtmlAttributeEncode(attribute.Value));

            switch (renderMode)
            {
                case TagRenderMode.StartTag:
                    return sb.Append(">").ToString();
                case TagRenderMode.SelfClosing:
                    return sb.Append(" />").ToString();
                default:
                    // Normal mode, and any mode not handled above, gives an element with a
                    // separate closing tag, such as <a ...></a>.
                    return sb.AppendFormat("></{0}>", _tagName).ToString();
            }
        }
    }
}
