/*
 * Builds the collapse case. Its constructor assigns all five sheet ranges, so every value
 * inherited from ExcelModelCase is read through the shared mappers from the collapse cells each
 * time it is requested.
 */
using System.Runtime.InteropServices;
using MelroVel;

namespace STF101.Interop {
    [ComVisible(false)]
    public class ExcelModelCaseCollapse : ExcelModelCase {
        public ExcelModelCaseCollapse(ExcelIO io) : base(io)
        {
            ConditionRange = Interop.Constants.MAINSHEET.COLLAPSELOADCONDITION;
            SafetyClassRange = Interop.Constants.MAINSHEET.COLLAPSESAFETYCLASS;
            CorrodedRange = Interop.Constants.MAINSHEET.COLLAPSEINCLUDECORROSIONALLOWANCE;
            ErodedRange = Interop.Constants.MAINSHEET.COLLAPSEINCLUDEEROSIONALLOWANCE;
            DeratedRange = Interop.Constants.MAINSHEET.COLLAPSEINCLUDEDERATING;
        }
    }
}
