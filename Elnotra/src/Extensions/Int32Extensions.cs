using System;
using System.Linq;
using System.Text;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 32 位有符号整数扩展。
    /// </summary>
    public static class Int32Extensions
    {
        /// <summary>
        /// 可空值。
        /// </summary>
        public const int Nullable = -1;

        /// <summary>
        /// 尝试检测是否可空值（-1）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <returns>返回是否可空值。</returns>
        public static bool TryIsNullable(this int i)
        {
            return (Nullable == i);
        }

        #region Range

        /// <summary>
        /// 尝试对当前值在指定范围内进行五等分算术（不设置等号，当前值等于最小值或最大值则随机抽取范围值）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="min">最小值。</param>
        /// <param name="max">最大值。</param>
        /// <returns>返回运算后在范围内的 32 位有符号整数。</returns>
        public static int TryRange(this int i, int min, int max)
        {
            return TryRange(i, min, max, true);
        }

        /// <summary>
        /// 尝试对当前值在指定范围内进行五等分算术（是否对等号运算进行控制）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="min">最小值。</param>
        /// <param name="max">最大值。</param>
        /// <param name="ignoreEquals">是否忽略等于，即 i[min] = min。</param>
        /// <returns>返回运算后在范围内的 32 位有符号整数。</returns>
        public static int TryRange(this int i, int min, int max, bool ignoreEquals)
        {
            // 范围结果
            int result = i.TryMin(min, ignoreEquals);

            // 测试等于状态
            bool isMinEquals = false;
            bool isMaxEquals = false;

            if (result == min)
                isMinEquals = true;

            result = i.TryMax(max, ignoreEquals);
            if (result == max)
                isMaxEquals = true;

            if (isMinEquals && isMaxEquals)
                // 如果最大最小值相等算数结果也相等，则直接在此基础上随机递增
                return Random(min, max);
            else if (isMinEquals && (false == isMaxEquals))
                return min;
            else if ((false == isMinEquals) && isMaxEquals)
                return max;
            else
                return i;
        }

        /// <summary>
        /// 尝试对当前值进行算术比较(小于最小值则等于最小值)。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compare">最小值。</param>
        /// <returns>返回算术后的 32 位有符号整数。</returns>
        public static int TryMin(this int i, int compare)
        {
            return TryMin(i, compare, true);
        }

        /// <summary>
        /// 尝试对当前值进行算术比较(小于最小值则等于最小值)。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compare">最小值。</param>
        /// <param name="ignoreEquals">是否忽略等于，即 i[min] = min。</param>
        /// <returns>返回算术后的 32 位有符号整数。</returns>
        public static int TryMin(this int i, int compare, bool ignoreEquals)
        {
            if (ignoreEquals ? i < compare : i <= compare)
                return compare;
            else
                return i;
        }

        /// <summary>
        /// 尝试对当前值进行算术比较(大于最大值则等于最大值)。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compare">最大值。</param>
        /// <returns>返回算术后的 32 位有符号整数。</returns>
        public static int TryMax(this int i, int compare)
        {
            return TryMax(i, compare, true);
        }

        /// <summary>
        /// 尝试对当前值进行算术比较(大于最大值则等于最大值)。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compare">最大值。</param>
        /// <param name="ignoreEquals">是否忽略等于，即 i[max] = max。</param>
        /// <returns>返回算术后的 32 位有符号整数。</returns>
        public static int TryMax(this int i, int compare, bool ignoreEquals)
        {
            if (ignoreEquals ? i > compare : i >= compare)
                return compare;
            else
                return i;
        }

        #endregion


        #region Compare

        /// <summary>
        /// 尝试对当前值进行小于算术比较。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否小于。</returns>
        public static bool TryLessThan(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.LessThan);
        }
        /// <summary>
        /// 尝试对当前值进行小于或等于算术比较。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否小于或等于。</returns>
        public static bool TryLessAndEquals(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.LessAndEquals);
        }
        /// <summary>
        /// 尝试对当前值进行等于算术比较。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否等于。</returns>
        public static bool TryEquals(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.EqualTo);
        }
        /// <summary>
        /// 尝试对当前值进行大于算术比较。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否大于。</returns>
        public static bool TryMoreThan(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.MoreThan);
        }
        /// <summary>
        /// 尝试对当前值进行大于或等于算术比较。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否大于或等于。</returns>
        public static bool TryMoreAndEquals(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.MoreAndEquals);
        }
        /// <summary>
        /// 尝试对当前值进行整除比较（是否为比较值的倍数）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="compareValue">比较值。</param>
        /// <returns>返回是否大于或等于。</returns>
        public static bool TryMultiple(this int i, int compareValue)
        {
            return i.TryCompare(compareValue, IntCompare.Multiple);
        }
        public static bool TryCompare(this int i, int compareValue, IntCompare compare)
        {
            switch (compare)
            {
                case IntCompare.LessThan:
                    return i < compareValue;
                case IntCompare.LessAndEquals:
                    return i <= compareValue;
                case IntCompare.EqualTo:
                    return i == compareValue;
                case IntCompare.MoreThan:
                    return i > compareValue;
                case IntCompare.MoreAndEquals:
                    return i >= compareValue;
                case IntCompare.Multiple:
                    return 0 == i || 0 == i % compareValue;
                default:
                    return false;
            }
        }

        #endregion


        #region Random

        /// <summary>
        /// 尝试对最小值随机生成至 100 的值。
        /// </summary>
        /// <param name="minValue">最小值。</param>
        /// <returns>返回一个 32 位有符号整数，此整数是更大的非负随机数。</returns>
        public static int TryRandomMax(this int minValue)
        {
            return TryRandomMax(minValue, 100);
        }
        /// <summary>
        /// 尝试对最小值随机生成至最大值（不包含该最大值）的值。
        /// </summary>
        /// <param name="minValue">最小值。</param>
        /// <param name="maxValue">最大值。</param>
        /// <returns>返回一个 32 位有符号整数，此整数是大于或等于最小值且小于最大值的非负随机数。</returns>
        public static int TryRandomMax(this int minValue, int maxValue)
        {
            return Random(minValue, maxValue);
        }

        /// <summary>
        /// 尝试对最大值从 0 开始随机生成的值。
        /// </summary>
        /// <param name="maxValue">最大值。</param>
        /// <returns>返回一个 32 位有符号整数，此整数是大于或等于 0 且小于最大值的非负随机数。</returns>
        public static int TryRandomMin(this int maxValue)
        {
            return TryRandomMin(maxValue, 0);
        }
        /// <summary>
        /// 尝试对最大值从最小值（包含该最小值）开始随机生成的值。
        /// </summary>
        /// <param name="maxValue">最大值。</param>
        /// <param name="minValue">最小值。</param>
        /// <returns>返回一个 32 位有符号整数，此整数是大于或等于最小值且小于最大值的非负随机数。</returns>
        public static int TryRandomMin(this int maxValue, int minValue)
        {
            return Random(minValue, maxValue);
        }

        // 共用一个随机数生成器：同一毫秒内的多次调用不会以相同种子得到相同的值。
        private static readonly Random _random = new Random();

        private static int Random(int minValue, int maxValue)
        {
            lock (_random) return _random.Next(minValue, maxValue);
        }

        #endregion


        #region Format

        /// <summary>
        /// 尝试格式化自增值（在左侧以“0”补长）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="length">补长至的长度值。</param>
        /// <returns>返回格式化后的长度字符串。</returns>
        public static string TryFormat(this int i, int length)
        {
            return TryFormat(i, length, true);
        }

        /// <summary>
        /// 尝试格式化自增值（在一侧以“0”补长）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="length">补长至的长度值。</param>
        /// <param name="isBefore">相同长度时是否在源字符串前补长，否则在后端。</param>
        /// <returns>返回格式化后的长度字符串。</returns>
        public static string TryFormat(this int i, int length, bool isBefore)
        {
            return TryFormat(i, length, '0', isBefore);
        }

        /// <summary>
        /// 尝试格式化自增值（在一侧以“占位符”补长）。
        /// </summary>
        /// <param name="i">当前 32 位有符号整数。</param>
        /// <param name="length">补长至的长度值。</param>
        /// <param name="placeholder">占位符。</param>
        /// <param name="isBefore">相同长度时是否在源字符串前补长，否则在后端。</param>
        /// <returns>返回格式化后的长度字符串。</returns>
        public static string TryFormat(this int i, int length, char placeholder, bool isBefore)
        {
            string value = i.ToString();

            // 如果补长值小于1或已超出其长度
            if (length < 1 || length <= value.Length)
                return value;

            // 补长缓冲区
            string buffer = string.Empty;

            // 如果小于长度
            if (value.Length < length)
            {
                for (int j = 0; j < (length - value.Length); j++)
                {
                    buffer += placeholder;
                }
            }

            if (isBefore)
                value = string.Format("{0}{1}", buffer, value);
            else
                value = string.Format("{0}{1}", value, buffer);

            return value;
        }

        /// <summary>
        /// 尝试格式化空格（以&amp;nbsp;形式输出多个空格）。
        /// </summary>
        /// <param name="i">个数。</param>
        /// <returns>返回格式化后的空格集。</returns>
        public static string TryFormatSpace(this int i)
        {
            StringBuilder builder = new StringBuilder();

            for (int j = 0; j < i; j++)
            {
                builder.Append("&nbsp;");
            }

            return builder.ToString();
        }

        #endregion

    }
}
