using System;
using System.Collections.Generic;

namespace STF101.Interop
{
    public partial class ExcelAdapter
    {
        /// <summary>The inputs are bound and watched on the main sheet, whichever sheet shows when the workbook connects.</summary>
        public override Microsoft.Office.Interop.Excel.Worksheet Worksheet => Workbook.Sheets[STF101.Constants.SHEET_MAIN];

        /// <summary>
        /// Marks each input range of a check whose validation failed with a comment, and clears the comment of the
        /// others. The ranges come as input names and are marked on the main sheet cell that holds the input.
        /// </summary>
        private void DropErrorRanges(IEnumerable<string> ranges, Func<string, bool> failed)
        {
            foreach (var range in ranges)
            {
                string name = STF101.Constants.InputRangeName(range) ?? range;
                if (failed(range))
                    WriteModelSpecificValidationFailure(name, "input");
                else
                    ClearModelSpecificValidationFailure(name);
            }
        }

        private void WriteLicenceFileInvalid()
            => ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_LICENCE_STATUS, "Licence invalid");

        private void WriteLicenceExpired()
            => ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_LICENCE_STATUS, "Licence expired");
    }
}
