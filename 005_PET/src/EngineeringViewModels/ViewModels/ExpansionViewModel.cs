/*
 * Backs a pipeline expansion screen whose inputs are read and written per field name for the
 * selected profile, Data.ProfileIndex, through ProfileDataOperations. Most input setters rerun
 * Calculate right away. Calculate clears old results and has ExpansionModel read and check the
 * selected profile's input. It then runs the model, turns the collected error and warning text
 * into a message and a background brush, and copies the model's results into local rounded arrays
 * and the shared report data. Change notifications then make the bound view re-read the affected
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;

namespace PET.EngineeringViewModels.ViewModels
{
    internal class ExpansionViewModel : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// The flag must stay false while Initialize runs. Setting PipeSectionName there can reach
        /// Calculate before the result arrays exist, and CleanResults would then clear null arrays.
        /// The first real calculation runs only after the flag is set.
        /// </summary>
        public ExpansionViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            _currentProfileIndex = Data.ProfileIndex;
            Calculate();
        }

        /// <summary>
        /// Initializes all properties.
        /// </summary>  
        private void Initialize()
        {
           // This goes through the PipeSectionName setter. If the current profile index differs
           // from the index found for the first profile's name, the setter switches
           // Data.ProfileIndex to it and writes the name back. Its Calculate call returns early
           // because the object is not yet initialized.
           PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();

            // Initialize results
            this._temperature = new double[2];
            this._pressure = new double[2];
            this._effAxialForce = new double[2];
            this._txtpipeSubmWeight = new double[2];
            this._anchorLength = new double[4];
            this._endExpansion = new double[4];
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Start KP
        /// </summary>
        public double KPStart
        {
            get { return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// End KP
        /// </summary>
        public double KPEnd
        {
            get
            {
                // A stored end KP of zero, within 1e-9, counts as unset. It then reads as one unit
                // past the start, so a start of 12.5 gives 13.5. The stored value itself is left
                // unchanged.
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0);
                if (Math.Abs(kpEnd) < 1e-9)
                {
                    kpEnd = this.KPStart + 1.0;
                }

                return kpEnd;
            }
            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Name of current pipe section.
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                // An empty stored name falls back to a generated one, so profile index 1 shows as
                // "Section1". The setter only matches real stored names, so a generated name may
                // not select its own profile again.
                string secName = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (secName.Equals(""))
                {
                    return "Section" + Data.ProfileIndex;
                }

                return secName;
            }
            set
            {
                // Selecting a name switches the whole view model to that profile. The name is
                // saved under the new index, every input property is re-announced so the view
                // reads the new profile's values, and the results are recomputed. Choosing the
                // already active profile does nothing.
                int curIndex = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != curIndex)
                {
                    Data.ProfileIndex = curIndex;
                    ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                    UpdateAllInputFields();
                    Calculate();
                }
            }
        }

        /// <summary>
        /// List of pipe section names
        /// </summary>
        public ObservableCollection<string> SectionNameList { get; set; }

        public void RefreshSectionNameList()
        {
            // A new collection replaces the old one instead of being edited in place. The view
            // learns of it only when "SectionNameList" is raised, which UpdateAllInputFields does.
            ObservableCollection<string> nameList = new ObservableCollection<string>();

            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));

            this.SectionNameList = nameList;
        }

        /// <summary>
        /// OD size choice.
        /// </summary>
        public string ODIDChoice
        {
            get { return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, ""); }
            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Nominal steel wall thickness.
        /// </summary>
        public double ThicknessNom
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Diameter.
        /// </summary>
        public double Diameter
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Young's modulus.
        /// </summary>
        public double Emod
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Emod", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Coefficient of thermal expansion.
        /// </summary>
        public double SteelTempExpansion
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SteelTempExpansion", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SteelTempExpansion", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Lay tension.
        /// </summary>
        public double LayTension
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LayTension", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("LayTension", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Axial friction coefficient or axial resistance, depending on the axial resistance type.
        /// </summary>
        public double AxialCoeffFriction
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("AxialCoeffFriction", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("AxialCoeffFriction", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Indicator to choose between axial resistance given as a friction coefficient or as a resistance value.
        /// </summary>
        public string AxialResistanceType
        {
            get
            {
                return ProfileDataOperations.GetStringValue("AxialResistanceType", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("AxialResistanceType", Data.ProfileIndex, value);
                // Switching the type converts the stored number to the other form using the
                // submerged weight of the second state from the last calculation. A resistance of
                // 300 with weight 1000 becomes coefficient 0.3 (two decimals), and coefficient 0.3
                // with weight 1000 becomes resistance 300 (whole number). Assigning
                // AxialCoeffFriction stores the result and recalculates.
                if (value.Contains("coeff"))
                {
                    AxialCoeffFriction = Math.Round((AxialCoeffFriction / PipeSubmWeight1), 2);
                }
                else
                {
                    AxialCoeffFriction = Math.Round((AxialCoeffFriction * PipeSubmWeight1), 0);
                }
                RaisePropertyChanged("AxialCoeffFriction");
            }
        }

        // Results
        public double Temperature0
        {
            get { return this._temperature[0]; }
            set { this._temperature[0] = value; }
        }
        public double Temperature1
        {
            // Unlike the other result pairs, the second temperature is an input stored in the
            // profile. Setting it triggers a recalculation, while Temperature0 only exposes the
            // computed array value.
            get { return ProfileDataOperations.GetDoubleValue("Temperature", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("Temperature", Data.ProfileIndex, value);
                Calculate();
            }
        }
        public double Pressure0
        {
            get { return this._pressure[0]; }
            set { this._pressure[0] = value; }
        }
        public double Pressure1
        {
            get { return this._pressure[1]; }
            set { this._pressure[1] = value; }
        }
        public double EffAxialForce0
        {
            get { return this._effAxialForce[0]; }
            set { this._effAxialForce[0] = value; }
        }
        public double EffAxialForce1
        {
            get { return this._effAxialForce[1]; }
            set { this._effAxialForce[1] = value; }
        }
        public double PipeSubmWeight0
        {
            get { return this._txtpipeSubmWeight[0]; }
            set { this._txtpipeSubmWeight[0] = value; }
        }
        public double PipeSubmWeight1
        {
            get { return this._txtpipeSubmWeight[1]; }
            set { this._txtpipeSubmWeight[1] = value; }
        }
        public double AnchorLength0
        {
            get { return this._anchorLength[0]; }
            set { this._anchorLength[0] = value; }
        }
        public double AnchorLength1
        {
            get { return this._anchorLength[1]; }
            set { this._anchorLength[1] = value; }
        }
        public double AnchorLength2
        {
            get { return this._anchorLength[2]; }
            set { this._anchorLength[2] = value; }
        }
        public double AnchorLength3
        {
            get { return this._anchorLength[3]; }
            set { this._anchorLength[3] = value; }
        }
        public double EndExpansion0
        {
            get { return this._endExpansion[0]; }
            set { this._endExpansion[0] = value; }
        }
        public double EndExpansion1
        {
            get { return this._endExpansion[1]; }
            set { this._endExpansion[1] = value; }
        }
        public double EndExpansion2
        {
            get { return this._endExpansion[2]; }
            set { this._endExpansion[2] = value; }
        }
        public double EndExpansion3
        {
            get { return this._endExpansion[3]; }
            set { this._endExpansion[3] = value; }
        }

        /// <summary>
        /// Start KP of first pipeline section (recall that we treat up to two pipeline sections. 
        /// Look on section 2 as an extension of section 1)
        /// </summary>
        public string KPStartFirstSection
        {
            // Shows the first profile's start KP with three decimals, so 1.5 reads "KP = 1.500".
            get { return "KP = " + Data.StoredData.Profile[0].KpStart.ToString("0.000"); }
        }

        /// <summary>
        /// End KP of first pipeline section (recall that we treat up to two pipeline sections. 
        /// Look on section 2 as an extension of section 1)
        /// </summary>
        public string KPEndFirstSection
        {
            // The end KP comes from the last profile in the list. A null value shows as "KP =
            // 0.000".
            get { return "KP = " + (Data.StoredData.Profile[Data.StoredData.Profile.Count - 1].KPEnd ?? 0.0).ToString("0.000"); }
        }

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

        #region Methods
        /// <summary>
        /// Every input change lands here, so each edit reruns the full model for the current
        /// profile only. The same profile index is passed as both arguments of Expansion_ReadInput.
        /// </summary>
        public void Calculate()
        {
            ExpansionModel expmodel = new ExpansionModel();

            if (!this._isInitialized)
            {
                return;
            }

            // Clean up all results before a new calculation
            this.CleanResults();

            // The error and warning strings are passed by ref through reading, checking and
            // calculating, so each stage appends to what the previous one left. CleanResults
            // resets them first. If reading or checking throws, the message box reports it and
            // execution still goes on to the model calculation.
            try
            {
                // Read all needed input data for the model calculations.
                ExpansionModel.Expansion_ReadInput(Data.ProfileIndex, Data.ProfileIndex, ref _errorMsg, ref _warngMsg);

                // Check all input data.
                CommonFunctions.Expansion_CheckInput(ref _errorMsg, ref _warngMsg);
            }
            catch (Exception e)
            {
                MessageBox.Show("Error reading expansion input data: " + e.Message);
            }

            // Calculate (run engineering model code)
            string criticalError = expmodel.Calculate(Data.ProfileIndex, ref _errorMsg, ref _warngMsg);

            // An empty string from the model means no critical error. Any other text is shown at
            // once in a message box, apart from the normal error display.
            if (!criticalError.Equals(""))
            {
                MessageBox.Show(criticalError);
            }

            // Set error messages.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref this._errorMessage,
                ref this._errorMessageBackground);

            // Write all results
            Expansion_WriteResults();
        }

        /// <summary>
        /// Clears all results
        /// </summary>
        public void CleanResults()
        {
            // Clean all error, warning and info message.
            this._warngMsg = "";
            // ExpansionModel.CleanResults resets the model's own stored results, and the arrays
            // below reset this object's copies. Any result the model does not produce therefore
            // shows as zero rather than a value left from an earlier run.
            this._errorMsg = "";

            // Call clean function in module (where all calculations actually takes place)
            ExpansionModel.CleanResults();

            // Clean all result arrays
            Array.Clear(this._temperature, 0, this._temperature.Length);
            Array.Clear(this._pressure, 0, this._pressure.Length);
            Array.Clear(this._effAxialForce, 0, this._effAxialForce.Length);
            Array.Clear(this._txtpipeSubmWeight, 0, this._txtpipeSubmWeight.Length);
            Array.Clear(this._anchorLength, 0, this._anchorLength.Length);
            Array.Clear(this._endExpansion, 0, this._endExpansion.Length);

        }

        /// <summary>
        /// Steel cross-section area in mm², converted from m² in Expansion_WriteResults.
        /// </summary>
        public double SteelArea { get; set; }

        /// <summary>
        /// Writes all results
        /// </summary>
        private void Expansion_WriteResults()
        {
            // Multiplying by 1000² converts m² to mm², so 0.0123 m² becomes 12300.
            this.SteelArea = Math.Round(ExpansionInputData.SteelArea * Math.Pow(1000.0, 2.0), 0);

            // Loop index i selects one of the two states. Every result is stored twice: rounded
            // for display in the local arrays, and unrounded in ExpansionReportData.
            for (int i = 0; i < 2; i++)
            {
                //Internal pressure (Bar)
                this._pressure[i] = Math.Round(ExpansionInputData.Dpi[i] * 1.0e-5, 1);
                // The report's pressure, temperature, axial force and submerged weight arrays are
                // indexed from 1, so state i goes to slot i + 1.
                Data.ResultsData.ExpansionReportData.InternalPressure[i + 1] = ExpansionInputData.Dpi[i] * 1.0e-5;

                //Temperature (Deg C)
                this._temperature[i] = Math.Round(ExpansionInputData.DTemp[i], 1);
                Data.ResultsData.ExpansionReportData.Temperature[i + 1] = ExpansionInputData.DTemp[i];

                //Axial Force
                // Effective axial force at end of line (kN)
                this._effAxialForce[i] = Math.Round(ExpansionInputData.Seff[i] * 1.0e-3, 0);
                Data.ResultsData.ExpansionReportData.AxialForce[i + 1] = ExpansionInputData.Seff[i] * 1.0e-3;

                // Submerged pipeline weight (N/m)
                this._txtpipeSubmWeight[i] = Math.Round(ExpansionInputData.PipeSubmWeight[i], 0);
                Data.ResultsData.ExpansionReportData.SubmergedWeight[i + 1] = ExpansionInputData.PipeSubmWeight[i];

                // Anchor length in section 1 (m)
                this._anchorLength[i] = Math.Round(ExpansionInputData.DAnchorLength[1, i], 0);
                Data.ResultsData.ExpansionReportData.AnchorLength[1][i] = ExpansionInputData.DAnchorLength[1, i];

                // End expansion in section 1 (m)
                this._endExpansion[i] = Math.Round(ExpansionInputData.DEndExpansion[1, i], 3);
                Data.ResultsData.ExpansionReportData.EndExpansion[1][i] = ExpansionInputData.DEndExpansion[1, i];

                // Anchor length in section 2 (m)
                this._anchorLength[i + 2] = Math.Round(ExpansionInputData.DAnchorLength[2, i], 0);
                Data.ResultsData.ExpansionReportData.AnchorLength[2][i] = ExpansionInputData.DAnchorLength[2, i];

                // End expansion in section 2 (m)
                this._endExpansion[i + 2] = Math.Round(ExpansionInputData.DEndExpansion[2, i], 3);
                Data.ResultsData.ExpansionReportData.EndExpansion[2][i] = ExpansionInputData.DEndExpansion[2, i];
            }
            RefreshGraphicResults();
        }

        /// <summary>
        /// Raised after the profile changes so that every bound input re-reads its getter, since
        /// each getter reads the value for the current Data.ProfileIndex.
        /// </summary>
        public void UpdateAllInputFields()
        {
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");
            RaisePropertyChanged("KPStartFirstSection");
            RaisePropertyChanged("KPEndFirstSection");
            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("ODIDChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("Emod");
            RaisePropertyChanged("SteelTempExpansion");
            RaisePropertyChanged("LayTension");
            RaisePropertyChanged("AxialCoeffFriction");
            RaisePropertyChanged("AxialResistanceType");
        }

        /// <summary>
        /// Covers every result property plus the error text and brush, because
        /// Expansion_WriteResults writes backing arrays and fields directly without raising
        /// notifications.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("SteelArea");
            RaisePropertyChanged("Temperature0");
            RaisePropertyChanged("Temperature1");
            RaisePropertyChanged("Pressure0");
            RaisePropertyChanged("Pressure1");
            RaisePropertyChanged("EffAxialForce0");
            RaisePropertyChanged("EffAxialForce1");
            RaisePropertyChanged("PipeSubmWeight0");
            RaisePropertyChanged("PipeSubmWeight1");
            RaisePropertyChanged("AnchorLength0");
            RaisePropertyChanged("AnchorLength1");
            RaisePropertyChanged("AnchorLength2");
            RaisePropertyChanged("AnchorLength3");
            RaisePropertyChanged("EndExpansion0");
            RaisePropertyChanged("EndExpansion1");
            RaisePropertyChanged("EndExpansion2");
            RaisePropertyChanged("EndExpansion3");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }
        #endregion

        /// <summary>
        /// Find index in profile list by providing pipeline section name.
        /// </summary>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            // This is a linear search that returns the position of the first profile whose name
            // matches exactly. When no name matches, it returns the number of profiles, so a list
            // of two unknown names gives 2.
            int count = 0;
            foreach (Profile prof in Data.StoredData.Profile)
            {
                if (prof.PipeSectionName.Equals(value))
                {
                    return count;
                }

                count++;
            }

            return count;
        }

        #region INotifyPropertyChanged Implementation

        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // The add and remove accessors update the delegate without a lock. Each pass combines
            // or removes the handler on a snapshot and publishes it only if the field still holds
            // that snapshot. Otherwise it retries with the newer value, so no concurrent
            // subscription is lost.
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Raises the PropertyChange event with given propertyName.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first so a concurrent unsubscribe cannot turn the
            // field null between the check and the call.
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler != (null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// The flag is readonly, so only the constructor can change it. Calculate does nothing
        /// while it is false.
        /// </summary>
        private readonly bool _isInitialized;
        private int _currentProfileIndex;

        /// <summary>
        /// These strings collect error and warning text during one Calculate run. CleanResults
        /// empties them at the start of each run.
        /// </summary>
        private string _warngMsg;
        private string _errorMsg;
        private double[] _temperature;
        private double[] _pressure;
        private double[] _effAxialForce;
        private double[] _txtpipeSubmWeight;
        private double[] _anchorLength;
        private double[] _endExpansion;
        /// <summary>
        /// The displayed message and its background are set by reference in Calculate and notified
        /// through RefreshGraphicResults.
        /// </summary>
        private string _errorMessage;
        private Brush _errorMessageBackground;
    }
}
