/*
 * Backs an upheaval buckling screen that shows inputs and results for two cases. Each input
 * property reads and writes a value of the current profile, chosen by Data.ProfileIndex, through
 * ProfileDataOperations under a string key, and each input setter reruns Calculate. Calculate
 * first resets the report data and the two message strings, then reads and checks the input. Only
 * when no error was found does it run the model, which fills eight three-slot result arrays.
 * UpHeavalBuckling_WriteResults then copies slots 1 and 2 into two-slot display fields, scaled and
 * rounded, and raises change notifications. The constructor has to allocate the display arrays
 * before Calculate may do any work.
 */
namespace PET.EngineeringViewModels.ViewModels
{
    using EngineeringModels.Common;
    using EngineeringModels.Models;
    using Model.DataStructure;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Media;

    /// <summary>
    /// The two cases are suffixed 0 and 1 in the display properties and sit at slots 1 and 2 of the
    /// model's result arrays.
    /// </summary>
    internal class UpheavalBucklingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These result arrays are filled by the model through ref. The shown code reads only slots
        /// 1 and 2. EmptyResults does not clear them, so after a run with an input error they still
        /// hold the previous model run's values.
        /// </summary>
        private double[] URatio = new double[3];
        private double[] ForceUp = new double[3];
        private double[] ForceDown = new double[3];
        private double[] CoverHeightRequired = new double[3];
        private double[] CoverLengthRequired = new double[3];
        private double[] dTempCritical = new double[3];
        private double[] PressCritical = new double[3];
        private double[] ImpCritical = new double[3];

        /// <summary>
        /// Set only in the constructor. While it is false, Calculate returns at once. The
        /// PipeSectionName setter called inside Initialize triggers Calculate before the display
        /// arrays below exist.
        /// </summary>
        private readonly bool _isInitialized;

        /// <summary>
        /// Filled by reference from the input read, the input check and the model steps. An empty
        /// ErrorMsg is the condition for running the model and for writing results.
        /// </summary>
        private string ErrorMsg;
        private string WarngMsg;

        /// <summary>
        /// Display values for the two cases, at index 0 and 1. They stay null until Initialize
        /// allocates them.
        /// </summary>
        private double[] _temperature;
        private double[] _pressure;
        private double[] _effAxialForce;
        private double[] _txtpipeSubmWeight;
        private double[] _forceUp;
        private double[] _forceDown;
        private double[] _safetyMarginUpH;
        /// <summary>
        /// Green or red background per case, chosen from the utilisation ratio in
        /// UpHeavalBuckling_WriteResults.
        /// </summary>
        private Brush[] _safetyMarginUpHBackGround;
        private double[] _coverLength;
        private double[] _tempCriticalUpH;
        private double[] _pressCriticalUpH;
        private double[] _impCriticalUpH;
        private double[] _requiredCoverUhB;
        /// <summary>
        /// Written only by reference from CommonFunctions.WriteWarningAndErrorMessages, together
        /// with _errorMessageBackground.
        /// </summary>
        private string _errorMessage;
        private Brush _errorMessageBackground;

        public UpheavalBucklingViewModel()
        {
            // DO NOT CHANGE THE ORDER OF THE FUNCTION CALLS
            _isInitialized = false;

            // Initialize sets PipeSectionName, whose setter calls Calculate. With the flag still
            // false, that call returns before EmptyResults can write to the still-null
            // _safetyMarginUpH.
            Initialize();

            _isInitialized = true;

            // First real run, made once every display array exists.
            Calculate();
        }

        private void Initialize()
        {
            // Assigns the first profile's name. The setter looks up the first profile with that
            // name, which is index 0, and makes it Data.ProfileIndex.
            this.PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            this.SectionNameList = new ObservableCollection<string>();
            // Replaces the empty collection created just above with one filled from the profiles.
            this.RefreshSectionNameList();

            // Two slots each, one per displayed case.
            _temperature = new double[2];
            _pressure = new double[2];
            _effAxialForce = new double[2];
            _txtpipeSubmWeight = new double[2];
            _forceUp = new double[2];
            _forceDown = new double[2];
            _safetyMarginUpH = new double[2];
            _coverLength = new double[2];
            _tempCriticalUpH = new double[2];
            _pressCriticalUpH = new double[2];
            _impCriticalUpH = new double[2];
            _requiredCoverUhB = new double[2];
            _safetyMarginUpHBackGround = new Brush[2];
        }

        #region Preferences and Global Settings
        public double KPStart
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0);
            }

            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double KPEnd
        {
            get
            {
                double toReturn = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex);

                // A stored 0 is treated as unset. With KPStart at 12.5, the getter returns 13.5,
                // so storing 0 through the setter also reads back as KPStart + 1.
                if (toReturn == 0)
                    toReturn = (this.KPStart + 1);

                return toReturn;
            }

            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public string PipeSectionName
        {
            get
            {
                string toReturn = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex);

                // An empty stored name reads as "Section" plus the index, for example "Section2"
                // at index 2. The getter does not store that fallback.
                if (String.Equals(toReturn, ""))
                    return "Section" + Data.ProfileIndex;
                else
                    return toReturn;
            }

            set
            {
                // Gives the first profile whose name matches exactly. When none matches, it gives
                // the number of profiles.
                int toReturn = FindProfileIndexByPipeSectionName(value);

                // Switching profile changes what every input getter reads, so all input bindings
                // are refreshed before the name is stored under the new index.
                if (Data.ProfileIndex != toReturn)
                {
                    Data.ProfileIndex = toReturn;
                    this.UpdateAllInputFields();
                }

                // The name is written under the index chosen above, not under the previous one.
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public ObservableCollection<string> SectionNameList { get; set; }

        /// <summary>
        /// Builds a new collection from the profile names in profile order and swaps it in. No
        /// notification is raised here; UpdateAllInputFields raises one for SectionNameList.
        /// </summary>
        public void RefreshSectionNameList()
        {
            var nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));
            SectionNameList = nameList;
        }

        public string ODIDChoice
        {
            get { return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double ThicknessNom
        {
            get { return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double Diameter
        {
            get { return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double Emod
        {
            get { return ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("Emod", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double SteelTempExpansion
        {
            get { return ProfileDataOperations.GetDoubleValue("SteelTempExpansion", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("SteelTempExpansion", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double LayTension
        {
            get { return ProfileDataOperations.GetDoubleValue("LayTension", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("LayTension", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double Imperfection
        {
            get { return ProfileDataOperations.GetDoubleValue("Imperfection", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("Imperfection", Data.ProfileIndex, value); this.Calculate(); }
        }

        public string Backfill
        {
            get
            {
                string toReturn = ProfileDataOperations.GetStringValue("Backfill", Data.ProfileIndex);

                // An empty stored value reads as "Sand". The soil weight and uplift coefficients
                // are not set for that default until the setter runs.
                if (!String.Equals(toReturn, ""))
                    return toReturn;
                else
                    return "Sand";
            }

            set
            {
                ProfileDataOperations.SetValue("Backfill", Data.ProfileIndex, value);

                // Matching is case-insensitive through ToLower. A name outside these five still
                // gets stored but leaves the soil values unchanged. For a match, each of the three
                // assignments goes through a setter that stores the value and calls Calculate, so
                // Calculate runs four times in all.
                if (value.ToLower().Equals("rock"))
                {
                    // Rock and gravel share the values 900, 0.5 and 1; sand and silt share 800,
                    // 0.1 and 1; clay uses 800, 0.0 and 1.5.
                    this.SoilWeight0 = 900;
                    this.UpliftCoeffF0 = 0.5;
                    this.UpliftCoeffB0 = 1;
                }
                else if (value.ToLower().Equals("gravel"))
                {
                    this.SoilWeight0 = 900;
                    this.UpliftCoeffF0 = 0.5;
                    this.UpliftCoeffB0 = 1;
                }
                else if (value.ToLower().Equals("sand"))
                {
                    this.SoilWeight0 = 800;
                    this.UpliftCoeffF0 = 0.1;
                    this.UpliftCoeffB0 = 1;
                }
                else if (value.ToLower().Equals("silt"))
                {
                    this.SoilWeight0 = 800;
                    this.UpliftCoeffF0 = 0.1;
                    this.UpliftCoeffB0 = 1;
                }
                else if (value.ToLower().Equals("clay"))
                {
                    this.SoilWeight0 = 800;
                    this.UpliftCoeffF0 = 0.0;
                    this.UpliftCoeffB0 = 1.5;
                }

                // The three soil properties set above raised no notification of their own, so the
                // bindings are refreshed here.
                this.UpdateAllInputFields();
                this.Calculate();
            }
        }

        public string Cover
        {
            get
            {
                string toReturn = ProfileDataOperations.GetStringValue("Cover", Data.ProfileIndex);

                if (!String.Equals(toReturn, ""))
                    return toReturn;
                else
                    return "Sand";
            }

            set
            {
                ProfileDataOperations.SetValue("Cover", Data.ProfileIndex, value);

                // Same table as Backfill, but it writes the weight and coefficients with suffix 1
                // instead of 0.
                if (value.ToLower().Equals("rock"))
                {
                    this.SoilWeight1 = 900;
                    this.UpliftCoeffF1 = 0.5;
                    this.UpliftCoeffB1 = 1;
                }
                else if (value.ToLower().Equals("gravel"))
                {
                    this.SoilWeight1 = 900;
                    this.UpliftCoeffF1 = 0.5;
                    this.UpliftCoeffB1 = 1;
                }
                else if (value.ToLower().Equals("sand"))
                {
                    this.SoilWeight1 = 800;
                    this.UpliftCoeffF1 = 0.1;
                    this.UpliftCoeffB1 = 1;
                }
                else if (value.ToLower().Equals("silt"))
                {
                    this.SoilWeight1 = 800;
                    this.UpliftCoeffF1 = 0.1;
                    this.UpliftCoeffB1 = 1;
                }
                else if (value.ToLower().Equals("clay"))
                {
                    this.SoilWeight1 = 800;
                    this.UpliftCoeffF1 = 0.0;
                    this.UpliftCoeffB1 = 1.5;
                }

                this.UpdateAllInputFields();
                this.Calculate();
            }
        }

        public double SoilWeight0
        {
            get { return ProfileDataOperations.GetDoubleValue("SoilWeight0", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("SoilWeight0", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double SoilWeight1
        {
            get { return ProfileDataOperations.GetDoubleValue("SoilWeight1", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("SoilWeight1", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double UpliftCoeffF0
        {
            get { return ProfileDataOperations.GetDoubleValue("UpliftCoeffF0", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpliftCoeffF0", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double UpliftCoeffF1
        {
            get { return ProfileDataOperations.GetDoubleValue("UpliftCoeffF1", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpliftCoeffF1", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double UpliftCoeffB0
        {
            get { return ProfileDataOperations.GetDoubleValue("UpliftCoeffB0", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpliftCoeffB0", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double UpliftCoeffB1
        {
            get { return ProfileDataOperations.GetDoubleValue("UpliftCoeffB1", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpliftCoeffB1", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double CoverHeight0
        {
            get { return ProfileDataOperations.GetDoubleValue("CoverHeight0", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("CoverHeight0", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double CoverHeight1
        {
            get { return ProfileDataOperations.GetDoubleValue("CoverHeight1", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("CoverHeight1", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double TargetUtilisationUhB0
        {
            // Display index 0 uses the key UpheavalTargetURatio and index 1 uses
            // UpheavalTargetURatio2. They are notified in RefreshGraphicResults, not in
            // UpdateAllInputFields.
            get { return ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpheavalTargetURatio", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double TargetUtilisationUhB1
        {
            get { return ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio2", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("UpheavalTargetURatio2", Data.ProfileIndex, value); this.Calculate(); }
        }
        #endregion
        #region Graphic Results
        /// <summary>
        /// Display-only value filled by UpHeavalBuckling_WriteResults. Unlike Temperature1, its
        /// setter neither stores anything nor recalculates.
        /// </summary>
        public double Temperature0 { get { return _temperature[0]; } set { _temperature[0] = value; } }

        /// <summary>
        /// Reads and writes the profile's stored Temperature and recalculates, in the same way as
        /// the input properties above.
        /// </summary>
        public double Temperature1
        {
            get { return ProfileDataOperations.GetDoubleValue("Temperature", Data.ProfileIndex); }
            set { ProfileDataOperations.SetValue("Temperature", Data.ProfileIndex, value); this.Calculate(); }
        }

        public double Pressure0 { get { return _pressure[0]; } set { _pressure[0] = value; } }

        public double Pressure1 { get { return _pressure[1]; } set { _pressure[1] = value; } }

        public double EffAxialForce0 { get { return _effAxialForce[0]; } set { _effAxialForce[0] = value; } }

        public double EffAxialForce1 { get { return _effAxialForce[1]; } set { _effAxialForce[1] = value; } }

        public double PipeSubmWeight0 { get { return _txtpipeSubmWeight[0]; } set { _txtpipeSubmWeight[0] = value; } }

        public double PipeSubmWeight1 { get { return _txtpipeSubmWeight[1]; } set { _txtpipeSubmWeight[1] = value; } }

        public double ForceUp0 { get { return _forceUp[0]; } set { _forceUp[0] = value; } }

        public double ForceUp1 { get { return _forceUp[1]; } set { _forceUp[1] = value; } }

        public double ForceDown0 { get { return _forceDown[0]; } set { _forceDown[0] = value; } }

        public double ForceDown1 { get { return _forceDown[1]; } set { _forceDown[1] = value; } }

        public string SafetyMarginUpH0
        {
            get
            {
                // NaN, which EmptyResults sets and a non-positive utilisation ratio keeps, shows
                // as "-". Otherwise the getter shows the rounded margin, for example "1.25".
                if (Double.IsNaN(_safetyMarginUpH[0]))
                    return "-";
                else
                    return "" + _safetyMarginUpH[0];
            }

            set { _safetyMarginUpH[0] = Convert.ToDouble(value); }
        }

        public string SafetyMarginUpH1
        {
            get
            {
                if (Double.IsNaN(_safetyMarginUpH[1]))
                    return "-";
                else
                    return "" + _safetyMarginUpH[1];
            }

            set { _safetyMarginUpH[1] = Convert.ToDouble(value); }
        }

        public Brush SafetyMarginUpH0BackGround { get { return _safetyMarginUpHBackGround[0]; } set { _safetyMarginUpHBackGround[0] = value; } }

        public Brush SafetyMarginUpH1BackGround { get { return _safetyMarginUpHBackGround[1]; } set { _safetyMarginUpHBackGround[1] = value; } }

        public double CoverLength0 { get { return _coverLength[0]; } set { _coverLength[0] = value; } }

        public double CoverLength1 { get { return _coverLength[1]; } set { _coverLength[1] = value; } }

        public double TempCriticalUpH0 { get { return _tempCriticalUpH[0]; } set { _tempCriticalUpH[0] = value; } }

        public double TempCriticalUpH1 { get { return _tempCriticalUpH[1]; } set { _tempCriticalUpH[1] = value; } }

        public double PressCriticalUpH0 { get { return _pressCriticalUpH[0]; } set { _pressCriticalUpH[0] = value; } }

        public double PressCriticalUpH1 { get { return _pressCriticalUpH[1]; } set { _pressCriticalUpH[1] = value; } }

        public string ImpCriticalUpH0
        {
            get
            {
                // Shows "-" unless the model's value in slot 1 is positive. The backing field is
                // only written when that value is positive, so an older value stays hidden.
                if (ImpCritical[1] > 0)
                    return "" + _impCriticalUpH[0];
                else
                    return "-";
            }

            set { _impCriticalUpH[0] = Convert.ToDouble(value); }
        }

        public string ImpCriticalUpH1
        {
            get
            {
                // Same check as ImpCriticalUpH0, for slot 2 and display index 1.
                if (ImpCritical[2] > 0)
                    return "" + _impCriticalUpH[1];
                else
                    return "-";
            }

            set { _impCriticalUpH[1] = Convert.ToDouble(value); }
        }

        public double RequiredCoverUhB0 { get { return _requiredCoverUhB[0]; } set { _requiredCoverUhB[0] = value; } }

        public double RequiredCoverUhB1 { get { return _requiredCoverUhB[1]; } set { _requiredCoverUhB[1] = value; } }

        public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

        public Brush ErrorMessageBackground { get { return _errorMessageBackground; } set { _errorMessageBackground = value; } }
        #endregion

        /// <summary>
        /// Gives the report fresh three-slot arrays and marks both safety margins unknown with NaN.
        /// It also clears both messages, so each run starts without the previous run's errors and
        /// warnings.
        /// </summary>
        public void EmptyResults()
        {
            Data.ResultsData.UpheavalBucklingReportData.CoverType = new string[3];
            Data.ResultsData.UpheavalBucklingReportData.CoverDensity = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.CoverHeight = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.UpliftF = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.UpliftB = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.Temperature = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.InternalPressure = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.SubmergedWeight = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.AxialForce = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.CoverLength = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.UpwardForce = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.DownwardForce = new double[3];
            Data.ResultsData.UpheavalBucklingReportData.SafetyMargin = new double[3];

            _safetyMarginUpH[0] = Double.NaN;
            _safetyMarginUpH[1] = Double.NaN;

            this.WarngMsg = "";
            this.ErrorMsg = "";
        }

        public void Calculate()
        {
            var currentUpheavalBucklingModel = new UpheavalBucklingModel();

            // Returns before EmptyResults, which writes into _safetyMarginUpH, while the
            // constructor is still inside Initialize.
            if (!_isInitialized)
                return;

            // all results must be reset every time that the module is calculated
            this.EmptyResults();

            // Static model call that may set ErrorMsg. The check below still runs after an error
            // and may add to ErrorMsg or WarngMsg.
            UpheavalBucklingModel.UpHeavalBuckling_ReadInput(ref ErrorMsg);

            //Check input              
            CommonFunctions.UpHeavalBuckling_CheckInput(ref ErrorMsg, ref WarngMsg);

            // The model fills the ref result arrays only when there is no error. Otherwise they
            // keep their previous contents, and UpHeavalBuckling_WriteResults stops after the
            // messages.
            if (String.Equals(ErrorMsg, ""))
            {
                //Calculate results
                var message = currentUpheavalBucklingModel.Calculate(ref URatio, ref ForceUp, ref ForceDown, ref CoverHeightRequired, ref CoverLengthRequired, ref dTempCritical, ref PressCritical, ref ImpCritical, ref WarngMsg);

                // A non-empty message from the model appears in a modal Windows Forms message box,
                // which blocks until it is dismissed.
                if (!String.Equals(message, ""))
                    System.Windows.Forms.MessageBox.Show(message);
            }

            UpHeavalBuckling_WriteResults();
        }

        /// <summary>
        /// Turns the two message strings into the displayed error text and background. On success
        /// it then copies both cases into the display fields and into part of the report data.
        /// </summary>
        private void UpHeavalBuckling_WriteResults()
        {
            //Write warning and error messages
            CommonFunctions.WriteWarningAndErrorMessages(ErrorMsg, WarngMsg, "", ref _errorMessage, ref _errorMessageBackground);

            // On error, only the two message properties are notified and no result property gets a
            // notification.
            if (!String.Equals(ErrorMsg, ""))  // error -> no results
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            // i is the display index and i + 1 is the slot in the model and report arrays, so slot
            // 0 of those arrays is not used here.
            for (int i = 0; i < 2; i++)
            {

                // Write results
                //Graphic Results
                _temperature[i] = UpheavalBucklingInputData.DTemp[i + 1];
                // Scaled by 0.00001 and rounded to one decimal, so 2,500,000 gives 25.0.
                _pressure[i] = Math.Round(UpheavalBucklingInputData.dP_i[i + 1] * 0.00001, 1); //Bar
                // Scaled by 0.001 and rounded to a whole number, so -1,234,567 gives -1235.
                _effAxialForce[i] = Math.Round(UpheavalBucklingInputData.Seff[i + 1] * 0.001, 0); //kN
                _txtpipeSubmWeight[i] = Math.Round(UpheavalBucklingInputData.PipeSubmWeight[i + 1], 0); //N/m
                // A value of 15,432 gives 15.4 for display. The report keeps the raw 15,432.
                _forceUp[i] = Math.Round(ForceUp[i + 1] * 0.001, 1); //kN
                Data.ResultsData.UpheavalBucklingReportData.UpwardForce[i + 1] = ForceUp[i + 1];
                _forceDown[i] = Math.Round(ForceDown[i + 1] * 0.001, 1); //kN
                Data.ResultsData.UpheavalBucklingReportData.DownwardForce[i + 1] = ForceDown[i + 1];

                //Results for upheaval buckling
                if (URatio[i + 1] > 0)
                {
                    _safetyMarginUpH[i] = Math.Round(1 / URatio[i + 1], 3);
                    Data.ResultsData.UpheavalBucklingReportData.SafetyMargin[i + 1] = 1 / URatio[i + 1];
                }

                // A ratio at or below 1 is green and above 1 is red; a ratio of 1.25 gives a
                // margin of 0.8 in red. A ratio of zero or below also counts as green.
                if ((URatio[i + 1] <= 1))
                {
                    _safetyMarginUpHBackGround[i] = new SolidColorBrush(Colors.LightGreen);
                }
                else
                {
                    _safetyMarginUpHBackGround[i] = new SolidColorBrush(Colors.Red);
                }

                // Rounded to a whole number for display. The report receives the unrounded value.
                _coverLength[i] = Math.Round(CoverLengthRequired[i + 1], 0); //m
                Data.ResultsData.UpheavalBucklingReportData.CoverLength[i + 1] = CoverLengthRequired[i + 1]
                    ;
                _tempCriticalUpH[i] = Math.Round(dTempCritical[i + 1], 0); //°C
                // Same 0.00001 scaling and one-decimal rounding as the pressure above.
                _pressCriticalUpH[i] = Math.Round(PressCritical[i + 1] * 0.00001, 1);//bar
                // Written only for a positive value. The ImpCriticalUpH getters show "-" in every
                // other case.
                if (ImpCritical[i + 1] > 0)
                    _impCriticalUpH[i] = Math.Round(ImpCritical[i + 1], 2);
                _requiredCoverUhB[i] = Math.Round(CoverHeightRequired[i + 1], 2);
            }

           
            // Notifies every result property, including the two target utilisations and the error
            // message pair.
            this.RefreshGraphicResults();
        }
        /// <summary>
        /// Raises a change for each listed input property so the bindings re-read them from the
        /// current profile. It is called after a profile switch and after a soil type change.
        /// Temperature1 and the target utilisations are not in this list.
        /// </summary>
        public void UpdateAllInputFields()
        {
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");

            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("ODIDChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("Emod");
            RaisePropertyChanged("SteelTempExpansion");
            RaisePropertyChanged("LayTension");
            RaisePropertyChanged("Imperfection");

            RaisePropertyChanged("SoilWeight0");
            RaisePropertyChanged("SoilWeight1");
            RaisePropertyChanged("UpliftCoeffF0");
            RaisePropertyChanged("UpliftCoeffF1");
            RaisePropertyChanged("UpliftCoeffB0");
            RaisePropertyChanged("UpliftCoeffB1");
            RaisePropertyChanged("CoverHeight0");
            RaisePropertyChanged("CoverHeight1");
            RaisePropertyChanged("Backfill");
            RaisePropertyChanged("Cover");
        }


        /// <summary>
        /// Called at the end of a successful UpHeavalBuckling_WriteResults, after every display
        /// field for both cases has been written.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("Temperature0");
            RaisePropertyChanged("Temperature1");
            RaisePropertyChanged("Pressure0");
            RaisePropertyChanged("Pressure1");
            RaisePropertyChanged("EffAxialForce0");
            RaisePropertyChanged("EffAxialForce1");
            RaisePropertyChanged("PipeSubmWeight0");
            RaisePropertyChanged("PipeSubmWeight1");
            RaisePropertyChanged("ForceUp0");
            RaisePropertyChanged("ForceUp1");
            RaisePropertyChanged("ForceDown0");
            RaisePropertyChanged("ForceDown1");
            RaisePropertyChanged("SafetyMarginUpH0");
            RaisePropertyChanged("SafetyMarginUpH1");
            RaisePropertyChanged("CoverLength0");
            RaisePropertyChanged("CoverLength1");
            RaisePropertyChanged("TempCriticalUpH0");
            RaisePropertyChanged("TempCriticalUpH1");
            RaisePropertyChanged("PressCriticalUpH0");
            RaisePropertyChanged("PressCriticalUpH1");
            RaisePropertyChanged("ImpCriticalUpH0");
            RaisePropertyChanged("ImpCriticalUpH1");
            RaisePropertyChanged("TargetUtilisationUhB0");
            RaisePropertyChanged("TargetUtilisationUhB1");
            RaisePropertyChanged("RequiredCoverUhB0");
            RaisePropertyChanged("RequiredCoverUhB1");
            RaisePropertyChanged("SafetyMarginUpH0BackGround");
            RaisePropertyChanged("SafetyMarginUpH1BackGround");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }

        /// <summary>
        /// Linear search with exact, case-sensitive string Equals. It returns the index of the
        /// first match, or the number of profiles when nothing matches.
        /// </summary>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            var counter = 0;

            foreach (var item in Data.StoredData.Profile)
            {
                if (item.PipeSectionName.Equals(value))
                    return counter;

                counter++;
            }

            return counter;
        }

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Event signalling a modification to an attribute in this viewmodel;
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify interested parties (i.e. the WPF UI) that an attribute has been modified;
        /// </summary>
        /// <param name="propertyName">The name of the attribute.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
