using System;

namespace Calretro
{
    /// <summary>
    /// 文件大小类型
    /// </summary>
    public enum FileSizeType
    {
        /// <summary>
        /// 字节
        /// </summary>
        Byte = 0,
        /// <summary>
        /// KB
        /// </summary>
        KB = 1,
        /// <summary>
        /// MB
        /// </summary>
        MB = 2,
        /// <summary>
        /// GB
        /// </summary>
        GB = 3,
        /// <summary>
        /// TB
        /// </summary>
        TB = 4,
        /// <summary>
        /// PB
        /// </summary>
        PB = 5,
        /// <summary>
        /// EB
        /// </summary>
        EB = 6,
    }
}
