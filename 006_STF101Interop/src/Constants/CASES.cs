/*
 * Collects, as string constants, the workbook names used for case sheets: the template, the
 * identifier, the input and result tables, enable and validation cells, the ID bounds, and a run
 * flag and a status name for each of the five checks. An instance passed to Names or Addresses
 * yields all of these through reflection.
 */
using System.Runtime.InteropServices;

namespace STF101.Interop.Constants
{
    /// <summary>
    /// Hides the class from COM clients even if the assembly exposes other types to COM.
    /// </summary>
    [ComVisible(false)]
    public class CASES : IExcelNameContainer
    {
        public const string TEMPLATESHEETNAME = "Case_templateClean";
        public const string CASESHEETIDENTIFIER = "CaseSheet";
        public const string CASESHEETNAME = "CaseSheet_Name";
        public const string CASEINPUTS = "CaseSheet_InputTable";
        public const string CASERESULTS = "CaseSheet_ResultsTable";
        public const string ENABLEDCASES = "CaseSheet_Enabled";
        public const string CASESIDSTOP = "CaseSheet_IDs_top";
        public const string CASESIDSBOTTOM = "CaseSheet_IDs_bottom";
        public const string PARAMETRICSTUDIES2ADD = "CaseSheet_NoOfParamStudiesToAdd";
        public const string NUMBEROFFORMATTEDCASES = "CaseSheet_NumberOfFormattedCases";
        public const string CASESHEETIDENTIFIERRANGE = "CaseSheet_Identifier";
        public const string CASEVALIDENABLED = "CaseSheet_ValidationEnabled";
        public const string CASEVALIDSTATUS = "CaseSheet_ValidationStatus";
        public const string CASEVALIDNOTE = "CaseSheet_NoteStatus";
        /// <summary>
        /// The run flags and the status names below come in matching sets of five, one per check,
        /// in the same order.
        /// </summary>
        public const string CASEBURSTRUN = "CaseSheet_BurstRunFlag";
        public const string CASECOLLAPSERUN = "CaseSheet_CollapseRunFlag";
        public const string CASEPBUCKRUN = "CaseSheet_PBuckRunFlag";
        public const string CASELCCRUN = "CaseSheet_LCCRunFlag";
        public const string CASEDCCRUN = "CaseSheet_DCCRunFlag";
        
        public const string CASEBURSTSTATUS = "CaseSheet_BurstStatus";
        public const string CASECOLLAPSESTATUS = "CaseSheet_CollapseStatus";
        public const string CASEPBUCKSTATUS = "CaseSheet_PBuckStatus";
        public const string CASELCCSTATUS = "CaseSheet_LCCStatus";
        public const string CASEDCCSTATUS = "CaseSheet_DCCStatus";

    }
}
