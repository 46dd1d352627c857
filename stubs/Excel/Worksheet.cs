// Stand-in for Excel (the host program): sheets, cells, ranges, names and comments held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int, int), object>();
        internal readonly Dictionary<(int Row, int Column), Comment> Comments = new Dictionary<(int, int), Comment>();

        internal Worksheet(Workbook parent, string name)
        {
            Parent = parent;
            Name = name;
            Names = new Names(parent, this);
            Range = new RangeAccessor(this);
        }

        public Workbook Parent { get; }

        public string Name { get; set; }

        public Names Names { get; }

        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;

        public int Index => Parent.Sheets.Items.IndexOf(this) + 1;

        /// <summary>Range["B3"], Range["A1:C4"], Range["$B$3"], Range[name], Range[cell1, cell2].</summary>
        public RangeAccessor Range { get; }

        public Range Cells => new Range(this, 1, 1, 1048576, 16384);

        /// <summary>A defined name (this sheet's, then the workbook's) or an address on this sheet.</summary>
        public dynamic Evaluate(object Name)
        {
            return Resolve(Convert.ToString(Name));
        }

        public void Activate()
        {
            var previous = Parent.ActiveSheet;
            Parent.ActiveSheet = this;
            Parent.Application.ActiveWorkbook = Parent;
            if (previous != null && previous != this)
            {
                Parent.OnSheetDeactivate(previous);
            }
        }

        /// <summary>
        /// Even a workbook's only sheet is removed here, whereas Excel raises an error when asked
        /// to delete its last visible sheet.
        /// </summary>
        public void Delete()
        {
            Parent.OnSheetBeforeDelete(this);
            Parent.Sheets.Items.Remove(this);
            if (Parent.ActiveSheet == this)
            {
                Parent.ActiveSheet = Parent.Sheets.Items.FirstOrDefault();
            }
        }

        /// <summary>A copy of this sheet's cells, comments and names, placed before or after the given sheet.</summary>
        public void Copy(object Before = null, object After = null)
        {
            // With neither Before nor After the copy goes to the end of this same workbook,
            // whereas Excel places it in a new workbook.
            int number = 2;
            while (Parent.Sheets.Items.Any(s => s.Name == $"{Name} ({number})")) number++;
            var copy = new Worksheet(Parent, $"{Name} ({number})");
            foreach (var cell in Values) copy.Values[cell.Key] = cell.Value;
            foreach (var comment in Comments) copy.Comments[comment.Key] = new Comment(comment.Value.Text());
            foreach (Name name in Names) copy.Names.Add(name.Name, name.RefersTo);
            Parent.Sheets.Insert(copy, Before as Worksheet, After as Worksheet);
            copy.Activate();
        }

        internal Range Resolve(string reference)
        {
            var defined = Names.Find(reference) ?? Parent.Names.Find(reference);
            if (defined != null)
            {
                return defined.RefersToRange;
            }
            var match = Regex.Match(reference.Trim(), @"^\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?$");
            if (!match.Success)
            {
                throw new COMException($"'{reference}' is not a cell reference or a name on sheet '{Name}'.");
            }
            int row1 = int.Parse(match.Groups[2].Value), column1 = ColumnNumber(match.Groups[1].Value);
            int row2 = match.Groups[4].Success ? int.Parse(match.Groups[4].Value) : row1;
            int column2 = match.Groups[3].Success ? ColumnNumber(match.Groups[3].Value) : column1;
            return new Range(this, Math.Min(row1, row2), Math.Min(column1, column2), Math.Max(row1, row2), Math.Max(column1, column2));
        }

        internal static int ColumnNumber(string letters)
        {
            return letters.ToUpperInvariant().Aggregate(0, (n, c) => n * 26 + c - 'A' + 1);
        }

        internal static string ColumnLetters(int column)
        {
            string letters = "";
            for (; column > 0; column = (column - 1) / 26)
            {
                letters = (char)('A' + (column - 1) % 26) + letters;
            }
            return letters;
        }
    }

    public class RangeAccessor
    {
        private readonly Worksheet _sheet;

        internal RangeAccessor(Worksheet sheet)
        {
            _sheet = sheet;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                var first = Cell1 as Range ?? _sheet.Resolve(Convert.ToString(Cell1));
                if (Cell2 == null || Cell2 == Type.Missing)
                {
                    return first;
                }
                var last = Cell2 as Range ?? _sheet.Resolve(Convert.ToString(Cell2));
                return new Range(_sheet, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column),
                    Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn));
            }
        }
    }

    public class Comment
    {
        private string _text;

        internal Comment(string text)
        {
            _text = text;
        }

        internal Action Deleted;

        /// <summary>
        /// Start and Overwrite are ignored, so any given text replaces the whole comment; Excel
        /// does that only when Start is omitted.
        /// </summary>
        public string Text(object Text = null, object Start = null, object Overwrite = null)
        {
            if (Text is string text)
            {
                _text = text;
            }
            return _text;
        }

        /// <summary>
        /// Only runs the Deleted callback, so with none set the comment stays on its cell, whereas
        /// Excel always removes it.
        /// </summary>
        public void Delete()
        {
            Deleted?.Invoke();
        }
    }

    public class Areas
    {
        /// <summary>
        /// Always 1 here, whereas Excel gives the number of separate blocks in a multiple-area
        /// range.
        /// </summary>
        public int Count => 1;
    }

    public class Protection
    {
        public bool AllowFormattingCells { get; set; }
        public bool AllowFormattingColumns { get; set; }
        public bool AllowFormattingRows { get; set; }
        public bool AllowInsertingColumns { get; set; }
        public bool AllowInsertingRows { get; set; }
        public bool AllowInsertingHyperlinks { get; set; }
        public bool AllowDeletingColumns { get; set; }
        public bool AllowDeletingRows { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowFiltering { get; set; }
        public bool AllowUsingPivotTables { get; set; }
    }

    /// <summary>The name's own text lives here, since a class may not hold a member named like itself.</summary>
    public abstract class NameBase
    {
        public string Name { get; set; }
    }

    public class Name : NameBase
    {
        private readonly Names _owner;

        internal Name(Names owner, string name, string refersTo)
        {
            _owner = owner;
            Name = name;
            RefersTo = refersTo;
        }

        /// <summary>A formula such as "=Main!$C$12" or "=$C$12" (on the sheet that holds the name).</summary>
        public string RefersTo { get; set; }

        public bool Visible { get; set; } = true;

        public Range RefersToRange
        {
            get
            {
                string reference = (RefersTo ?? "").TrimStart('=');
                int bang = reference.LastIndexOf('!');
                Worksheet sheet = bang < 0
                    ? _owner.Sheet ?? _owner.Book.ActiveSheet
                    : _owner.Book.Sheets[reference.Substring(0, bang).Trim('\'')];
                return sheet.Range[reference.Substring(bang + 1)];
            }
        }

        public void Delete()
        {
            _owner.Items.Remove(this);
        }
    }

    public class Names : IEnumerable
    {
        internal readonly List<Name> Items = new List<Name>();
        internal readonly Workbook Book;
        internal readonly Worksheet Sheet;

        internal Names(Workbook book, Worksheet sheet)
        {
            Book = book;
            Sheet = sheet;
        }

        public int Count => Items.Count;

        internal Name Find(string name)
        {
            return Items.FirstOrDefault(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>By name (any case) or by 1-based position.</summary>
        public Name Item(object Index, object IndexLocal = null, object RefersTo = null)
        {
            var name = Index is string text ? Find(text) : Items.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            return name ?? throw new COMException($"The name '{Index}' is not defined.");
        }

        /// <summary>Defines a name, replacing one of the same text.</summary>
        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null,
            object ShortcutKey = null, object Category = null, object NameLocal = null, object RefersToLocal = null)
        {
            // Visible, MacroType, ShortcutKey and Category are ignored, so a name added with
            // Visible false stays visible, unlike Excel, which hides it.
            string text = Convert.ToString(Name ?? NameLocal);
            Find(text)?.Delete();
            var name = new Name(this, text, Convert.ToString(RefersTo ?? RefersToLocal));
            Items.Add(name);
            return name;
        }

        public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
    }
}
