/*
 * Holds the internal pressure, reference depth and internal mass density of one pressure load case
 * and binds them to worksheet ranges whose addresses each subclass passes in. The constructor
 * stores the three addresses, builds a table mapping each address to its property plus an
 * address-only entry at TOP + 3, and hands that table with this instance to ExcelIO.Map.
 */
using STF101.Models;
using System;
using static System.Convert;
using static System.Math;
using MelroVel;
using static STF101.Constants;
using System.Runtime.InteropServices;

namespace STF101.Interop
{
  /// <summary>
  /// Base for pressure load cases; each subclass binds its own pressure, reference depth and density ranges.
  /// </summary>
  [ComVisible(false)]
  public abstract class ExcelPressureLoadCase : PressureLoadCase
  {
    /// <summary>
    /// These hold addresses, not values; the constructor sets them once, and callers read them
    /// through the properties below.
    /// </summary>
    private string _pressureRange;
    private string _heightRange;
    private string _massDensityRange;

    /// <summary>
    /// The range that holds the case's pressure; each subclass sets its own.
    /// </summary>
    public string PressureRange
    {
      get
      {
        return _pressureRange;
      }
      protected set
      {
        _pressureRange = value;
      }
    }

    public string HeightRange
    {
      get
      {
        return _heightRange;
      }
      protected set
      {
        _heightRange = value;
      }
    }

    public string MassDensityRange
    {
      get
      {
        return _massDensityRange;
      }
      protected set
      {
        _massDensityRange = value;
      }
    }

    protected ExcelPressureLoadCase(ExcelIO io, string pressureRange, string heightRange, string massDensityRange)
    {
      // The three addresses are assigned before the table is built, because its entries read them
      // through the properties.
      _io = io;
      PressureRange = pressureRange;
      HeightRange = heightRange;
      MassDensityRange = massDensityRange;

      var mapper = new Mapper
      {
        {Cell(TOP + 3)},

        {PressureRange, "PressureInternal", XlValue, FromXlValue },

        {HeightRange, "ReferenceDepth" },
        {MassDensityRange, "MassDensityInternal" },
      };

      io.Map(this, mapper);
    }

    public override double? PressureInternal { get; set; }

    public override double? ReferenceDepth { get; set; }

    public override double? MassDensityInternal { get; set; }
  }
}
