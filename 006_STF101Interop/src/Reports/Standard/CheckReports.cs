/*
 * Fills the collapse and propagating buckling sheet, the load-controlled and the
 * displacement-controlled report sheets from the model. Each Create calls CreateExcelObjects with
 * its sheet name and writes nothing when c7 is still null afterwards. Otherwise it writes input
 * values into named blocks of that sheet through ResultWriters.Write and finishes with
 * ResultWriters.StandardModels on the model's results. CollapseReport and
 * PropagatingBucklingReport both target CPBREPORT.SHNAME and share WriteCommonInputs, so both
 * write the same common block.
 */
using STF101.Interop.CaseSheets;
using STF101.Interop.Constants;
using STF101.Models;

namespace STF101.Interop.Reports.Standard
{
    /// <summary>The collapse part of the collapse and propagating buckling report sheet.</summary>
    public class CollapseReport : ReportBase
    {
        public CollapseReport(ExcelModel model)
            : base(model)
        {
        }

        public override void Create(bool replace = false)
        {
            CreateExcelObjects(CPBREPORT.SHNAME);
            if (c7 == null)
                return;
            WriteCommonInputs(c7.Worksheet, Model);
            // A missing case turns into null through ?. rather than throwing: with no CollapseCase
            // the safety class cast gives a null int? and the pipeline condition's ToString is
            // skipped.
            ResultWriters.Write(c7.Worksheet, CPBREPORT.COLLAPSEINPUTS, Parsers.MapSafetyClass((int?)Model.CollapseCase?.SafetyClass),
                Model.CollapseCase?.PipelineCondition?.ToString(), Model.Inputs.OutOfRoundness, Model.Inputs.Emodulus, Model.Inputs.PoissonsRatio);
            ResultWriters.StandardModels(c7, Model.Results);
        }

        /// <summary>
        /// Takes the sheet and the model as arguments instead of using the instance, so
        /// PropagatingBucklingReport can call it to write the same common block on the shared
        /// sheet.
        /// </summary>
        internal static void WriteCommonInputs(Microsoft.Office.Interop.Excel.Worksheet sheet, Model model)
        {
            var inputs = model.Inputs;
            // The diameter name cell and the input option cell both get the text of
            // SteelDiameterInputOption, and both get null when the option is unset; the
            // load-controlled and displacement-controlled reports do the same.
            ResultWriters.Write(sheet, CPBREPORT.DIAMETERNAME, inputs.SteelDiameterInputOption?.ToString());
            ResultWriters.Write(sheet, CPBREPORT.STEELDIAMETERINPUTOPTION, inputs.SteelDiameterInputOption?.ToString());
            // The option enum is cast to int? so the mapper gets its number, or null when the
            // option is unset.
            ResultWriters.Write(sheet, CPBREPORT.STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION,
                Parsers.MapSteelWallThicknessFabricationToleranceInputOption((int?)inputs.SteelWallThicknessFabricationToleranceInputOption));
            ResultWriters.Write(sheet, CPBREPORT.COMMONINPUTS, inputs.SteelDiameter, inputs.SteelWallThicknessNominal,
                inputs.SteelWallThicknessFabricationTolerance, inputs.SteelWallThicknessCorrosionAllowance, inputs.SMYS,
                inputs.FabricationFactor, inputs.WaterDepth, inputs.WaterDensityExternal);
        }
    }

    /// <summary>The propagating buckling and buckle arrestor part of the collapse and propagating buckling report sheet.</summary>
    public class PropagatingBucklingReport : ReportBase
    {
        public PropagatingBucklingReport(ExcelModel model)
            : base(model)
        {
        }

        public override void Create(bool replace = false)
        {
            CreateExcelObjects(CPBREPORT.SHNAME);
            if (c7 == null)
                return;
            var inputs = Model.Inputs;
            CollapseReport.WriteCommonInputs(c7.Worksheet, Model);
            ResultWriters.Write(c7.Worksheet, CPBREPORT.PROPBUCKLINGINPUTS, Parsers.MapSafetyClass((int?)Model.PropagatingBucklingCase?.SafetyClass),
                Model.PropagatingBucklingCase?.PipelineCondition?.ToString());
            // ArrestorEnabled goes out as on/off text through MapBoolToOnOff; the arrestor
            // dimensions and fyArrestor are written as stored.
            ResultWriters.Write(c7.Worksheet, CPBREPORT.ARRESTORINPUTS, Parsers.MapBoolToOnOff(inputs.ArrestorEnabled), inputs.NominalDiameterArrestor,
                inputs.NominalThicknessArrestor, inputs.NominalLengthArrestor, inputs.fyArrestor);
            ResultWriters.StandardModels(c7, Model.Results);
        }
    }

    /// <summary>The load-controlled combined loading report sheet.</summary>
    public class LccReport : ReportBase
    {
        public LccReport(ExcelModel model)
            : base(model)
        {
        }

        public override void Create(bool replace = false)
        {
            CreateExcelObjects(LCCREPORT.SHNAME);
            if (c7 == null)
                return;
            var inputs = Model.Inputs;
            ResultWriters.Write(c7.Worksheet, LCCREPORT.DIAMETERNAME, inputs.SteelDiameterInputOption?.ToString());
            ResultWriters.Write(c7.Worksheet, LCCREPORT.STEELDIAMETERINPUTOPTION, inputs.SteelDiameterInputOption?.ToString());
            // Moments and forces may be absent on the model, and ?. then gives null for their
            // values rather than throwing; the force option is turned into text by MapForceType.
            ResultWriters.Write(c7.Worksheet, LCCREPORT.COMMONINPUTS, inputs.SteelDiameter, inputs.SteelWallThicknessNominal, inputs.SMYS, inputs.SMTS,
                Parsers.MapSafetyClass((int?)Model.LccCase?.SafetyClass), Model.Moments?.Functional, Model.Moments?.Environmental,
                Parsers.MapForceType(Model.Forces?.InputOption), Model.Forces?.Functional, Model.Forces?.Environmental, Model.Moments?.LoadEffectFactor);
            ResultWriters.StandardModels(c7, Model.Results);
        }
    }

    /// <summary>The displacement-controlled combined loading report sheet.</summary>
    public class DccReport : ReportBase
    {
        public DccReport(ExcelModel model)
            : base(model)
        {
        }

        public override void Create(bool replace = false)
        {
            CreateExcelObjects(DCCREPORT.SHNAME);
            if (c7 == null)
                return;
            var inputs = Model.Inputs;
            ResultWriters.Write(c7.Worksheet, DCCREPORT.DIAMETERNAME, inputs.SteelDiameterInputOption?.ToString());
            ResultWriters.Write(c7.Worksheet, DCCREPORT.STEELDIAMETERINPUTOPTION, inputs.SteelDiameterInputOption?.ToString());
            // Strains may be absent as in the load-controlled report, giving null values; the
            // Lüders plateau flag becomes yes/no text through MapBoolToYesNo.
            ResultWriters.Write(c7.Worksheet, DCCREPORT.COMMONINPUTS, inputs.SteelDiameter, inputs.SteelWallThicknessNominal, inputs.SMYS, inputs.SMTS,
                Parsers.MapSafetyClass((int?)Model.DccCase?.SafetyClass), Model.Strains?.Functional, Model.Strains?.Environmental,
                inputs.GirthWeldFactor, inputs.MaxYieldToTensileRatio, Parsers.MapBoolToYesNo(inputs.MaterialHasLuderPlateau));
            ResultWriters.StandardModels(c7, Model.Results);
        }
    }
}
