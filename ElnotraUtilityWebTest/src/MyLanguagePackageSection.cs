using Elnotra.Language;

namespace Elnotra.Utility.WebTest
{
    /// <summary>
    /// 站点的语言包配置节。
    /// </summary>
    public class MyLanguagePackageSection : LanguagePackageSection
    {
    }
}
