/*
 * Helpers that read the dimensions of two-dimensional arrays, copy one row or a run of rows or
 * elements into a new array, and reshape a two-dimensional array by a factor. The length helpers
 * return -1 for a null array, and the other methods build on them. TryTransArray works out the
 * target shape and hands it to a private helper that flattens the source in row-major order and
 * refills the target in the same order.
 */
namespace Elnotra.Extensions
{
	/// <summary>
	/// 数组对象扩展。
    /// </summary>
    public static class ArrayExtensions
    {
        #region Matrix

        #region TryGetRowLength(this TMode[,] array)
        /// <summary>
        /// 获取数组行长度。
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static int TryGetRowLength<TMode>(this TMode[,] array)
        {
            if (array == null) return -1;

            return array.GetLength(0);
        }
        #endregion

        #region TryGetColumnLength(this TMode[,] array)
        /// <summary>
        /// 获取数组列长度。
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static int TryGetColumnLength<TMode>(this TMode[,] array)
        {
            if (array == null) return -1;

            return array.GetLength(1);
        }
        #endregion

        #region TryToArray(this TMode[,] array, int rowIndex)
        /// <summary>
        /// 尝试将指定行转换为一维数组（使用对象替代）。
        /// </summary>
        /// <remarks>
        /// 改方法仅拷贝源数组引用，应避免使用其修改属性或值。
        /// </remarks>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static TMode[] TryToArray<TMode>(this TMode[,] array, int rowIndex)
        {
            if (array == null) return null;

            // Example: for a 3×4 array and rowIndex 1, columnLength is 4 and the loop copies
            // array[1,0] through array[1,3] into positions 0 to 3; an out-of-range rowIndex makes
            // the indexer throw.
            int columnLength = array.TryGetColumnLength();
            TMode[] newArray = new TMode[columnLength];
            for (int j = array.GetLowerBound(1); j <= array.GetUpperBound(1); j++)
                newArray[j] = array[rowIndex, j];

            return newArray;
        }
        #endregion

        #endregion

        #region TrySubArray

        #region TrySubArray(this TMode[] array, int length, int index)
        /// <summary>
        /// 尝试剪切数组。
        /// </summary>
        /// <typeparam name="TMode">数组对象类型。</typeparam>
        /// <param name="array">数组对象。</param>
        /// <param name="length">要求截取的长度。</param>
        /// <param name="index">开始截取的索引。</param>
        /// <returns>被截取的数组（如果指定长度小于 1 或两者长度一致，将返回原始数组）。</returns>
        public static TMode[] TrySubArray<TMode>(this TMode[] array, int length, int index)
        {
            if (array == null) return null;
            // Both early exits hand back the caller's own array, not a copy, so writes to the
            // result change the source.
            if (length < 1 || (index == 0 && length == array.Length)) return array;

            int lastIndex = index + length;
            // Only lastIndex is clamped, while newArray below keeps the requested length: for a
            // 5-element array with length 4 and index 3, elements 3 and 4 land in positions 0 and
            // 1, and positions 2 and 3 keep their default value.
            if (lastIndex > array.Length) lastIndex = array.Length;

            TMode[] newArray = new TMode[length];
            for (int i = index; i < lastIndex; i++)
                newArray[i - index] = array[i];
            return newArray;
        }
        #endregion

        #region TrySubArray(this TMode[,] array, int subRowLength, int rowIndex)
        /// <summary>
        /// 尝试剪切二维数组。
        /// </summary>
        /// <typeparam name="TMode">数组对象类型。</typeparam>
        /// <param name="array">数组对象。</param>
        /// <param name="subRowLength">截取的行长度。</param>
        /// <param name="rowIndex">开始截取的行索引。</param>
        /// <returns>被截取的数组（如果指定长度小于 1 或两者长度一致，将返回原始数组）。</returns>
        public static TMode[,] TrySubArray<TMode>(this TMode[,] array, int subRowLength, int rowIndex)
        {
            // When the whole array is asked for, the source array itself is returned rather than a
            // copy.
            if (subRowLength < 1 || (rowIndex == 0 && subRowLength == array.TryGetRowLength())) return array;

            int rowLength = array.TryGetRowLength();
            int columnLength = array.TryGetColumnLength();
            
            int lastRowIndex = rowIndex + subRowLength;
            // Unlike the one-dimensional overload, the row count is shrunk to what remains: with
            // 10 rows, subRowLength 4 and rowIndex 8, lastRowIndex 12 is cut back, subRowLength
            // becomes 2, and the result has 2 rows and every column.
            if (lastRowIndex > rowLength)
            {
                subRowLength = rowLength - rowIndex;
                lastRowIndex = rowIndex + subRowLength;
            }

            TMode[,] newArray = new TMode[subRowLength, columnLength];

            for (int i = rowIndex; i < lastRowIndex; i++)
            {
                for (int j = 0; j < columnLength; j++)
                    newArray[i - rowIndex, j] = array[i, j];
            }

            return newArray;
        }
        #endregion

        #endregion

        #region TryTransArray

        #region TryTransArray(this TMode[,] array, int multiple, bool byDoublingRows)
        /// <summary>
        /// 倍增转换数组。
        /// </summary>
        /// <typeparam name="TMode">数组对象类型。</typeparam>
        /// <param name="array">二维数组。</param>
        /// <param name="multiple">倍数（正整数，否则将返回原始数组）。</param>
        /// <param name="byDoublingRows">由此行开始进行倍增。</param>
        /// <returns></returns>
        public static TMode[,] TryTransArray<TMode>(this TMode[,] array, int multiple, bool byDoublingRows)
        {
            int rowLength = array.TryGetRowLength();
            int columnLength = array.TryGetColumnLength();

            // A multiple below 1 is raised to 1, which then takes the early return and yields the
            // source array unchanged, as does a failed TryMultiple check on either length.
            if (multiple < 1) multiple = 1;
            if (multiple == 1 || !Int32Extensions.TryMultiple(rowLength, multiple) || !Int32Extensions.TryMultiple(columnLength, multiple))
                return array;

            // Rows are multiplied and columns divided, or the other way round. When the divided
            // length is a multiple of multiple the element count stays the same; for example, 2×6
            // with multiple 3 and byDoublingRows becomes 6×2.
            if (byDoublingRows)
            {
                rowLength *= multiple;
                columnLength /= multiple;
            }
            else
            {
                rowLength /= multiple;
                columnLength *= multiple;
            }

            TMode[,] outputArray = new TMode[rowLength, columnLength];

            return TryTransArray(array, outputArray);
        }
        #endregion

        #region TryTransArray(TMode[,] array, TMode[,] outputArray)
        /// <summary>
        /// Copies every element of array into the flat buffer columns at index i * columnLength +
        /// j, then fills outputArray from that buffer in the same row-major order. So a 2×3 source
        /// with rows a b c and d e f, reshaped to 3×2, gets rows a b, c d and e f.
        /// </summary>
        private static TMode[,] TryTransArray<TMode>(TMode[,] array, TMode[,] outputArray)
        {
            TMode[] columns = new TMode[array.Length];
            int i = 0;
            for (; i < array.TryGetRowLength(); i++)
            {
                for (int j = 0; j < array.TryGetColumnLength(); j++)
                {
                    columns[i * array.TryGetColumnLength() + j] = array[i, j];
                }
            }
            i = 0;
            for (; i < outputArray.TryGetRowLength(); i++)
            {
                for (int j = 0; j < outputArray.TryGetColumnLength(); j++)
                {
                    outputArray[i, j] = columns[i * outputArray.TryGetColumnLength() + j];
                }
            }
            return outputArray;
        }
        #endregion

        #endregion

    }
}
