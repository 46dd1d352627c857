using System;
using System.Linq;

namespace ExcelBridge
{
    /// <summary>
    /// Shapes raw Value2 data for the readers and writers of ExcelIO: a single cell comes as a scalar, a block as
    /// Excel's 1-based object[,]; the readers work on 0-based object arrays.
    /// </summary>
    internal static class _ParserUtils
    {
        internal static dynamic ParseNType(object value, Func<dynamic, dynamic> a, Func<dynamic, dynamic> b,
            Func<dynamic, int, dynamic> c, Parser parser = null)
        {
            return ParseNType(value, null, a, b, c, parser);
        }

        /// <summary>
        /// null gives dflt; a scalar goes through parser (or stays as it is); a one-element array goes to a, a larger
        /// array to b, an array of more than two dimensions to c.
        /// </summary>
        internal static dynamic ParseNType(object value, object dflt, Func<dynamic, dynamic> a, Func<dynamic, dynamic> b,
            Func<dynamic, int, dynamic> c, Parser parser = null)
        {
            if (value == null)
                return dflt;
            if (!(value is Array array))
                return parser != null ? parser(value) ?? value : value;
            if (array.Rank > 2)
                return c(array, array.Rank);
            return array.Length == 1 ? a(array) : b(array);
        }

        internal static object InferT<T>(object value, int rank)
        {
            return value is T ? value : throw new ArgumentException($"A {rank}-D value cannot be read as {typeof(T)}");
        }

        /// <summary>Unwraps a one-element array, then applies the parser if there is one.</summary>
        internal static dynamic WholeOrInner(object value, Parser parser)
        {
            if (value is Array array && array.Length == 1)
                value = array.Cast<object>().First();
            return parser != null ? parser(value) : value;
        }

        internal static TR[] ArrOrNull<TR>(object[] source, Func<object, TR> map)
        {
            return source?.Select(map).ToArray();
        }

        /// <summary>Any array as a 0-based object[], row by row; a scalar as one element.</summary>
        internal static object[] ParseToObj1D(object value)
        {
            if (value == null)
                return null;
            return value is Array array ? array.Cast<object>().ToArray() : new[] { value };
        }

        /// <summary>Any array as a 0-based object[,] (a 1-D array as one row); a scalar as 1 x 1.</summary>
        internal static object[,] ParseToObj2D(object value)
        {
            if (value == null)
                return null;
            if (!(value is Array array))
                return new[,] { { value } };
            if (array.Rank == 1)
                array = ToRow(array.Cast<object>().ToArray());
            var result = new object[array.GetLength(0), array.GetLength(1)];
            for (int i = 0; i < array.GetLength(0); i++)
                for (int j = 0; j < array.GetLength(1); j++)
                    result[i, j] = array.GetValue(array.GetLowerBound(0) + i, array.GetLowerBound(1) + j);
            return result;
        }

        private static object[,] ToRow(object[] values)
        {
            var row = new object[1, values.Length];
            for (int j = 0; j < values.Length; j++)
                row[0, j] = values[j];
            return row;
        }

        internal static object[][] ParseToObjJagged(Array value)
        {
            var grid = ParseToObj2D(value);
            return grid == null ? null : Enumerable.Range(0, grid.GetLength(0))
                .Select(i => Enumerable.Range(0, grid.GetLength(1)).Select(j => grid[i, j]).ToArray()).ToArray();
        }

        internal static Func<object, object> GetFirstSubsequentNonNull1D(object value, int rank, Parser parser)
        {
            return parser != null ? new Func<object, object>(v => parser(v)) : ParseToObj1D;
        }

        internal static Func<object, object> GetFirstSubsequentNonNull2D(object value, int rank, Parser parser)
        {
            return parser != null ? new Func<object, object>(v => parser(v)) : ParseToObj2D;
        }

        internal static Func<object, object> GetFirstSubsequentNonNullJagged(object value, int rank, Parser parser)
        {
            return parser != null ? new Func<object, object>(v => parser(v)) : v => ParseToObjJagged(v as Array);
        }

        /// <summary>Only one- and two-dimensional data fits a range.</summary>
        internal static object WriteObjectArray2D(object value, int rank)
        {
            throw new ArgumentException($"A {rank}-D array cannot be written to a range");
        }

        /// <summary>A new TK array of the source's shape, each element made by element(zero-based index, source).</summary>
        internal static TK ToTKd<TK>(object source, Func<int[], object, object> element)
        {
            if (!(source is Array array))
                return default;
            var result = Array.CreateInstance(typeof(TK).GetElementType(), Enumerable.Range(0, array.Rank).Select(array.GetLength).ToArray());
            for (int i = 0; i < array.GetLength(0); i++)
                for (int j = 0; j < (array.Rank > 1 ? array.GetLength(1) : 1); j++)
                    result.SetValue(element(array.Rank > 1 ? new[] { i, j } : new[] { i }, source), array.Rank > 1 ? new[] { i, j } : new[] { i });
            return (TK)(object)result;
        }

        internal static TE[][] ToTKdJagged<TE>(TE[][] source, Func<int[], object, TE> element)
        {
            if (source == null)
                return null;
            var grid = new object[source.Length, source.Max(row => row.Length)];
            for (int i = 0; i < source.Length; i++)
                for (int j = 0; j < source[i].Length; j++)
                    grid[i, j] = source[i][j];
            return source.Select((row, i) => row.Select((_, j) => element(new[] { i, j }, grid)).ToArray()).ToArray();
        }
    }
}
