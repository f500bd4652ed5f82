namespace Elnotra.Settings
{
    using System.IO;

    /// <summary>
    /// 配置提供程序接口。
    /// </summary>
    public interface ISettingProvider
    {
        /// <summary>
        /// 获取或设置配置文件。
        /// </summary>
        FileInfo File { get; set; }

        /// <summary>
        /// 获取保存的实例。
        /// </summary>
        object Instance { get; }


        /// <summary>
        /// 载入配置实例。
        /// </summary>
        /// <param name="defaultInstance">给定的默认实例。</param>
        void LoadInstance(object defaultInstance);


        /// <summary>
        /// 保存配置实例。
        /// </summary>
        /// <returns>返回是否成功的布尔值。</returns>
        bool SaveInstance();

        /// <summary>
        /// 保存配置实例。
        /// </summary>
        /// <param name="filePath">给定的文件路径，如果为空则保存到提供程序初始化时的路径。</param>
        /// <returns>返回是否成功的布尔值。</returns>
        bool SaveInstance(string filePath);

        /// <summary>
        /// 保存配置实例。
        /// </summary>
        /// <param name="instance">给定的配置实例。</param>
        /// <returns>返回是否成功的布尔值。</returns>
        bool SaveInstance(object instance);

        /// <summary>
        /// 保存配置实例。
        /// </summary>
        /// <param name="file">给定的文件，如果为空则保存到提供程序初始化时的路径。</param>
        /// <param name="instance">给定的配置实例。</param>
        /// <returns>返回是否成功的布尔值。</returns>
        bool SaveInstance(FileInfo file, object instance);
    }
}
