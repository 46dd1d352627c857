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
  /// Test pressure load case; uses the base pressure cell layout unchanged.
  /// </summary>
  [ComVisible(false)]
  public class ExcelTestPressureLoadCase : ExcelPressureLoadCase
  {
  }
}
