/*
 * Each of the four methods returns null whatever inputs, results and ExcelIO it receives. GetModel
 * does not call the three private pipe-type builders. As a result, every caller of GetModel has to
 * cope with a null ExcelModel.
 */
using System.Runtime.CompilerServices;
using MelroVel;
using STF101.Models;
using STF101.Models.Interfaces.InputInterfaces;
using STF101.Models.Interfaces.ResultInterfaces;

namespace STF101.Interop
{
    public static class ExcelModelFactory
    {
        // Null Returned if the result doesn't apply
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExcelModel GetModel(ISTF101Inputs inputs, ISTF101Results results, ExcelIO xlIo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static ExcelModel ForStandardPipes(ISTF101Inputs inputs, ISTF101Results results, ExcelIO xlIo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static ExcelModel ForLinedPipes(ISTF101Inputs inputs, ISTF101Results results, ExcelIO xlIo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        private static ExcelModel ForCladPipes(ISTF101Inputs inputs, ISTF101Results results, ExcelIO xlIo)
        {
            return null;
        }
    }
}
