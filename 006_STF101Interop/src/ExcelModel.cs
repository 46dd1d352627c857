using log4net;
using STF101.Models;
using Newtonsoft.Json;
using STF101.Interop.Reports.Standard;
using System.Runtime.CompilerServices;

namespace STF101.Interop
{
    /// <summary>
    /// Holds the last generated report for each check; the reports are kept out of JSON
    /// serialization.
    /// </summary>
    public class ExcelModel : Model
    {
        [JsonIgnore]
        public ReportBase BurstReport { get; set; } = null;

        /// <summary>
        /// Shared by the collapse and propagating buckling reports; the last one generated wins.
        /// </summary>
        [JsonIgnore]
        public ReportBase CpbReport { get; set; } = null;

        [JsonIgnore]
        public ReportBase LccReport { get; set; } = null;

        [JsonIgnore]
        public ReportBase DccReport { get; set; } = null;

        /// <summary>
        /// The workbook connection the model's inputs, cases and loads are bound through.
        /// </summary>
        [JsonIgnore]
        public ExcelIO XlIo { get; set; }

        /// <summary>
        /// Writes each check that has run to the main sheet: utilisation, minimum wall thickness,
        /// acceptance and status, and the burst test pressures and buckle arrestor results.
        /// </summary>
        public void WriteOutputsToCells()
        {
            var results = (ResultData)Results;
            Write(results.Burst, Interop.Constants.MAINSHEET.STATUSBURSTCALCULATIONS, STF101.Constants.ResultNamedRanges.BurstFactor,
                STF101.Constants.ResultNamedRanges.BurstOptNum, STF101.Constants.ResultNamedRanges.BurstAcceptanceFlag);
            Write(results.Collapse, Interop.Constants.MAINSHEET.STATUSCOLLAPSECALCULATIONS, STF101.Constants.ResultNamedRanges.CollapseFactor,
                STF101.Constants.ResultNamedRanges.CollapseOptNum, STF101.Constants.ResultNamedRanges.CollapseAcceptanceFlag);
            Write(results.PropagatingBuckling, Interop.Constants.MAINSHEET.STATUSPROPBUCKLINGCALCULATIONS, STF101.Constants.ResultNamedRanges.PropFactor,
                STF101.Constants.ResultNamedRanges.PropOptNum, STF101.Constants.ResultNamedRanges.PropAcceptanceFlag);
            Write(results.LoadEffect, Interop.Constants.MAINSHEET.STATUSLCCCALCULATIONS, STF101.Constants.ResultNamedRanges.LoadMomentFactor,
                STF101.Constants.ResultNamedRanges.LoadMomentOptNum, STF101.Constants.ResultNamedRanges.LoadMomentAcceptanceFlag);
            Write(results.DC, Interop.Constants.MAINSHEET.STATUSDCCCALCULATIONS, STF101.Constants.ResultNamedRanges.DCLmutFactor,
                STF101.Constants.ResultNamedRanges.DCLmutOptNum, STF101.Constants.ResultNamedRanges.DCLmutAcceptanceFlag);
            if (results.Burst.Success)
            {
                XlIo.GetNamedRange(Interop.Constants.MAINSHEET.BURSTPRESSURESYSTEMTESTMINIMUM).Value2 = results.Burst.MinimumSystemTestPressure;
                XlIo.GetNamedRange(Interop.Constants.MAINSHEET.BURSTPRESSUREMILLTESTMINIMUM).Value2 = results.Burst.MinimumMillTestPressure;
            }
            if (results.PropagatingBuckling.Success)
            {
                XlIo.GetNamedRange(Interop.Constants.MAINSHEET.ARRESTORUTILISATION).Value2 = results.PropagatingBuckling.ArrestorUtilisation;
                XlIo.GetNamedRange(Interop.Constants.MAINSHEET.ARRESTORMINDEPTHREQ).Value2 = results.PropagatingBuckling.ArrestorMinimumDepth;
            }
        }

        private void Write(CheckResult result, string status, string factor, string thickness, string accepted)
        {
            if (!result.Success && !result.Error)
                return;
            XlIo.GetNamedRange(status).Value2 = result.Error ? result.Message : "Calculated";
            XlIo.GetNamedRange(factor).Value2 = result.Utilisation;
            XlIo.GetNamedRange(thickness).Value2 = result.WallThicknessMinimumRequired;
            XlIo.GetNamedRange(accepted).Value2 = result.Accepted;
        }
    }
}
