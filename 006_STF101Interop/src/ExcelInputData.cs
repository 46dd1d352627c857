/*
 * Binds the pipe input model to a column of worksheet cells, TOP + 6 to TOP + 52, and hooks change
 * handlers to some of those cells. The private constructor stores the ExcelIO, passes a
 * cell-to-property table to Map and only then registers handlers. It reaches cells two ways:
 * arrestor cells come from the table's entries, the rest straight from the worksheet. Handlers are
 * found by method name through reflection, so every bound property name and handler name is a
 * string the compiler does not check. Instances come only from Get.
 */
using Microsoft.Office.Interop.Excel;
using MelroVel;
using System;
using static System.Convert;
using static System.Math;
using STF101.Models;
using System.Runtime.InteropServices;
using static STF101.Constants;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace STF101.Interop
{
  /// <summary>
  /// Hidden from COM, so COM clients see none of its members even though they are public.
  /// </summary>
  [ComVisible(false)]
  public class ExcelInputData : InputData
  {
    #region Constructors                                                                                                                                                            

    /// <summary>
    /// Private, so Get is the only way to create one; every construction maps all cells and runs
    /// every handler registration again.
    /// </summary>
    private ExcelInputData(ExcelIO io)
    {
      // The registrations below reach the worksheet through this field, cast back to ExcelIO, so
      // it must be set before them.
      _io = io;
      // Each entry pairs a cell address, given as an offset from TOP, with the name of a property
      // on this class, optionally followed by converters: wall thickness and tolerance use the mm
      // pair, several values the XlValue pair, and enums an enumConverter. Offsets 23 and 24 have
      // no entry. Moving a cell means changing its offset here and in any registration below that
      // uses the same offset.
      var mapper = new Mapper
      {
        {Cell(TOP + 6), "SteelDiameter", XlValue, FromXlValue },
        {Cell(TOP + 7), "SteelDiameterInputOption"},

        {Cell(TOP + 13), "SteelWallThicknessNominal", mm, mmToXl },
        {Cell(TOP + 14), "SteelWallThicknessFabricationTolerance", mm, mmToXl },
        {Cell(TOP + 15), "ErosionAllowance", XlValue, FromXlValue },
        {Cell(TOP + 16), "SteelWallThicknessFabricationToleranceInputOption", enumConverter(typeof(ToleranceType))},
        {Cell(TOP + 17), "SteelWallThicknessCorrosionAllowance", XlValue, FromXlValue },
        {Cell(TOP + 18), "OutOfRoundness" },
        {Cell(TOP + 19), "GirthWeldFactor" },

        {Cell(TOP + 20), "_MaterialClass", enumConverter(typeof(MaterialClass))},
        {Cell(TOP + 21), "_SMYS", XlValue, FromXlValue },
        {Cell(TOP + 22), "_SMTS", XlValue, FromXlValue },
        // 23 SMYS(T)
        // 24 SMTS(T)

        {Cell(TOP + 25), "_Temperature" },
        {Cell(TOP + 26), "_YieldStressTemperatureDerating", XlValue, FromXlValue },
        {Cell(TOP + 27), "_TensileStrengthTemperatureDerating", XlValue, FromXlValue },

        {Cell(TOP + 28), "Emodulus",  XlValue, FromXlValue },
        {Cell(TOP + 29), "PoissonsRatio", XlValue, FromXlValue },
        {Cell(TOP + 30), "_MaxYieldToTensileRatio" },
        {Cell(TOP + 31), "ManuProcess", enumConverter(typeof(ManufacturingProcess))},
        {Cell(TOP + 32), "FabricationFactor" },
        {Cell(TOP + 33), "MaterialHasLuderPlateau" },
        {Cell(TOP + 34), "SupplementaryRequirementU" },

        {Cell(TOP + 35), "LinerWallThicknessNominal" },
        {Cell(TOP + 36), "LinerEnabled" },
        {Cell(TOP + 37), "LinerType", enumConverter(typeof(LinerType))},
        {Cell(TOP + 38), "_LinerMaterialClass", enumConverter(typeof(MaterialClass))},
        {Cell(TOP + 39), "_LinerSMYS", XlValue, FromXlValue },
        {Cell(TOP + 40), "_LinerSMTS", XlValue, FromXlValue },
        {Cell(TOP + 41), "_LinerYieldStressTemperatureDerating", XlValue, FromXlValue },
        {Cell(TOP + 42), "_LinerTensileStrengthTemperatureDerating", XlValue, FromXlValue },

        {Cell(TOP + 43), "IncidentalToDesignPressureRatio", XlValue, FromXlValue },
        {Cell(TOP + 44), "WaterDepth" },
        {Cell(TOP + 45), "WaterDensityExternal" },
        {Cell(TOP + 46), "MinElevation" },
        {Cell(TOP + 47), "MaxElevation" },

        {Cell(TOP + 48), "NominalDiameterArrestor" },
        {Cell(TOP + 49), "NominalLengthArrestor",  XlValue, FromXlValue },
        {Cell(TOP + 50), "NominalThicknessArrestor",  XlValue, FromXlValue },
        {Cell(TOP + 51), "fyArrestor",  XlValue, FromXlValue },
        {Cell(TOP + 52), "ArrestorEnabled" },
      };

      // Mapping happens before any handler is attached, and the arrestor registrations below read
      // their cells back out of this mapper by address.
      io.Map(this, mapper);

      // ARRESTOR DIAMETER CHAGNGED
      var arrestorDiameterChange = typeof(ExcelInputData).GetMethod("OnArrestorDiameterChange");

      // The arrestor diameter, length and thickness cells, TOP + 48 to TOP + 50, all feed this one
      // handler, so changing any of the three runs OnArrestorDiameterChange.
      var arrestorDiameterA = (Range)mapper[Cell(TOP + 48)].ActiveCell;
      var monitor32 = arrestorDiameterA.RegisterOnChange(arrestorDiameterChange, this);

      var arrestorDiameterB = (Range)mapper[Cell(TOP + 49)].ActiveCell;
      var monitor33 = arrestorDiameterB.RegisterOnChange(arrestorDiameterChange, this);

      var arrestorDiameterC = (Range)mapper[Cell(TOP + 50)].ActiveCell;
      var monitor34 = arrestorDiameterC.RegisterOnChange(arrestorDiameterChange, this);


      // MATERIAL CLASS CHANGED
      var materialClassToCustom = typeof(ExcelInputData).GetMethod("OnMaterialClassToCustom");
      // The material class cell TOP + 20 gets both a switch-to-custom handler and a change
      // handler; SMYS, SMTS and temperature at TOP + 21, 22 and 25 get only the change handler.
      var materialClassChange = typeof(ExcelInputData).GetMethod("OnMaterialClassChange");

      // Cells are taken straight from the worksheet by address and cast to MelroVel.Range to register
      // handlers.
      var cell20 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 20)];
      ((MelroVel.Range)cell20).OnChangeToCustom(materialClassToCustom, this);
      ((MelroVel.Range)cell20).RegisterOnChange(materialClassChange, this);

      var cell21 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 21)];
      ((MelroVel.Range)cell21).RegisterOnChange(materialClassChange, this);

      var cell22 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 22)];
      ((MelroVel.Range)cell22).RegisterOnChange(materialClassChange, this);

      var cell25 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 25)];
      ((MelroVel.Range)cell25).RegisterOnChange(materialClassChange, this);


      // LINER MATERIAL CLASS CHANGED
      var linerMaterialClassToCustom = typeof(ExcelInputData).GetMethod("OnLinerMaterialClassToCustom");
      // The liner follows the same pattern: its material class cell TOP + 38 gets both handlers,
      // and liner SMYS and SMTS at TOP + 39 and 40 get only the change handler.
      var linerMaterialClassChange = typeof(ExcelInputData).GetMethod("OnLinerMaterialClassChange");

      var cell37 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 37)];
      ((MelroVel.Range)cell37).RegisterOnChange(materialClassChange, this);

      var cell38 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 38)];
      ((MelroVel.Range)cell38).OnChangeToCustom(linerMaterialClassToCustom, this);
      ((MelroVel.Range)cell38).RegisterOnChange(linerMaterialClassChange, this);

      var cell39 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 39)];
      ((MelroVel.Range)cell39).RegisterOnChange(linerMaterialClassChange, this);

      var cell40 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 40)];
      ((MelroVel.Range)cell40).RegisterOnChange(linerMaterialClassChange, this);


      // TEMPERATURE CHANGED
      var temperatureChange = typeof(ExcelInputData).GetMethod("OnTemperatureChange");
      // OnTemperatureChange is attached as both switch-to-custom and change handler on the tensile
      // derating cell TOP + 27; OnFuFyTempChange is attached the same way on the liner derating
      // cells TOP + 41 and 42.
      var fuFyTempChange = typeof(ExcelInputData).GetMethod("OnFuFyTempChange");

      var cell27 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 27)];
      ((MelroVel.Range)cell27).OnChangeToCustom(temperatureChange, this);
      ((MelroVel.Range)cell27).RegisterOnChange(temperatureChange, this);

      var cell41 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 41)];
      ((MelroVel.Range)cell41).OnChangeToCustom(fuFyTempChange, this);
      ((MelroVel.Range)cell41).RegisterOnChange(fuFyTempChange, this);

      var cell42 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 42)];
      ((MelroVel.Range)cell42).OnChangeToCustom(fuFyTempChange, this);
      ((MelroVel.Range)cell42).RegisterOnChange(fuFyTempChange, this);


      // MANUFACTURING PROCESS CHANGED
      var manufacturingProcessChange = typeof(ExcelInputData).GetMethod("OnManuProcessChange");

      // Manufacturing process and fabrication factor, at TOP + 31 and TOP + 32, each get a single
      // change handler.
      var cell31 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 31)];
      ((MelroVel.Range)cell31).RegisterOnChange(manufacturingProcessChange, this);


      // FABRICATION FACTOR CHANGED
      var fabrFactorChange = typeof(ExcelInputData).GetMethod("OnFabrFactorChange");

      var cell32 = ((ExcelIO)_io).Worksheet.Range[Cell(TOP + 32)];
      ((MelroVel.Range)cell32).RegisterOnChange(fabrFactorChange, this);
    }

    /// <summary>
    /// Each call builds a new instance, so calling it twice for the same workbook maps the cells
    /// twice and registers every handler twice.
    /// </summary>
    public static ExcelInputData Get(ExcelIO io)
    => new ExcelInputData(io);

    #endregion

    /// <summary>
    /// Plain auto-properties overriding the base model; each one is bound through the matching
    /// string in the constructor table, so a rename must be repeated in that string.
    /// </summary>
    public override double? SteelDiameter { get; set; }
    public override DiameterType? SteelDiameterInputOption { get; set; }

    public override double? SteelWallThicknessNominal { get; set; }
    public override double? SteelWallThicknessFabricationTolerance { get; set; }
    public override double? ErosionAllowance { get; set; }
    public override ToleranceType? SteelWallThicknessFabricationToleranceInputOption { get; set; }
    public override double? SteelWallThicknessCorrosionAllowance { get; set; }
    public override double? OutOfRoundness { get; set; }
    public override double? GirthWeldFactor { get; set; }

    /// <summary>
    /// The protected underscored members are bound as well, by name, just like the public ones.
    /// </summary>
    protected override MaterialClass? _MaterialClass { get; set; }
    protected override double? _SMYS { get; set; }
    protected override double? _SMTS { get; set; }

    protected override double? _Temperature { get; set; }
    protected override double? _YieldStressTemperatureDerating { get; set; }
    protected override double? _TensileStrengthTemperatureDerating { get; set; }

    public override double? Emodulus { get; set; }
    public override double? PoissonsRatio { get; set; }
    protected override double? _MaxYieldToTensileRatio { get; set; }
    /// <summary>
    /// Declared here rather than overriding a base member, and bound to TOP + 31 through an enum
    /// converter.
    /// </summary>
    public ManufacturingProcess? ManuProcess { get; set; }
    public override double? FabricationFactor { get; set; }
    public override bool? MaterialHasLuderPlateau { get; set; }
    public override bool? SupplementaryRequirementU { get; set; }

    public override double? LinerWallThicknessNominal { get; set; }
    public override bool? LinerEnabled { get; set; }
    public override LinerType? LinerType { get; set; }

    protected override MaterialClass? _LinerMaterialClass { get; set; }
    protected override double? _LinerSMYS { get; set; }
    protected override double? _LinerSMTS { get; set; }

    protected override double? _LinerYieldStressTemperatureDerating { get; set; }
    protected override double? _LinerTensileStrengthTemperatureDerating { get; set; }
    public override double? IncidentalToDesignPressureRatio { get; set; }

    public override double? WaterDepth { get; set; }
    public override double? WaterDensityExternal { get; set; }

    public override double? MinElevation { get; set; }
    public override double? MaxElevation { get; set; }

    public override double? NominalDiameterArrestor { get; set; }
    public override double? NominalLengthArrestor { get; set; }
    public override double? NominalThicknessArrestor { get; set; }
    public override double? fyArrestor { get; set; }
    public override bool? ArrestorEnabled { get; set; }
    /// <summary>
    /// Has no entry in the constructor table, so no cell is bound to it by this class.
    /// </summary>
    public override DiameterType? ArrestorDiameterInputOption { get; set; }

    #region Utility                                                                                                                                                             

    internal virtual void OnWorkbookConnect()
    { }
    public void Reset()
    {
    }

    #endregion
    #region Event Handling                                                                                                                                                          

    /// <summary>
    /// Handlers are public so reflection by name can find them, and virtual so subclasses can
    /// supply behaviour; target defaults to null, so each can be called without arguments.
    /// </summary>
    public virtual void OnArrestorDiameterChange(Range target = null)
    {
    }

    public virtual void OnMaterialClassToCustom(Range target = null)
    {
    }

    public virtual void OnLinerMaterialClassToCustom(Range target = null)
    {
    }

    public virtual void OnMaterialClassChange(Range target = null)
    {
    }

    public virtual void OnLinerMaterialClassChange(Range target = null)
    {
    }

    public virtual void OnTemperatureChange(Range target = null)
    {
    }

    public virtual void OnFuFyTempChange(Range target = null)
    {
    }

    public virtual void OnManuProcessChange(Range target = null)
    {
    }

    public virtual void OnFabrFactorChange(Range target = null)
    {
    }

    /// <summary>
    /// This handler and the next two are not registered by the constructor above; the other nine
    /// handlers are.
    /// </summary>
    public virtual void OnMomentTypeChange(Range target = null)
    {
    }

    public virtual void OnForceTypeChange(Range target = null)
    {
    }

    public virtual void OnStrainTypeChange(Range target = null)
    {
    }

    #endregion
  }
}
