/*
 * Produces the LCC report in its lined form. Create runs the base setup, then CreateExcelObjects
 * with the LCC sheet name, and last passes c7 and the stored results to ResultWriters.LinedModels,
 * so writing follows sheet creation.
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
    public class LccReportLined : ReportBase
    {
        private ISTF101Inputs _inputs;
        private ISTF101Results _results;
        private log4net.ILog Log => LogHelper.GetLogger();
        
        public override void Create(bool replace = false)
        {

            base.Create(replace);

            CreateExcelObjects(LCCREPORT.SHNAME);
            ResultWriters.LinedModels(c7, _results);
        }
    }
}
