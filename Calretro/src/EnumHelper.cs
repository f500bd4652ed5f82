/*
 * Reads the EnumExtensionAttribute tagged on an enum's fields through reflection and answers
 * lookups both ways: from an enum value to its name, number, text or extension value, from any of
 * those back to the enum value, and as lists of text/value pairs. Every lookup goes through
 * GetList(Type, RankType), which builds the attribute array once per enum type, keeps it in a
 * static table keyed by the type's full name, and hands each caller its own copy, sorted if asked.
 * GetSingle and GetEnum scan that list from the start. An enum with no tagged fields makes GetList
 * throw NotSupportedException, so callers that reach it with such a type throw too.
 */
using System;
using System.Collections.Generic;
using Calretro.NetFramework;

namespace Calretro
{
	/// <summary>
	/// 枚举辅助类
	/// </summary>
	public class EnumHelper
	{
		#region Member

		/// <summary>
		/// 枚举缓存对象
		/// </summary>
		private static Hashtable cacheHashtable = new Hashtable();

		#endregion Member

		#region Method

		#region 获取枚举的属性

		/// <summary>
		/// 获取枚举的名称
		/// </summary>
		/// <param name="enumItem">枚举</param>
		/// <returns>string</returns>
		public static string GetName(Enum enumItem)
		{
			// A null enum gives an empty string, not an exception.
			if (enumItem == null) return string.Empty;
			return enumItem.ToString();
		}

		/// <summary>
		/// 获取枚举的值
		/// </summary>
		/// <param name="enumItem">枚举</param>
		/// <returns>int</returns>
		public static int GetValue(Enum enumItem)
		{
			// "D" formats the member as its decimal underlying value (a member with value 3 gives
			// "3", which parses to 3). A value outside the int range makes int.Parse throw
			// OverflowException.
			if (enumItem == null) return 0;
			return int.Parse(enumItem.ToString("D"));
		}

		/// <summary>
		/// 获取枚举的文本
		/// </summary>
		/// <param name="enumItem">枚举</param>
		/// <returns>string</returns>
		public static string GetText(Enum enumItem)
		{
			// Empty text here means either a null argument or a member with no attribute; the two
			// cases can't be told apart.
			EnumExtensionAttribute extensionAttribute = EnumHelper.GetSingle(enumItem);
			if (extensionAttribute == null) return string.Empty;
			return extensionAttribute.Text;
		}

		/// <summary>
		/// 获取枚举的扩展值
		/// </summary>
		/// <param name="enumItem">枚举</param>
		/// <returns>object</returns>
		public static object GetExtensionValue(Enum enumItem)
		{
			EnumExtensionAttribute extensionAttribute = EnumHelper.GetSingle(enumItem);
			if (extensionAttribute == null) return null;
			return extensionAttribute.ExtensionValue;
		}

		#endregion 获取枚举的属性

		#region 获取单个枚举

		/// <summary>
		/// 根据传参及匹配类型来获取枚举
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <param name="matchContent">匹配内容</param>
		/// <returns>枚举</returns>
		/// <remarks>匹配类型是：扩展值</remarks>
		public static TEnum GetEnum<TEnum>(object matchContent)
		{
			// Matches on the extension value by default.
			return EnumHelper.GetEnum<TEnum>(matchContent, EnumMatchType.ExtensionValue);
		}

		/// <summary>
		/// 根据传参及匹配类型来获取枚举
		/// </summary>
		/// <typeparam name="TEnum">枚举类型</typeparam>
		/// <param name="matchContent">匹配内容</param>
		/// <param name="matchType">匹配类型</param>
		/// <returns>枚举</returns>
		public static TEnum GetEnum<TEnum>(object matchContent, EnumMatchType matchType)
		{
			// Scans in declaration order, with no sorting, and the first attribute that matches
			// wins.
			EnumExtensionAttribute[] extensionAttributes = EnumHelper.GetList<TEnum>();
			string enumName = string.Empty;
			foreach (EnumExtensionAttribute extensionAttribute in extensionAttributes)
			{
				switch (matchType)
				{
					case EnumMatchType.Name:
						if (matchContent.Equal(extensionAttribute.Name)) enumName = extensionAttribute.Name;
						break;
					case EnumMatchType.ExtensionValue:
						if (matchContent.Equal(extensionAttribute.ExtensionValue)) enumName = extensionAttribute.Name;
						break;
					case EnumMatchType.Text:
						if (matchContent.Equal(extensionAttribute.Text)) enumName = extensionAttribute.Name;
						break;
					case EnumMatchType.Value:
						if (matchContent.Equal(extensionAttribute.Value)) enumName = extensionAttribute.Name;
						break;
				}
				// Stops at the first match, so a later attribute with the same value is never
				// reached.
				if (!string.IsNullOrEmpty(enumName)) break;
			}
			// Parse ignores case. The name comes from a matched attribute.
			if (!string.IsNullOrEmpty(enumName)) return (TEnum)Enum.Parse(typeof(TEnum), enumName, true);
			// With no match, the result is the type's zero value, which looks the same as a real
			// member whose value is 0.
			return default(TEnum);
		}

		/// <summary>
		/// 获取单个枚举
		/// </summary>
		/// <param name="enumItem">枚举</param>
		/// <returns>EnumExtensionAttribute</returns>
		public static EnumExtensionAttribute GetSingle(Enum enumItem)
		{
			if (enumItem == null) return null;
			// Throws NotSupportedException if the enum's type has no tagged fields.
			EnumExtensionAttribute[] items = EnumHelper.GetList(enumItem.GetType(), RankType.Default);
			foreach (EnumExtensionAttribute item in items)
			{
				// Each attribute is tested by name first and then by value, so the first attribute
				// whose Value equals the member's number is returned even if its name differs.
				if (item.Name == enumItem.ToString()) return item;
				if (item.Value == EnumHelper.GetValue(enumItem)) return item;
			}
			return null;
		}

		#endregion 获取单个枚举

		#region 生成实体属性的集合

		/// <summary>
		/// 生成实体属性的集合
		/// </summary>
		/// <typeparam name="TEnum">枚举</typeparam>
		/// <returns>分类实体</returns>
		public static IList<GeneralEntity> GetGenericEntities<TEnum>()
		{
			return EnumHelper.GetGenericEntities<TEnum>(EnumMatchType.Name, EnumMatchType.Name);
		}

		/// <summary>
		/// 生成实体属性的集合
		/// </summary>
		/// <typeparam name="TEnum">枚举</typeparam>
		/// <param name="matchTextType">匹配文本类型</param>
		/// <param name="matchValueType">匹配值类型</param>
		/// <returns>分类实体</returns>
		public static IList<GeneralEntity> GetGenericEntities<TEnum>(EnumMatchType matchTextType, EnumMatchType matchValueType)
		{
			// Yields one entry per tagged field. The text and value sources are chosen
			// independently, so an entry can show Text and submit Value.
			IList<GeneralEntity> list = new List<GeneralEntity>();
			EnumExtensionAttribute[] extensionList = EnumHelper.GetList<TEnum>();
			foreach (EnumExtensionAttribute extension in extensionList)
			{
				string text = string.Empty, value = string.Empty;
				switch (matchTextType)
				{
					case EnumMatchType.Name:
						text = extension.Name;
						break;

					case EnumMatchType.Text:
						text = extension.Text;
						break;

					case EnumMatchType.Value:
						text = extension.Value.ToString();
						break;

					case EnumMatchType.ExtensionValue:
						// Throws if the attribute's ExtensionValue is null, and the same holds for
						// the value switch below.
						text = extension.ExtensionValue.ToString();
						break;

					default:
						text = extension.Name;
						break;
				}
				switch (matchValueType)
				{
					case EnumMatchType.Name:
						value = extension.Name;
						break;

					case EnumMatchType.Text:
						value = extension.Text;
						break;

					case EnumMatchType.Value:
						value = extension.Value.ToString();
						break;

					case EnumMatchType.ExtensionValue:
						value = extension.ExtensionValue.ToString();
						break;

					default:
						value = extension.Name;
						break;
				}
				list.Add(new GeneralEntity()
				{
					Text = text,
					Value = value
				});
			}
			return list;
		}

		#endregion 生成实体属性的集合

		#region 获取枚举的集合

		/// <summary>
		/// 获取枚举的集合
		/// </summary>
		/// <typeparam name="TEnum">枚举</typeparam>
		/// <remarks>默认升序</remarks>
		/// <returns>EnumExtensionAttribute[]</returns>
		public static EnumExtensionAttribute[] GetList<TEnum>()
		{
			return EnumHelper.GetList(typeof(TEnum), RankType.Default);
		}

		/// <summary>
		/// 获取枚举的集合
		/// </summary>
		/// <typeparam name="TEnum">枚举</typeparam>
		/// <param name="rankType">排序类型</param>
		/// <returns>EnumExtensionAttribute[]</returns>
		public static EnumExtensionAttribute[] GetList<TEnum>(RankType rankType)
		{
			return EnumHelper.GetList(typeof(TEnum), rankType);
		}

		/// <summary>
		/// 获取枚举的集合
		/// </summary>
		/// <param name="enumType">枚举类型</param>
		/// <remarks>默认升序</remarks>
		/// <returns>EnumExtensionAttribute[]</returns>
		public static EnumExtensionAttribute[] GetList(Type enumType)
		{
			return EnumHelper.GetList(enumType, RankType.Default);
		}
		/// <summary>
		/// 获取枚举的集合
		/// </summary>
		/// <param name="enumType">枚举类型</param>
		/// <param name="rankType">排序类型</param>
		/// <returns>EnumExtensionAttribute[]</returns>
		public static EnumExtensionAttribute[] GetList(Type enumType, RankType rankType)
		{
			EnumExtensionAttribute[] extensionAttributes = null;
			// Reflection runs only on the first call for each type; later calls read the cached
			// array.
			if (!cacheHashtable.Contains(enumType.FullName))
			{
				// GetFields also returns the enum's instance field, but it carries no attribute
				// and so is skipped by the check below.
				System.Reflection.FieldInfo[] fieldInfos = enumType.GetFields();
				ArrayList attributes = new ArrayList();
				foreach (System.Reflection.FieldInfo fi in fieldInfos)
				{
					object[] oArr = fi.GetCustomAttributes(typeof(EnumExtensionAttribute), false);
					// Keeps only fields with exactly one attribute; inherit is false, so only
					// attributes declared directly on the field count.
					if (1 != oArr.Length) continue;

					EnumExtensionAttribute extensionAttribute = (EnumExtensionAttribute)oArr[0];

					// Lets each attribute find the field it was read from.
					extensionAttribute.FieldInfo = fi;

					attributes.Add(extensionAttribute);
				}
				// Two first calls at once may both get here: one writer at a time, and the last one stands.
				lock (cacheHashtable.SyncRoot) cacheHashtable[enumType.FullName] = (EnumExtensionAttribute[])attributes.ToArray(typeof(EnumExtensionAttribute));
			}

			// A copy: sorting below must not reorder the cached array that other callers read.
			extensionAttributes = (EnumExtensionAttribute[])((EnumExtensionAttribute[])cacheHashtable[enumType.FullName]).Clone();
			// An empty array is still cached, so every later call for that type throws here
			// without repeating the reflection.
			if (extensionAttributes.Length <= 0) throw new NotSupportedException(string.Format("{0} 不被支持", enumType.Name));

			#region 简单的排序算法

			// An exchange sort: for each i, any later element that ranks lower is swapped into
			// slot i, so slot i holds the minimum after its inner loop. For Ranks [3,1,2], i=0
			// swaps with 1 to give [1,3,2], and i=1 swaps 3 with 2 to give [1,2,3]. The sort is
			// not stable and is O(n²).
			for (int i = 0; i < extensionAttributes.Length; i++)
			{
				// Default exits before any comparison, leaving the order reflection returned.
				if (RankType.Default == rankType) break;

				for (int j = i; j < extensionAttributes.Length; j++)
				{
					bool isSwap = false;
					switch (rankType)
					{
						case RankType.Default:
							break;
						case RankType.Text:
							// string.Compare uses the current culture, and a null Text sorts
							// before any string.
							if (string.Compare(extensionAttributes[i].Text, extensionAttributes[j].Text) > 0) isSwap = true;
							break;
						case RankType.Rank:
							if (extensionAttributes[i].Rank > extensionAttributes[j].Rank) isSwap = true;
							break;
					}
					if (isSwap)
					{
						EnumExtensionAttribute swap = extensionAttributes[i];
						extensionAttributes[i] = extensionAttributes[j];
						extensionAttributes[j] = swap;
					}
				}
			}

			#endregion 简单的排序算法

			// The copy is the caller's to keep; changing its order doesn't affect the cache.
			return extensionAttributes;
		}

		#endregion 获取枚举的集合

		#endregion Method
	}
}
