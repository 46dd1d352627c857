using System;

using Microsoft.Office.Interop.Excel;

using STF101.Interop.Constants;
using STF101.Interop.Reports.Clad;
using STF101.Interop.Reports.Lined;
using STF101.Logging;
using STF101.Models.Enums;
using STF101.Models.Interfaces.ResultInterfaces;
using STF101.Models.Repositories;

namespace STF101.Interop.CaseSheets
{
    /// <summary>
    /// Writes the results of a case into a worksheet column, with one variant for each pipe model.
    /// </summary>
    public static class ResultWriters
    {
        /// <summary>
        /// The body is empty, so nothing is written for standard pipes.
        /// </summary>
        public static void StandardModels(Range column, ISTF101Results results)
        {
        }

        /// <summary>
        /// The body is empty, so the lined reports write nothing here.
        /// </summary>
        public static void LinedModels(Range column, ISTF101Results results)
        {
        }

        
        /// <summary>
        /// The body is empty, so the clad reports write nothing here.
        /// </summary>
        public static void CladModels(Range column, ISTF101Results results)
        {
        }
    }
}
