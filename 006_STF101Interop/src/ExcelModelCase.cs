/*
 * Exposes a load case's pipeline condition, safety class and three include flags as values read
 * from workbook ranges instead of stored fields. The constructor refreshes three mappers held in
 * shared static fields from the ExcelIO, and then each subclass constructor fills in the range
 * strings. Each overridden getter passes its range string to a mapper's ToEnum, and each
 * overridden setter discards the value. Because the mappers are static, a new instance can replace
 * them for all existing instances.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelroVel;
using STF101.Models;

namespace STF101.Interop
{
    [ComVisible(false)]
    public class ExcelModelCase : ModelCase
    {
        /// <summary>
        /// The class is static, so one set of mappers is shared by every ExcelModelCase and
        /// subclass instance instead of each object holding its own.
        /// </summary>
        private static class Mappers
        {
            public static Mapper pipelineConditionMapper;

            public static Mapper safetyClassMapper;

            public static Mapper boolMapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public ExcelModelCase(ExcelIO io) : base()
        {
            // nameof turns each field name into the key passed to io.Mapper, so renaming a field
            // changes the lookup. When io returns null, the ?? keeps whatever mapper an earlier
            // instance stored.
            Mappers.pipelineConditionMapper = io.Mapper(nameof(Mappers.pipelineConditionMapper)) ?? Mappers.pipelineConditionMapper;
            Mappers.safetyClassMapper = io.Mapper(nameof(Mappers.safetyClassMapper)) ?? Mappers.safetyClassMapper;
            Mappers.boolMapper = io.Mapper(nameof(Mappers.boolMapper)) ?? Mappers.boolMapper;
        }

        private string conditionRange;
        /// <summary>
        /// The setter is protected, so only subclass constructors choose the sheet range. These run
        /// after the base constructor has already refreshed the mappers.
        /// </summary>
        public string ConditionRange { [MethodImpl(MethodImplOptions.NoInlining)] get => conditionRange; [MethodImpl(MethodImplOptions.NoInlining)] protected set { conditionRange = value; } }

        public override PipelineCondition? PipelineCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Mappers.pipelineConditionMapper.ToEnum<PipelineCondition>(ConditionRange);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string safetyClassRange;
        public string SafetyClassRange { [MethodImpl(MethodImplOptions.NoInlining)] get => safetyClassRange; [MethodImpl(MethodImplOptions.NoInlining)] protected set { safetyClassRange = value; } }

        public override SafetyClass? SafetyClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Mappers.safetyClassMapper.ToEnum<SafetyClass>(SafetyClassRange);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string corrodedRange;
        public string CorrodedRange { [MethodImpl(MethodImplOptions.NoInlining)] get => corrodedRange; [MethodImpl(MethodImplOptions.NoInlining)] protected set { corrodedRange = value; } }

        public override bool? IncludeCorrosionAllowance
        {
            // All three include flags go through the one shared boolMapper, converting their
            // ranges with ToEnum<bool>.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Mappers.boolMapper.ToEnum<bool>(CorrodedRange);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string erodedRange;
        public string ErodedRange { [MethodImpl(MethodImplOptions.NoInlining)] get => erodedRange; [MethodImpl(MethodImplOptions.NoInlining)] protected set { erodedRange = value; } }

        public override bool? IncludeErosionAllowance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Mappers.boolMapper.ToEnum<bool>(ErodedRange);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string deratedRange;
        public string DeratedRange { [MethodImpl(MethodImplOptions.NoInlining)] get => deratedRange; [MethodImpl(MethodImplOptions.NoInlining)] protected set { deratedRange = value; } }

        public override bool? IncludeDerating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Mappers.boolMapper.ToEnum<bool>(DeratedRange);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
