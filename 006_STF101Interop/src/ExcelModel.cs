/*
 * Extends the core model with workbook state: slots for each check's last report, excluded from
 * JSON serialisation, and the workbook connection through which results are written.
 * WriteOutputsToCells copies every check's result into main-sheet named ranges. It skips checks
 * that have neither succeeded nor failed, and adds burst test pressures and arrestor values only
 * after successful checks.
 */
using log4net;
using STF101.Models;
using Newtonsoft.Json;
using STF101.Interop.Reports.Standard;
using System.Runtime.CompilerServices;

namespace STF101.Interop
{
    public class ExcelModel : Model
    {
        [JsonIgnore]
        public ReportBase BurstReport { get; set; } = null;

        /// <summary>
        /// Shared by collapse and propagating buckling; after both run it holds the propagating
        /// buckling report.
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
            // The cast assumes Results is ResultData. All five checks are written on every call,
            // so running one check also rewrites the cells of any other check that has a result.
            var results = (ResultData)Results;
            Write(results.Burst, STF101.Constants.ResultNamedRanges.BurstAccuracyLevel, STF101.Constants.ResultNamedRanges.BurstFactor,
                STF101.Constants.ResultNamedRanges.BurstOptNum, STF101.Constants.ResultNamedRanges.BurstAcceptanceFlag);
            Write(results.Collapse, STF101.Constants.ResultNamedRanges.CollapseAccuracyLevel, STF101.Constants.ResultNamedRanges.CollapseFactor,
                STF101.Constants.ResultNamedRanges.CollapseOptNum, STF101.Constants.ResultNamedRanges.CollapseAcceptanceFlag);
            Write(results.PropagatingBuckling, STF101.Constants.ResultNamedRanges.PropAccuracyLevel, STF101.Constants.ResultNamedRanges.PropFactor,
                STF101.Constants.ResultNamedRanges.PropOptNum, STF101.Constants.ResultNamedRanges.PropAcceptanceFlag);
            Write(results.LoadEffect, STF101.Constants.ResultNamedRanges.LoadMomentAccuracyLevel, STF101.Constants.ResultNamedRanges.LoadMomentFactor,
                STF101.Constants.ResultNamedRanges.LoadMomentOptNum, STF101.Constants.ResultNamedRanges.LoadMomentAcceptanceFlag);
            Write(results.DC, STF101.Constants.ResultNamedRanges.DCLmutAccuracyLevel, STF101.Constants.ResultNamedRanges.DCLmutFactor,
                STF101.Constants.ResultNamedRanges.DCLmutOptNum, STF101.Constants.ResultNamedRanges.DCLmutAcceptanceFlag);
            // The extra values are written only on success. After an error these cells keep
            // whatever the adapter's clear step left.
            if (results.Burst.Success)
            {
                XlIo.GetNamedRange(STF101.Constants.ExtraResultNamedRanges.BurstPressureMinTest).Value2 = results.Burst.MinimumSystemTestPressure;
                XlIo.GetNamedRange(STF101.Constants.ExtraResultNamedRanges.BurstPressureMinMillTest).Value2 = results.Burst.MinimumMillTestPressure;
            }
            if (results.PropagatingBuckling.Success)
            {
                XlIo.GetNamedRange(STF101.Constants.ExtraResultNamedRanges.ArrestorUtilisation).Value2 = results.PropagatingBuckling.ArrestorUtilisation;
                XlIo.GetNamedRange(STF101.Constants.ExtraResultNamedRanges.ArrestorMinimumDepth).Value2 = results.PropagatingBuckling.ArrestorMinimumDepth;
            }
        }

        /// <summary>
        /// Writes nothing for a result that is neither Success nor Error, so a reset check keeps
        /// its cleared cells. Otherwise the status cell shows the error message or "Calculated".
        /// Utilisation, minimum required wall thickness and acceptance are written even when there
        /// is an error.
        /// </summary>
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
