using System.Reflection;
using ExcelBridge;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelroVel
{
    /// <summary>A worksheet range seen as a source of change notifications for handler methods.</summary>
    public class Range
    {
        private readonly Excel.Range _range;

        private Range(Excel.Range range)
        {
            _range = range;
        }

        public static explicit operator Range(Excel.Range range) => new Range(range);

        public object RegisterOnChange(MethodInfo handler, object target) => _range.RegisterOnChange(handler, target);

        public void OnChangeToCustom(MethodInfo handler, object target) => _range.OnChangeToCustom(handler, target);
    }

    public static class RangeExtensions
    {
        /// <summary>Calls handler on target with the changed range whenever the range changes; returns the range watched.</summary>
        public static object RegisterOnChange(this Excel.Range range, MethodInfo handler, object target)
        {
            ExcelIO.Current.AddRangeHandler(range, changed => handler.Invoke(target, new object[] { changed }));
            return range;
        }

        /// <summary>Calls handler on target when a custom value is entered in the range, i.e. on any change of it.</summary>
        public static void OnChangeToCustom(this Excel.Range range, MethodInfo handler, object target)
        {
            RegisterOnChange(range, handler, target);
        }
    }
}
