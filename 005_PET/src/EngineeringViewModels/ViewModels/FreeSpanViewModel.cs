/*
 * Runs a pipeline free-span check for the selected pipe section and exposes inputs and results for
 * data binding. Most input properties read and write per-profile values through
 * ProfileDataOperations, keyed by a field name and Data.ProfileIndex, and most of their setters
 * then rerun Calculate. Calculate works through load cases 1 to 3 in turn. For each case it reads
 * and checks the input, runs FreeSpanModel, and has WriteResults copy the FreeSpanInputData values
 * into rounded display arrays and into the report rows of
 * Data.ResultsData.FreeSpanReportData.dResult. Error and warning text builds up across the three
 * cases and is cleared only at the start of each Calculate. RefreshGraphicResults then raises
 * PropertyChanged for every output so bound views read them again.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;

namespace PET.EngineeringViewModels.ViewModels
{
    class FreeSpanViewModel : INotifyPropertyChanged
    {
        #region Private properties
        /// <summary>
        /// Stays false while Initialize runs. Setters called during setup (such as PipeSectionName)
        /// invoke Calculate, and this flag makes Calculate return before it touches the result
        /// arrays, which do not exist yet.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Warning text collected by the input check and the model for all three load cases of one
        /// Calculate run.
        /// </summary>
        private string _warngMsg;
        /// <summary>
        /// Error text collected across all three load cases of one Calculate run. Once it is
        /// non-empty, every later load case in the same run skips the model and writes no results.
        /// </summary>
        private string _errorMsg;
        /// <summary>
        /// Kept only in this view model, not in the profile data. It is passed to
        /// FreeSpan_ReadInput for every load case.
        /// </summary>
        private bool _ignoreRestrictions;
        /// <summary>
        /// Holds one value per load case at indexes 1 to 3. Index 0 is never written, so the
        /// properties can use the load case number directly.
        /// </summary>
        private double[] _pressure; //Pressure [bar]
        /// <summary>
        /// Holds one value per load case at indexes 1 to 3, the same layout as _pressure.
        /// </summary>
        private double[] _pipeSubmWeight;
        /// <summary>
        /// Holds four values per load case at (loadcase-1)*4 + 1..4, so indexes 1 to 12 are used
        /// and index 0 is left unused.
        /// </summary>
        private double[] _axialForce; //Axial force [kN]
        /// <summary>
        /// Indexes 1 to 6 hold two lengths per load case at (loadcase-1)*2 + 1..2. Indexes 7 to 9
        /// hold the third length at 6 + loadcase.
        /// </summary>
        private double[] _allowableSpanLength; //Allowable span length
        /// <summary>
        /// Holds two values per load case at (loadcase-1)*2 + 1..2, using indexes 1 to 6. The two
        /// reduced-velocity arrays below use the same layout.
        /// </summary>
        private double[] _frequency; //Fundamental frequency
        private double[] _reducedVelocity; //Reduced velocity
        private double[] _reducedVelocityOnset; //Reduced velocity onset
        /// <summary>
        /// Filled by reference inside CommonFunctions.WriteWarningAndErrorMessages, so the setter
        /// is never used for it.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Background brush for the message box, set by reference in the same call as
        /// _errorMessage.
        /// </summary>
        private Brush _errorMessageBackground;
        #endregion  

        #region Constructors
        /// <summary>
        /// Runs Initialize before setting the flag, so the calculations triggered by setters during
        /// setup are skipped. It then runs one full Calculate once the arrays exist.
        /// </summary>
        public FreeSpanViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            Calculate();
        }

        /// <summary>
        /// Needs at least one stored profile, because it reads Profile[0]. Assigning
        /// PipeSectionName goes through that property's setter, which can move Data.ProfileIndex to
        /// the first profile carrying that name. The RPVersion and BoundaryConditions defaults are
        /// written into the shared combo box settings only when they are null, so choices saved
        /// earlier are kept.
        /// </summary>
        private void Initialize()
        {
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();
            Temperature1 = 0;
            Temperature2 = 0;
            if (Data.StoredData.ComboBoxSettings.RPVersion == null)
            {
                Data.StoredData.ComboBoxSettings.RPVersion = "MELVENIX-RP-F105:February 2006";
            }
            if (Data.StoredData.ComboBoxSettings.BoundaryConditions == null)
            {
                Data.StoredData.ComboBoxSettings.BoundaryConditions = "pinned-pinned";
            }
            // Each array is one longer than the number of results it holds, because slot 0 is
            // never used. For example, three load cases times four axial values gives 12 slots, so
            // the array has 13 elements.
            _pressure = new double[4];
            _pipeSubmWeight = new double[4];
            _axialForce = new double[13];
            _allowableSpanLength = new double[10];
            _frequency = new double[7];
            _reducedVelocity = new double[7];
            _reducedVelocityOnset = new double[7];
        }
        #endregion  

        #region Public properties, Input-fields
        public double KPStart
        {
            get { return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// A stored value of exactly 0 is treated as unset and replaced by KPStart. A section with
        /// no end point therefore shows as zero-length and not as ending at KP 0.
        /// </summary>
        public double KPEnd
        {
            get
            {
                double kpEnd= ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0);
                if (kpEnd == 0) { kpEnd = KPStart; }
                return kpEnd;
            }
            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public string PipeSectionName
        {
            // When the stored name is empty, a name is built from the profile index, for example
            // "Section2" for index 2.
            get {
                string ret = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (ret.Equals("")) ret = "Section" + Data.ProfileIndex;
                return ret;
            }
            set
            {
                // The index is switched before the name is written, so SetValue stores the name in
                // the newly selected profile. If no profile has this name, the lookup returns the
                // profile count, which is one past the last index.
                int ind = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != ind)
                {
                    Data.ProfileIndex = ind;
                    // Raises change notifications for every input, so the view shows the values of
                    // the profile it just switched to.
                    UpdateAllInputFields();
                }
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public ObservableCollection<string> SectionNameList
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new collection and swaps it in without raising PropertyChanged. Bindings see
        /// the new list only when SectionNameList is raised, as UpdateAllInputFields does.
        /// </summary>
        public void RefreshSectionNameList()
        {
            ObservableCollection<string> nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));
            SectionNameList = nameList;
        }

        public string OdidChoice
        {
            get { return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, ""); }
            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double ThicknessNom
        {
            get { return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double Diameter
        {
            get { return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double Emod
        {
            get { return ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("Emod", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double SteelTempExpansion
        {
            get { return ProfileDataOperations.GetDoubleValue("SteelTempExpansion", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("SteelTempExpansion", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double LayTension
        {
            get { return ProfileDataOperations.GetDoubleValue("LayTension", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("LayTension", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double Depth
        {
            get { return ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("Depth", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double CurrVel010yr
        {
            get { return ProfileDataOperations.GetDoubleValue("CurrVel010yr", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("CurrVel010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double CurrVel100yr
        {
            get { return ProfileDataOperations.GetDoubleValue("CurrVel100yr", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("CurrVel100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double CurrRefHeight
        {
            get { return ProfileDataOperations.GetDoubleValue("CurrRefHeight", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("CurrRefHeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double WaveHeight001yr
        {
            get { return ProfileDataOperations.GetDoubleValue("WaveHeight001yr", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("WaveHeight001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double WavePeriod001yr
        {
            get { return ProfileDataOperations.GetDoubleValue("WavePeriod001yr", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("WavePeriod001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double FreeSpanGapHeight
        {
            get { return ProfileDataOperations.GetDoubleValue("FreeSpanGapHeight", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("FreeSpanGapHeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double FreeSpanTrenchDepth
        {
            get { return ProfileDataOperations.GetDoubleValue("FreeSpanTrenchDepth", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("FreeSpanTrenchDepth", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Changing this flag reruns the calculation, because it changes how FreeSpan_ReadInput
        /// handles the input.
        /// </summary>
        public bool IgnoreRestrictions
        {
            get
            {
                return _ignoreRestrictions;
            }
            set
            {
                _ignoreRestrictions = value;
                Calculate();
            }
        }
        #endregion  

        #region Public properties, Output-fields
        // outer diameter
        public double OverallOuterDiameter
        {
            get;
            set;
        }

        // temperature
        public double Temperature1
        {
            get;
            set;
        }
        /// <summary>
        /// Temperature1 and Temperature2 are plain stored values that are set to 0 at start-up.
        /// Their setters do not trigger a calculation.
        /// </summary>
        public double Temperature2
        {
            get;
            set;
        }
        /// <summary>
        /// Reads and writes the profile's "Temperature" field and reruns the calculation. Unlike
        /// the other two temperatures, it is persisted per profile.
        /// </summary>
        public double Temperature3
        {
            get { return ProfileDataOperations.GetDoubleValue("Temperature", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("Temperature", Data.ProfileIndex, value);
                Calculate();
            }
        }

        //pressure
        public double Pressure1 { get { return _pressure[1]; } set { _pressure[1] = value; } }
        public double Pressure2 { get { return _pressure[2]; } set { _pressure[2] = value; } }
        public double Pressure3 { get { return _pressure[3]; } set { _pressure[3] = value; } }

        //contents mass densities
        public double ContMassDens1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TemporaryMassDens", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("TemporaryMassDens", Data.ProfileIndex, value);
                Calculate();
            }
        }
        public double ContMassDens2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("TestMassDens", Data.ProfileIndex, value);
            }
        }
        public double ContMassDens3
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("DesignMassDens", Data.ProfileIndex, value);
            }
        }

        //pipe weight
        public double PipeSubmWeight1 { get { return _pipeSubmWeight[1]; } set { _pipeSubmWeight[1] = value; } }
        public double PipeSubmWeight2 { get { return _pipeSubmWeight[2]; } set { _pipeSubmWeight[2] = value; } }
        public double PipeSubmWeight3 { get { return _pipeSubmWeight[3]; } set { _pipeSubmWeight[3] = value; } }

        //axial force
        public double AxialForce1 { get { return _axialForce[1]; } set { _axialForce[1] = value; } }
        public double AxialForce2 { get { return _axialForce[2]; } set { _axialForce[2] = value; } }
        public double AxialForce3 { get { return _axialForce[3]; } set { _axialForce[3] = value; } }
        public double AxialForce4 { get { return _axialForce[4]; } set { _axialForce[4] = value; } }
        public double AxialForce5 { get { return _axialForce[5]; } set { _axialForce[5] = value; } }
        public double AxialForce6 { get { return _axialForce[6]; } set { _axialForce[6] = value; } }
        public double AxialForce7 { get { return _axialForce[7]; } set { _axialForce[7] = value; } }
        public double AxialForce8 { get { return _axialForce[8]; } set { _axialForce[8] = value; } }
        public double AxialForce9 { get { return _axialForce[9]; } set { _axialForce[9] = value; } }
        public double AxialForce10 { get { return _axialForce[10]; } set { _axialForce[10] = value; } }
        public double AxialForce11 { get { return _axialForce[11]; } set { _axialForce[11] = value; } }
        public double AxialForce12 { get { return _axialForce[12]; } set { _axialForce[12] = value; } }

        //allowable span length
        public double AllowableSpanLength1 { get { return _allowableSpanLength[1]; } set { _allowableSpanLength[1] = value; } }
        public double AllowableSpanLength2 { get { return _allowableSpanLength[2]; } set { _allowableSpanLength[2] = value; } }
        public double AllowableSpanLength3 { get { return _allowableSpanLength[3]; } set { _allowableSpanLength[3] = value; } }
        public double AllowableSpanLength4 { get { return _allowableSpanLength[4]; } set { _allowableSpanLength[4] = value; } }
        public double AllowableSpanLength5 { get { return _allowableSpanLength[5]; } set { _allowableSpanLength[5] = value; } }
        public double AllowableSpanLength6 { get { return _allowableSpanLength[6]; } set { _allowableSpanLength[6] = value; } }
        public double AllowableSpanLength7 { get { return _allowableSpanLength[7]; } set { _allowableSpanLength[7] = value; } }
        public double AllowableSpanLength8 { get { return _allowableSpanLength[8]; } set { _allowableSpanLength[8] = value; } }
        public double AllowableSpanLength9 { get { return _allowableSpanLength[9]; } set { _allowableSpanLength[9] = value; } }

        //Frequency
        public double Frequency1 { get { return _frequency[1]; } set { _frequency[1] = value; } }
        public double Frequency2 { get { return _frequency[2]; } set { _frequency[2] = value; } }
        public double Frequency3 { get { return _frequency[3]; } set { _frequency[3] = value; } }
        public double Frequency4 { get { return _frequency[4]; } set { _frequency[4] = value; } }
        public double Frequency5 { get { return _frequency[5]; } set { _frequency[5] = value; } }
        public double Frequency6 { get { return _frequency[6]; } set { _frequency[6] = value; } }

        //Reduced velocity
        public double ReducedVelocity1 { get { return _reducedVelocity[1]; } set { _reducedVelocity[1] = value; } }
        public double ReducedVelocity2 { get { return _reducedVelocity[2]; } set { _reducedVelocity[2] = value; } }
        public double ReducedVelocity3 { get { return _reducedVelocity[3]; } set { _reducedVelocity[3] = value; } }
        public double ReducedVelocity4 { get { return _reducedVelocity[4]; } set { _reducedVelocity[4] = value; } }
        public double ReducedVelocity5 { get { return _reducedVelocity[5]; } set { _reducedVelocity[5] = value; } }
        public double ReducedVelocity6 { get { return _reducedVelocity[6]; } set { _reducedVelocity[6] = value; } }

        //Reduced velocity onset
        public double ReducedVelocityOnset1 { get { return _reducedVelocityOnset[1]; } set { _reducedVelocityOnset[1] = value; } }
        public double ReducedVelocityOnset2 { get { return _reducedVelocityOnset[2]; } set { _reducedVelocityOnset[2] = value; } }
        public double ReducedVelocityOnset3 { get { return _reducedVelocityOnset[3]; } set { _reducedVelocityOnset[3] = value; } }
        public double ReducedVelocityOnset4 { get { return _reducedVelocityOnset[4]; } set { _reducedVelocityOnset[4] = value; } }
        public double ReducedVelocityOnset5 { get { return _reducedVelocityOnset[5]; } set { _reducedVelocityOnset[5] = value; } }
        public double ReducedVelocityOnset6 { get { return _reducedVelocityOnset[6]; } set { _reducedVelocityOnset[6] = value; } }
        #endregion  

        #region ComboBox properties
        /// <summary>
        /// Stored in the shared combo box settings and not per profile, so switching the pipe
        /// section does not change it.
        /// </summary>
        public string RPVersion
        {
            get
            {
                return Data.StoredData.ComboBoxSettings.RPVersion;
            }
            set
            {
                Data.StoredData.ComboBoxSettings.RPVersion = value;
                Calculate();
            }
        }

        public string BoundaryConditions
        {
            get
            {
                return Data.StoredData.ComboBoxSettings.BoundaryConditions;
            }
            set
            {
                Data.StoredData.ComboBoxSettings.BoundaryConditions = value;
                Calculate();
            }
        }
        #endregion  
        
        #region Properties to show errors and warnings
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        public Brush ErrorMessageBackground
        {
            get { return _errorMessageBackground; }
            set { _errorMessageBackground = value; }
        }
        #endregion 

        #region Calculate
        /// <summary>
        /// The model is created before the initialization check. Results are cleared once per run,
        /// not once per load case. The order per case is to read the input into FreeSpanInputData,
        /// check it, compute only if no error has been recorded yet in this run, then write
        /// results.
        /// </summary>
        public void Calculate()
        {
            FreeSpanModel model = new FreeSpanModel();

            if (!_isInitialized) return;

            EmptyResults();

            for (int LoadCase = 1; LoadCase < 4; LoadCase++)
            {
                // Both the read and the check append to the shared message strings by reference. A
                // problem found in load case 1 therefore also stops cases 2 and 3.
                FreeSpanModel.FreeSpan_ReadInput(ref _errorMsg, IgnoreRestrictions, LoadCase);
                CommonFunctions.FreeSpan_CheckInput(ref _errorMsg, ref _warngMsg, LoadCase);
                string result = "";
                if (_errorMsg.Equals(""))
                {
                    result = model.Calculate(ref _errorMsg, ref _warngMsg, LoadCase);
                }
                // A non-empty string returned by the model is shown in a message box. The load
                // case is still written afterwards.
                if (!result.Equals("")) System.Windows.Forms.MessageBox.Show(result);
                WriteResults(LoadCase);
            }
            RefreshGraphicResults();
        }

        /// <summary>
        /// Raises change notifications only for the profile-backed and combo box inputs plus the
        /// section list. It does not include IgnoreRestrictions, Temperature1, Temperature2,
        /// ContMassDens2 or ContMassDens3.
        /// </summary>
        public void UpdateAllInputFields()
        {
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");
            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("RPVersion");
            RaisePropertyChanged("OdidChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("Emod");
            RaisePropertyChanged("SteelTempExpansion");
            RaisePropertyChanged("Depth");
            RaisePropertyChanged("LayTension");
            RaisePropertyChanged("CurrVel010yr");
            RaisePropertyChanged("CurrVel100yr");
            RaisePropertyChanged("CurrRefHeight");
            RaisePropertyChanged("WaveHeight001yr");
            RaisePropertyChanged("WavePeriod001yr");
            RaisePropertyChanged("FreeSpanGapHeight");
            RaisePropertyChanged("FreeSpanTrenchDepth");
            RaisePropertyChanged("Temperature3");
            RaisePropertyChanged("ContMassDens1");
        }

        /// <summary>
        /// Clears the additional-results text and both message strings. The display arrays are not
        /// reset, so a load case that stops on an error keeps the values from the previous run.
        /// </summary>
        private void EmptyResults()
        {
            FreeSpanInputData.FreeSpanAddResults = "";
            _errorMsg = "";
            _warngMsg = "";
        }

        /// <summary>
        /// Copies one load case's results from FreeSpanInputData. Any exception thrown while
        /// copying is caught and shown as a generic message, and the loop in Calculate then carries
        /// on with the next load case.
        /// </summary>
        private void WriteResults(int loadcase)
        {   try
            {
            // Rebuilds the displayed message and background from the accumulated strings. It runs
            // before the error check, so the message is current even when no values are written.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            // When any error has been recorded, the message properties are raised at once and this
            // load case's arrays and report rows are left untouched.
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            // Scales by 0.00001 and rounds to one decimal place. For example, 2,534,000 becomes
            // 25.3.
            _pressure[loadcase] = Math.Round(FreeSpanInputData.dP_i * 0.00001, 1);

            // The four axial values of a load case occupy four consecutive slots. For load case 2
            // they land at indexes 5, 6, 7 and 8. Each value is scaled by 0.001 and rounded to a
            // whole number, for example 123,456 becomes 123.
            _axialForce[(loadcase - 1) * 4 + 1] = Math.Round(FreeSpanInputData.AxFtemp * 0.001, 0);
            _axialForce[(loadcase - 1) * 4 + 2] = Math.Round(FreeSpanInputData.AxFpi * 0.001, 0);
            _axialForce[(loadcase - 1) * 4 + 3] = Math.Round(FreeSpanInputData.LayTension * 0.001, 0);
            _axialForce[(loadcase - 1) * 4 + 4] = Math.Round(FreeSpanInputData.Seff * 0.001, 0);
            // The report row keeps the unrounded scaled value, while the display array holds the
            // rounded one.
            Data.ResultsData.FreeSpanReportData.dResult[2][loadcase] = FreeSpanInputData.Seff * 0.001;

            // One shared field that every load case overwrites, so it ends up holding the last
            // value written. The value is scaled by 1000 and rounded to one decimal, for example
            // 0.3239 becomes 323.9.
            OverallOuterDiameter = Math.Round(FreeSpanInputData.PipeOd * 1000,1);

            _pipeSubmWeight[loadcase] = Math.Round(FreeSpanInputData.PipeSubmWeight, 1);
            Data.ResultsData.FreeSpanReportData.dResult[1][loadcase] = FreeSpanInputData.PipeEffMass;
            Data.ResultsData.FreeSpanReportData.dResult[3][loadcase] = FreeSpanInputData.PipeSubmWeight;

            // ik counts from 1, while the source arrays start at 0, hence ik - 1. For load case 2,
            // the first two lengths go to display slots 3 and 4.
            int ik = 1;
            _allowableSpanLength[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.AllowableLength[ik - 1], 2);
            Data.ResultsData.FreeSpanReportData.dResult[7][loadcase] = FreeSpanInputData.AllowableLength[ik - 1];
            ik = 2;
            _allowableSpanLength[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.AllowableLength[ik - 1], 2);
            Data.ResultsData.FreeSpanReportData.dResult[11][loadcase] = FreeSpanInputData.AllowableLength[ik - 1];
            ik = 3;
            // The third length uses the tail block of the array. Load case 1 writes slot 7 and
            // load case 3 writes slot 9.
            _allowableSpanLength[6 + loadcase] = Math.Round(FreeSpanInputData.AllowableLength[ik - 1], 2);
            // Report rows are fixed per quantity: 1 effective mass, 2 Seff, 3 submerged weight,
            // 4/8 frequencies, 5/9 reduced velocities, 6/10 onsets, 7/11/14 lengths, 12 Euler
            // ratio, 13 bending moment.
            Data.ResultsData.FreeSpanReportData.dResult[14][loadcase] = FreeSpanInputData.AllowableLength[ik - 1];

            ik = 1;
            _reducedVelocityOnset[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dVr_onset[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[6][loadcase] = FreeSpanInputData.dVr_onset[ik - 1];
            ik = 2;
            _reducedVelocityOnset[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dVr_onset[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[10][loadcase] = FreeSpanInputData.dVr_onset[ik - 1];

            ik = 1;
            _frequency[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dFundFreq[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[4][loadcase] = FreeSpanInputData.dFundFreq[ik - 1];
            ik = 2;
            _frequency[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dFundFreq[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[8][loadcase] = FreeSpanInputData.dFundFreq[ik - 1];

            ik = 1;
            _reducedVelocity[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dVr[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[5][loadcase] = FreeSpanInputData.dVr[ik - 1];
            ik = 2;
            _reducedVelocity[(loadcase - 1) * 2 + ik] = Math.Round(FreeSpanInputData.dVr[ik - 1], 3);
            Data.ResultsData.FreeSpanReportData.dResult[9][loadcase] = FreeSpanInputData.dVr[ik - 1];
            Data.ResultsData.FreeSpanReportData.dResult[12][loadcase] = FreeSpanInputData.StaticEulerRatio;
            // Unlike most values, the Euler ratio and bending moment go only to the report rows
            // and have no display property. The bending moment is scaled by 0.001.
            Data.ResultsData.FreeSpanReportData.dResult[13][loadcase] = FreeSpanInputData.StaticBendingMoment*0.001;
            }
            catch (Exception)
            { System.Windows.Forms.MessageBox.Show("Unknown - Error in Free Span Module, please check input."); } 
        }

        /// <summary>
        /// Called once after all three load cases, so bound views see the final values of every
        /// slot together with the latest error message and background.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("OverallOuterDiameter");

            RaisePropertyChanged("Pressure1");
            RaisePropertyChanged("Pressure2");
            RaisePropertyChanged("Pressure3");

            // These two densities are raised here because their setters do not notify the view
            // themselves.
            RaisePropertyChanged("ContMassDens2");
            RaisePropertyChanged("ContMassDens3");

            RaisePropertyChanged("PipeSubmWeight1");
            RaisePropertyChanged("PipeSubmWeight2");
            RaisePropertyChanged("PipeSubmWeight3");

            RaisePropertyChanged("AxialForce1");
            RaisePropertyChanged("AxialForce2");
            RaisePropertyChanged("AxialForce3");
            RaisePropertyChanged("AxialForce4");
            RaisePropertyChanged("AxialForce5");
            RaisePropertyChanged("AxialForce6");
            RaisePropertyChanged("AxialForce7");
            RaisePropertyChanged("AxialForce8");
            RaisePropertyChanged("AxialForce9");
            RaisePropertyChanged("AxialForce10");
            RaisePropertyChanged("AxialForce11");
            RaisePropertyChanged("AxialForce12");

            RaisePropertyChanged("AllowableSpanLength1");
            RaisePropertyChanged("AllowableSpanLength2");
            RaisePropertyChanged("AllowableSpanLength3");
            RaisePropertyChanged("AllowableSpanLength4");
            RaisePropertyChanged("AllowableSpanLength5");
            RaisePropertyChanged("AllowableSpanLength6");
            RaisePropertyChanged("AllowableSpanLength7");
            RaisePropertyChanged("AllowableSpanLength8");
            RaisePropertyChanged("AllowableSpanLength9");

            RaisePropertyChanged("Frequency1");
            RaisePropertyChanged("Frequency2");
            RaisePropertyChanged("Frequency3");
            RaisePropertyChanged("Frequency4");
            RaisePropertyChanged("Frequency5");
            RaisePropertyChanged("Frequency6");

            RaisePropertyChanged("ReducedVelocity1");
            RaisePropertyChanged("ReducedVelocity2");
            RaisePropertyChanged("ReducedVelocity3");
            RaisePropertyChanged("ReducedVelocity4");
            RaisePropertyChanged("ReducedVelocity5");
            RaisePropertyChanged("ReducedVelocity6");

            RaisePropertyChanged("ReducedVelocityOnset1");
            RaisePropertyChanged("ReducedVelocityOnset2");
            RaisePropertyChanged("ReducedVelocityOnset3");
            RaisePropertyChanged("ReducedVelocityOnset4");
            RaisePropertyChanged("ReducedVelocityOnset5");
            RaisePropertyChanged("ReducedVelocityOnset6");

            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }
        #endregion 

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the event to a local variable before the null check, so a handler removed between
        /// the check and the call does not cause a null invocation.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Returns the position of the first profile whose name matches exactly. When there is no
        /// match, it returns the profile count, and when there are duplicate names, the earliest
        /// one wins.
        /// </summary>
        private int FindProfileIndexByPipeSectionName(string value)
        {
            int res = 0;
            foreach (var profile in Data.StoredData.Profile)
            {
                if (profile.PipeSectionName.Equals(value)) return res;
                res++;
            }
            return res;
        }
    }
}
