namespace Elnotra.Extensions
{
    /// <summary>
    /// 32 位有符号整数比较方式。
    /// </summary>
    public enum IntCompare
    {
        /// <summary>
        /// 小于。
        /// </summary>
        LessThan,
        /// <summary>
        /// 小于或等于。
        /// </summary>
        LessAndEquals,
        /// <summary>
        /// 等于。
        /// </summary>
        EqualTo,
        /// <summary>
        /// 大于。
        /// </summary>
        MoreThan,
        /// <summary>
        /// 大于或等于。
        /// </summary>
        MoreAndEquals,
        /// <summary>
        /// 整除（倍数）。
        /// </summary>
        Multiple
    }
}
