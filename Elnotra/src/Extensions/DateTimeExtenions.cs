using System;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 日期时间扩展。
    /// </summary>
    public static class DateTimeExtenions
    {
        /// <summary>
        /// 可空值（最小日期时间）。
        /// </summary>
        public static readonly DateTime Nullable = DateTime.MinValue;
    }
}
