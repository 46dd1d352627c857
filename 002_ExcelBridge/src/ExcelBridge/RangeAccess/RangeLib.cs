/*
 * Moves data between Excel ranges and .NET arrays and looks up named ranges. Reads go through
 * Value2Array, which always hands back a 2-D object array. Writes go through WriteRange, which
 * first checks the value's shape against the range and then sends 2-D arrays, 1-D arrays and
 * scalars to separate writers. Every path refuses ranges with more than one area through
 * RangeShape. Named ranges are resolved either workbook-wide or by matching the sheet a name
 * refers to.
 */
using System;
using System.Runtime.CompilerServices;

namespace ExcelBridge.RangeAccess
{
    internal static class RangeLib
    {
        /// <summary>
        /// Normalises range.Value into an object[,] so callers get the same type for one cell and
        /// for many.
        /// </summary>
        internal static object[,] Value2Array(Microsoft.Office.Interop.Excel.Range range)
        {

            int[] rngShape = RangeShape(range);
            dynamic val = range.Value;

            if (rngShape[0] != 0 & rngShape[1] != 0)
            {
                Array valArray;
                // A single cell's Value comes back as a scalar, not an array, so it is wrapped
                // into a 1x1 array.
                if (!((valArray = (val as Array)) != null))
                {
                    return new object[1, 1] { { val } };
                }
                return (object[,])valArray;
            }

            // When either count reads zero, the value is probed for nested Range objects. A zero
            // row count sets the whole-row flag and a zero column count the whole-column flag.
            bool isEntireRow = rngShape[0] == 0;
            bool isEntireColumn = rngShape[1] == 0;
            bool hasNestedRange = false;

            int i = 1;

            checked
            {
                // Each nested Range found clears the flag for the axis being probed. The loop
                // bound uses val's first dimension while a flag is still set, otherwise its second
                // dimension.
                do
                {
                    if (isEntireRow)
                    {
                        if (!(val[i] as Microsoft.Office.Interop.Excel.Range == null))
                        {
                            isEntireRow = false;
                            hasNestedRange = true;
                        }
                    }
                    else
                    {
                        if (!(val[i, 1] as Microsoft.Office.Interop.Excel.Range == null))
                        {
                            isEntireColumn = false;
                            hasNestedRange = true;
                        }
                    }
                    i++;
                }
                while (i <= ((isEntireRow || isEntireColumn) ? val.GetLength(0) : val.GetLength(1)));

                // With both flags cleared, val is returned as it is; with no nested Range found,
                // only its first element is kept.
                if (!isEntireRow && !isEntireColumn)
                {
                    return (object[,])val;
                }

                if (!hasNestedRange)
                {
                    return new object[1, 1] { { val[1, 1] } };
                }

                // The result is one column sized by val's first dimension, or one row sized by
                // val.GetLength(2).
                object[,] array;
                if (isEntireColumn)
                {
                    array = new object[val.GetLength(0), 1];
                }
                else
                {
                    array = new object[1, val.GetLength(2)];
                }

                int lastRow = array.GetLength(0) + array.GetLowerBound(0) - 1;

                int row = array.GetLowerBound(0);
                int offset = array.GetLowerBound(0);

                while (true)
                {
                    int lastCol = array.GetLength(1) + array.GetLowerBound(1) - 1;

                    int col = array.GetLowerBound(1);

                    while (true)
                    {
                        // A cell takes val[offset] when the source cell is a Range, and also when
                        // filling a whole column; otherwise it copies val[row, col]. Offset grows
                        // by one with each finished row, and the method returns after the last
                        // column of the last row.
                        dynamic takeFirst = true;
                        if (!(val[row, col] is Microsoft.Office.Interop.Excel.Range))
                        {
                            takeFirst = isEntireColumn;
                        }

                        array[row - offset + 1, col - offset + 1] = (takeFirst ? val[offset] : val[row, col]);

                        if (col == lastCol)
                        {
                            if (row != lastRow)
                            {
                                offset++;
                                break;
                            }

                            return array;
                        }

                        col++;
                    }

                    row++;
                }
            }
        }

        /// <summary>
        /// Returns {rows, columns} and throws ArgumentException for a multi-area selection. The
        /// Areas lookup is skipped for a single cell.
        /// </summary>
        private static int[] RangeShape(Microsoft.Office.Interop.Excel.Range range)
        {
            if (range.Count > 1)
            {
                var areas = (Microsoft.Office.Interop.Excel.Areas)range.Areas;
                if (areas.Count > 1)
                {
                    throw new ArgumentException("The range specified cannot be multiple-area");
                }
            }

            return new int[2] { range.Rows.Count, range.Columns.Count };
        }

        /// <summary>
        /// Reduces the value to a {rows, columns} shape and accepts it when, on each axis, the
        /// sizes are equal or either side is 1. A scalar stays {1, 1} and therefore always fits.
        /// Example: object[5] gives {1, 5}, which fits a 1x5 or a 5x1 range but not a 3x4 range, as
        /// 4 and 5 differ and neither is 1.
        /// </summary>
        private static bool CheckShapesMatch(Microsoft.Office.Interop.Excel.Range range, object value)
        {
            int[] rngShape = RangeShape(range);
            Array valueArray = value as Array;
            int[] valueShape = new int[2]
            {
                1,
                1
            };

            if (valueArray != null)
            {
                int lastDim = checked(valueArray.Rank - 1);
                int dim = 0;
                // Beyond a 2-D block, every dimension except the last must have length 1, or the
                // shapes cannot match.
                while (true)
                {
                    if (dim >= lastDim)
                    {
                        break;
                    }

                    // A 2-D array skips this test entirely; a 1-D array has no leading dimensions
                    // to test.
                    if (valueArray.Rank != 2 && valueArray.GetLength(dim) != 1)
                    {
                        return false;
                    }
                    checked
                    {
                        dim++;
                    }
                }

                // For index i, valueShape[1 - i] gets the length of dimension lastDim - i. So i =
                // 0 fills the column count from the last dimension, and i = 1 fills the row count
                // from the dimension before it.
                ExtProjLinuxLib.Array.ForEach((valueArray.Rank == 2) ? 2 : 1,
                    delegate (int i)
                {
                    valueShape[1 - i] = valueArray.GetLength(lastDim - i);
                });
            }

            checked
            {
                return ((rngShape[0] == valueShape[0] | (rngShape[0] == 1 | valueShape[0] == 1)) && (rngShape[1] == valueShape[1] | (rngShape[1] == 1 | valueShape[1] == 1)));
            }
        }

        internal static void WriteRange(Microsoft.Office.Interop.Excel.Range range, object value)
        {
            // A null value throws NullReferenceException here, before any shape check.
            Type type = value.GetType();
            // The shape check runs first, so a mis-sized array is rejected before Excel is
            // touched.
            if (!CheckShapesMatch(range, value))
            {
                throw new WriteRangeException(range, value, $"set_RangeValue, given value has incorrect shape");
            }
            else if (type == typeof(object[,]))
            {
                _writeRange2D(range, (object[,])value);
            }
            else if (value is object[])  //Array to multiple cells
            {
                // Through array covariance a string[] also reaches this branch. A 1x1 range has
                // one row and is written horizontally.
                var rngShape = RangeShape(range);
                if (rngShape[0] == 1)
                {
                    WriteRange1DH(range, (object[])value);
                }
                else if (rngShape[1] == 1)
                {
                    WriteRange1DV(range, (object[])value);
                }
                else
                {
                    throw new WriteRangeException(range, value, "Error, Range needs 1 row or 1 column");
                }
            }
            else
            {
                WriteRangeScalar(range, value);
            }
        }

        private static void WriteRangeScalar(Microsoft.Office.Interop.Excel.Range range, object value)
        {
            Type type = value.GetType();

            // Only integer, floating-point, decimal, bool, string and DateTime values are written;
            // any other type raises WriteRangeException.
            if (type != typeof(object[]) && type != typeof(object[,]))
            {
                bool isSupported = false;
                if (type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) || type == typeof(ushort) ||
                    type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong))
                {
                    isSupported = true;
                }
                if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                {
                    isSupported = true;
                }
                if (type == typeof(bool) || type == typeof(string) || type == typeof(DateTime))
                {
                    isSupported = true;
                }
                if (!isSupported)
                {
                    throw new WriteRangeException(range, value, $" error, given value has incorrect Type");
                }
                range.Value = value;
            }
            else
            {
                WriteRange(range, value);
            }
        }
        private static void _writeRange2D(Microsoft.Office.Interop.Excel.Range range, object arr2d)
        {
            object[,] value = (object[,])arr2d;
            range.Value = value;
        }
        private static void WriteRange1DV(Microsoft.Office.Interop.Excel.Range range, object arr1d)
        {
            // Used when the range is one column wide; ReallyToMDArray is called in its default
            // mode.
            range.Value = Interop.ReallyToMDArray((object[])arr1d);
        }
        private static void WriteRange1DH(Microsoft.Office.Interop.Excel.Range range, object arr1d)
        {
            // Used when the range is one row wide, with ReallyToMDArray in Gridwise mode.
            range.Value = Interop.ReallyToMDArray((object[])arr1d, Interop.ToMDArray.Gridwise);
        }

        internal static void Comment(Microsoft.Office.Interop.Excel.Range range, string comment)
        {
            // Any existing comment is deleted first, so the new text replaces it.
            if (range.Comment != null)
            {
                range.Comment.Delete();
            }
            range.AddComment(comment);
        }

        internal static Microsoft.Office.Interop.Excel.Range GetNamedRange(string name, Microsoft.Office.Interop.Excel.Workbook wb, string sheetName = null)
        {
            // Without a sheet name the lookup is workbook-wide by name; otherwise GetNameFromSheet
            // picks the name whose reference points at that sheet.
            if (sheetName == null)
            {
                Microsoft.Office.Interop.Excel.Name excelName = wb.Names.Item(name, Type.Missing, Type.Missing);
                dynamic range = excelName.RefersToRange;
                return range;
            }
            return GetNameFromSheet(name, wb, sheetName).RefersToRange;
        }

        internal static void WriteNamedRange(string name, object value, Microsoft.Office.Interop.Excel.Workbook wb, string sheetName = null)
        {
            Microsoft.Office.Interop.Excel.Range namedRange = GetNamedRange(name, wb, sheetName);
            WriteRange(namedRange, value);
        }

        internal static Microsoft.Office.Interop.Excel.Range GetRange(int rowStart, int colStart, int rowEnd, int colEnd, Microsoft.Office.Interop.Excel.Workbook wb, string sheetName)
        {
            dynamic sheet = wb.Worksheets[sheetName];
            // Builds the range from its two corner cells, using 1-based row and column numbers on
            // the named worksheet.
            dynamic result = sheet.Range(sheet.Cells.Item(rowStart, colStart), sheet.Cells.Item(rowEnd, colEnd));
            return result;
        }

        internal static Microsoft.Office.Interop.Excel.Name GetNameFromSheet(string name, Microsoft.Office.Interop.Excel.Workbook wb, string sheetName)
        {
            // Names are scanned from the last index down, so when several match, the one with the
            // highest index is returned.
            for (int nameIndex = wb.Names.Count; nameIndex >= 1; nameIndex--)
            {
                dynamic excelName = wb.Names.Item(nameIndex, Type.Missing, Type.Missing);
                // Names are compared ignoring case, and hidden names are skipped.
                if (((string)excelName.Name).ToLower() == name.ToLower() && (bool)excelName.Visible)
                {
                    dynamic refersTo = excelName.RefersTo;
                    string input = refersTo;
                    // Captures a sheet name made only of word characters, optionally in double
                    // quotes, right after the leading '=' and before '!'. A match with a different
                    // sheet moves on to the next name.
                    string pattern = "^=\"?(\\w+)\"?!";
                    if (TextUtil.RegEx.Find(input, pattern, out System.Text.RegularExpressions.Match result, System.Text.RegularExpressions.RegexOptions.Compiled) && result.Success && result.Groups.Count >= 2)
                    {
                        string refSheetName = result.Groups[1].Value;
                        int refSheetIndex = wb.Worksheets[refSheetName].Index;
                        int targetSheetIndex = wb.Worksheets[sheetName].Index;
                        if (refSheetIndex == targetSheetIndex)
                        {
                            return excelName;
                        }
                        continue;
                    }
                    string refersToText = (string)excelName.RefersTo;
                    int bangPos = refersToText.IndexOf("!");
                    // Fallback for other sheet names. The text up to one character before '!' is
                    // kept, and '=' and quotes are stripped. Example: "='My Sheet'!$A$1" has '!'
                    // at 11, and Substring(0, 10) gives "='My Sheet", which becomes "My Sheet".
                    // Without '!', the requested sheet is assumed.
                    string ownerSheetName = (bangPos >= 0) ? refersToText.Substring(0, bangPos - 1).Replace("=", "").Replace("'", "") : sheetName;
                    // Sheets are compared by worksheet index, not by name text.
                    int ownerSheetIndex = wb.Worksheets[ownerSheetName].Index;
                    int sheetIndex = wb.Worksheets[sheetName].Index;
                    if (ownerSheetIndex == sheetIndex)
                    {
                        return excelName;
                    }
                }
            }
            // No visible name with that text refers to the given sheet.
            return null;
        }
    }
}
