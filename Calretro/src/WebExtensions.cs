namespace Calretro
{
	/// <summary>
	/// Web通用扩展
	/// </summary>
	public static class WebExtensions
	{
		#region 拼接相对路径

		/// <summary>
		/// 拼接虚拟路径
		/// </summary>
		/// <param name="basePath">当前路径</param>
		/// <param name="relativePath">相对路径</param>
		/// <returns></returns>
		/// <example>
		/// /a/b/ + /a/b/c.html = /a/b/c.html
		/// /a/b/ + /c.html = /a/b/c.html
		/// / + a/b = /a/b
		///  AppendPath("/a/b/", "/a/b/d/c.html") = '/a/b/d/c.html'
		/// </example>
		public static string AppendPath(this string basePath, string relativePath)
		{
			// If either part is null or empty, the two are joined unchanged and no slashes are
			// added or removed.
			if (basePath.IsNullOrEmpty() || relativePath.IsNullOrEmpty()) return basePath.Append(relativePath);// 如果有一个为空，则直接拼接
			if (basePath.Contains("\\") || relativePath.Contains("\\"))
				throw new System.ArgumentException("不支持物理路径的参数值！");
			// A bare "/" is left as is so that it does not become "//".
			if (!basePath.Equal("/"))
			{
				// Example: base "a/b" becomes "/a/b/", so "c.html" gives "/a/b/c.html".
				if (!basePath.StartsWith("/")) basePath = "/".Append(basePath);
				if (!basePath.EndsWith("/")) basePath = basePath.Append("/");
			}
			// A path already under the base is returned unchanged, e.g. "/a/b/d/c.html" with base
			// "/a/b/".
			if (relativePath.StartsWith(basePath)) return relativePath;
			if (relativePath.StartsWith("/")) relativePath = relativePath.TrimStart("/");
			// 拼接相对路径
			relativePath = basePath.Append(relativePath);

			return relativePath;
		}

		/// <summary>
		/// 拼接相对路径
		/// </summary>
		/// <param name="dirs">目录集合，如：{ "/", "xxx", "xxx.html" }</param>
		/// <returns>relative path：  /xxx/xxx/xx.html </returns>
		public static string FormatRelativePath(this string[] dirs)
		{
			return Helper.FormatRelativeVirtualPath(dirs, "/");
		}

		#endregion 拼接相对路径
	}
}
