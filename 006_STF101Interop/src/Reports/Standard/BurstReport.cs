using log4net;
using System.Runtime.CompilerServices;

namespace STF101.Interop.Reports.Standard
{
    public class BurstReport : ReportBase
    {
        private ILog Log { get; } = LogProvider.GetLogger(typeof(BurstReport));

        public BurstReport(ExcelModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Does nothing, so a burst report builds no content whatever the replace flag.
        /// </summary>
        public override void Create(bool replace = false)
        {
        }
    }
}
