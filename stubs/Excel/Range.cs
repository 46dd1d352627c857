// Stand-in for Excel (the host program): a rectangular block of cells on one sheet.
using System;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly int? _count;

        internal Range(Worksheet worksheet, int row, int column, int lastRow, int lastColumn, int? count = null)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
            _count = count;
        }

        public Worksheet Worksheet { get; }

        public int Row { get; }

        public int Column { get; }

        internal int LastRow { get; }

        internal int LastColumn { get; }

        public int Count => _count ?? (LastRow - Row + 1) * (LastColumn - Column + 1);

        public Range Rows => new Range(Worksheet, Row, Column, LastRow, LastColumn, LastRow - Row + 1);

        public Range Columns => new Range(Worksheet, Row, Column, LastRow, LastColumn, LastColumn - Column + 1);

        public Range Cells => this;

        public Areas Areas => new Areas();

        /// <summary>A single cell, 1-based and relative to this range.</summary>
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                // With ColumnIndex omitted this stub treats RowIndex as a row offset in the first
                // column, whereas Excel counts such an index across each row before moving down,
                // so the two differ on ranges wider than one column.
                int row = Row + Convert.ToInt32(RowIndex) - 1;
                int column = Column + (ColumnIndex == null ? 0 : Convert.ToInt32(ColumnIndex) - 1);
                return new Range(Worksheet, row, column, row, column);
            }
        }

        public RangeAddress Address => new RangeAddress(this);

        /// <summary>One cell gives its value; several give an object[,] with lower bounds 1. Setting raises SheetChange.</summary>
        public object Value2
        {
            get
            {
                if (Count == 1 && Row == LastRow && Column == LastColumn)
                {
                    return Worksheet.Values.TryGetValue((Row, Column), out var value) ? value : null;
                }
                var values = Array.CreateInstance(typeof(object), new[] { LastRow - Row + 1, LastColumn - Column + 1 }, new[] { 1, 1 });
                foreach (var cell in Worksheet.Values.Where(c => Contains(c.Key.Row, c.Key.Column)))
                {
                    values.SetValue(cell.Value, cell.Key.Row - Row + 1, cell.Key.Column - Column + 1);
                }
                return values;
            }
            set
            {
                var array = value as Array;
                for (int row = Row; row <= LastRow; row++)
                {
                    for (int column = Column; column <= LastColumn; column++)
                    {
                        object cell = value;
                        if (array != null && array.Rank == 2)
                        {
                            int i = array.GetLowerBound(0) + row - Row, j = array.GetLowerBound(1) + column - Column;
                            // Cells beyond the array's bounds are left empty in this stub, whereas
                            // Excel fills them with #N/A.
                            cell = i <= array.GetUpperBound(0) && j <= array.GetUpperBound(1) ? array.GetValue(i, j) : null;
                        }
                        else if (array != null)
                        {
                            int j = array.GetLowerBound(0) + column - Column;
                            cell = j <= array.GetUpperBound(0) ? array.GetValue(j) : null;
                        }
                        Store(row, column, cell);
                    }
                }
                Worksheet.Parent.OnSheetChange(Worksheet, this);
            }
        }

        public dynamic Value
        {
            get => Value2;
            set => Value2 = value;
        }

        public Comment Comment => Worksheet.Comments.TryGetValue((Row, Column), out var comment) ? comment : null;

        public Comment AddComment(object Text = null)
        {
            if (Comment != null)
            {
                throw new System.Runtime.InteropServices.COMException("The cell already has a comment.");
            }
            var comment = new Comment(Convert.ToString(Text));
            var key = (Row, Column);
            comment.Deleted = () => Worksheet.Comments.Remove(key);
            Worksheet.Comments[key] = comment;
            return comment;
        }

        public object ClearContents()
        {
            foreach (var key in Worksheet.Values.Keys.Where(k => Contains(k.Row, k.Column)).ToList())
            {
                Worksheet.Values.Remove(key);
            }
            Worksheet.Parent.OnSheetChange(Worksheet, this);
            return true;
        }

        private bool Contains(int row, int column)
        {
            return row >= Row && row <= LastRow && column >= Column && column <= LastColumn;
        }

        /// <summary>Excel keeps numbers as doubles and dates as serial numbers.</summary>
        private void Store(int row, int column, object value)
        {
            switch (value)
            {
                case null:
                    Worksheet.Values.Remove((row, column));
                    return;
                case DateTime date:
                    value = date.ToOADate();
                    break;
                case string _:
                case bool _:
                    break;
                case IConvertible number:
                    value = number.ToDouble(System.Globalization.CultureInfo.InvariantCulture);
                    break;
            }
            Worksheet.Values[(row, column)] = value;
        }
    }

    /// <summary>Range.Address: "$C$12" by default, Address[false, false] gives "C12", External adds "[Book]Sheet!".</summary>
    public class RangeAddress
    {
        private readonly Range _range;

        internal RangeAddress(Range range)
        {
            _range = range;
        }

        /// <summary>
        /// ReferenceStyle is ignored and the stub always gives A1 form, whereas Excel gives R1C1
        /// form for xlR1C1.
        /// </summary>
        public string this[bool RowAbsolute = true, bool ColumnAbsolute = true, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, bool External = false]
        {
            get
            {
                string Cell(int row, int column) =>
                    (ColumnAbsolute ? "$" : "") + Worksheet.ColumnLetters(column) + (RowAbsolute ? "$" : "") + row;
                string address = Cell(_range.Row, _range.Column);
                if (_range.LastRow != _range.Row || _range.LastColumn != _range.Column)
                {
                    address += ":" + Cell(_range.LastRow, _range.LastColumn);
                }
                if (!External)
                {
                    return address;
                }
                string prefix = $"[{_range.Worksheet.Parent.Name}]{_range.Worksheet.Name}";
                return (prefix.Contains(' ') ? $"'{prefix}'" : prefix) + "!" + address;
            }
        }

        public override string ToString() => this[true, true];

        public static implicit operator string(RangeAddress address) => address.ToString();
    }
}
