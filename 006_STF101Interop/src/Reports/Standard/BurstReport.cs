/*
 * Fills the burst report sheet from an ExcelModel: the pipe inputs, the operation and system test
 * case inputs, and the standard results. Create first looks up the report's objects by sheet name,
 * then writes each group through ResultWriters. Parsers turns the enum options into text before
 * they are written.
 */
using log4net;
using STF101.Interop.CaseSheets;
using STF101.Interop.Constants;
using System.Runtime.CompilerServices;

namespace STF101.Interop.Reports.Standard
{
    public class BurstReport : ReportBase
    {
        private ILog Log { get; } = LogProvider.GetLogger(typeof(BurstReport));

        public BurstReport(ExcelModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Fills the burst report sheet: the pipe, the operation and system test cases, and the results.
        /// </summary>
        public override void Create(bool replace = false)
        {
            CreateExcelObjects(BURSTREPORT.SHNAME);
            // If c7 is still null after CreateExcelObjects, the method returns without writing
            // anything.
            if (c7 == null)
                return;
            var sheet = c7.Worksheet;
            var inputs = Model.Inputs;
            ResultWriters.Write(sheet, BURSTREPORT.DIAMETERNAME, inputs.SteelDiameterInputOption?.ToString());
            ResultWriters.Write(sheet, BURSTREPORT.STEELDIAMETERINPUTOPTION, inputs.SteelDiameterInputOption?.ToString());
            ResultWriters.Write(sheet, BURSTREPORT.STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION,
                Parsers.MapSteelWallThicknessFabricationToleranceInputOption((int?)inputs.SteelWallThicknessFabricationToleranceInputOption));
            ResultWriters.Write(sheet, BURSTREPORT.COMMONINPUTS, inputs.SteelDiameter, inputs.SteelWallThicknessNominal,
                inputs.SteelWallThicknessFabricationTolerance, inputs.SteelWallThicknessCorrosionAllowance, inputs.SMYS, inputs.SMTS,
                inputs.WaterDepth, inputs.WaterDensityExternal);
            // The null-conditional reads write nulls for a missing operation case or pressure load
            // instead of throwing.
            ResultWriters.Write(sheet, BURSTREPORT.OPERATIONALINPUTS, Parsers.MapSafetyClass((int?)Model.BurstOperationCase?.SafetyClass),
                Model.OperationPressure?.PressureInternal, Model.OperationPressure?.ReferenceDepth, Model.OperationPressure?.MassDensityInternal,
                inputs.IncidentalToDesignPressureRatio);
            ResultWriters.Write(sheet, BURSTREPORT.TESTINPUTS, Model.TestPressure?.PressureInternal, Model.TestPressure?.ReferenceDepth,
                Model.TestPressure?.MassDensityInternal);
            // The standard results block is written last, from the model's current Results.
            ResultWriters.StandardModels(c7, Model.Results);
        }
    }
}
