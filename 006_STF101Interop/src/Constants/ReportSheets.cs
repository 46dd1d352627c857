/*
 * Names each report worksheet's tab and the defined ranges on it, one static class per report.
 * ResultWriters.StandardModels matches a sheet against these SHNAME values and writes into the
 * results, code check and status ranges, so each range must hold as many rows as values written to
 * it. Being static, these classes cannot implement IExcelNameContainer and so are not reachable
 * through Names or Addresses.
 */
using System.Runtime.InteropServices;

namespace STF101.Interop.Constants
{
    [ComVisible(false)]
    public static class BURSTREPORT
    {
        /// <summary>
        /// Compared against the worksheet's tab name in the result writer, so it must match the tab
        /// text exactly.
        /// </summary>
        public const string SHNAME = "Burst-Report";
        public const string DIAMETERNAME = "BurstReport_DiameterName";
        public const string STEELDIAMETERINPUTOPTION = "BurstReport_SteelDiameterInputOption";
        public const string COMMONINPUTS = "BurstReport_CommonInputs";
        public const string STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION = "BurstReport_SteelWallThicknessFabricationToleranceInputOption";
        public const string OPERATIONALINPUTS = "BurstReport_OperationInputs";
        public const string TESTINPUTS = "BurstReport_TestInputs";
        /// <summary>
        /// Receives five values from the burst check, and the test range below receives six, in the
        /// order the writer lists them.
        /// </summary>
        public const string OPERATIONALRESULTS = "BurstReport_OperationResults";
        public const string TESTRESULTS = "BurstReport_TestResults";
        /// <summary>
        /// The code check cells get NA, OK or NOT OK; the status cells get a check's error message,
        /// Calculated or Not calculated.
        /// </summary>
        public const string OPERATIONALCODECHECK = "BurstReport_OperationCodeCheck";
        public const string OPERATIONALSTATUS = "BurstReport_OperationStatus";
        public const string TESTCODECHECK = "BurstReport_TestCodeCheck";
        public const string TESTSTATUS = "BurstReport_TestStatus";
    }

    [ComVisible(false)]
    public static class CPBREPORT
    {
        /// <summary>
        /// The one sheet that receives both the collapse results and the propagating buckling
        /// results.
        /// </summary>
        public const string SHNAME = "CPB-Report";
        public const string DIAMETERNAME = "CPBReport_DiameterName";
        public const string STEELDIAMETERINPUTOPTION = "CPBReport_SteelDiameterInputOption";
        public const string COMMONINPUTS = "CPBReport_CommonInputs";
        public const string STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION = "CPBReport_SteelWallThicknessFabricationToleranceInputOption";
        public const string COLLAPSEINPUTS = "CPBReport_CollapseInputs";
        public const string PROPBUCKLINGINPUTS = "CPBReport_PropBucklingInputs";
        /// <summary>
        /// Collapse results take six values, prop buckling results five and arrestor results two.
        /// </summary>
        public const string COLLAPSERESULTS = "CPBReport_CollapseResults";
        public const string COLLAPSESTATUS = "CPBReport_CollapseStatus";
        public const string PROPBUCKLINGRESULTS = "CPBReport_PropBucklingResults";
        public const string PROPBUCKLINGSTATUS = "CPBReport_PropBucklingStatus";
        public const string COLLAPSECODECHECK = "CPBReport_CollapseCodeCheck";
        public const string PROPBUCKLINGCODECHECK = "CPBReport_PropBucklingCodeCheck";

        public const string ARRESTORINPUTS = "CPBReport_BuckleArrestorInputs";
        public const string ARRESTORRESULTS = "CPBReport_BuckleArrestorResults";
        public const string ARRESTORSTATUS = "CPBReport_ArrestorStatus";

    }
    
    [ComVisible(false)]
    public static class LCCREPORT
    {
        public const string SHNAME = "LCC-Report";
        public const string DIAMETERNAME = "LCCReport_DiameterName";
        public const string STEELDIAMETERINPUTOPTION = "LCCReport_SteelDiameterInputOption";
        public const string COMMONINPUTS = "LCCReport_CommonInputs";
        /// <summary>
        /// ResultsA and ResultsB each take a design load and its utilisation; CommonResults1 takes
        /// one value and CommonResults2 two.
        /// </summary>
        public const string RESULTSA = "LCCReport_ResultsA";
        public const string RESULTSB = "LCCReport_ResultsB";
        public const string COMMONRESULTS1 = "LCCReport_CommonResults1";
        /// <summary>
        /// Gets the text chosen from whether the local pressure difference is above zero.
        /// </summary>
        public const string INTERNALOVERPRESSURE = "LCCReport_InternalOverpressure";
        public const string COMMONRESULTS2 = "LCCReport_CommonResults2";
        public const string COMMONRESULTS3 = "LCCReport_CommonResults3";
        public const string CODECHECKA = "LCCReport_CodeCheckA";
        public const string CODECHECKB = "LCCReport_CodeCheckB";
        public const string CODESTATUSA = "LCCReport_CodeStatusA";
        public const string CODESTATUSB = "LCCReport_CodeStatusB";
    }
    
    [ComVisible(false)]
    public static class DCCREPORT
    {
        public const string SHNAME = "DCC-Report";
        public const string DIAMETERNAME = "DCCReport_DiameterName";
        public const string STEELDIAMETERINPUTOPTION = "DCCReport_SteelDiameterInputOption";
        public const string COMMONINPUTS = "DCCReport_CommonInputs";
        /// <summary>
        /// Mirrors the LCC layout: two values per strain range, then the same common results,
        /// overpressure, code check and status ranges.
        /// </summary>
        public const string COMPRESSIVESTRAINA = "DCCReport_CompressiveStrainA";
        public const string COMPRESSIVESTRAINB = "DCCReport_CompressiveStrainB";
        public const string COMMONRESULTS1 = "DCCReport_CommonResults1";
        public const string INTERNALOVERPRESSURE = "DCCReport_InternalOverpressure";
        public const string COMMONRESULTS2 = "DCCReport_CommonResults2";
        public const string COMMONRESULTS3 = "DCCReport_CommonResults3";
        public const string CODECHECKA = "DCCReport_CodeCheckA";
        public const string CODECHECKB = "DCCReport_CodeCheckB";
        public const string CODESTATUSA = "DCCReport_CodeStatusA";
        public const string CODESTATUSB = "DCCReport_CodeStatusB";
        
    }
}
