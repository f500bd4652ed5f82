using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace Calretro
{
	/// <summary>
	/// Extension wrappers that pass each call to Helper unchanged. Helper holds the behaviour, so
	/// any change to results belongs there.
	/// </summary>
	public static class HelperExtensions
	{
		#region Color

		/// <summary>
		/// Hex String 转换 Color
		/// </summary>
		public static Color ToColor(this string color)
		{
			return Helper.ToColor(color);
		}

		/// <summary>
		/// Color 转换 Hex String
		/// </summary>
		public static string FromColor(this Color color)
		{
			return Helper.FromColor(color);
		}

		#endregion Color

		#region Numeric

		/// <summary>
		/// 获取空格
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public static string GetSpace(this int i)
		{
			return Helper.GetSpace(i);
		}

		/// <summary>
		/// 返回大于等于 {0} 且小于等于 {1} 的数字 
		/// </summary>
		/// <param name="i">长度</param>
		/// <param name="iMin">{0:区间最小}</param>
		/// <param name="iMax">{1:区间最大}</param>
		/// <returns></returns>
		public static int Between(this int i, int iMin, int iMax)
		{
			return Helper.Between(i, iMin, iMax);
		}

		#endregion Numeric

		#region Object

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="obj1"></param>
		/// <returns></returns>
		public static bool Equal(this object obj, object obj1)
		{
			// EnumHelper.GetEnum compares through this overload, so this result decides which enum
			// member a match lands on. As an extension on object it can be called on a null
			// receiver, which is passed on to Helper as is.
			return Helper.Equal(obj, obj1);
		}

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="obj1"></param>
		/// <param name="ignoreCase">值指示比较时是否忽略区分大小写</param>
		/// <returns></returns>
		public static bool Equal(this object obj, object obj1, bool ignoreCase)
		{
			return Helper.Equal(obj, obj1, ignoreCase);
		}

		/// <summary>
		/// 生成ID
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public static long GenerateId(this Guid guid)
		{
			return Helper.GenerateId(guid);
		}

		/// <summary>
		/// 生成ID
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static string GenerateId(this DateTime dt)
		{
			return Helper.GenerateId(dt);
		}

		/// <summary>
		/// 是否为空
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsNull(this object obj)
		{
			return Helper.IsNull(obj);
		}

		/// <summary>
		/// 是否为空或empty字符串
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool IsNullOrEmpty(this string str)
		{
			return Helper.IsNullOrEmpty(str);
		}

		/// <summary>
		/// 是否为连续值 (int, long, ulong 等)
		/// </summary>
		/// <param name="i"></param>
		/// <param name="i1"></param>
		/// <returns></returns>
		public static bool IsConsecutives(this string i, string i1)
		{
			// The extension is named IsConsecutives, while the Helper method it calls is
			// IsConsecutive.
			return Helper.IsConsecutive(i, i1);
		}

		/// <summary>
		/// 是否为连续值 (int, long, ulong 等)
		/// </summary>
		/// <param name="i"></param>
		/// <param name="i1"></param>
		/// <returns></returns>
		public static bool IsConsecutives(this int i, int i1)
		{
			return Helper.IsConsecutive(i, i1);
		}
		/// <summary>
		/// 判断除法的结果是否为整数
		/// </summary>
		/// <param name="i"></param>
		/// <param name="divisor">除数</param>
		/// <returns></returns>
		public static bool IsDivisible(this int i, int divisor)
		{
			return Helper.IsDivisible(i, divisor);
		}

		/// <summary>
		/// 将目标对象与传入的参数拼接
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="args">需要拼接的参数</param>
		/// <returns></returns>
		public static string Append(this object obj, params object[] args)
		{
			// string.Format renders a null receiver as an empty string, so the result then holds
			// only the appended part.
			return string.Format("{0}{1}", obj, Helper.Append(args));
		}

		/// <summary>
		/// 拼接字符串
		/// </summary>
		/// <param name="str">字符串</param>
		/// <param name="args">需要拼接的参数</param>
		/// <returns></returns>
		public static string FormatString(this string str, params string[] args)
		{
			return Helper.FormatString(str, args);
		}

		/// <summary>
		/// 拼接字符串
		/// </summary>
		/// <param name="str">字符串</param>
		/// <param name="args">需要拼接的参数</param>
		/// <returns></returns>
		public static string FormatString(this string str, params object[] args)
		{
			return Helper.FormatString(str, args);
		}

		/// <summary>
		/// 将数字格式化为指定位数的字符串
		/// </summary>
		/// <param name="number">数字</param>
		/// <param name="length">位数</param>
		/// <returns>以 0 填充的数字字符串</returns>
		public static string FormatString(this int number, int length)
		{
			return Helper.FormatString(number, length);
		}

		/// <summary>
		/// 将数字格式化为指定位数的字符串
		/// </summary>
		/// <param name="number">数字</param>
		/// <param name="length">位数格式</param>
		/// <param name="placeholder">占位符</param>
		/// <param name="isFrontPlaceholder">是否前置占位符</param>
		/// <returns></returns>
		public static string FormatString(this int number, int length, char placeholder, bool isFrontPlaceholder)
		{
			return Helper.FormatString(number, length, placeholder, isFrontPlaceholder);
		}

		/// <summary>
		/// 隐藏部分IPv4
		/// </summary>
		/// <param name="ipv4">IP地址</param>
		/// <param name="hidePart">要隐藏的部分</param>
		/// <returns></returns>
		public static string FormatIPv4(this string ipv4, int hidePart)
		{
			return Helper.FormatIPv4(ipv4, hidePart);
		}

		/// <summary>
		/// 将时间转换为规定的格式的时间字符串
		/// </summary>
		/// <param name="dt">当前对象</param>
		/// <returns></returns>
		public static string ToDateTimeString(this object dt)
		{
			// A DateTime receiver binds to the DateTime overload at compile time, not to this one.
			return Helper.ToDateTimeString(dt);
		}
		/// <summary>
		/// 将时间转换为规定的格式的时间字符串
		/// </summary>
		/// <param name="dt">当前对象</param>
		/// <returns></returns>
		public static string ToDateTimeString(this DateTime dt)
		{
			return Helper.ToDateTimeString(dt);
		}

		/// <summary>
		/// 转换为小写字符串
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string ToLowerCase(this string str)
		{
			return Helper.ToLowerCase(str);
		}

		/// <summary>
		/// 转换为IntString
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static string ToIntString(this DateTime dt)
		{
			return Helper.ToIntString(dt);
		}

		/// <summary>
		/// 格式化随机数字串
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public static string ToRandomNumber(this DateTime dateTime)
		{
			return Helper.ToRandomNumber(dateTime);
		}

		/// <summary>
		/// 分析物理路径
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <param name="basePhysicalPath">物理根路径</param>
		/// <returns>相对地址</returns>
		public static string ToVirtualPath(this string physicalPath, string basePhysicalPath)
		{
			return Helper.ToVirtualPath(physicalPath, basePhysicalPath);
		}

		/// <summary>
		/// 格式化时间
		/// </summary>
		/// <param name="duration">时间描述</param>
		/// <returns>时间值</returns>
		public static string ToTime(this string duration)
		{
			return Helper.ToTime(duration);
		}

		/// <summary>
		/// 格式化半角短线时间
		/// </summary>
		/// <param name="time">时间值</param>
		/// <returns>半角短线时间值</returns>
		public static string ToHalfTime(this string time)
		{
			return Helper.ToHalfTime(time);
		}

		#endregion Object

		#region String

		/// <summary>
		/// 获取字符串长度
		/// </summary>
		/// <returns>结果</returns>
		public static int GetLength(this object str)
		{
			return Helper.GetLength(str);
		}

		/// <summary>
		/// 获取object的大小
		/// </summary>
		/// <param name="value"></param>
		/// <returns>字节</returns>
		public static int GetSize(this object value)
		{
			return Helper.GetSize(value);
		}

		#endregion String

		#region Array

		/// <summary>
		/// 获取路径的匹配参数
		/// </summary>
		/// <param name="args"></param>
		/// <param name="matchText">匹配文字</param>
		/// <returns></returns>
		public static int GetIndex(this string[] args, string matchText)
		{
			return Helper.GetIndex(args, matchText);
		}

		/// <summary>
		/// 从当前字符串数组中检索一个子数组。参数指定子数组的长度
		/// </summary>
		/// <param name="originalItems">源数组</param>
		/// <param name="length">子数组中的元素数</param>
		/// <returns></returns>
		public static string[] Sub(this string[] originalItems, int length)
		{
			return Helper.Sub(originalItems, length);
		}

		/// <summary>
		/// 从当前字符串数组中检索一个子数组。参数指定子数组的开始位置和长度
		/// </summary>
		/// <param name="originalItems">源数组</param>
		/// <param name="length">子数组中的元素数</param>
		/// <param name="index">子数组的开始位置</param>
		/// <returns></returns>
		public static string[] Sub(this string[] originalItems, int length, int index)
		{
			// length comes before index in this signature. Keep that order when calling, because
			// both are int and a swap still compiles.
			return Helper.Sub(originalItems, length, index);
		}

		#endregion Array

		#region 分割实体

		/// <summary>
		/// 分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <returns></returns>
		public static string[] Split(this string str, string separator)
		{
			return Helper.Split(str, separator);
		}

		/// <summary>
		/// 分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <param name="option"></param>
		/// <returns></returns>
		public static string[] Split(this string str, string separator, RegexOptions option)
		{
			return Helper.Split(str, separator, option);
		}

		/// <summary>
		/// 从头开始分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <returns></returns>
		public static string[] SplitIndexOf(this string str, string separator)
		{
			return Helper.SplitIndexOf(str, separator);
		}

		/// <summary>
		/// 从头开始分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <param name="enabledToLower">启用字符串替换，默认是不启用 Yes：启用ToLower方法</param>
		/// <returns></returns>
		public static string[] SplitIndexOf(this string str, string separator, bool enabledToLower)
		{
			return Helper.SplitIndexOf(str, separator, enabledToLower);
		}

		/// <summary>
		/// 从后开始分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <returns></returns>
		public static string[] SplitLastIndexOf(this string str, string separator)
		{
			return Helper.SplitLastIndexOf(str, separator);
		}

		/// <summary>
		/// 从后开始分割字符串
		/// </summary>
		/// <param name="str">源字符串</param>
		/// <param name="separator">分割字符串</param>
		/// <param name="enabledToLower">启用字符串替换，默认是不启用 Yes：启用ToLower方法</param>
		/// <returns></returns>
		public static string[] SplitLastIndexOf(this string str, string separator, bool enabledToLower)
		{
			return Helper.SplitLastIndexOf(str, separator, enabledToLower);
		}

		/// <summary>
		/// 剪裁 System.String 对象开始和结尾处的指定字符串
		/// </summary>
		/// <param name="str">当前字符串</param>
		/// <param name="trimString">剪裁的字符串</param>
		/// <returns>剪裁后的字符串</returns>
		public static string Trim(this string str, string trimString)
		{
			return Helper.Trim(str, trimString);
		}

		/// <summary>
		/// 剪裁 System.String 对象开始处的指定字符串
		/// </summary>
		/// <param name="str">当前字符串</param>
		/// <param name="trimString">剪裁的字符串</param>
		/// <returns>剪裁后的字符串</returns>
		public static string TrimStart(this string str, string trimString)
		{
			return Helper.TrimStart(str, trimString);
		}

		/// <summary>
		/// 剪裁 System.String 对象结尾处的指定字符串
		/// </summary>
		/// <param name="str">当前字符串</param>
		/// <param name="trimString">剪裁的字符串</param>
		/// <returns>剪裁后的字符串</returns>
		public static string TrimEnd(this string str, string trimString)
		{
			return Helper.TrimEnd(str, trimString);
		}

		#endregion 分割实体

		#region IO (Path  File  Directory)

		/// <summary>
		/// 拼接相对路径
		/// </summary>
		/// <param name="dirs">目录集合，如：{ "/", "xxx", "xxx.html" }</param>
		/// <returns></returns>
		public static string FormatRelativePhysicalPath(this string[] dirs)
		{
			return Helper.FormatRelativePhysicalPath(dirs);
		}

		/// <summary>
		/// 拼接虚拟路径
		/// </summary>
		/// <param name="dirs">目录集合，如：{ "/", "xxx", "xxx.html" }</param>
		/// <param name="connector">连接符</param>
		/// <returns>连接后的虚拟路径</returns>
		public static string FormatRelativeVirtualPathPath(this string[] dirs, string connector)
		{
			// Calls FormatRelativeVirtualPath. The extension name repeats "Path".
			return Helper.FormatRelativeVirtualPath(dirs, connector);
		}

		/// <summary>
		/// 分离文件目录与文件名
		/// </summary>
		/// <param name="path">路径</param>
		/// <returns>分离后的结果</returns>
		public static string[] SplitDirectoryAndFileName(this string path)
		{
			return Helper.SplitDirectoryAndFileName(path);
		}

		/// <summary>
		/// 分离文件目录与文件名
		/// </summary>
		/// <param name="path">路径</param>
		/// <param name="enabledToLower">启用字符串替换，默认是不启用 Yes：启用ToLower方法</param>
		/// <returns>分离后的结果</returns>
		public static string[] SplitDirectoryAndFileName(this string path, bool enabledToLower)
		{
			return Helper.SplitDirectoryAndFileName(path, enabledToLower);
		}

		/// <summary>
		/// 分离文件目录与文件名
		/// </summary>
		/// <param name="path">路径</param>
		/// <param name="enabledToLower">启用字符串替换，默认是不启用 Yes：启用ToLower方法</param>
		/// <param name="separator">使用的路径分隔符</param>
		/// <returns>分离后的结果</returns>
		public static string[] SplitDirectoryAndFileName(this string path, bool enabledToLower, out string separator)
		{
			// As an out parameter, separator is always assigned unless Helper throws.
			return Helper.SplitDirectoryAndFileName(path, enabledToLower, out separator);
		}

		/// <summary>
		/// 将路径转换为目录集合
		/// </summary>
		/// <param name="path">路径</param>
		/// <returns>目录集合</returns>
		public static string[] SplitDirectories(this string path)
		{
			return Helper.SplitDirectories(path);
		}

		/// <summary>
		/// 分离文件名与文件扩展名
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <param name="enabledToLower">启用字符串替换，默认是不启用 Yes：启用ToLower方法</param>
		/// <returns>分离后的结果</returns>
		public static string[] SplitFileNameAndExtension(this string fileName, bool enabledToLower)
		{
			return Helper.SplitFileNameAndExtension(fileName, enabledToLower);
		}

		/// <summary>
		/// 获取路径的文件名
		/// </summary>
		/// <param name="path">路径</param>
		/// <returns></returns>
		public static string GetFileName(this string path)
		{
			return Helper.GetFileName(path);
		}

		/// <summary>
		/// 修改文件名称，即：修改最后一个路径的名称
		/// </summary>
		/// <param name="path">路径</param>
		/// <param name="newFilename">新文件名</param>
		/// <returns></returns>
		public static string ChangeFilename(this string path, string newFilename)
		{
			return Helper.ChangeFileName(path, newFilename);
		}

		/// <summary>
		/// 文件路径的扩展名
		/// </summary>
		/// <param name="path">路径</param>
		/// <returns></returns>
		public static string GetFileExtension(this string path)
		{
			return Helper.GetFileExtension(path);
		}

		/// <summary>
		/// 修改文件的扩展名
		/// </summary>
		/// <param name="path">路径</param>
		/// <param name="newExtension">新的扩展名</param>
		/// <returns></returns>
		public static string ChangeExtension(this string path, string newExtension)
		{
			return Helper.ChangeExtension(path, newExtension);
		}

		/// <summary>
		/// 获取文件的名称
		/// </summary>
		/// <param name="path">完整的文件名</param>
		/// <returns></returns>
		public static string GetPageName(this string path)
		{
			return Helper.GetPageName(path);
		}

		/// <summary>
		/// 获取文件的最后修改时间
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static DateTime GetFileUpdate(this string physicalPath)
		{
			return Helper.GetFileUpdate(physicalPath);
		}

		/// <summary>
		/// 获取文件的内容
		/// </summary>
		/// <param name="physicalPath">完成的文件名</param>
		/// <returns></returns>
		public static string GetFileContent(this string physicalPath)
		{
			return Helper.GetFileContent(physicalPath);
		}

		/// <summary>
		/// 获取文件的大小
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static long GetFileLength(this string physicalPath)
		{
			return Helper.GetFileLength(physicalPath);
		}

		/// <summary>
		/// 获取文件对象
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static FileInfo GetFile(this string physicalPath)
		{
			return Helper.GetFile(physicalPath);
		}

		/// <summary>
		/// 获取物理路径下的文件
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <param name="extension">扩展名： .rss 【带有一个点】</param>
		/// <param name="containsExtension">是否包含该扩展名为真者</param>
		/// <returns></returns>
		public static IList<FileSystemInfo> GetFiles(this string physicalPath, string extension, bool containsExtension)
		{
			return Helper.GetFiles(physicalPath, extension, containsExtension);
		}

		/// <summary>
		/// 获取物理路径下的文件
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <param name="extensions">扩展名： [.rss, .txt]</param>
		/// <param name="containsExtension">是否包含该扩展名为真者</param>
		/// <returns></returns>
		public static IList<FileSystemInfo> GetFiles(this string physicalPath, string[] extensions, bool containsExtension)
		{
			return Helper.GetFiles(physicalPath, extensions, containsExtension);
		}

		/// <summary>
		/// 获取物理路径下的文件
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static IList<FileSystemInfo> GetFiles(this string physicalPath)
		{
			return Helper.GetFiles(physicalPath);
		}

		/// <summary>
		/// 判断文件是否存在
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static bool ExistsFile(this string physicalPath)
		{
			return Helper.ExistsFile(physicalPath);
		}

		/// <summary>
		/// 移除文件
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		public static void DeleteFile(this string physicalPath)
		{
			Helper.DeleteFile(physicalPath);
		}

		/// <summary>
		/// 创建文件夹
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		public static void CreateDirectory(this string physicalPath)
		{
			Helper.CreateDirectory(physicalPath);
		}
		/// <summary>
		/// 判断文件夹是否存在
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		/// <returns></returns>
		public static bool ExistsDirectory(this string physicalPath)
		{
			return Helper.ExistsDirectory(physicalPath);
		}
		/// <summary>
		/// 移除文件夹
		/// </summary>
		/// <param name="physicalPath">物理路径</param>
		public static void DeleteDirectory(this string physicalPath)
		{
			Helper.DeleteDirectory(physicalPath);
		}

		/// <summary>
		/// 保存文本为文件
		/// </summary>
		/// <param name="physicalPath">物理路径： /Html/0.aspx</param>
		/// <param name="content">写入的内容</param>
		public static void SaveFile(this string physicalPath, object content)
		{
			Helper.SaveFile(physicalPath, content);
		}

		/// <summary>
		/// 移动文件
		/// </summary>
		/// <param name="physicalPath">原始路径</param>
		/// <param name="newPhysicalPath">新的路径</param>
		public static void MoveFile(this string physicalPath, string newPhysicalPath)
		{
			Helper.MoveFile(physicalPath, newPhysicalPath);
		}

		#endregion IO (Path  File  Directory)
	}
}
