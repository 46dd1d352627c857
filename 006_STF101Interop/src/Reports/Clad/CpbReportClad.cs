/*
 * Produces the CPB report in its clad form. Create runs the base setup, then CreateExcelObjects
 * with the CPB sheet name, and last passes c7 and the stored results to ResultWriters.CladModels,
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


namespace STF101.Interop.Reports.Clad
{
    public class CpbReportClad : ReportBase
    {
        private ISTF101Inputs _inputs;
        private ISTF101Results _results;
        private log4net.ILog Log => LogHelper.GetLogger();
        

        public override void Create(bool replace = false)
        {

            base.Create(replace);

            CreateExcelObjects(CPBREPORT.SHNAME);
            ResultWriters.CladModels(c7, _results);
        }
    }
}
