/*
 * Connects an Excel workbook to the pipeline design checks. A licence token is requested at
 * construction, and once the workbook connects, the status cells, mappers, model and cell handlers
 * are set up. The public entry points check the licence, copy the run flags into the inputs and
 * validate before running each enabled check in a fixed order. Each check clears its old output,
 * runs on the shared Model, writes named cells and opens a new report. A finally block sets each
 * run's status text from the checks' Error and Success flags.
 */
using FluentValidation.Results;
using log4net;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using STF101.Interop.Auth;
using STF101.Interop.Reports.Standard;
using STF101.Interop.Reports.Validation;
using STF101.Models;
using STF101.RuntimeValidation;
using STF101.RuntimeValidation.enums;
using STF101.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Application = Microsoft.Office.Interop.Excel.Application;
using Window = System.Windows.Window;
using Range = Microsoft.Office.Interop.Excel.Range;
using ValidationResult = STF101.RuntimeValidation.validationRuntime.ValidationResult;

namespace STF101.Interop
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public partial class ExcelAdapter : ExcelIO
    {
        /// <summary>
        /// The as-cast gives null if the model's inputs are another type. Model itself is only set
        /// by ResetModel, which runs on workbook connect, so any read before connect fails.
        /// </summary>
        public ExcelInputData Inputs
        {
            get { return Model.Inputs as ExcelInputData; }
        }

        /// <summary>
        /// The calculations and validations below read and write through this view: status texts,
        /// warnings, validation results and per-check Reset calls.
        /// </summary>
        public ResultData Results
        {
            get { return Model.Results as ResultData; }
        }

        /// <summary>
        /// Replaced by each ResetModel call. HandleModelWarning compares incoming warnings against
        /// this instance's Inputs.
        /// </summary>
        private ExcelModel Model { get; set; }
        /// <summary>
        /// The run flags default to true, so every check runs. RunDesign copies the first two into
        /// Inputs, and CalculateLoadInteraction copies LCC and DCC. The Calculate methods read only
        /// those copies, so setting a flag after a run has started has no effect on it.
        /// </summary>
        public bool BurstRunFlag { get; set; } = true;
        public bool ArrestorRunFlag { get; set; } = true;
        public bool CollapseAndPropBucklingRunFlag { get; set; } = true;
        public bool LccRunFlag { get; set; } = true;
        public bool DccRunFlag { get; set; } = true;

        /// <summary>
        /// This is null when authorization failed during construction or after the licence expired.
        /// Every licence check here treats null as not authorized.
        /// </summary>
        private AuthToken AuthToken { get; set; }

        internal ILog Log { get; } = LogProvider.GetLogger(typeof(ExcelAdapter));

        /// <summary>
        /// Gives the token's own status text. It gives "unknown" when there is no token or its
        /// Status is null.
        /// </summary>
        public string LicenceStatus
        {
            get { return AuthToken?.Status ?? "unknown"; }
        }

        /// <summary>
        /// Supplies the graphical UI service to the design and load forms. The internal constructor
        /// also lets a caller pass a different auth service.
        /// </summary>
        public ExcelAdapter()
            : this(new GuiService())
        {
        }

        /// <summary>
        /// A null uiService leaves the forms' UI service as it was. A null auth makes
        /// _getNewAuthToken create the default service. The token is requested here, before any
        /// workbook exists. The Expired subscription is skipped when no token came back, so expiry
        /// can then never fire.
        /// </summary>
        internal ExcelAdapter(IUiService uiService = null, IAuthService auth = null)
        {
            if (uiService is not null)
            {
                DesignForm.InjectUiService(uiService);
                LoadForm.InjectUiService(uiService);
            }
            AuthToken = _getNewAuthToken(auth);
            if (AuthToken is not null)
                AuthToken.Expired += _onLicenceExpires;

            // The workbook is handed in afterwards (ConnectExcel), and the rest of the start
            // runs once it is connected.
            AfterConnect += () => _onWorkbookConnect(this);
        }

        /// <summary>
        /// Needs a connected Workbook, so it is called only from _onWorkbookConnect and only when
        /// the token is authorized.
        /// </summary>
        private void _initialize()
        {
            Workbook.BeforeClose += _onWorkBookBeforeClose;
            MelroVel.Trace.d("Before close event attached.");
        }

        /// <summary>
        /// The cancel flag is left unchanged, so closing goes ahead. Only the token is released,
        /// and the null-conditional covers a token already dropped by expiry.
        /// </summary>
        private void _onWorkBookBeforeClose(ref bool cancel)
        {
            AuthToken?.Release();
            MelroVel.Trace.d("Authorization released.");
        }

        # region Business Events
        /// <summary>
        /// Runs on every sheet deactivation. Leaving the case sheet or any other sheet does
        /// nothing. Leaving the main sheet has Uiu re-attach the case sheet and adds this handler
        /// to SheetDeactivate once more.
        /// </summary>
        private void _ensureCaseSheetIsProperlyWiredUp(object sh)
        {
            if (sh is Worksheet worksheet && worksheet.Name == STF101.Constants.SHEET_CASE)
            {
                return;
            }
            else if (sh is Worksheet worksheet1 && worksheet1.Name == STF101.Constants.SHEET_MAIN)
            {
                // Same re-attach call as in _onSheetDelete, passing the model constant and the
                // running Excel instance.
                Uiu.ReAttachDeletedCaseSheet(STF101.Constants.Model.STF101, ExcelApplicationInstance);
                Workbook.SheetDeactivate += _ensureCaseSheetIsProperlyWiredUp;
                return;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Runs before a sheet is deleted. Only the case sheet triggers a re-attach through Uiu,
        /// followed by one more SheetDeactivate subscription of the wiring handler.
        /// </summary>
        private void _onSheetDelete(object sh)
        {
            if (sh is Worksheet worksheet)
            {
                if (worksheet.Name == STF101.Constants.SHEET_CASE)
                {
                    Uiu.ReAttachDeletedCaseSheet(STF101.Constants.Model.STF101, ExcelApplicationInstance);
                    Workbook.SheetDeactivate += _ensureCaseSheetIsProperlyWiredUp;
                }
            }
        }

        /// <summary>
        /// All five size cells route here, but only the span cell acts. When the current selection
        /// is the span info cell, the girth weld factor is recalculated and its return value
        /// discarded.
        /// </summary>
        private void _onSizeChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_SEASPAN:
                    var infoEdit = (Range)ExcelApplicationInstance.Selection;
                    if (infoEdit.Address == STF101.Constants.CELL_SPANINFO)
                    {
                        _ = CalculateGirthWeldFactor();
                    }
                    break;
                case STF101.Constants.CELL_SEAROD:
                case STF101.Constants.CELL_SEAWT:
                case STF101.Constants.CELL_SEALENG:
                case STF101.Constants.CELL_SEASEG:
                    break;
            }
        }

        private void _onDistChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_SEADEPTH:
                    break;
                case STF101.Constants.CELL_SEADRY:
                    break;
                case STF101.Constants.CELL_SEADEPTHTYPE:
                    break;
            }
        }

        private void _onPressureChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_SEAPEXT:
                case STF101.Constants.CELL_SEAPINT:
                case STF101.Constants.CELL_SEAPENV:
                case STF101.Constants.CELL_SEAPDD:
                    break;
            }
        }

        private void _onStressChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_SPYIELD:
                case STF101.Constants.CELL_SPUTENS:
                case STF101.Constants.CELL_SPYIELDOVER:
                case STF101.Constants.CELL_SPSTRAINAX:
                case STF101.Constants.CELL_SPTEMP:
                case STF101.Constants.CELL_SPHOOPLIM:
                    break;
                case STF101.Constants.CELL_SPMATTYPE:
                    break;
                case STF101.Constants.CELL_SPINTREINF:
                    break;
                case STF101.Constants.CELL_SPINTEND:
                    break;
                case STF101.Constants.CELL_SPINTTUBING:
                    break;
            }
        }

        private void _onLinerConfigurationChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_SPLINER:
                    break;
            }
        }

        private void _onMomentInputOptionChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_LTMOPTIONCALC:
                    break;
            }
        }

        private void _onForceInputOptionChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_LTFOPTIONCALC:
                    break;
            }
        }

        private void _onStrainInputOptionChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_LTSOPTIONCALC:
                    break;
            }
        }

        private void _dccSafetyFactorChange(Range target)
        {
            switch (target.Address)
            {
                case STF101.Constants.CELL_LFDSF:
                    break;
            }
        }

        /// <summary>
        /// Runs once ConnectExcel has supplied the workbook. Release-on-close is wired only for an
        /// authorized token. The version, licence status, mappers, model and handlers are set up in
        /// every case, so an unlicensed workbook still shows its status and reacts to edits.
        /// </summary>
        private void _onWorkbookConnect(ExcelIO sender)
        {
            if (AuthToken?.Authorized == true)
            {
                _initialize();
            }

            _writeAssemblyVersion();
            _writeLicenceStatus();

            // The case sheets' texts: pipeline condition, safety class and yes/no.
            AddMapper("pipelineConditionMapper", new MelroVel.Mapper { { "System test", "Test" } });
            // The mappers are registered before ResetModel reads the inputs through
            // ExcelInputData.Get. The safety class and input option mappers start with no entries.
            AddMapper("safetyClassMapper", new MelroVel.Mapper());
            AddMapper("boolMapper", new MelroVel.Mapper { { "Yes", "true" }, { "No", "false" } });
            AddMapper("inputOptionMapper", new MelroVel.Mapper());
            // The model is built before the handlers are subscribed because the span handler reads
            // Inputs, which goes through Model.
            ResetModel(ExcelInputData.Get(this));
            _addEventHandlers(sender);
        }

        /// <summary>
        /// Fetches the STF101 data first, then subscribes the sheet events and one handler per
        /// input cell. Each address listed here also appears as a case in that handler's switch,
        /// and a cell added on only one side does nothing.
        /// </summary>
        private void _addEventHandlers(ExcelIO sender)
        {
            Download.Data(STF101.Constants.Model.STF101, true, true, false);

            sender.Workbook.SheetDeactivate += _ensureCaseSheetIsProperlyWiredUp;
            sender.Workbook.SheetBeforeDelete += _onSheetDelete;
            sender.SubscribeRange(STF101.Constants.CELL_SEASPAN, _onSizeChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEAROD, _onSizeChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEAWT, _onSizeChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEALENG, _onSizeChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEASEG, _onSizeChange);

            sender.SubscribeRange(STF101.Constants.CELL_SEADEPTH, _onDistChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEADRY, _onDistChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEADEPTHTYPE, _onDistChange);

            sender.SubscribeRange(STF101.Constants.CELL_SEAPEXT, _onPressureChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEAPINT, _onPressureChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEAPENV, _onPressureChange);
            sender.SubscribeRange(STF101.Constants.CELL_SEAPDD, _onPressureChange);

            sender.SubscribeRange(STF101.Constants.CELL_SPYIELD, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPUTENS, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPHOOPLIM, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPMATTYPE, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPINTREINF, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPINTEND, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPINTTUBING, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPYIELDOVER, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPSTRAINAX, _onStressChange);
            sender.SubscribeRange(STF101.Constants.CELL_SPTEMP, _onStressChange);

            sender.SubscribeRange(STF101.Constants.CELL_SPLINER, _onLinerConfigurationChange);

            sender.SubscribeRange(STF101.Constants.CELL_LTMOPTIONCALC, _onMomentInputOptionChange);
            sender.SubscribeRange(STF101.Constants.CELL_LTFOPTIONCALC, _onForceInputOptionChange);
            sender.SubscribeRange(STF101.Constants.CELL_LTSOPTIONCALC, _onStrainInputOptionChange);
            sender.SubscribeRange(STF101.Constants.CELL_LFDSF, _dccSafetyFactorChange);
        }

        /// <summary>
        /// The version is written by a workbook macro called through Application.Run, so the
        /// workbook must contain that macro.
        /// </summary>
        private void _writeAssemblyVersion()
        {
            ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_ASSEMBLY_VERSION,
                STF101.Constants.Version.STF101.Get());
        }

        /// <summary>
        /// Falls back to AuthService.CreateService when no service was injected. Any exception from
        /// creating the service or authorizing is logged as fatal and turns into null. The
        /// constructor therefore continues without a token, and LicenceStatus reports "unknown".
        /// </summary>
        private AuthToken _getNewAuthToken(IAuthService auth)
        {
            try
            {
                auth ??= AuthService.CreateService();
                var token = auth.Authorize();
                // BindTo is called only on a token that came back non-null.
                token?.BindTo(this);
                return token;
            }
            catch (Exception ex)
            {
                Log.Fatal("Can not get AuthToken!", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns true only for a token whose Authorized flag is true; a null token counts as
        /// false. Otherwise it opens a document from the install folder, clears all five checks'
        /// results and cells, writes the invalid-licence message, and returns false so the caller
        /// stops before validating.
        /// </summary>
        internal bool _isValidAuthorization()
        {
            if ((AuthToken?.Authorized ?? false) == true)
                return true;

            OpenDocumentFromInstallFolder(Path.Combine("E-001528", "eula.rtf"));
            ClearResults();
            WriteLicenceFileInvalid();
            return false;
        }

        /// <summary>
        /// Maps the token to the text the status macro writes. Status "Authorized" gives "Licence
        /// verified". A token with any other status gives "Server unavailable". No token gives
        /// "Licence expired", which is what a failed construction or _onLicenceExpires produces.
        /// </summary>
        private void _writeLicenceStatus()
            => ExcelApplicationInstance.Run(
                STF101.Constants.Macros.WRITE_LICENCE_STATUS,
                AuthToken?.Status == "Authorized" ? "Licence verified" : AuthToken is null is false ? "Server unavailable" : "Licence expired"
            );

        /// <summary>
        /// Raised by the token when it expires. The token is dropped first, so the status macro
        /// then writes "Licence expired" and later runs fail _isValidAuthorization. Results are
        /// cleared and validateLicence is set to true through setValueSilent before the expiry
        /// message is written.
        /// </summary>
        private void _onLicenceExpires(object sender, EventArgs args)
        {
            AuthToken = null;
            ClearResults();
            _writeLicenceStatus();
            STF101.Constants.ExtraNamedRanges.validateLicence.setValueSilent(true);
            WriteLicenceExpired();
        }
        # endregion

        # region EventHandlers
        /// <summary>
        /// A warning from the current model's checks first clears the warnings of all five checks,
        /// then stores the new text on the matching result and traces it. Only the latest warning
        /// across the checks is kept. A caller that is not a Model, or a Model with other inputs,
        /// changes nothing. An unlisted Model type only clears.
        /// </summary>
        private void HandleModelWarning(object caller, ModelEventArgs e)
        {
            // The checks run as models of their own on the current model's inputs. Warnings from
            // models other than the current one, for example an instance replaced by ResetModel,
            // are ignored.
            if (caller is Model model && model.Inputs == Model.Inputs)
            {
                Results.ClearCollapseWarning();
                Results.ClearPropBucklingWarning();
                Results.ClearBurstWarning();
                Results.ClearLcWarning();
                Results.ClearDcWarning();

                switch (model)
                {
                    case Collapse col:
                        Results.Collapse.Warning = e.Warning;
                        MelroVel.Trace.Event(Uiu.Collapse_ModelWarningOccured, null, false, MelroVel.eLogLevel.WARN);
                        break;
                    case PropagatingBuckling pb:
                        Results.PropagatingBuckling.Warning = e.Warning;
                        MelroVel.Trace.Event(Uiu.Buckling_ModelWarningOccured, null, false, MelroVel.eLogLevel.WARN);
                        break;
                    case Burst burst:
                        Results.Burst.Warning = e.Warning;
                        MelroVel.Trace.Event(Uiu.Burst_ModelWarningOccured, null, false, MelroVel.eLogLevel.WARN);
                        break;
                    case LoadEffect lc:
                        Results.LoadEffect.Warning = e.Warning;
                        MelroVel.Trace.Event(Uiu.LC_ModelWarningOccured, null, false, MelroVel.eLogLevel.WARN);
                        break;
                    case DesignCriteria dc:
                        Results.DC.Warning = e.Warning;
                        MelroVel.Trace.Event(Uiu.DC_ModelWarningOccured, null, false, MelroVel.eLogLevel.WARN);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a fresh model from the inputs through DataServices and attaches the warning
        /// handler before any check can run. Every case, pressure case and load object is then
        /// created anew and bound to this adapter.
        /// </summary>
        private void ResetModel(ExcelInputData inputs)
        {
            Model = DataServices.Create<ExcelModel, ExcelInputData>(inputs);
            Model.Warning += HandleModelWarning;
            // The cases, pressure cases and loads bind their cells on the connected workbook.
            Model.XlIo = this;
            Model.BurstOperationCase = new ExcelModelCaseBurstOperation(this);
            Model.BurstTestCase = new ExcelModelCaseBurstTest(this);
            Model.CollapseCase = new ExcelModelCaseCollapse(this);
            Model.PropagatingBucklingCase = new ExcelModelCasePropBuck(this);
            Model.LccCase = new ExcelModelCaseLcc(this);
            Model.DccCase = new ExcelModelCaseDcc(this);
            Model.OperationPressure = new ExcelOperationDesignLoadCase(this);
            Model.TestPressure = new ExcelTestPressureLoadCase(this);
            Model.MinimumPressure = new ExcelPminPressureLoadCase(this);
            Model.Moments = new ExcelMomentLoads(this);
            Model.Forces = new ExcelAxialForceLoads(this);
            Model.Strains = new ExcelStrainLoads(this);
        }
        # endregion

        # region ReportingEvents
        /// <summary>
        /// Empties the burst cells on the main sheet. These are the four standard result ranges
        /// plus the girth weld message and the two minimum test pressures that WriteOutputsToCells
        /// fills after a successful burst.
        /// </summary>
        private void ClearBurstResultsFromMain()
        {
            STF101.Constants.ResultNamedRanges.BurstAccuracyLevel.clearValues();
            STF101.Constants.ResultNamedRanges.BurstAcceptanceFlag.clearValues();
            STF101.Constants.ResultNamedRanges.BurstFactor.clearValues();
            STF101.Constants.ResultNamedRanges.BurstOptNum.clearValues();
            STF101.Constants.ExtraResultNamedRanges.GirthWeldMsg.clearValues();
            STF101.Constants.ExtraResultNamedRanges.BurstPressureMinTest.clearValues();
            STF101.Constants.ExtraResultNamedRanges.BurstPressureMinMillTest.clearValues();
        }

        private void ClearCollapseResultsFromMain()
        {
            STF101.Constants.ResultNamedRanges.CollapseAccuracyLevel.clearValues();
            STF101.Constants.ResultNamedRanges.CollapseAcceptanceFlag.clearValues();
            STF101.Constants.ResultNamedRanges.CollapseFactor.clearValues();
            STF101.Constants.ResultNamedRanges.CollapseOptNum.clearValues();
        }

        /// <summary>
        /// Besides the four standard ranges, clears the fabrication alpha and the arrestor
        /// utilisation and minimum depth written after a successful propagating buckling check.
        /// </summary>
        private void ClearPropBucklingResultsFromMain()
        {
            STF101.Constants.ResultNamedRanges.PropAccuracyLevel.clearValues();
            STF101.Constants.ResultNamedRanges.PropAcceptanceFlag.clearValues();
            STF101.Constants.ResultNamedRanges.PropFactor.clearValues();
            STF101.Constants.ResultNamedRanges.PropOptNum.clearValues();
            STF101.Constants.ExtraResultNamedRanges.PropAlphaFab.clearValues();
            STF101.Constants.ExtraResultNamedRanges.ArrestorUtilisation.clearValues();
            STF101.Constants.ExtraResultNamedRanges.ArrestorMinimumDepth.clearValues();
        }

        private void ClearLccResultsFromMain()
        {
            STF101.Constants.ResultNamedRanges.LoadMomentAccuracyLevel.clearValues();
            STF101.Constants.ResultNamedRanges.LoadMomentAcceptanceFlag.clearValues();
            STF101.Constants.ResultNamedRanges.LoadMomentFactor.clearValues();
            STF101.Constants.ResultNamedRanges.LoadMomentOptNum.clearValues();
        }

        /// <summary>
        /// The design criteria check uses the DCLmut ranges, which WriteOutputsToCells fills from
        /// the DC result.
        /// </summary>
        private void ClearDccResultsFromMain()
        {
            STF101.Constants.ResultNamedRanges.DCLmutAccuracyLevel.clearValues();
            STF101.Constants.ResultNamedRanges.DCLmutAcceptanceFlag.clearValues();
            STF101.Constants.ResultNamedRanges.DCLmutFactor.clearValues();
            STF101.Constants.ResultNamedRanges.DCLmutOptNum.clearValues();
        }

        /// <summary>
        /// Sets the all-check ranges to true for the checks named by the arguments. Burst and the
        /// collapse/propagating pair are written independently, so each Calculate method passes
        /// only its own.
        /// </summary>
        internal void CopyDesignResultsToExcel(bool burst, bool collapseAndPropBuckling)
        {
            var inputs = STF101.Constants.ExtraNamedRanges.girthweldAllChk.getValue<bool>();
            inputs = true;
            if (burst)
                STF101.Constants.ResultNamedRanges.BurstAllChk.setValue(inputs);

            if (collapseAndPropBuckling)
            {
                STF101.Constants.ResultNamedRanges.CollapseAllChk.setValue(inputs);
                STF101.Constants.ResultNamedRanges.PropAllChk.setValue(inputs);
            }
        }

        /// <summary>
        /// Load-interaction counterpart of CopyDesignResultsToExcel. CalculateLcc sets only the
        /// moment flag and CalculateDcc only the DCLmut flag.
        /// </summary>
        internal void CopyLoadsResultsToExcel(bool lcc, bool dcc)
        {
            var inputs = STF101.Constants.ExtraNamedRanges.girthweldAllChk.getValue<bool>();
            inputs = true;
            if (lcc)
                STF101.Constants.ResultNamedRanges.LoadMomentAllChk.setValue(inputs);

            if (dcc)
            {
                STF101.Constants.ResultNamedRanges.DCLmutAllChk.setValue(inputs);
            }
        }
        # endregion

        # region PublicMethods
        /// <summary>
        /// Each half checks the licence and validates on its own. A design run that fails or cannot
        /// calculate does not stop the load-interaction run.
        /// </summary>
        public void CalculateAll()
        {
            RunDesign();
            RunLoadInteraction();
        }

        /// <summary>
        /// Returns with no status written when unlicensed. A validation failure sets "Can't
        /// Calculate" and leaves the earlier results in place. Otherwise all three design results
        /// and reports are cleared before the status becomes "Calculating...".
        /// </summary>
        public void RunDesign()
        {
            if (!_isValidAuthorization())
                return;
            Inputs.BurstRunFlag = BurstRunFlag;
            Inputs.CollapseAndPropBucklingRunFlag = CollapseAndPropBucklingRunFlag;

            var result = ValidateDesign();
            if (!result)
            {
                Results.AppResults.DesignStatus = "Can't Calculate";
                return;
            }

            ClearBurstReport();
            ClearCollapseReport();
            ClearPropBucklingReport();

            Results.AppResults.DesignStatus = "Calculating...";

            // Starts false, so an exception or a normal finish lets the finally block set the
            // status from the results.
            var abortCalc = false;
            try
            {
                abortCalc = CalculateBurst() == CalcStatus.Abort;
                if (abortCalc)
                    return;

                abortCalc = CalculateCollapse() == CalcStatus.Abort;
                if (abortCalc)
                    return;

                abortCalc = CalculatePropBuckling() == CalcStatus.Abort;
                if (abortCalc)
                    return;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. The finally block still runs and sets the
                // status.
                Log.Fatal("Can't determine run status!", e);
                return;
            }
            finally
            {
                // Runs after every path through the try block. Order matters: an abort wins, then
                // any Error gives "Failed". For example, Burst.Error true with collapse and
                // buckling passing gives "Failed". All three Success gives "Passed", and anything
                // else gives "Invalid".
                if (abortCalc)
                    Results.AppResults.DesignStatus = "Aborted";
                else if (Results.Burst.Error || Results.Collapse.Error || Results.PropagatingBuckling.Error)
                    Results.AppResults.DesignStatus = "Failed";
                else if (Results.Burst.Success && Results.Collapse.Success && Results.PropagatingBuckling.Success)
                    Results.AppResults.DesignStatus = "Passed";
                else
                    Results.AppResults.DesignStatus = "Invalid";
            }
        }

        /// <summary>
        /// Skips when the flag copied into Inputs is off. Otherwise it clears old burst output,
        /// runs the burst check and writes all outputs. It then prompts for a validation report
        /// before filling and opening the burst report, keeps the report on the model and sets the
        /// burst all-check flag.
        /// </summary>
        internal CalcStatus CalculateBurst()
        {
            // Reads the flag from Inputs, which RunDesign sets from the adapter's BurstRunFlag.
            if (!Inputs.BurstRunFlag) return CalcStatus.Skip;
            MelroVel.Trace.d("Burst button clicked");
            ClearBurstReport();
            Model.Burst();
            (Model as ExcelModel).WriteOutputsToCells();
            MelroVel.Trace.d("Burst Model is run");

            // Generate Reports
            var burstReport = new BurstReport(Model as ExcelModel);
            Uiu.PromptCreateValidationReport(burstReport, this);
            burstReport.Create();
            (Model as ExcelModel).BurstReport = burstReport;
            burstReport.Open();
            CopyDesignResultsToExcel(true, false);
            MelroVel.Trace.d("Burst report is generated");

            return CalcStatus.Run;
        }

        /// <summary>
        /// Unlike burst and propagating buckling, the report and the all-check flags are produced
        /// only when the report options' CRYes is set. The outputs are written to cells either way.
        /// </summary>
        internal CalcStatus CalculateCollapse()
        {
            if (!Inputs.CollapseAndPropBucklingRunFlag) return CalcStatus.Skip;
            MelroVel.Trace.d("Collapse button clicked");
            ClearCollapseReport();
            Model.Collapse();
            (Model as ExcelModel).WriteOutputsToCells();
            MelroVel.Trace.d("Collapse Model is run");

            // Generate Reports
            if (Inputs.DialogRptOptions.CRYes)
            {
                var collapseReport = new CollapseReport(Model as ExcelModel);
                Uiu.PromptCreateValidationReport(collapseReport, this);
                collapseReport.Create();
                (Model as ExcelModel).CpbReport = collapseReport;
                collapseReport.Open();
                CopyDesignResultsToExcel(false, true);
                MelroVel.Trace.d("Collapse report is generated");
            }
            return CalcStatus.Run;
        }

        /// <summary>
        /// Shares the collapse run flag and the CpbReport slot with collapse, so after both run
        /// CpbReport holds this report. Its CopyDesignResultsToExcel call sets the collapse and
        /// propagating all-check flags again.
        /// </summary>
        internal CalcStatus CalculatePropBuckling()
        {
            if (!Inputs.CollapseAndPropBucklingRunFlag) return CalcStatus.Skip;
            MelroVel.Trace.d("Propagating buckling button clicked");
            ClearPropBucklingReport();
            Model.PropagatingBuckling();
            (Model as ExcelModel).WriteOutputsToCells();
            MelroVel.Trace.d("Propagating buckling Model is run");

            // Generate Reports
            var propBuckling = new PropagatingBucklingReport(Model as ExcelModel);
            Uiu.PromptCreateValidationReport(propBuckling, this);
            propBuckling.Create();
            (Model as ExcelModel).CpbReport = propBuckling;
            propBuckling.Open();
            CopyDesignResultsToExcel(false, true);
            MelroVel.Trace.d("Propagating buckling report is generated");

            return CalcStatus.Run;
        }

        /// <summary>
        /// Only the licence check lives here. CalculateLoadInteraction does the validation and runs
        /// the checks, and internal callers can reach it without the licence check.
        /// </summary>
        public void RunLoadInteraction()
        {
            if (!_isValidAuthorization())
                return;
            CalculateLoadInteraction();
        }

        /// <summary>
        /// The flags are copied into Inputs first because CalculateLcc and CalculateDcc read them
        /// there.
        /// </summary>
        internal void CalculateLoadInteraction()
        {
            Inputs.LccRunFlag = LccRunFlag;
            Inputs.DccRunFlag = DccRunFlag;

            var inputValidationResult = ValidateLoadInteraction();
            if (!inputValidationResult)
            {
                Results.AppResults.LoadInteractionStatus = "Can't Calculate";
                return;
            }

            var abortCalc = false;
            try
            {
                // Clears only the load-interaction results, so CalculateAll keeps the design results
                // from RunDesign.
                ClearLccReport();
                ClearDccReport();

                // The status is set only after both reports are cleared, so a failure while
                // clearing leaves the finally block to decide it.
                Results.AppResults.LoadInteractionStatus = "Calculating...";
                abortCalc = CalculateLcc() == CalcStatus.Abort;
                if (abortCalc)
                    return;
                abortCalc = CalculateDcc() == CalcStatus.Abort;
                if (abortCalc)
                    return;
            }
            catch (Exception e)
            {
                Log.Fatal("Can't determine run status!", e);
                return;
            }
            finally
            {
                // Same precedence as RunDesign: "Aborted" first, then any Error gives "Failed",
                // both Success gives "Passed", and anything else gives "Invalid".
                if (abortCalc)
                    Results.AppResults.LoadInteractionStatus = "Aborted";
                else if (Results.LoadEffect.Error || Results.DC.Error)
                    Results.AppResults.LoadInteractionStatus = "Failed";
                else if (Results.LoadEffect.Success && Results.DC.Success)
                    Results.AppResults.LoadInteractionStatus = "Passed";
                else
                    Results.AppResults.LoadInteractionStatus = "Invalid";
            }
        }

        /// <summary>
        /// Shows the wait cursor while the load effect check runs and its report is built. The
        /// saved cursor is put back just before returning Run.
        /// </summary>
        internal CalcStatus CalculateLcc()
        {
            if (!Inputs.LccRunFlag) return CalcStatus.Skip;
            MelroVel.Trace.d("Load effect check button clicked");
            ClearLccReport();
            var org = ExcelApplicationInstance.Cursor;
            ExcelApplicationInstance.Cursor = XlMousePointer.xlWait;
            Model.LoadEffect();
            MelroVel.Trace.d("Load effect Model is run");
            (Model as ExcelModel).WriteOutputsToCells();

            // Generate Reports
            var lccReport = new LccReport(Model as ExcelModel);
            Uiu.PromptCreateValidationReport(lccReport, this);
            lccReport.Create();
            (Model as ExcelModel).LccReport = lccReport;
            lccReport.Open();
            CopyLoadsResultsToExcel(true, false);
            MelroVel.Trace.d("Load effect report is generated");
            ExcelApplicationInstance.Cursor = org;
            return CalcStatus.Run;
        }

        /// <summary>
        /// Same sequence as CalculateLcc for the design criteria check. It stores the report in
        /// DccReport and sets only the DCLmut all-check flag.
        /// </summary>
        internal CalcStatus CalculateDcc()
        {
            if (!Inputs.DccRunFlag) return CalcStatus.Skip;
            MelroVel.Trace.d("Design criteria calculation check button clicked");
            ClearDccReport();
            var org = ExcelApplicationInstance.Cursor;
            ExcelApplicationInstance.Cursor = XlMousePointer.xlWait;

            Model.DesignCriteria();
            (Model as ExcelModel).WriteOutputsToCells();
            MelroVel.Trace.d("Design criteria Model is run");

            // Generate Reports
            var dccReport = new DccReport(Model as ExcelModel);
            Uiu.PromptCreateValidationReport(dccReport, this);

            dccReport.Create();
            (Model as ExcelModel).DccReport = dccReport;
            dccReport.Open();
            CopyLoadsResultsToExcel(false, true);
            MelroVel.Trace.d("Design criteria report is generated");
            ExcelApplicationInstance.Cursor = org;
            return CalcStatus.Run;
        }

        /// <summary>
        /// Resets the burst result, empties its main-sheet cells and removes the first BurstReport
        /// found in the model's report list. The other four clear methods follow the same three
        /// steps for their own check.
        /// </summary>
        private void ClearBurstReport()
        {
            Results.Burst.Reset();
            ClearBurstResultsFromMain();
            var report = Model.Reports.OfType<BurstReport>().FirstOrDefault();
            Model.Reports.Remove(report);
        }

        private void ClearCollapseReport()
        {
            Results.Collapse.Reset();
            ClearCollapseResultsFromMain();
            var report = Model.Reports.OfType<CollapseReport>().FirstOrDefault();
            Model.Reports.Remove(report);
        }

        private void ClearPropBucklingReport()
        {
            Results.PropagatingBuckling.Reset();
            ClearPropBucklingResultsFromMain();
            var report = Model.Reports.OfType<PropagatingBucklingReport>().FirstOrDefault();
            Model.Reports.Remove(report);
        }

        private void ClearLccReport()
        {
            Results.LoadEffect.Reset();
            ClearLccResultsFromMain();
            var report = Model.Reports.OfType<LccReport>().FirstOrDefault();
            Model.Reports.Remove(report);
        }

        private void ClearDccReport()
        {
            Results.DC.Reset();
            ClearDccResultsFromMain();
            var report = Model.Reports.OfType<DccReport>().FirstOrDefault();
            Model.Reports.Remove(report);
        }

        /// <summary>
        /// Clears all five checks. It is used when the licence is invalid or expires, and as a
        /// public entry point.
        /// </summary>
        public void ClearResults()
        {
            ClearBurstReport();
            ClearCollapseReport();
            ClearPropBucklingReport();
            ClearLccReport();
            ClearDccReport();
        }

        /// <summary>
        /// Delegates to KnockDown.Gwf with the current inputs and passes onxl through unchanged.
        /// The span change handler calls it with the default true.
        /// </summary>
        public double CalculateGirthWeldFactor(bool onxl = true)
        {
            MelroVel.Trace.d("Girth weld factor calculation button clicked");
            return KnockDown.Gwf(Inputs, onxl);
        }

        /// <summary>
        /// Opens the log file at LogProvider.LogFilePath with the shell's associated program.
        /// </summary>
        public void OpenLog()
        {
            Log.Info($"Opening diagnostics log file");

            Process.Start(new ProcessStartInfo(LogProvider.LogFilePath) { UseShellExecute = true });
        }

        public void OpenReleaseNotes()
        {
            OpenDocumentFromInstallFolder(Path.Combine("P-007917", "notes.pdf"));
        }

        public void OpenUserManual()
        {
            OpenDocumentFromInstallFolder(Path.Combine("P-007916", "manual.pdf"));
        }

        /// <summary>
        /// Resolves the name against the install path and opens it through the shell. A
        /// FileNotFoundException shows a warning naming the full path, and any other failure names
        /// only the install folder. When UiService is null, no warning is shown.
        /// </summary>
        public void OpenDocumentFromInstallFolder(string fileName)
        {
            var filepath = Path.Combine(STF101.Constants.SoftwareInstallPath, fileName);
            Log.Info($"Opening file: {filepath}");
            try
            {
                Process.Start(new ProcessStartInfo(filepath) { UseShellExecute = true });
            }
            catch (FileNotFoundException)
            { ExcelApp.UiService?.ShowWarning($"Failed to open file:\n{filepath}"); }
            catch (Exception)
            { ExcelApp.UiService?.ShowWarning($"Can't open file from folder:\n{STF101.Constants.SoftwareInstallPath}"); }
        }
        # endregion

        # region Validation
        /// <summary>
        /// Both validations run before the results are combined, so the status cell and range
        /// markings are written for both groups even when the design inputs fail.
        /// </summary>
        public bool ValidateAll()
        {
            var designSucceed = ValidateDesign();
            var loadIneractionSucceed = ValidateLoadInteraction();

            return designSucceed &&
                   loadIneractionSucceed;
        }

        /// <summary>
        /// Stores the validation result as the design result, marks the burst, collapse and
        /// propagating buckling ranges, then replaces the status cell text. The returned Success
        /// flag decides whether RunDesign continues.
        /// </summary>
        public bool ValidateDesign()
        {
            //onxl -> When set to true executes the RunValidation method and displays the main sheet validation status
            var onxl = true;

            SetActiveModelValidators();
            Results.Validation.Design = Inputs.RunValidation(onxl);

            WriteDesignValidationResults();
            ClearStatusInputValidationCell();
            WriteToStatusInputValidationCell(Results.Validation.Design);
            return Results.Validation.Design.Success;
        }

        /// <summary>
        /// Calls the same Inputs.RunValidation as ValidateDesign. Only where the result is stored
        /// and which ranges are marked differ, and the status cell ends up showing whichever
        /// validation ran last.
        /// </summary>
        public bool ValidateLoadInteraction()
        {
            //onxl -> When set to true executes the RunValidation method and displays the main sheet validation status
            var onxl = true;

            SetActiveModelValidators();
            Results.Validation.LoadInteraction = Inputs.RunValidation(onxl);

            WriteLoadInteractionValidationResults();
            ClearStatusInputValidationCell();
            WriteToStatusInputValidationCell(Results.Validation.LoadInteraction);
            return Results.Validation.LoadInteraction.Success;
        }

        /// <summary>
        /// Copies the active validation types from Results into Inputs, so each RunValidation call
        /// uses the current selection.
        /// </summary>
        private void SetActiveModelValidators()
        {
            Inputs.ActiveValidationGroup = Results.Validation.ActiveValidationTypes;
        }

        private void WriteDesignValidationResults()
        {
            WriteBurstValidationStatus(Results.Validation.Design);
            WriteCollapseValidationStatus(Results.Validation.Design);
            WritePropBucklingValidationStatus(Results.Validation.Design);
        }

        private void WriteLoadInteractionValidationResults()
        {
            WriteLccValidationStatus(Results.Validation.LoadInteraction);
            WriteDccValidationStatus(Results.Validation.LoadInteraction);
        }

        /// <summary>
        /// Passes each burst range with a predicate on that range's own validation status to
        /// DropErrorRanges.
        /// </summary>
        private void WriteBurstValidationStatus(ValidationResult result)
        {
            DropErrorRanges(Results.Validation.BurstNamedRanges,
                r => result.status(r));
        }

        /// <summary>
        /// For collapse and propagating buckling, the predicate also holds whenever the
        /// overrideFabChk range's status is true, whatever the range's own status.
        /// </summary>
        private void WriteCollapseValidationStatus(ValidationResult result)
        {
            DropErrorRanges(Results.Validation.CollapseNamedRanges,
                r => result.status(r) || result.status(STF101.Constants.ExtraNamedRanges.overrideFabChk));
        }

        private void WritePropBucklingValidationStatus(ValidationResult result)
        {
            DropErrorRanges(Results.Validation.PropBucklingNamedRanges,
                r => result.status(r) || result.status(STF101.Constants.ExtraNamedRanges.overrideFabChk));
        }

        private void WriteLccValidationStatus(ValidationResult result)
        {
            DropErrorRanges(Results.Validation.LccNamedRanges,
                r => result.status(r));
        }

        private void WriteDccValidationStatus(ValidationResult result)
        {
            DropErrorRanges(Results.Validation.DccNamedRanges,
                r => result.status(r));
        }

        /// <summary>
        /// Sends an empty value for the status cell, serialised by ToJson, to the cell-value macro.
        /// A run that reports nothing therefore leaves the cell blank.
        /// </summary>
        private void ClearStatusInputValidationCell()
        {
            MainCell blank = new(STF101.Constants.CELL_INVALMSG, "");
            ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_CELL_VALUE, blank.ToJson());
        }

        /// <summary>
        /// Errors take precedence: warnings are listed only when there are no errors.
        /// ValidationSeverity.both goes in as a second filter, so failures tagged for both
        /// severities are also listed.
        /// </summary>
        private void WriteToStatusInputValidationCell(ValidationResult result)
        {
            var validationFailures = result.Errors;
            var validationSeverity = ValidationSeverity.error;

            if (!validationFailures.Any())
            {
                validationFailures = result.Warnings;
                validationSeverity = ValidationSeverity.warning;
            }
            WriteToInputValidationStatusCell(validationSeverity, validationFailures, result, ValidationSeverity.both);
        }
        /// <summary>
        /// With no failures the method returns and the cleared cell stays blank. Otherwise each
        /// distinct property name containing either severity's name is listed, one per line. For
        /// example, names "A_error", "A_error" and "B" with severity error give the single line
        /// "A_error".
        /// </summary>
        private void WriteToInputValidationStatusCell(ValidationSeverity validationSeverity, List<ValidationFailure> validationFailures, ValidationResult result, ValidationSeverity validationSeverity1)
        {
            if (!validationFailures.Any())
                return;

            var allInputErrors = validationFailures
                .Where(x => x.PropertyName != null && (x.PropertyName.Contains(validationSeverity.ToString()) || x.PropertyName.Contains(validationSeverity1.ToString())))
                .Select(err => $"{err.PropertyName}\n")
                .Distinct();

            string errorMessage = null;

            // When no name matches, errorMessage stays null and the cell receives only the
            // result's enum string. TrimEnd removes the newline after the last name.
            if (allInputErrors.Count() > 0)
                errorMessage = $"\n\nError Input: \n \n{String.Join(null, allInputErrors)}".TrimEnd();

            // Writes the enum text of the result followed by the optional list of input names
            // through the cell-value macro.
            MainCell cell = new(STF101.Constants.CELL_INVALMSG, result.GetEnumString() + errorMessage);
            ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_CELL_VALUE, cell.ToJson());
        }

        private void WriteModelSpecificValidationFailure(string namedRange, string model)
        {
            ClearModelSpecificValidationFailure(namedRange);

            CellFont cellFont = new()
            {
                Font = STF101.Constants.FONT_BASE,
                Color = System.Windows.Media.Brushes.Red,
                B = true
            };
            MainCell mainCell = new($"{namedRange}", $"The value(s) has failed the {model} validation", cellFont);
            ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_NEW_CELL_COMMENT, mainCell.ToJson());
        }

        private void WriteModelSpecificValidationWarning(string namedRange, string model)
        {
            ClearModelSpecificValidationFailure(namedRange);

            CellFont cellFont = new()
            {
                Font = STF101.Constants.FONT_BASE,
                Color = System.Windows.Media.Brushes.Orange,
                B = true
            };
            MainCell mainCell = new($"{namedRange}", $"The value(s) has failed the {model} validation", cellFont);
            ExcelApplicationInstance.Run(STF101.Constants.Macros.WRITE_NEW_CELL_COMMENT, mainCell.ToJson());
        }

        private void ClearModelSpecificValidationFailure(string namedRange)
            => ExcelApplicationInstance.Run(
                STF101.Constants.Macros.CLEAR_CELL_COMMENT,
                new MainCell(namedRange) { CellName = STF101.Constants.FONT_BASE }.ToJson()
                );


        # endregion

        /// <summary>
        /// Reads the validateLicence range, which _onLicenceExpires sets to true.
        /// </summary>
        public bool ValidationEnabled()
        {
            return STF101.Constants.ExtraNamedRanges.validateLicence.getValue<bool>();
        }
    }
}
