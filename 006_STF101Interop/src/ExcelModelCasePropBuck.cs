/*
 * Builds the propagation buckling case by assigning all five ranges to its own cells. The
 * condition, safety class and three flags are then mapped on read by the base class, and
 * assignments to them are ignored.
 */
using System.Runtime.InteropServices;
using MelroVel;

namespace STF101.Interop {
    [ComVisible(false)]
    public class ExcelModelCasePropBuck : ExcelModelCase {
        public ExcelModelCasePropBuck(ExcelIO io) : base(io)
        {
            ConditionRange = Interop.Constants.MAINSHEET.PROPBUCKLINGLOADCONDITION;
            SafetyClassRange = Interop.Constants.MAINSHEET.PROPBUCKLINGSAFETYCLASS;
            CorrodedRange = Interop.Constants.MAINSHEET.PROPBUCKLINGINCLUDECORROSIONALLOWANCE;
            ErodedRange = Interop.Constants.MAINSHEET.PROPBUCKLINGINCLUDEEROSIONALLOWANCE;
            DeratedRange = Interop.Constants.MAINSHEET.PROPBUCKLINGINCLUDEDERATING;
        }
    }
}
