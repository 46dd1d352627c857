using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExcelBridge;

namespace MelroVel
{
    /// <summary>
    /// A list of cell bindings: cell address, the property it feeds, and optional converters from the cell value to
    /// the property and back. A named mapper (ExcelIO.AddMapper) holds text-to-value pairs instead: the cell is the
    /// text a named range may hold and the property the value it stands for.
    /// </summary>
    public class Mapper : IEnumerable<Mapper.Entry>
    {
        private readonly List<Entry> _entries = new List<Entry>();

        public class Entry
        {
            public string Cell { get; internal set; }
            public string Property { get; internal set; }
            public Delegate ToProperty { get; internal set; }
            public Delegate ToCell { get; internal set; }

            /// <summary>The range the cell address was bound to by ExcelIO.Map.</summary>
            public object ActiveCell { get; set; }

            internal object ToPropertyValue(object cellValue, Type propertyType)
            {
                if (ToProperty == null)
                    return ExcelIO.ConvertTo(cellValue, propertyType);
                var parameter = ToProperty.Method.GetParameters()[0].ParameterType;
                return ExcelIO.ConvertTo(ToProperty.DynamicInvoke(ExcelIO.ConvertTo(cellValue, parameter)), propertyType);
            }
        }

        internal ExcelIO Io { get; set; }

        public void Add(string cell)
        {
            Add(cell, null, null, null);
        }

        public void Add(string cell, string property)
        {
            Add(cell, property, null, null);
        }

        public void Add(string cell, string property, object toProperty)
        {
            Add(cell, property, toProperty as Delegate, null);
        }

        public void Add(string cell, string property, Delegate toProperty, Delegate toCell)
        {
            _entries.Add(new Entry { Cell = cell, Property = property, ToProperty = toProperty, ToCell = toCell });
        }

        public Entry this[string cell] => _entries.First(entry => entry.Cell == cell);

        /// <summary>
        /// The value of the named range, as T: its text is looked up among the mapper's texts (any case), and the
        /// value found, or else the text itself, is converted. No range gives default(T).
        /// </summary>
        public T ToEnum<T>(string range)
        {
            if (range == null)
                return default;
            object value = Io.ReadNamedCell<object>(range);
            var entry = _entries.FirstOrDefault(e => string.Equals(e.Cell, Convert.ToString(value), StringComparison.OrdinalIgnoreCase));
            return (T)ExcelIO.ConvertTo(entry != null ? entry.Property : value, typeof(T));
        }

        public IEnumerator<Entry> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
