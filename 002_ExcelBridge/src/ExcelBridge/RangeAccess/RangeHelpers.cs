/*
 * Small range-access helpers: a loop that calls its body once for each index from zero to count
 * minus one, a converter that lays a 1-D array out as one column or one row, and a regex test that
 * reads null input as empty text.
 */
using System;
using System.Text.RegularExpressions;

namespace ExtProjLinuxLib
{
    internal static class Array
    {
        internal static void ForEach(int count, Action<int> body)
        {
            for (int i = 0; i < count; i++)
            {
                body(i);
            }
        }
    }
}

namespace ExcelBridge.RangeAccess
{
    internal static class Interop
    {
        internal enum ToMDArray
        {
            Columnwise,
            Gridwise
        }

        /// <summary>A 1-D array as one column (n x 1), or as one row (1 x n) for Gridwise.</summary>
        internal static object[,] ReallyToMDArray(object[] arr, ToMDArray mode = ToMDArray.Columnwise)
        {
            // Three elements give a 3 x 1 array, or 1 x 3 for Gridwise.
            var result = mode == ToMDArray.Gridwise ? new object[1, arr.Length] : new object[arr.Length, 1];
            for (int i = 0; i < arr.Length; i++)
            {
                if (mode == ToMDArray.Gridwise) result[0, i] = arr[i]; else result[i, 0] = arr[i];
            }
            return result;
        }
    }

    internal static class TextUtil
    {
        internal static class RegEx
        {
            internal static bool Find(string input, string pattern, out Match result, RegexOptions options)
            {
                // Because null input is matched as empty text, result is always set, even when
                // Success is false.
                result = Regex.Match(input ?? "", pattern, options);
                return result.Success;
            }
        }
    }
}
