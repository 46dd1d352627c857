using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelBridge
{
    internal static class MelroVelUtility
    {
        /// <summary>Starts Excel and opens the workbook at path.</summary>
        internal static Excel.Workbook OpenWorkbook(string path)
        {
            return new Excel.Application().Workbooks.Open(path);
        }
    }
}
