/*
 * Builds exception messages by looking up a key among the language package's exception
 * descriptions and formatting the found text with the caller's arguments.
 */
using System;
using Elnotra.Language;

namespace Elnotra
{
    /// <summary>
    /// Elnotra 异常（消息取自语言包的异常描述）。
    /// </summary>
    public class ElnotraException : Exception
    {
        /// <summary>
        /// 由语言包异常关键字构造异常实例。
        /// </summary>
        /// <param name="key">异常关键字（语言包中无此项则以关键字为消息）。</param>
        /// <param name="args">格式化参数。</param>
        public ElnotraException(string key, params object[] args)
            : base(GetMessage(key, args))
        {
        }

        private static string GetMessage(string key, object[] args)
        {
            var element = LanguagePackage<LanguagePackageSection>.Exceptions[key];
            // With no matching entry the key itself becomes the message and the arguments are
            // ignored.
            if (element == null)
                return key;
            // Description is a composite format string, so "{0}" takes args[0].
            return string.Format(element.Description, args);
        }
    }
}
