namespace Elnotra.Settings
{
    using System;

    /// <summary>
    /// 配置提供程序工厂接口。
    /// </summary>
    public interface ISettingProviderFactory
    {
        /// <summary>
        /// 创建配置提供程序。
        /// </summary>
        /// <param name="providerType">给定的提供程序类型。</param>
        /// <param name="filePath">给定的文件路径。</param>
        /// <param name="instanceType">给定的实例类型。</param>
        /// <param name="defaultInstance">给定的默认实例（如果文件不存在则载入该实例）。</param>
        /// <returns>返回配置提供程序。</returns>
        ISettingProvider CreateSettingProvider(Type providerType, string filePath, Type instanceType, object defaultInstance);
    }
}
