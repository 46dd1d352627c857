using System;
using STF101.Interop;
using STF101.Interop.Constants;

namespace STF101.HostExample
{
    /// <summary>
    /// Plays the workbook's part on the Excel stand-in: builds the workbook, creates the add-in as the workbook's
    /// macros would, hands it the workbook and asks it to calculate everything.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var book = ExampleWorkbook.Create();
            var adapter = new ExcelAdapter();
            adapter.ConnectExcel(ref book);

            adapter.CalculateAll();

            var main = book.Sheets[MAINSHEET.SHNAME];
            Console.WriteLine($"Add-in version:       {main.Range[MAINSHEET.ASSEMBLYVERSION].Value2}");
            Console.WriteLine($"Licence:              {adapter.LicenceStatus}");
            Console.WriteLine($"Licence status cell:  {main.Range[MAINSHEET.LICENCESTATUS].Value2}");
            Console.WriteLine($"Design status:        {adapter.Results.AppResults.DesignStatus ?? "not calculated"}");
            Console.WriteLine($"Load status:          {adapter.Results.AppResults.LoadInteractionStatus ?? "not calculated"}");
            Console.WriteLine($"Burst utilisation:    {main.Range[MAINSHEET.BURSTUTILISATIONFACTOR].Value2 ?? "-"}");
        }
    }
}
