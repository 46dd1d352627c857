using System.Runtime.InteropServices;
using MelroVel;

namespace STF101.Interop {
    /// <summary>
    /// A case with no overrides. Every value comes from the base mapping.
    /// </summary>
    [ComVisible(false)]
    public class ExcelModelCaseLcc : ExcelModelCase {
        public ExcelModelCaseLcc(ExcelIO io) : base(io) { }
    }
}
