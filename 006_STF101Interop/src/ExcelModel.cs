using log4net;
using Newtonsoft.Json;
using STF101.Interop.Reports.Standard;
using System.Runtime.CompilerServices;

namespace STF101.Interop
{
    /// <summary>
    /// Holds the last generated report for each check; the reports are kept out of JSON
    /// serialization.
    /// </summary>
    public class ExcelModel : Model
    {
        [JsonIgnore]
        public ReportBase BurstReport { get; set; } = null;

        /// <summary>
        /// Shared by the collapse and propagating buckling reports; the last one generated wins.
        /// </summary>
        [JsonIgnore]
        public ReportBase CpbReport { get; set; } = null;

        [JsonIgnore]
        public ReportBase LccReport { get; set; } = null;

        [JsonIgnore]
        public ReportBase DccReport { get; set; } = null;
    }
}
