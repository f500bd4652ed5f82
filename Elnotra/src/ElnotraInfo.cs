using System.Reflection;

namespace Elnotra
{
    /// <summary>
    /// Elnotra 信息。
    /// </summary>
    public class ElnotraInfo
    {
        /// <summary>
        /// 获取当前（Elnotra）程序集。
        /// </summary>
        public static Assembly CurrentAssembly
        {
            get { return typeof(ElnotraInfo).Assembly; }
        }
    }
}
