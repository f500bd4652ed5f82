using System.Collections;
using System.Globalization;
namespace Calretro.NetFramework
{
    public class CaseInsensitiveComparer : IComparer
    {
        public static readonly CaseInsensitiveComparer Default = new CaseInsensitiveComparer();
        public CaseInsensitiveComparer()
        { 
        }
        /// <summary>
        /// Returns the same instance as Default, so it also compares by current culture.
        /// </summary>
        public static CaseInsensitiveComparer DefaultInvariant
        { 
            get { return Default; }
        }
        public int Compare(object a, object b)
        {
            string sa = a as string;
            string sb = b as string;
            // Only two strings compare case-insensitively; any other pair, including a null, goes
            // to Comparer.Default.
            if ((sa != null) && (sb != null))
            { 
                CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;
                return compare.Compare(sa, sb, CompareOptions.IgnoreCase);
            }
            return Comparer.Default.Compare(a, b);
        }
    }
}
