using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelBridge
{
    /// <summary>Turns a raw cell value (Value2) into the value a reader wants.</summary>
    public delegate object Parser(object value);

    public delegate T GenericParser<T>(object value);

    /// <summary>Turns a value into what is written out (for a named write, the text naming the target).</summary>
    public delegate object Mapper(object value);

    public delegate void RangeChangeHandler(ExcelIO sender, Excel.Range target);

    public delegate void ExcelEventHandler();

    public delegate void BeforeCloseEventHandler(ref bool cancel);
}
