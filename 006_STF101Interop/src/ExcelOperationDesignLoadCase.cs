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
  /// Operation design load case; binds the main sheet's ranges of that case.
  /// </summary>
  [ComVisible(false)]
  public class ExcelOperationDesignLoadCase : ExcelPressureLoadCase
  {
    public ExcelOperationDesignLoadCase(ExcelIO io)
      : base(io, Interop.Constants.MAINSHEET.PRESSUREINTERNALOPERATION, Interop.Constants.MAINSHEET.REFERENCEDEPTHOPERATION, Interop.Constants.MAINSHEET.MASSDENSITYINTERNALOPERATION)
    {
    }
  }
}
