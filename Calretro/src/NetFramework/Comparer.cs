/*
 * Orders any two objects as a non-generic IComparer: nulls sort first, two strings compare by the
 * current culture, and anything else goes through IComparable on either side.
 */
namespace Calretro.NetFramework
{
    using System;
    using System.Collections;
    using System.Globalization;

    public sealed class Comparer : IComparer
    {
        public static readonly Comparer Default = new Comparer();

        public Comparer()
        {
        }

        public int Compare(object a, object b)
        {
            // Reference equality is tested first, so the same instance or two nulls compare as 0
            // without calling CompareTo.
            if (a == b) return 0;
            if (a == null) return -1;
            if (b == null) return 1;
            string sa = a as string;
            string sb = b as string;
            if (sa != null && sb != null)
            {
                CompareInfo myComparer = CultureInfo.CurrentCulture.CompareInfo;
                return myComparer.Compare(sa, sb);
            }
            IComparable ia = a as IComparable;
            if (ia != null)
                return ia.CompareTo(b);
            IComparable ib = b as IComparable;
            if (ib != null)
                return -ib.CompareTo(a);
            throw new ArgumentException("Argument_ImplementIComparable");
        }
    }
}
