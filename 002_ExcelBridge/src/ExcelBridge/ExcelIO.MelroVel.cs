using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelBridge
{
    /// <summary>
    /// The MelroVel layer of ExcelIO: cells on the input sheet addressed in A1 form, bound to object
    /// properties, and named text-to-value mappers.
    /// </summary>
    public partial class ExcelIO
    {
        private readonly Dictionary<string, MelroVel.Mapper> _namedMappers = new Dictionary<string, MelroVel.Mapper>();

        /// <summary>The ExcelIO last connected to a workbook; cell handlers and named-range handles act through it.</summary>
        public static ExcelIO Current { get; private set; }

        /// <summary>The sheet that the A1 addresses of Map and SubscribeRange refer to: the active one, unless the workbook names its input sheet.</summary>
        public virtual Excel.Worksheet Worksheet => (Excel.Worksheet)ExcelApplicationInstance?.ActiveSheet;

        /// <summary>Runs handler whenever the cell (or block) at address is changed.</summary>
        public void SubscribeRange(string address, Action<Excel.Range> handler)
        {
            AddRangeHandler(Worksheet.Range[address], handler);
        }

        internal void AddRangeHandler(Excel.Range range, Action<Excel.Range> handler)
        {
            _changeHandlers[range] = (sender, target) => handler(target);
        }

        /// <summary>Registers a named mapper, which Mapper(name) hands out.</summary>
        public void AddMapper(string name, MelroVel.Mapper mapper)
        {
            mapper.Io = this;
            _namedMappers[name] = mapper;
        }

        public MelroVel.Mapper Mapper(string name)
        {
            return _namedMappers.TryGetValue(name, out var mapper) ? mapper : null;
        }

        /// <summary>
        /// Binds each entry's cell to its property on target: the property takes the cell's value now and again
        /// whenever the cell changes. Protected properties are bound too.
        /// </summary>
        public void Map(object target, MelroVel.Mapper mapper)
        {
            mapper.Io = this;
            foreach (var entry in mapper)
            {
                var cell = Worksheet.Range[entry.Cell];
                entry.ActiveCell = cell;
                if (entry.Property == null)
                    continue;
                var property = target.GetType().GetProperty(entry.Property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw new ArgumentException($"{target.GetType().Name} has no property {entry.Property}", nameof(mapper));
                void Download(Excel.Range changed) => property.SetValue(target, entry.ToPropertyValue(changed.Value2, property.PropertyType));
                Download(cell);
                AddRangeHandler(cell, Download);
            }
        }

        /// <summary>Converts a cell value to type: blanks to null, text to enums and booleans, numbers by culture-free rules.</summary>
        internal static object ConvertTo(object value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is string text && text.Trim() == "")
                return underlying == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (underlying.IsInstanceOfType(value))
                return value;
            if (underlying.IsEnum)
                return value is string name ? Enum.Parse(underlying, name.Replace(" ", ""), true) : Enum.ToObject(underlying, Convert.ToInt32(value));
            if (underlying == typeof(bool) && value is string word)
                return Parsers.ParseBool(word);
            return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
