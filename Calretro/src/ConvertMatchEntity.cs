namespace Calretro
{
	/// <summary>
	/// 转换匹配实体
	/// </summary>
	public class ConvertMatchEntity
	{
		#region 属性

		/// <summary>
		/// 源项目值
		/// </summary>
		/// <example>"msn"</example>
		public string SourceKey { get; set; }

		/// <summary>
		/// 配置的转换
		/// </summary>
		public string EqualKey { get; set; }

		#endregion 属性
	}
}
