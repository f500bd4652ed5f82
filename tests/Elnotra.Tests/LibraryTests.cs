/*
 * Exercises the library's general helpers: named cache pools, a configuration collection keyed by
 * element name, and extension methods on arrays, integers, objects and StringBuilder. Each test
 * pins down the results expected at the edges, such as null input, zero sizes, failed conversions
 * and positions out of range.
 */
using System;
using System.Linq;
using System.Text;
using Elnotra.Caching;
using Elnotra.Configuration;
using Elnotra.Extensions;
using Xunit;

namespace Elnotra.Tests
{
    public class LibraryTests
    {
        public class Point
        {
            public int X;
            public string Name;
        }

        [Fact]
        public void CachePoolsHandOutStoreAndForgetCaches()
        {
            // The pools are static and shared by every test, so they are emptied here at the start
            // and again at the end.
            CachePools.ClearCachePools();

            Cache cache = CachePools.GetCache("a");
            cache.Add("k", "v");
            Assert.Same(cache, CachePools.GetCache("a"));
            Assert.True(CachePools.ContainsCache("a"));

            // Clearing puts a new empty cache under the key, while the old instance keeps its
            // entries for anyone still holding it.
            Cache cleared = CachePools.ClearCache("a");
            Assert.NotSame(cache, cleared);
            Assert.Empty(CachePools.GetCache("a"));
            Assert.Equal("v", cache["k"]);

            var own = new Cache();
            // The pool hands back the very instance the caller stored.
            CachePools.AddOrSetCache("b", own);
            Assert.Same(own, CachePools.GetCache("b"));
            Assert.Equal(new[] { "a", "b" }, CachePools.CachePoolKeys.OrderBy(k => k));

            // Removal reports whether the key was present, so a second call returns false.
            Assert.True(CachePools.RemoveCache("b"));
            Assert.False(CachePools.RemoveCache("b"));
            Assert.False(CachePools.ContainsCache("b"));

            CachePools.ClearCachePools();
            Assert.Empty(CachePools.CachePoolKeys);
        }

        [Fact]
        public void NameTypeConfigurationCollectionKeysByName()
        {
            // Elements are found by position with an int and by Name with a string; an unknown
            // name yields null.
            var collection = new NameTypeConfigurationCollection();
            var first = new NameTypeConfigurationElement { Name = "first", Type = "System.String" };
            var second = new NameTypeConfigurationElement { Name = "second", Type = "System.Int32" };
            collection.Add(first);
            collection.Add(second);

            Assert.Equal(2, collection.Count);
            Assert.Equal("second", collection[1].Name);
            Assert.Equal("System.String", collection["first"].Type);
            Assert.Equal(1, collection.IndexOf(second));
            Assert.Null(collection["third"]);

            collection.RemoveAt(0);
            Assert.Equal("second", Assert.Single(collection.Cast<NameTypeConfigurationElement>()).Name);
            collection.Remove("second");
            Assert.Empty(collection);

            collection.Add(first);
            collection.Clear();
            Assert.Empty(collection);
        }

        [Fact]
        public void ArrayLengthsAndSubArrays()
        {
            int[,] matrix = { { 1, 2, 3 }, { 4, 5, 6 } };
            // Row length is the first dimension and column length the second, so the 2 by 3 matrix
            // gives 2 and 3; a null array gives -1 for both.
            Assert.Equal(2, matrix.TryGetRowLength());
            Assert.Equal(3, matrix.TryGetColumnLength());
            Assert.Equal(-1, ((int[,])null).TryGetRowLength());
            Assert.Equal(-1, ((int[,])null).TryGetColumnLength());
            Assert.Equal(new[] { 4, 5, 6 }, matrix.TryToArray(1));

            int[] array = { 1, 2, 3, 4, 5 };
            // The first argument counts items from one and the second is how many further items
            // follow. For example, (2, 1) takes the second item and one more, giving {2, 3}, while
            // (4, 3) takes the fourth and three more, with the two past the end filled with 0. A
            // zero in either argument returns the same array.
            Assert.Same(array, array.TrySubArray(0, 2));
            Assert.Same(array, array.TrySubArray(5, 0));
            Assert.Equal(new[] { 2, 3 }, array.TrySubArray(2, 1));
            Assert.Equal(new[] { 4, 5, 0, 0 }, array.TrySubArray(4, 3));
            Assert.Null(((int[])null).TrySubArray(1, 0));

            int[,] rows = { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 }, { 5, 5 } };
            // Rows are taken the same way, but (4, 3) on five rows is cut down to rows four and
            // five instead of being padded.
            Assert.Same(rows, rows.TrySubArray(0, 1));
            Assert.Same(rows, rows.TrySubArray(5, 0));
            int[,] clipped = rows.TrySubArray(4, 3);
            Assert.Equal(new[,] { { 4, 4 }, { 5, 5 } }, clipped);
        }

        [Fact]
        public void TransArrayKeepsOrderOrRefuses()
        {
            int[,] matrix = { { 1, 2, 3, 4 }, { 5, 6, 7, 8 } };

            // With true, the eight values, read row by row, are regrouped into rows of two; with
            // false, the same count gives a single row of all eight.
            Assert.Equal(new[,] { { 1, 2 }, { 3, 4 }, { 5, 6 }, { 7, 8 } }, matrix.TryTransArray(2, true));
            Assert.Equal(new[,] { { 1, 2, 3, 4, 5, 6, 7, 8 } }, matrix.TryTransArray(2, false));
            // Counts of 0, 1 and the current column count of 4 all return the original array
            // untouched.
            Assert.Same(matrix, matrix.TryTransArray(0, true));
            Assert.Same(matrix, matrix.TryTransArray(1, true));
            Assert.Same(matrix, matrix.TryTransArray(4, true));
        }

        [Fact]
        public void Int32RangeCompareAndFormat()
        {
            // TryRange clamps into the inclusive range, TryMin raises a value to the floor and
            // TryMax lowers it to the ceiling.
            Assert.Equal(5, 5.TryRange(1, 10));
            Assert.Equal(1, 0.TryRange(1, 10));
            Assert.Equal(10, 11.TryRange(1, 10));
            Assert.Equal(5, 3.TryMin(5));
            Assert.Equal(3, 3.TryMin(1));
            Assert.Equal(1, 3.TryMax(1));

            Assert.True(1.TryLessThan(2));
            Assert.False(2.TryLessThan(2));
            Assert.True(2.TryLessAndEquals(2));
            Assert.True(2.TryEquals(2));
            Assert.True(3.TryMoreThan(2));
            Assert.False(2.TryMoreThan(2));
            Assert.True(2.TryMoreAndEquals(2));
            // Zero counts as a multiple of any number, zero included, and an undefined comparison
            // such as 99 yields false.
            Assert.True(6.TryMultiple(3));
            Assert.True(0.TryMultiple(3));
            Assert.True(0.TryMultiple(0));
            Assert.False(7.TryMultiple(3));
            Assert.False(1.TryCompare(1, (IntCompare)99));

            // The result runs from the value up to but not including the maximum, so 3 and 5 give
            // 3 or 4.
            int random = 3.TryRandomMax(5);
            Assert.InRange(random, 3, 4);
            // Calls within one millisecond still differ.
            Assert.True(Enumerable.Range(0, 20).Select(i => 0.TryRandomMax(1000)).Distinct().Count() > 10);

            // Padding fills with zeros up to the width, on the left by default and on the right
            // when false is passed; a longer number is left as it is.
            Assert.Equal("007", 7.TryFormat(3));
            Assert.Equal("700", 7.TryFormat(3, false));
            Assert.Equal("1234", 1234.TryFormat(3));
            // Each unit becomes one HTML non-breaking space, and zero gives the empty string.
            Assert.Equal("&nbsp;&nbsp;", 2.TryFormatSpace());
            Assert.Equal(string.Empty, 0.TryFormatSpace());
        }

        [Fact]
        public void ObjectConversionsAndTheirDefaults()
        {
            // A failed conversion returns the default instead of throwing; that default is -1
            // unless another one is given.
            Assert.Equal(12, "12".TryToInt());
            Assert.Equal(-1, "x".TryToInt());
            Assert.Equal(7, ((object)null).TryToInt(7));
            Assert.Equal(9L, "9".TryToLong());
            Assert.True("true".TryToBool());
            Assert.False("maybe".TryToBool());
            Assert.Equal("5", 5.TryToString());
            Assert.Equal(2.5, "2.5".TryTo<double>(0, out bool isDouble), 3);
            Assert.True(isDouble);
            Assert.Equal(new DateTime(2020, 1, 2), "2020-01-02".TryToDateTime());
            Assert.Equal((byte)200, "200".TryTo<byte>());
            // "300" overflows byte, so the given fallback of 1 comes back; "-3" as ulong falls
            // back to 0.
            Assert.Equal((byte)1, "300".TryTo<byte>((byte)1));
            Assert.Equal('a', "a".TryTo<char>());
            Assert.Equal(3m, "3".TryTo<decimal>());
            Assert.Equal((short)-3, "-3".TryTo<short>());
            Assert.Equal((sbyte)-3, "-3".TryTo<sbyte>());
            Assert.Equal(1.5f, "1.5".TryTo<float>());
            Assert.Equal((ushort)3, "3".TryTo<ushort>());
            Assert.Equal(3u, "3".TryTo<uint>());
            Assert.Equal(3ul, "3".TryTo<ulong>());
            Assert.Equal(0ul, "-3".TryTo<ulong>());

            var uri = new Uri("http://127.0.0.1/");
            // An object that already has the target type is returned as it is, but a string is not
            // parsed into a Uri and yields null.
            Assert.Same(uri, ((object)uri).TryTo<Uri>());
            Assert.Null("http://127.0.0.1/".TryTo<Uri>());

            Assert.True("3".TryIsInt());
            Assert.False("a".TryIsInt());
            Assert.True("false".TryIsBool());
            Assert.False("a".TryIsBool());
            Assert.True(3.TryIsString());
            Assert.False("a".TryIsDateTime());
            Assert.Equal(new[] { 1, 2 }, new object[] { "1", 2 }.TryToIntArray());
        }

        [Fact]
        public void ObjectEqualityAndAppending()
        {
            // Strings compare ignoring case, yet the number 1 and the string "1" differ; two nulls
            // count as equal.
            Assert.True("A".TryEqualsByString("a"));
            Assert.False(1.TryEqualsByString("1"));
            Assert.True(((object)null).TryEqualsByString(null));
            Assert.False(((object)null).TryEqualsByString(1));

            // Objects match when their property names and values agree, so differently named
            // properties fail.
            Assert.True(new { A = 1, B = "x" }.TryEqualsByProperties(new { A = 1, B = "x" }));
            Assert.False(new { A = 1, B = "x" }.TryEqualsByProperties(new { A = 2, B = "x" }));
            Assert.False(new { A = 1 }.TryEqualsByProperties(new { B = 1 }));
            Assert.False(((object)null).TryEqualsByProperties(new { A = 1 }));
            Assert.True("ab".TryEqualsByProperties("ab"));

            // String fields also compare ignoring case, so "p" and "P" match; a Point compared
            // with a string does not.
            Assert.True(new Point { X = 1, Name = "p" }.TryEqualsByFields(new Point { X = 1, Name = "P" }));
            Assert.False(new Point { X = 1, Name = "p" }.TryEqualsByFields(new Point { X = 2, Name = "p" }));
            Assert.False(new Point().TryEqualsByFields("p"));
            Assert.True(((object)null).TryEqualsByFields(null));

            Assert.Equal("/a/", "a".TryAppend("/"));
            // A start or end is added only when missing, and the end check ignores case, so "aB"
            // already ends with "b". A null value gives just the suffix, and a null suffix leaves
            // the value unchanged.
            Assert.Equal("/a", "/a".TryAppendStart("/"));
            Assert.Equal("/a", "a".TryAppendStart("/"));
            Assert.Equal("aB", "aB".TryAppendEnd("b"));
            Assert.Equal("a/", "a".TryAppendEnd('/'));
            Assert.Equal("/", ((object)null).TryAppendEnd("/"));
            Assert.Equal("a", "a".TryAppendEnd(null));
            Assert.Equal(string.Empty, string.Empty.TryAppendStart(string.Empty));

            Assert.Equal("a1b", "a".TryCombine(1, "b"));
            // The fallback replaces only null; any other value gives its string, and an empty
            // string with no fallback stays empty.
            Assert.Equal("d", ((object)null).TryIsNullOrEmpty("d"));
            Assert.Equal("5", 5.TryIsNullOrEmpty("d"));
            Assert.Equal(string.Empty, ((object)string.Empty).TryIsNullOrEmpty());
        }

        [Fact]
        public void StringBuilderAppendsFormatsAndLines()
        {
            var sb = new StringBuilder();

            // Append with arguments fills the placeholders in order, and Line adds its text and
            // then a newline; each call returns the builder, so the calls chain.
            sb.Append("{0}-{1}", 1, "a").Line("!").Line("{0}", 2);

            Assert.Equal("1-a!" + Environment.NewLine + "2" + Environment.NewLine, sb.ToString());
            Assert.True(sb.Contains("a!"));
            Assert.False(sb.Contains("b"));
        }
    }
}
