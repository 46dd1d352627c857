/*
 * Produces the burst report in its lined form: Create first runs the base report setup, then
 * CreateExcelObjects with the burst sheet name, and only after both passes c7 and the stored
 * results to ResultWriters.LinedModels.
 */
using Microsoft.Office.Interop.Excel;

using STF101.Interop.CaseSheets;
using STF101.Interop.Constants;
using STF101.Interop.Loggers;
using STF101.Interop.Reports.Standard;
using STF101.Models;
using STF101.Models.Interfaces.InputInterfaces;
using STF101.Models.Interfaces.ResultInterfaces;


namespace STF101.Interop.Reports.Lined
{
    public class BurstReportLined : ReportBase
    {
        private ISTF101Inputs _inputs;
        private ISTF101Results _results;
        private log4net.ILog Log => LogHelper.GetLogger();

        public override void Create(bool replace = false)
        {
            base.Create(replace);

            //Get excel objects/worksheets
            CreateExcelObjects(BURSTREPORT.SHNAME);

            //Write results
            ResultWriters.LinedModels(c7, _results);
        }
    }
}
