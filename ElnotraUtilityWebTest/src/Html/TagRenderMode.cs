/*
 * Names the four ways a tag can be rendered, whole or partial.
 */
namespace Elnotra.Utility.WebTest.Html
{
    /// <summary>
    /// 标签渲染模式。
    /// </summary>
    public enum TagRenderMode
    {
        Normal,
        StartTag,
        EndTag,
        SelfClosing
    }
}
