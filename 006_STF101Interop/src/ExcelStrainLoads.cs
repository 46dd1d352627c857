/*
 * Binds a set of strain loads to main-sheet cells. The ExcelIO constructor refreshes a shared
 * input-option mapper and registers four sheet ranges through io.Map, with the input option taking
 * an enum converter. The overridden properties forward to StrainLoads. The three numeric ones pass
 * through ToXlValue and FromXlValue, which return their argument unchanged.
 */
using System.Runtime.CompilerServices;
using MelroVel;
using STF101;
using STF101.Models;

namespace STF101.Interop
{
    public class ExcelStrainLoads : StrainLoads
    {
        /// <summary>
        /// The mapper is static, so all instances share it. The io constructor keeps the previous
        /// mapper when io.Mapper returns null for this name.
        /// </summary>
        private static class Mappers
        {
            public static Mapper inputOptionMapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelStrainLoads() : base() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelStrainLoads(ExcelIO io) : base()
        {
            Mappers.inputOptionMapper = io.Mapper(nameof(Mappers.inputOptionMapper)) ?? Mappers.inputOptionMapper;
            // Each entry pairs a sheet range with a property name given as a string. Renaming any
            // of the four mapped properties would break the binding without a compile error.
            io.Map(this, new Mapper
            {
                {Interop.Constants.MAINSHEET.STRAININPUTOPTION, "InputOption", STF101.Constants.enumConverter(typeof(StrainInputOption))},
                {Interop.Constants.MAINSHEET.STRAINFUNCTIONAL, "Functional"},
                {Interop.Constants.MAINSHEET.STRAINENVIRONMENTAL, "Environmental"},
                {Interop.Constants.MAINSHEET.LOADEFFECTFACTORSTRAIN, "LoadEffectFactor"},
            });
        }

        public override StrainInputOption? InputOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => base.InputOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.InputOption = value;
        }

        private StrainInputOption _previousInputOption;
        
        public override double? Functional
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ToXlValue(base.Functional);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.Functional = FromXlValue(value);
        }

        public override double? Environmental
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ToXlValue(base.Environmental);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.Environmental = FromXlValue(value);
        }

        public override double? LoadEffectFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ToXlValue(base.LoadEffectFactor);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.LoadEffectFactor = FromXlValue(value);
        }

        /// <summary>
        /// This is an identity conversion: 0.002 comes back as 0.002 and null as null, so sheet
        /// reads and base values match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? ToXlValue(double? value)
        {
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? FromXlValue(double? value)
        {
            return value;
        }

        /// <summary>
        /// The body is empty, like ReloadUnits below, so calling it with any outer diameter changes
        /// no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnStrainTypeChange(double steelOd)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadUnits()
        {
        }
    }
}
