/*
 * Builds the LCC case. Its constructor fills all five ranges with LCC cell names, and since no
 * getter is overridden, each lookup follows the base class's mapper path.
 */
using System.Runtime.InteropServices;
using MelroVel;

namespace STF101.Interop {
    [ComVisible(false)]
    public class ExcelModelCaseLcc : ExcelModelCase {
        public ExcelModelCaseLcc(ExcelIO io) : base(io)
        {
            ConditionRange = Interop.Constants.MAINSHEET.LCCLOADCONDITION;
            SafetyClassRange = Interop.Constants.MAINSHEET.LCCSAFETYCLASS;
            CorrodedRange = Interop.Constants.MAINSHEET.LCCINCLUDECORROSIONALLOWANCE;
            ErodedRange = Interop.Constants.MAINSHEET.LCCINCLUDEEROSIONALLOWANCE;
            DeratedRange = Interop.Constants.MAINSHEET.LCCINCLUDEDERATING;
        }
    }
}
