/*
 * Provides a non-generic IComparer that orders strings while ignoring case. It uses either a fixed
 * culture or the culture that is current at the time of each call, and passes any pair that is not
 * two strings to Comparer.Default.
 */
using System.Collections;
using System.Globalization;
namespace Calretro.NetFramework
{
    public class CaseInsensitiveComparer : IComparer
    {
        public static readonly CaseInsensitiveComparer Default = new CaseInsensitiveComparer();
        private static readonly CaseInsensitiveComparer invariant = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
        /// <summary>
        /// Null for instances made with the public constructor, including Default. Compare then
        /// reads CultureInfo.CurrentCulture on every call instead of keeping the culture that was
        /// current at construction.
        /// </summary>
        private readonly CompareInfo compareInfo;
        public CaseInsensitiveComparer()
        { 
        }
        private CaseInsensitiveComparer(CultureInfo culture)
        {
            compareInfo = culture.CompareInfo;
        }
        /// <summary>
        /// Compares by the invariant culture, whatever the current culture is.
        /// </summary>
        public static CaseInsensitiveComparer DefaultInvariant
        { 
            get { return invariant; }
        }
        /// <summary>
        /// For example, "apple" and "APPLE" compare as 0. If either argument is not a string, even
        /// when the other is, the pair falls through to Comparer.Default, so ordering follows that
        /// comparer's rules.
        /// </summary>
        public int Compare(object a, object b)
        {
            string sa = a as string;
            string sb = b as string;
            if ((sa != null) && (sb != null))
            { 
                CompareInfo compare = compareInfo ?? CultureInfo.CurrentCulture.CompareInfo;
                return compare.Compare(sa, sb, CompareOptions.IgnoreCase);
            }
            return Comparer.Default.Compare(a, b);
        }
    }
}
