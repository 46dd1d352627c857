/*
 * Builds the burst case for the test condition. Only the three include flags come from
 * test-specific sheet ranges; the pipeline condition and the safety class are both fixed
 * constants.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelroVel;
using STF101.Models;

namespace STF101.Interop {
    using PipelineConditions = PipelineCondition;
    using SafetyClasses = SafetyClass;

    [ComVisible(false)]
    public class ExcelModelCaseBurstTest : ExcelModelCase {
        public ExcelModelCaseBurstTest(ExcelIO io) : base(io)
        {
            CorrodedRange = Interop.Constants.MAINSHEET.BURSTINCLUDECORROSIONALLOWANCETEST;
            ErodedRange = Interop.Constants.MAINSHEET.BURSTINCLUDEEROSIONALLOWANCETEST;
            DeratedRange = Interop.Constants.MAINSHEET.BURSTINCLUDEDERATINGTEST;
        }
        /// <summary>
        /// Both getters return constants, so ConditionRange and SafetyClassRange are left unset and
        /// are never read for this case. The setters ignore any assignment.
        /// </summary>
        public override PipelineCondition? PipelineCondition { [MethodImpl(MethodImplOptions.NoInlining)] get => PipelineConditions.Test; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public override SafetyClass? SafetyClass { [MethodImpl(MethodImplOptions.NoInlining)] get => SafetyClasses.BurstHoldTest; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
    }
}
