/*
 * Turns an enum's public static fields into a key/value collection in declaration order: each
 * value is the member's decimal number, and each key is its language-package description looked up
 * by enum full name and member name, falling back to that number.
 */
using System;
using System.Reflection;
using Elnotra.Language;

namespace Elnotra.Extensions
{
    /// <summary>
    /// 枚举辅助器（成员文本取自语言包的枚举描述，以枚举类型全名与成员名称匹配）。
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 将枚举的成员按声明顺序转换为“文本/值”键值集合。
        /// </summary>
        /// <typeparam name="TEnum">枚举类型。</typeparam>
        /// <param name="match">匹配方式。</param>
        /// <returns>返回键为成员文本（无文本则为值）、值为成员值的键值集合。</returns>
        public static KeyValueCollection ToDictionary<TEnum>(EnumMatch match)
            where TEnum : struct
        {
            var collection = new KeyValueCollection();
            // When this is null, every key falls back to the member's number.
            var texts = LanguagePackage<LanguagePackageSection>.Enumerables[typeof(TEnum).FullName];

            foreach (FieldInfo field in typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // "D" gives the decimal underlying value, so a member declared as 3 gives "3".
                string value = ((Enum)field.GetValue(null)).ToString("D");
                var text = texts == null ? null : texts[field.Name];

                collection.Add(text == null || text.Description.TryIsNullOrEmpty() ? value : text.Description, value);
            }

            return collection;
        }
    }
}
