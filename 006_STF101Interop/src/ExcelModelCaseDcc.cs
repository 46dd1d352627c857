/*
 * Builds the DCC case. It sets all five range strings to the DCC cells, leaving each getter
 * inherited from ExcelModelCase to map those cells every time a value is read.
 */
using System.Runtime.InteropServices;
using MelroVel;

namespace STF101.Interop {
    [ComVisible(false)]
    public class ExcelModelCaseDcc : ExcelModelCase {
        public ExcelModelCaseDcc(ExcelIO io) : base(io)
        {
            ConditionRange = Interop.Constants.MAINSHEET.DCCLOADCONDITION;
            SafetyClassRange = Interop.Constants.MAINSHEET.DCCSAFETYCLASS;
            CorrodedRange = Interop.Constants.MAINSHEET.DCCINCLUDECORROSIONALLOWANCE;
            ErodedRange = Interop.Constants.MAINSHEET.DCCINCLUDEEROSIONALLOWANCE;
            DeratedRange = Interop.Constants.MAINSHEET.DCCINCLUDEDERATING;
        }
    }
}
