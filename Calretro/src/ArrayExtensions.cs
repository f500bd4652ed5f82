using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Calretro
{
    /// <summary>
    /// 扩展方法类
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// 数组顺序从大到小，也就是颠倒顺序
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static TMode[] Reverse<TMode>(this TMode[] array)
        {
            // Builds a new array; the input is left untouched. Example: {1,2,3} gives {3,2,1}. An
            // empty input gives an empty array.
            TMode[] newArray = new TMode[array.Length];
            int j = 0;
            for (int i = array.Length; i > 0; i--)
            {
                newArray[j] = array[i - 1];
                j++;
            }
            return newArray;
        }

        /// <summary>
        /// 返回数组的行数
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static int GetRowLength<TMode>(this TMode[,] array)
        {
            return array.GetLength(0);
        }

        /// <summary>
        /// 返回数组的列数
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static int GetColumnLength<TMode>(this TMode[,] array)
        {
            return array.GetLength(1);
        }

        /// <summary>
        /// 转置数组，非二维数组请勿进行转置
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="outputArray">转置后新的数组行列数</param>
        /// <returns></returns>
        public static TMode[,] Trans<TMode>(this TMode[,] array, TMode[,] outputArray)
        {
            // Flattens column by column into one buffer, then refills the output row by row with its
            // own column count. Example: a 2x3 input into a 3x2 output puts each input column in
            // an output row, which swaps rows and columns.
            TMode[] buffer = new TMode[array.Length];
            for (int i = 0; i < array.GetRowLength(); i++)
            {
                for (int j = 0; j < array.GetColumnLength(); j++)
                {
                    buffer[j * array.GetRowLength() + i] = array[i, j];
                }
            }

            // The output shape comes from the caller; it must hold no more cells than the input or
            // the buffer read runs past its end.
            for (int i = 0; i < outputArray.GetRowLength(); i++)
            {
                for (int j = 0; j < outputArray.GetColumnLength(); j++)
                {
                    outputArray[i, j] = buffer[i * outputArray.GetColumnLength() + j];
                }
            }
            return outputArray;
        }

        /// <summary>
        /// 提取一个数组中的子数组，注：非二维数组请勿使用
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="subRowLength">子数组，也是截取的从起始行，至结束行的长度。</param>
        /// <param name="rowIndex">原数组中，从哪一行开始截取。</param>
        /// <returns></returns>
        public static TMode[,] Sub<TMode>(this TMode[,] array, int subRowLength, int rowIndex)
        {
            int rowLength = array.GetRowLength();
            int columnLength = array.GetColumnLength();

            // Zero or negative lengths are rejected before any copying.
            if (subRowLength < 1) throw new ArgumentException("截取长度不能小于1");
            // Asking for the whole array returns the same instance, not a copy, so writes to the
            // result reach the source.
            if (rowIndex == 0 && subRowLength == rowLength) return array;

            int last = rowIndex + subRowLength;
            // A range running past the last row is clipped. Example: 5 rows, rowIndex 3, length 4
            // gives 2 rows.
            if (last > rowLength)
            {
                subRowLength = rowLength - rowIndex;
                last = rowIndex + subRowLength;
            }
            TMode[,] output = new TMode[subRowLength, columnLength];

            for (int i = rowIndex; i < last; i++)
            {
                for (int j = 0; j < columnLength; j++) output[i - rowIndex, j] = array[i, j];
            }
            return output;
        }

        /// <summary>
        /// 从一个数组中截取一个长度的数据
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="length"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static TMode[] Sub<TMode>(this TMode[] array, int length, int index)
        {
            // Only zero is rejected here; a negative length is not checked.
            if (length == 0) throw new ArgumentException("截取长度不能小于1");
            // Asking for the whole array returns the same instance rather than a copy.
            if (index == 0 && length == array.Length) return array;

            int last = index + length;
            // The read is clipped to the end, but the output keeps the requested length, so
            // trailing slots stay at the default value. Example: length 4 from index 3 of a 5-item
            // array gives two values and two defaults.
            if (last > array.Length) last = array.Length;
            TMode[] output = new TMode[length];
            for (int i = index; i < last; i++) output[i - index] = array[i];
            return output;
        }

        /// <summary>
        /// 合并两个数组
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="array1"></param>
        /// <returns></returns>
        public static TMode[] Merge<TMode>(this TMode[] array, TMode[] array1)
        {
            // Keeps duplicates; both inputs are concatenated in order.
            return Merge<TMode>(array, array1, false);
        }

        /// <summary>
        /// 合并数组
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="array1"></param>
        /// <param name="checkValueExists">是否需要检查相同值</param>
        /// <returns></returns>
        public static TMode[] Merge<TMode>(this TMode[] array, TMode[] array1, bool checkValueExists)
        {
            // When one side is null the other is returned as is, not copied.
            if (array == null && array1 == null) return null;
            if (array == null) return array1;
            if (array1 == null) return array;

            TMode[] all = new TMode[array.Length + array1.Length];
            array.CopyTo(all, 0);
            array1.CopyTo(all, array.Length);

            // Keeps the first occurrence of each value in order, by a linear scan, so the cost
            // grows with the square of the combined length.
            if (checkValueExists)
            {
                ValueCollection temp = new ValueCollection();
                for (int i = 0; i < all.Length; i++)
                {
                    bool exists = false;
                    foreach (var item in temp)
                    {
                        if (all[i].Equal(item))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists) temp.Add(all[i]);
                }

                all = temp.ToArray<TMode>();
            }
            return all;
        }

        /// <summary>
        /// 转换数组为一维数组
        /// </summary>
        /// <typeparam name="TMode"></typeparam>
        /// <param name="array"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static TMode[] ToArray<TMode>(this TMode[,] array, int rowIndex)
        {
            TMode[] result = new TMode[array.GetColumnLength()];

            // The result is indexed from the lower bound itself, so this expects a zero-based
            // second dimension.
            for (int i = array.GetLowerBound(1); i <= array.GetUpperBound(1); i++) result[i] = array[rowIndex, i];

            return result;
        }

        /// <summary>
        /// 转换为某个类型的数组
        /// </summary>
        /// <typeparam name="TOutput"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static TOutput[] ToArray<TOutput>(this ValueCollection list)
        {
            return ToArray<object, TOutput>(list);
        }

        /// <summary>
        /// 转换为某个模型的数组
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TOutput"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static TOutput[] ToArray<TSource, TOutput>(this IList<TSource> list)
        {
            // A null list gives null rather than an empty array.
            if (list != null)
            {
                TOutput[] results = new TOutput[list.Count];
                for (int i = 0; i < results.Length; i++) results[i] = list[i].To<TSource, TOutput>();
                return results;
            }
            return null;
        }

        /// <summary>
        /// *获取实体类列表字段的属性值。
        /// 如果有一组企业实体对象。
        /// 可以通过本方法传入查询的属性名称，转换成字符串对象。
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="list"></param>
        /// <param name="attribName"></param>
        /// <returns></returns>
        public static string[] GetValues<TEntity>(this IList<TEntity> list, string attribName)
        {
            // A null list gives null; an empty list gives an empty array.
            if (list == null) return null;

            PropertyInfo[] eps = Helper.GetAttributes<TEntity>();
            int index = eps.GetIndex(attribName);
            // An unknown property name throws instead of returning empty values.
            if (index < 0) throw new Exception("本实体类 [" + typeof(TEntity).FullName + "] 中不包含此 [" + attribName + "] 属性。");

            string[] resultEntities = new string[list.Count];
            // Each value is read through the same property info, so the order of the result
            // matches the list order.
            for (int i = 0; i < list.Count; i++) resultEntities[i] = eps[index].GetValue(list[i]).ToStr();
            return resultEntities;
        }
    }
}
