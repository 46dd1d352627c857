using System;
using static System.Convert;
using static System.Math;
using MelroVel;
using STF101.Models;
using STF101.Interop;
using static STF101.Constants;
using System.Runtime.InteropServices;

namespace STF101.Interop
{
  /// <summary>
  /// Minimum pressure load case; binds the main sheet's ranges of that case.
  /// </summary>
  [ComVisible(false)]
  public class ExcelPminPressureLoadCase : ExcelPressureLoadCase
  {
    public ExcelPminPressureLoadCase(ExcelIO io)
      : base(io, Interop.Constants.MAINSHEET.PRESSUREINTERNALMIN, Interop.Constants.MAINSHEET.REFERENCEDEPTHMIN, Interop.Constants.MAINSHEET.MASSDENSITYINTERNALMIN)
    {
    }
  }
}
