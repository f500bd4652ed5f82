using System;

namespace Calretro
{
	/// <summary>
	/// 授权实体
	/// </summary>
	public class AuthorizedEntity
	{
		#region 属性

		/// <summary>
		/// 当前的GUID
		/// </summary>
		public Guid CurrentGuid { get; set; }

		/// <summary>
		/// 64位KEY字节数组
		/// </summary>
		public byte[] Key64 { get; set; }

		/// <summary>
		/// 128位KEY字节数组
		/// </summary>
		public byte[] Key128 { get; set; }

		/// <summary>
		/// 192位KEY字节数组
		/// </summary>
		public byte[] Key192 { get; set; }

		/// <summary>
		/// 256位KEY字节数组
		/// </summary>
		public byte[] Key256 { get; set; }

		/// <summary>
		/// 64位IV字节数组
		/// </summary>
		public byte[] IV64 { get; set; }

		/// <summary>
		/// 128位IV字节数组
		/// </summary>
		public byte[] IV128 { get; set; }

		#endregion 属性

		#region 构造函数

		/// <summary>
		/// 初始化实体
		/// </summary>
		public AuthorizedEntity(Guid guid)
		{
			CurrentGuid = guid;

			// ToByteArray yields 16 bytes (128 bits). The first three GUID groups come out
			// little-endian, not in the order the GUID's text shows.
			Key128 = CurrentGuid.ToByteArray();
			Key256 = Key128.Merge(Key128);

			Key192 = Key256.Sub(24);// 256bit移除后8位

			Key64 = Key128.Sub(8);
			IV64 = Key128.Sub(8, 8);
			IV128 = Key128.Reverse();
		}
		#endregion 构造函数
	}
}
