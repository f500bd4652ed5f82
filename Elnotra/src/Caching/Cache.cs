namespace Elnotra.Caching
{
    /// <summary>
    /// 字符串缓存组。
    /// </summary>
    public class Cache : KeyValueCollection<string, string>
    {
    }
}
