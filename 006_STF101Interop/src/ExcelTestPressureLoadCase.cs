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
  /// Test pressure load case; binds the main sheet's ranges of that case.
  /// </summary>
  [ComVisible(false)]
  public class ExcelTestPressureLoadCase : ExcelPressureLoadCase
  {
    public ExcelTestPressureLoadCase(ExcelIO io)
      : base(io, Interop.Constants.MAINSHEET.PRESSUREINTERNALTEST, Interop.Constants.MAINSHEET.REFERENCEDEPTHTEST, Interop.Constants.MAINSHEET.MASSDENSITYINTERNALTEST)
    {
    }
  }
}
