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
  /// Base for pressure load cases; each subclass reads the same cell layout relative to TOP.
  /// </summary>
  [ComVisible(false)]
  public abstract class ExcelPressureLoadCase : PressureLoadCase
  {
    private string _pressureRange;
    private string _heightRange;
    private string _massDensityRange;

    /// <summary>
    /// Currently always returns null; the setter discards its value.
    /// </summary>
    public string PressureRange
    {
      get
      {
        return null;
      }
      protected set
      {
      }
    }

    public string HeightRange
    {
      get
      {
        return null;
      }
      protected set
      {
      }
    }

    public string MassDensityRange
    {
      get
      {
        return null;
      }
      protected set
      {
      }
    }

    protected ExcelPressureLoadCase(ExcelIO io)
    {
      _io = io;

      // The TOP+3 entry has no property name, so it only binds the cell.
      var mapper = new Mapper
      {
        {Cell(TOP + 3)},

        {Cell(TOP + 5), "PressureInternal", XlValue, FromXlValue },

        {Cell(TOP + 6), "ReferenceDepth" },
        {Cell(TOP + 7), "MassDensityInternal" },
      };

      io.Map(this, mapper);
    }

    public override double? PressureInternal { get; set; }

    public override double? ReferenceDepth { get; set; }

    public override double? MassDensityInternal { get; set; }
  }
}
