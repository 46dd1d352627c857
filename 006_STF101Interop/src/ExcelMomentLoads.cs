/*
 * Binds a set of moment loads to main-sheet cells. The ExcelIO constructor refreshes a shared
 * input-option mapper and registers four sheet ranges through io.Map, with the input option taking
 * an enum converter. The overridden properties forward to MomentLoads. The three numeric ones pass
 * through ToXlValue and FromXlValue, which return their argument unchanged.
 */
using System.Runtime.CompilerServices;
using MelroVel;
using STF101.Models;

namespace STF101.Interop
{
    public class ExcelMomentLoads : MomentLoads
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
        public ExcelMomentLoads() : base() { }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelMomentLoads(ExcelIO io) : base()
        {
            Mappers.inputOptionMapper = io.Mapper(nameof(Mappers.inputOptionMapper)) ?? Mappers.inputOptionMapper;
            // Each entry pairs a sheet range with a property name given as a string. Renaming
            // InputOption, Functional, Environmental or LoadEffectFactor would break the binding
            // without a compile error.
            io.Map(this, new Mapper
            {
                {Interop.Constants.MAINSHEET.MOMENTINPUTOPTION, "InputOption", STF101.Constants.enumConverter(typeof(MomentInputOption))},
                {Interop.Constants.MAINSHEET.MOMENTFUNCTIONAL, "Functional"},
                {Interop.Constants.MAINSHEET.MOMENTENVIRONMENTAL, "Environmental"},
                {Interop.Constants.MAINSHEET.LOADEFFECTFACTORMOMENT, "LoadEffectFactor"},
            });
        }

        public override MomentInputOption? InputOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => base.InputOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.InputOption = value;

        }

        private MomentInputOption _previousInputOption;
        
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
        /// The body is empty, so calling this with any diameters or modulus changes no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnMomentTypeChange(double steelId, double steelOd, double eMod)
        { 
        }

        /// <summary>
        /// This is an identity conversion: 12.5 comes back as 12.5 and null as null, so reading
        /// Functional returns exactly what the base holds.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadUnits()
        {
        }
    }
}
