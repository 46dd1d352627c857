/*
 * Builds the burst case for the operation condition. Its constructor points the safety class and
 * the three include flags at operation-specific sheet ranges, while the pipeline condition is a
 * fixed value rather than one read from a range.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelroVel;
using STF101.Models;

namespace STF101.Interop {
    using PipelineConditions = PipelineCondition;

    [ComVisible(false)]
    public class ExcelModelCaseBurstOperation : ExcelModelCase {
        public ExcelModelCaseBurstOperation(ExcelIO io) : base(io)
        {
            SafetyClassRange = Interop.Constants.MAINSHEET.BURSTSAFETYCLASSOPERATION;
            CorrodedRange = Interop.Constants.MAINSHEET.BURSTINCLUDECORROSIONALLOWANCEOPERATION;
            ErodedRange = Interop.Constants.MAINSHEET.BURSTINCLUDEEROSIONALLOWANCEOPERATION;
            DeratedRange = Interop.Constants.MAINSHEET.BURSTINCLUDEDERATINGOPERATION;
        }
        /// <summary>
        /// The range lookup is replaced by a constant here, which is why this constructor never
        /// sets ConditionRange. Assignments are discarded, as in the base class.
        /// </summary>
        public override PipelineCondition? PipelineCondition { [MethodImpl(MethodImplOptions.NoInlining)] get => PipelineConditions.Operation; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
    }
}
