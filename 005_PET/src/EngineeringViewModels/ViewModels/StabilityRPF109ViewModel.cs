/*
 * Binds a pipeline stability screen to the per-section profile data and reruns the stability
 * calculation whenever an input changes. Nearly every input property reads and writes a keyed
 * value of the profile at Data.ProfileIndex through ProfileDataOperations, and its setter then
 * calls Calculate. Calculate reads the input into the static StabilityRPF109InputData, checks it,
 * runs StabilityRPF109Model and copies rounded results and pass/fail colours into three-slot
 * arrays. Change notifications are raised in batches: UpdateAllInputFields after a section switch,
 * RefreshGraphicResults after each run, ResetWaveCurrentColors after a load-combination change.
 * The constructor holds back calculation until its defaults are in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using PET.EngineeringModels.Models;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.Model.Common;
using PET.Model.DataStructure;
using System.Collections.ObjectModel;

namespace PET.EngineeringViewModels.ViewModels
{
    /// <summary>
    /// Inputs are not kept in fields; each getter reads the profile store, so switching
    /// Data.ProfileIndex changes what every input returns. The only cached input texts are the peak
    /// parameter, content and grain size labels. Results and background brushes live in fields and
    /// three-element arrays whose property setters store without notifying, leaving the named
    /// RaisePropertyChanged batches to update the view.
    /// </summary>
    internal class StabilityRPF109ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// False while Initialize runs, so the Calculate call at the end of every setter it uses
        /// returns at once; it becomes true when Initialize finishes and, being readonly, cannot be
        /// cleared after construction.
        /// </summary>
        private readonly bool _isInitialized;

        #region Member variables
        /// <summary>
        /// Collects warning text during one Calculate run; passed by ref to the check and model
        /// calls, emptied by EmptyResults at the start of each run and formatted by WriteResults.
        /// </summary>
        private string _warngMsg;
        /// <summary>
        /// Collects error text the same way; when it is non-empty after the input check the model
        /// is not run and WriteResults shows only the messages, keeping the previous numeric
        /// results.
        /// </summary>
        private string _errorMsg;

        /// <summary>
        /// Last text returned or set for each peak parameter. The getters overwrite it only when
        /// the stored number is within CommonData.Tolerance of 1.0, 3.3 or 5.0, so any other stored
        /// value returns whatever text was cached before, which is null on the first read.
        /// </summary>
        string _peakParam001yr;
        string _peakParam010yr;
        string _peakParam100yr;
        /// <summary>
        /// Rebuilt from the stored densities on every ContentText read, so the text given to the
        /// setter is not what a later read returns unless it names one of the three recognised
        /// densities.
        /// </summary>
        string _contentText;
        /// <summary>
        /// Recomputed from the stored GrainSize on each read; a value given to the setter matters
        /// only through the number GetGrainSize derives from it.
        /// </summary>
        string _grainSizeType;

        bool _chkNeglectBoundaryLayer;    

        /// <summary>
        /// Result slots 0 to 2, filled by WriteResults from the matching StabilityRPF109InputData
        /// arrays and exposed through the numbered ReqWeight, SafetyMargin, RequiredConcrete and
        /// RequiredSteel properties. Each brush array beside them holds LightGreen or Red per slot,
        /// chosen from that slot's utilisation ratio.
        /// </summary>
        double[] _reqWeight = new double[3];
        Brush[] _reqWeightBackground = new Brush[3];
        double[] _safetyMargin = new double[3];
        Brush[] _safetyMarginBackground = new Brush[3];
        double[] _requiredConcrete = new double[3];
        Brush[] _requiredConcreteBackground = new Brush[3];
        double[] _requiredSteel = new double[3];
        Brush[] _requiredSteelBackground = new Brush[3];

        /// <summary>
        /// Input field backgrounds for the three return-period columns. ResetWaveCurrentColors
        /// fills the velocity, height and period arrays; the angle, spreading exponent and peak
        /// parameter arrays are assigned nowhere in this class but their own property setters, so
        /// they start as null brushes.
        /// </summary>
        Brush[] _currentVelocityBackground = new Brush[3];
        Brush[] _currentAngleBackground = new Brush[3];
        Brush[] _waveSignHeightBackground = new Brush[3];
        Brush[] _wavePeakPeriodBackground = new Brush[3];
        Brush[] _waveAngleBackground = new Brush[3];
        Brush[] _spreadingExponentBackground = new Brush[3];        
        Brush[] _peakParamyrBackground = new Brush[3];

        /// <summary>
        /// Filled by ref through CommonFunctions.WriteWarningAndErrorMessages in WriteResults
        /// rather than through the property setters, which is why WriteResults and
        /// RefreshGraphicResults raise their change events by name.
        /// </summary>
        string _errorMessage;
        Brush _errorMessageBackground;
        #endregion Member variables

        #region Constructor
        public StabilityRPF109ViewModel()
        {
            // Order matters: Initialize writes defaults through property setters, and with the
            // flag false each of their Calculate calls returns at once, so the single real
            // calculation happens at the end with every default in place.
            _isInitialized = false;
            Initialize();
            _isInitialized = true;

            // Sets the yellow highlighting of the return-period columns named in
            // StabilityLoadComb0 before the first results are computed.
            ResetWaveCurrentColors();

            // Runs the stability calculation once with the profile's values so the result fields
            // hold numbers before the view first reads them.
            Calculate();
        }
        #endregion Constructor

        /// <summary>
        /// Set default values and preload the viewmodel properties with the Profile data from the 
        /// .xml input file that was previousslly loaded.
        /// </summary>
        private void Initialize()
        {
            // Routing the first profile's name through the PipeSectionName setter makes
            // Data.ProfileIndex point at that profile: the lookup stops at the first match, index
            // 0, and UpdateAllInputFields is raised if the index was different. Profile must hold
            // at least one entry, or indexing it with 0 throws.
            PipeSectionName = PET.Model.DataStructure.Data.StoredData.Profile[0].PipeSectionName;
            // The collection made here is replaced at once by RefreshSectionNameList, which builds
            // and assigns a fresh one.
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();

            // These setters write values into the active profile; because they run while
            // _isInitialized is false, no calculation is triggered. The fixed soil, roughness,
            // gamma and storm values below are written only where the profile holds zero, while
            // the load combination is set each time the view model is built.
            chkNeglectBoundaryLayer = ProfileDataOperations.GetStringValue("BoundaryLayer", Data.ProfileIndex, "").Equals("True");
            // Assigning the stored soil type to itself runs the setter's colouring; for "Clay" it
            // also overwrites GrainSize with 0.0625.
            SoilType = ProfileDataOperations.GetStringValue("SoilType", Data.ProfileIndex, "");
            // A profile that stores exactly zero for one of these values reads back the default
            // afterwards, since zero is taken as unset.
            if (BottomRoughness == 0.0) BottomRoughness = 0.000050;
            if (DryUnitSoilWeight == 0.0) DryUnitSoilWeight = 18000;
            if (SubmergedUnitSoilWeight == 0.0) SubmergedUnitSoilWeight = 18000;
            if (ClayShearStrength == 0.0) ClayShearStrength = 10000;
            if (gamma == 0.0) gamma = 3.3;

            // The setter also recolours the wave and current columns: this text contains "10-year"
            // but neither "1-year" nor "100-year", so only column 1 turns yellow.
            StabilityLoadComb0 = "10-year and 10-year RPV Combination";

            if (t_storm == 0.0) t_storm = 3;
        }

         /// <summary>
        /// Gets or sets KPStart
        /// </summary>
        public double KPStart
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0.0);
            }
            set
            {
                // Each input setter in this class follows the same pattern: store the value in the
                // profile first, then call Calculate, so the value is in the profile before the
                // calculation starts.
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets KPEnd
        /// </summary>
        public double KPEnd
        {
            get
            {
                // A stored end of zero is treated as unset and shown as one unit past the start,
                // e.g. KPStart 12.5 gives 13.5; the derived value is not written back unless the
                // user sets it.
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0);
                if (kpEnd == 0.0)
                {
                    kpEnd = KPStart + 1.0;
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
        /// Gets or sets PipeSectionName
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                string name = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                // An unnamed profile gets a display name built from its index, e.g. index 2 shows
                // "Section2"; this fallback is not stored.
                if (name.Equals(""))
                {
                    return "Section" + Data.ProfileIndex;
                }
                
                return name;
            }
            set
            {
                // Selecting a name switches the active profile. FindProfileIndexByPipeSectionName
                // takes the first profile whose name matches, so among duplicate names only the
                // first can be reached this way.
                int profileIndex = FindProfileIndexByPipeSectionName(value);
                // Only a real change of index re-announces all inputs, so bindings re-read every
                // value from the newly selected profile.
                if (Data.ProfileIndex != profileIndex)
                {
                    Data.ProfileIndex = profileIndex;
                    UpdateAllInputFields();
                }
                // The name is written after the switch, so it lands in the selected profile, and
                // the results are then recomputed for that profile.
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// List of all the pipeline sections available
        /// </summary>
        public ObservableCollection<string> SectionNameList { set; get; }    

        /// <summary>
        /// RefreshSectionNameList  
        /// </summary>
        public void RefreshSectionNameList()
        {  
            // Builds a new collection in profile order instead of editing the existing one; a view
            // bound to the old instance sees the new list only after a "SectionNameList" change
            // event such as the one raised in UpdateAllInputFields.
            ObservableCollection<string> nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(
            delegate(PET.Model.DataStructure.Profile profile)
            {
                nameList.Add(profile.PipeSectionName);
            }
            );

            // Replaces the property reference; this method raises no change event itself.
            SectionNameList = nameList;
        }

        /// <summary>
        /// Gets or sets ODIDChoice
        /// </summary>
        public string ODIDChoice
        {
            get
            {
                return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets SoilType
        /// </summary>
        public string SoilType
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SoilType", Data.ProfileIndex, "");
            }
            set
            {
                // Each recognised soil type sets the highlight brushes, and any other value leaves
                // them as they were. "Clay - CoF" sets only four of the six, so the Clay and Both
                // backgrounds keep their previous colours.
                if (value.Equals("Sand"))
                {
                    GrainSizeBackground = new SolidColorBrush(Colors.Yellow);
                    LateralCoeffFrictionBackground = new SolidColorBrush(Colors.Yellow);
                    SandBackground = new SolidColorBrush(Colors.Yellow);
                    ClayBackground = new SolidColorBrush(Colors.White);
                    BothBackground = new SolidColorBrush(Colors.Yellow);
                    ClayShearStrengthBackground = new SolidColorBrush(Colors.White);
                }
                else if (value.Equals("Clay"))
                {
                    GrainSizeBackground = new SolidColorBrush(Colors.Yellow);
                    LateralCoeffFrictionBackground = new SolidColorBrush(Colors.White);
                    SandBackground = new SolidColorBrush(Colors.White);
                    ClayBackground = new SolidColorBrush(Colors.Yellow);
                    BothBackground = new SolidColorBrush(Colors.Yellow);
                    ClayShearStrengthBackground = new SolidColorBrush(Colors.Yellow);
                    // This goes through GrainSizeType to GrainSize, which stores 0.0625 and runs
                    // Calculate while the old soil type is still stored; the Calculate at the end
                    // of this setter reruns with both values in place.
                    GrainSizeType = "0.0625 - Silt and clay";
                }
                else if (value.Equals("Clay - CoF"))
                {
                    GrainSizeBackground = new SolidColorBrush(Colors.Yellow);
                    LateralCoeffFrictionBackground = new SolidColorBrush(Colors.Yellow);
                    SandBackground = new SolidColorBrush(Colors.White);
                    ClayShearStrengthBackground = new SolidColorBrush(Colors.White);
                }

                // The six brush properties are auto-properties without notification, so each
                // change is announced by name after the soil type is stored.
                ProfileDataOperations.SetValue("SoilType", Data.ProfileIndex, value);
                RaisePropertyChanged("GrainSizeBackground");
                RaisePropertyChanged("SandBackground");
                RaisePropertyChanged("BothBackground");
                RaisePropertyChanged("ClayBackground");
                RaisePropertyChanged("LateralCoeffFrictionBackground");
                RaisePropertyChanged("ClayShearStrengthBackground");
                RaisePropertyChanged("GrainSizeType");
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets StabilityLoadComb0
        /// </summary>
        public string StabilityLoadComb0
        {
            get
            {
                return ProfileDataOperations.GetStringValue("StabilityLoadComb0", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityLoadComb0", Data.ProfileIndex, value);
                // A new load combination changes which return-period columns are highlighted, so
                // colours are reset before recalculating.
                ResetWaveCurrentColors();
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets StabilityLoadComb1
        /// </summary>
        public string StabilityLoadComb1
        {
            get
            {
                return ProfileDataOperations.GetStringValue("StabilityLoadComb1", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityLoadComb1", Data.ProfileIndex, value);
                // The same reset runs here, but ResetWaveCurrentColors inspects only
                // StabilityLoadComb0, so changing this value alone leaves the highlighting as it
                // was.
                ResetWaveCurrentColors();
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets TargetUtilisation0
        /// </summary>
        public double TargetUtilisation0
        {
            get
            {
                // The three targets map to the profile keys StabilityTargetURatio,
                // StabilityTargetURatioLat2 and StabilityTargetURatioVert respectively.
                return ProfileDataOperations.GetDoubleValue("StabilityTargetURatio", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityTargetURatio", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets TargetUtilisation1
        /// </summary>
        public double TargetUtilisation1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("StabilityTargetURatioLat2", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityTargetURatioLat2", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets TargetUtilisation2
        /// </summary>
        public double TargetUtilisation2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("StabilityTargetURatioVert", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityTargetURatioVert", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets PeakParam001yr
        /// </summary>
        public string PeakParam001yr
        {
            get
            {
                double peakParams = ProfileDataOperations.GetDoubleValue("PeakParam001yr", Data.ProfileIndex, 0.0);
                // The stored number is matched to one of the three offered choices within
                // CommonData.Tolerance; a stored 3.3000000001 reads back as "3.3". A stored 0.0 or
                // 2.0 matches none and returns the previously cached text.
                if (Math.Abs(peakParams - 1.0) < CommonData.Tolerance)
                {
                    _peakParam001yr = "1.0";
                }
                else if (Math.Abs(peakParams - 3.3) < CommonData.Tolerance)
                {
                    _peakParam001yr = "3.3";
                }
                else if (Math.Abs(peakParams - 5.0) < CommonData.Tolerance)
                {
                    _peakParam001yr = "5.0";
                }
                return _peakParam001yr;
            }
            set
            {
                ProfileDataOperations.SetValue("PeakParam001yr", Data.ProfileIndex, Convert.ToDouble(value));
                _peakParam001yr = value;
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets PeakParam010yr
        /// </summary>
        public string PeakParam010yr
        {
            get
            {
                double peakParams = ProfileDataOperations.GetDoubleValue("PeakParam010yr", Data.ProfileIndex, 0.0);
                // Same matching as PeakParam001yr, against the 10-year key and its own cache.
                if (Math.Abs(peakParams - 1.0) < CommonData.Tolerance)
                {
                    _peakParam010yr = "1.0";
                }
                else if (Math.Abs(peakParams - 3.3) < CommonData.Tolerance)
                {
                    _peakParam010yr = "3.3";
                }
                else if (Math.Abs(peakParams - 5.0) < CommonData.Tolerance)
                {
                    _peakParam010yr = "5.0";
                }
                return _peakParam010yr;
            }
            set
            {
                ProfileDataOperations.SetValue("PeakParam010yr", Data.ProfileIndex, Convert.ToDouble(value));
                _peakParam010yr = value;
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets PeakParam100yr
        /// </summary>
        public string PeakParam100yr
        {
            get
            {
                double peakParams = ProfileDataOperations.GetDoubleValue("PeakParam100yr", Data.ProfileIndex, 0.0);
                // Same matching as PeakParam001yr, against the 100-year key and its own cache.
                if (Math.Abs(peakParams - 1.0) < CommonData.Tolerance)
                {
                    _peakParam100yr = "1.0";
                }
                else if (Math.Abs(peakParams - 3.3) < CommonData.Tolerance)
                {
                    _peakParam100yr = "3.3";
                }
                else if (Math.Abs(peakParams - 5.0) < CommonData.Tolerance)
                {
                    _peakParam100yr = "5.0";
                }
                return _peakParam100yr;
            }
            set
            {
                ProfileDataOperations.SetValue("PeakParam100yr", Data.ProfileIndex, Convert.ToDouble(value));
                _peakParam100yr = value;
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets ThicknessNom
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
        /// Gets or sets Diameter - used for OD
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
        /// Gets or sets ConcreteThickness
        /// </summary>
        public double ConcreteThickness
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThickConcrete", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ThickConcrete", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets ConcreteDensity
        /// </summary>
        public double ConcreteDensity
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DensConcrete", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DensConcrete", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets ContentDensity
        /// </summary>
        public double ContentDensity
        {
            get
            {
                // Shares the StabilityContentDensity key with ContentText, so a change here alters
                // the label ContentText reads back.
                return ProfileDataOperations.GetDoubleValue("StabilityContentDensity", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("StabilityContentDensity", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets ContentText
        /// </summary>
        public string ContentText
        {
            get
            {
                // Recovers a label from the stored density by comparing it with zero, the design
                // density and the test density in that order; the first match within
                // CommonData.Tolerance wins. With design and test both 1025 and content 1025 the
                // text is "1025 (Design)", and a content density matching none gives an empty
                // string.
                double contentDens = ProfileDataOperations.GetDoubleValue("StabilityContentDensity", Data.ProfileIndex, 0.0);
                double designDens = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0.0);
                double testDens = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);

                if (Math.Abs(contentDens - 0.0) < CommonData.Tolerance)
                {
                    _contentText = "0.0 (Empty)";
                }
                else if (Math.Abs(contentDens - designDens) < CommonData.Tolerance)
                {
                    // The density is turned into text with the default double formatting, so the
                    // label shows the number as stored, e.g. 1025.5.
                    _contentText = designDens + " (Design)";
                }
                else if (Math.Abs(contentDens - testDens) < CommonData.Tolerance)
                {
                    _contentText = testDens + " (System test)";
                }
                else
                {
                    _contentText = "";
                }
                return _contentText;
            }
            set
            {
                // The checks are separate ifs, so for text containing several keywords the last
                // matching assignment stands; each assignment goes through ContentDensity, which
                // stores and recalculates. "test" is matched in lower case, so "System test"
                // matches while a bare "Test" would not.
                if (value.Contains("Empty"))
                {
                    ContentDensity = 0.0;
                }
                if (value.Contains("Design"))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0.0);
                }
                if (value.Contains("test"))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);
                }
                _contentText = value;
                // ContentDensity is re-announced so its field follows the choice; ContentText is
                // not raised, and its next read rebuilds the text from the stored density.
                RaisePropertyChanged("ContentDensity");
            }
        }

        /// <summary>
        /// Gets or sets GrainSize
        /// </summary>
        public double GrainSize
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("GrainSize", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("GrainSize", Data.ProfileIndex, value);
                Calculate();   
            }
        }

        /// <summary>
        /// Gets and sets GrainSizeBackground
        /// </summary>
        public Brush GrainSizeBackground { get; set; }

        /// <summary>
        /// Gets or sets GrainSizeType
        /// </summary>
        public string GrainSizeType
        {            
            get
            {
                // The label is derived from the stored number each time, so it follows GrainSize
                // edits; a number not in the table, e.g. 0.3, reads as an empty string.
                _grainSizeType = GetGrainSizeType(ProfileDataOperations.GetDoubleValue("GrainSize", Data.ProfileIndex, 0.0));
                return _grainSizeType;
            }
            set
            {
                _grainSizeType = value;
                // GetGrainSize returns 0 for unrecognised text, so any other string stores a grain
                // size of 0; the GrainSize setter already recalculates, and the event keeps a
                // bound number field in step.
                GrainSize = GetGrainSize(value);
                RaisePropertyChanged("GrainSize");
            }
        }

        /// <summary>
        /// Gets or sets LateralCoeffFriction
        /// </summary>
        public double LateralCoeffFriction  
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LateralCoeffFriction", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("LateralCoeffFriction", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets SubmergedUnitSoilWeight
        /// </summary>
        public double SubmergedUnitSoilWeight
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SubmergedUnitSoilWeight", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SubmergedUnitSoilWeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets BottomRoughness
        /// </summary>
        public double BottomRoughness
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("BottomRoughness", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("BottomRoughness", Data.ProfileIndex, value);
                Calculate();
            }
        }
        
        /// <summary>
        /// Gets or sets DryUnitSoilWeight
        /// </summary>
        public double DryUnitSoilWeight
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DryUnitSoilWeight", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DryUnitSoilWeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets t_storm
        /// </summary>
        public double t_storm 
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("t_storm", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("t_storm", Data.ProfileIndex, value);
                Calculate();
            }
        }
        
        /// <summary>
        /// Gets or sets gamma
        /// </summary>
        public double gamma
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("gamma", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("gamma", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets RoughnessBackground - to show if neglecting boundary layer consideration value been chosen.
        /// </summary>
        public Brush RoughnessBackground { get; set; }

        /// <summary>
        /// Gets or sets SandBackground - to show if Sand Soil Type selected.
        /// </summary>
        public Brush SandBackground { get; set; }

        /// <summary>
        /// Gets or sets ClayBackground - to show if Clay Soil Type selected.
        /// </summary>
        public Brush ClayBackground { get; set; }

        /// <summary>
        /// Gets or sets BothBackground - to show if Sand and Clay Soil Type selected.
        /// </summary>
        public Brush BothBackground { get; set; }

        /// <summary>
        /// Gets or sets LateralCoeffFrictionBackground
        /// </summary>
        public Brush LateralCoeffFrictionBackground { get; set; }

        /// <summary>
        /// Gets or sets ClayShearStrength - used when in Clay soiltype
        /// </summary>
        public double ClayShearStrength
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ClayShearStrength", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ClayShearStrength", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets ClayShearStrengthBackground
        /// </summary>
        public Brush ClayShearStrengthBackground { get; set; }

        /// <summary>
        /// Gets or sets DragCoeff
        /// </summary>
        public double DragCoeff
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DragCoeff", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DragCoeff", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets LiftCoeff
        /// </summary>
        public double LiftCoeff
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LiftCoeff", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("LiftCoeff", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets InertiaCoeff
        /// </summary>
        public double InertiaCoeff
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("InertiaCoeff", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("InertiaCoeff", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurVelRefHeight
        /// </summary>
        public double CurVelRefHeight
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrRefHeight", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrRefHeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets Depth
        /// </summary>
        public double Depth
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Depth", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurrentVelocity0
        /// </summary>
        public double CurrentVelocity0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrVel001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrVel001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurrentVelocity1
        /// </summary>
        public double CurrentVelocity1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrVel010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrVel010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurrentVelocity2
        /// </summary>
        public double CurrentVelocity2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrVel100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrVel100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }
        
        /// <summary>
        /// Gets or sets CurrentAngle0
        /// </summary>
        public double CurrentAngle0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrAngle001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrAngle001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurrentAngle1
        /// </summary>
        public double CurrentAngle1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrAngle010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrAngle010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets CurrentAngle2
        /// </summary>
        public double CurrentAngle2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CurrAngle100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("CurrAngle100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets WaveSignHeight0
        /// </summary>
        public double WaveSignHeight0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveHeight001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveHeight001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }
        
        /// <summary>
        /// Gets or sets WaveSignHeight1
        /// </summary>
        public double WaveSignHeight1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveHeight010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveHeight010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets WaveSignHeight2
        /// </summary>
        public double WaveSignHeight2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveHeight100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveHeight100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets WavePeakPeriod0
        /// </summary>
        public double WavePeakPeriod0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WavePeriod001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WavePeriod001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }   

        /// <summary>
        /// Gets or sets WavePeakPeriod1
        /// </summary>
        public double WavePeakPeriod1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WavePeriod010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WavePeriod010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }   
        
        /// <summary>
        /// Gets or sets WavePeakPeriod2
        /// </summary>
        public double WavePeakPeriod2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WavePeriod100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WavePeriod100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }  
        /// <summary>
        /// Gets or sets WaveAngle0
        /// </summary>
        public double WaveAngle0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveAngle001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveAngle001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets WaveAngle1
        /// </summary>
        public double WaveAngle1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveAngle010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveAngle010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets WaveAngle2
        /// </summary>
        public double WaveAngle2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("WaveAngle100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("WaveAngle100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent0
        /// </summary>
        public double SpreadingExponent0
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SpreadingExponent001yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SpreadingExponent001yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent1
        /// </summary>
        public double SpreadingExponent1
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SpreadingExponent010yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SpreadingExponent010yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent2
        /// </summary>
        public double SpreadingExponent2
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SpreadingExponent100yr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SpreadingExponent100yr", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets chkNeglectBoundaryLayer - when this neglecting boundary layer consideration value is true / false
        /// </summary>
        public bool chkNeglectBoundaryLayer
        {
            get
            {
                // The flag is stored as text; only the exact string "True", which bool.ToString
                // gives for true, reads as checked, so "true" or an absent value reads as false.
                return ProfileDataOperations.GetStringValue("BoundaryLayer", Data.ProfileIndex, "").Equals("True");
            }
            set
            {
                ProfileDataOperations.SetValue("BoundaryLayer", Data.ProfileIndex, value.ToString());

                // Yellow marks the bottom roughness field when the boundary layer is neglected,
                // white otherwise; the brush is announced before recalculating.
                if (value.Equals(true))
                {
                    RoughnessBackground = new SolidColorBrush(Colors.Yellow);
                }
                else if (value.Equals(false))
                {
                    RoughnessBackground = new SolidColorBrush(Colors.White);
                }
                RaisePropertyChanged("RoughnessBackground");
                Calculate();
            }
        }


        /// <summary>
        /// When true, Calculate returns before clearing messages or writing results, so the view
        /// keeps the last results until a later run with this flag false. Setting it neither raises
        /// a change event nor recalculates.
        /// </summary>
        public bool chkDoNotCalculate { get; set; }

        #region Results
        /// <summary>
        /// Gets or sets OverallOuterDiameter
        /// </summary>
        public double OverallOuterDiameter { get; set; }

        /// <summary>
        /// Gets or sets PipeSubmWeight
        /// </summary>
        public double PipeSubmWeight { get; set; }

        /// <summary>
        /// Gets or sets ReqWeight0
        /// </summary>
        public double ReqWeight0
        {
            get
            {
                // The result properties only wrap the arrays filled by WriteResults; their setters
                // store without notifying, and the view learns of new values through
                // RefreshGraphicResults.
                return _reqWeight[0];
            }
            set
            {
                _reqWeight[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets ReqWeight1
        /// </summary>
        public double ReqWeight1
        {
            get
            {
                return _reqWeight[1];
            }
            set
            {
                _reqWeight[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets ReqWeight2
        /// </summary>
        public double ReqWeight2
        {
            get
            {
                return _reqWeight[2];
            }
            set
            {
                _reqWeight[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets ReqWeight0Background
        /// </summary>
        public Brush ReqWeight0Background
        {
            get
            {
                return _reqWeightBackground[0];
            }
            set
            {
                _reqWeightBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets ReqWeight1Background
        /// </summary>
        public Brush ReqWeight1Background
        {
            get
            {
                return _reqWeightBackground[1];
            }
            set
            {
                _reqWeightBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets ReqWeight2Background
        /// </summary>
        public Brush ReqWeight2Background
        {
            get
            {
                return _reqWeightBackground[2];
            }
            set
            {
                _reqWeightBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin0
        /// </summary>
        public double SafetyMargin0
        {
            get
            {
                // Holds the utilisation ratio rounded to two decimals, while the slot's colour is
                // chosen from the unrounded ratio.
                return _safetyMargin[0];
            }
            set
            {
                _safetyMargin[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin1
        /// </summary>
        public double SafetyMargin1
        {
            get
            {
                return _safetyMargin[1];
            }
            set
            {
                _safetyMargin[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin2
        /// </summary>
        public double SafetyMargin2
        {
            get
            {
                return _safetyMargin[2];
            }
            set
            {
                _safetyMargin[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin0Background
        /// </summary>
        public Brush SafetyMargin0Background
        {
            get
            {
                return _safetyMarginBackground[0];
            }
            set
            {
                _safetyMarginBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin1Background
        /// </summary>
        public Brush SafetyMargin1Background
        {
            get
            {
                return _safetyMarginBackground[1];
            }
            set
            {
                _safetyMarginBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets SafetyMargin2Background
        /// </summary>
        public Brush SafetyMargin2Background
        {
            get
            {
                return _safetyMarginBackground[2];
            }
            set
            {
                _safetyMarginBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete0
        /// </summary>
        public double RequiredConcrete0
        {
            get
            {
                return _requiredConcrete[0];
            }
            set
            {
                _requiredConcrete[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete1
        /// </summary>
        public double RequiredConcrete1
        {
            get
            {
                return _requiredConcrete[1];
            }
            set
            {
                _requiredConcrete[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete2
        /// </summary>
        public double RequiredConcrete2
        {
            get
            {
                return _requiredConcrete[2];
            }
            set
            {
                _requiredConcrete[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete0Background
        /// </summary>
        public Brush RequiredConcrete0Background
        {
            get
            {
                return _requiredConcreteBackground[0];
            }
            set
            {
                _requiredConcreteBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete1Background
        /// </summary>
        public Brush RequiredConcrete1Background
        {
            get
            {
                return _requiredConcreteBackground[1];
            }
            set
            {
                _requiredConcreteBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredConcrete2Background
        /// </summary>
        public Brush RequiredConcrete2Background
        {
            get
            {
                return _requiredConcreteBackground[2];
            }
            set
            {
                _requiredConcreteBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel0
        /// </summary>
        public double RequiredSteel0
        {
            get
            {
                return _requiredSteel[0];
            }
            set
            {
                _requiredSteel[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel1
        /// </summary>
        public double RequiredSteel1
        {
            get
            {
                return _requiredSteel[1];
            }
            set
            {
                _requiredSteel[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel2
        /// </summary>
        public double RequiredSteel2
        {
            get
            {
                return _requiredSteel[2];
            }
            set
            {
                _requiredSteel[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel0Background
        /// </summary>
        public Brush RequiredSteel0Background
        {
            get
            {
                return _requiredSteelBackground[0];
            }
            set
            {
                _requiredSteelBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel1Background
        /// </summary>
        public Brush RequiredSteel1Background
        {
            get
            {
                return _requiredSteelBackground[1];
            }
            set
            {
                _requiredSteelBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets RequiredSteel2Background
        /// </summary>
        public Brush RequiredSteel2Background
        {
            get
            {
                return _requiredSteelBackground[2];
            }
            set
            {
                _requiredSteelBackground[2] = value;
            }
        }
        #endregion Results

        #region Color Results  


        /// <summary>
        /// Gets or sets CurrentVelocity0Background
        /// </summary>
        public Brush CurrentVelocity0Background
        {
            get
            {
                // ResetWaveCurrentColors writes this array both directly and through these
                // setters, then announces the property by name, since the setter raises nothing.
                return _currentVelocityBackground[0];
            }
            set
            {
                _currentVelocityBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentVelocity1Background
        /// </summary>
        public Brush CurrentVelocity1Background
        {
            get
            {
                return _currentVelocityBackground[1];
            }
            set
            {
                _currentVelocityBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentVelocity2Background
        /// </summary>
        public Brush CurrentVelocity2Background
        {
            get
            {
                return _currentVelocityBackground[2];
            }
            set
            {
                _currentVelocityBackground[2] = value;
            }
        }


        /// <summary>
        /// Gets or sets CurrentAngle0Background
        /// </summary>
        public Brush CurrentAngle0Background
        {
            get
            {
                // ResetWaveCurrentColors raises this property's change event but leaves
                // _currentAngleBackground untouched, so the value is whatever a caller last
                // assigned here.
                return _currentAngleBackground[0];
            }
            set
            {
                _currentAngleBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentAngle1Background
        /// </summary>
        public Brush CurrentAngle1Background
        {
            get
            {
                return _currentAngleBackground[1];
            }
            set
            {
                _currentAngleBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets CurrentAngle2Background
        /// </summary>
        public Brush CurrentAngle2Background
        {
            get
            {
                return _currentAngleBackground[2];
            }
            set
            {
                _currentAngleBackground[2] = value;
            }
        }


        /// <summary>
        /// Gets or sets WaveSignHeight0Background
        /// </summary>
        public Brush WaveSignHeight0Background
        {
            get
            {
                return _waveSignHeightBackground[0];
            }
            set
            {
                _waveSignHeightBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets WaveSignHeight1Background
        /// </summary>
        public Brush WaveSignHeight1Background
        {
            get
            {
                return _waveSignHeightBackground[1];
            }
            set
            {
                _waveSignHeightBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets WaveSignHeight2Background
        /// </summary>
        public Brush WaveSignHeight2Background
        {
            get
            {
                return _waveSignHeightBackground[2];
            }
            set
            {
                _waveSignHeightBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets WavePeakPeriod0Background
        /// </summary>
        public Brush WavePeakPeriod0Background
        {
            get
            {
                return _wavePeakPeriodBackground[0];
            }
            set
            {
                _wavePeakPeriodBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets WavePeakPeriod1Background
        /// </summary>
        public Brush WavePeakPeriod1Background
        {
            get
            {
                return _wavePeakPeriodBackground[1];
            }
            set
            {
                _wavePeakPeriodBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets WavePeakPeriod2Background
        /// </summary>
        public Brush WavePeakPeriod2Background
        {
            get
            {
                return _wavePeakPeriodBackground[2];
            }
            set
            {
                _wavePeakPeriodBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets WaveAngle0Background
        /// </summary>
        public Brush WaveAngle0Background
        {
            get
            {
                return _waveAngleBackground[0];
            }
            set
            {
                _waveAngleBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets WaveAngle1Background
        /// </summary>
        public Brush WaveAngle1Background
        {
            get
            {
                return _waveAngleBackground[1];
            }
            set
            {
                _waveAngleBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets WaveAngle2Background
        /// </summary>
        public Brush WaveAngle2Background
        {
            get
            {
                return _waveAngleBackground[2];
            }
            set
            {
                _waveAngleBackground[2] = value;
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent0Background
        /// </summary>
        public Brush SpreadingExponent0Background
        {
            get
            {
                return _spreadingExponentBackground[0];
            }
            set
            {
                _spreadingExponentBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent1Background
        /// </summary>
        public Brush SpreadingExponent1Background
        {
            get
            {
                return _spreadingExponentBackground[1];
            }
            set
            {
                _spreadingExponentBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets SpreadingExponent2Background
        /// </summary>
        public Brush SpreadingExponent2Background
        {
            get
            {
                return _spreadingExponentBackground[2];
            }
            set
            {
                _spreadingExponentBackground[2] = value;
            }
        }
       
        /// <summary>
        /// Gets or sets PeakParam001yrBackground
        /// </summary>
        public Brush PeakParam001yrBackground
        {
            get
            {
                // Indices 0, 1 and 2 hold the brushes for the 001yr, 010yr and 100yr peak
                // parameters.
                return _peakParamyrBackground[0];
            }
            set
            {
                _peakParamyrBackground[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets PeakParam010yrBackground
        /// </summary>
        public Brush PeakParam010yrBackground
        {
            get
            {
                return _peakParamyrBackground[1];
            }
            set
            {
                _peakParamyrBackground[1] = value;
            }
        }

        /// <summary>
        /// Gets or sets PeakParam100yrBackground
        /// </summary>
        public Brush PeakParam100yrBackground
        {
            get
            {
                return _peakParamyrBackground[2];
            }
            set
            {
                _peakParamyrBackground[2] = value;
            }
        }

        #endregion Color Results       

        /// <summary>
        /// Gets and sets CurVelRefHeightBackground
        /// </summary>
        public Brush CurVelRefHeightBackground { get; set; }

        #region Error Message
        /// <summary>
        /// Gets or sets ErrorMessage
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets ErrorMessageBackground
        /// </summary>
        public Brush ErrorMessageBackground
        {
            get
            {
                return _errorMessageBackground;
            }
            set
            {
                _errorMessageBackground = value;
            }
        }
        #endregion Error Message

        #region public methods
        /// <summary>
        /// Calculate results
        /// </summary>
        public void Calculate()
        {           
            StabilityRPF109Model stabilityModel = new StabilityRPF109Model();

            // Both guards return before EmptyResults, so during construction or with
            // chkDoNotCalculate set the previous messages and results stay as they are and no
            // change events are raised.
            if (!_isInitialized)
            {
                return;
            }
            if (chkDoNotCalculate)
            {
                return;
            }      
            // Run state is reset only after both guards pass, so each run starts with empty
            // message buffers.
            EmptyResults();
            // With a loop bound of 1, i is always 0 for the read, check and model calls, while
            // WriteResults still copies all three result slots from StabilityRPF109InputData.
            for (int i = 0; i < 1; i++)
            {
                // The report flag for this slot is set to 1 before reading input and overwritten
                // with -1 below when the slot's load combination is "none".
                Data.ResultsData.StabilityReportData.Intermediate[0][i] = 1;
                // Reads the input for slot i with the boundary-layer flag; the lines after this
                // read LoadCombination and, in WriteResults, the results from the static
                // StabilityRPF109InputData, so this call must come first.
                StabilityRPF109Model.Stability_RPF109_ReadInput(ref _errorMsg, chkNeglectBoundaryLayer, i);
                // The comparison goes through ToLower, so "None" and "NONE" also skip the check
                // and the model for this slot.
                if (StabilityRPF109InputData.LoadCombination[i].ToLower().Equals("none"))
                {
                    Data.ResultsData.StabilityReportData.Intermediate[0][i] = -1;
                }
                else
                {
                    // The check may add to _errorMsg or _warngMsg; a non-empty error text skips
                    // the model, leaving messages empty so no message box appears.
                    CommonFunctions.Stability_RPF109_CheckInput(ref _errorMsg, ref _warngMsg, i);
                    string messages = "";
                    if (_errorMsg.Equals(""))
                    {
                        // The model returns extra text separately from the error and warning
                        // buffers; when non-empty it is shown in a modal Windows Forms message
                        // box, which blocks until dismissed and appears on every recalculation
                        // that yields such text.
                        messages = stabilityModel.Calculate(ref _errorMsg, ref _warngMsg, i);
                    }
                    if (!messages.Equals(""))
                    {
                        System.Windows.Forms.MessageBox.Show(messages);
                    }
                }
            }
            // Results are published even for a "none" or failed slot: with an error WriteResults
            // updates only the message fields, and RefreshGraphicResults then re-announces every
            // result property.
            WriteResults();
            RefreshGraphicResults();
        }

        /// <summary>
        /// UpdateAllInputFields
        /// </summary>
        public void UpdateAllInputFields()
        {
            // Re-announces each named input so bindings re-read it from the current
            // Data.ProfileIndex; PipeSectionName calls this after a profile switch. Properties not
            // listed here, such as SoilType, the load combinations, t_storm and GrainSizeType, are
            // not re-read by this call.
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");

            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("ODIDChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("ConcreteThickness");
            RaisePropertyChanged("ConcreteDensity");
            RaisePropertyChanged("ContentDensity");
            RaisePropertyChanged("GrainSize");
            RaisePropertyChanged("LateralCoeffFriction");
            RaisePropertyChanged("ClayShearStrength");

            RaisePropertyChanged("DragCoeff");
            RaisePropertyChanged("LiftCoeff");
            RaisePropertyChanged("InertiaCoeff");

            RaisePropertyChanged("CurrentVelocity0");
            RaisePropertyChanged("CurrentVelocity1");
            RaisePropertyChanged("CurrentVelocity2");
            RaisePropertyChanged("CurrentAngle0");
            RaisePropertyChanged("CurrentAngle1");
            RaisePropertyChanged("CurrentAngle2");

            RaisePropertyChanged("WaveSignHeight0");
            RaisePropertyChanged("WaveSignHeight1");
            RaisePropertyChanged("WaveSignHeight2");
            RaisePropertyChanged("WavePeakPeriod0");
            RaisePropertyChanged("WavePeakPeriod1");
            RaisePropertyChanged("WavePeakPeriod2");
            RaisePropertyChanged("WaveAngle0");
            RaisePropertyChanged("WaveAngle1");
            RaisePropertyChanged("WaveAngle2");

            RaisePropertyChanged("SpreadingExponent0");
            RaisePropertyChanged("SpreadingExponent1");
            RaisePropertyChanged("SpreadingExponent2");

            RaisePropertyChanged("CurVelRefHeight");
            RaisePropertyChanged("Depth");

            RaisePropertyChanged("TargetUtilisation0");
            RaisePropertyChanged("TargetUtilisation1");
            RaisePropertyChanged("TargetUtilisation2");

            RaisePropertyChanged("GrainSizeBackground");
            RaisePropertyChanged("LateralCoeffFrictionBackground");
            RaisePropertyChanged("SandBackground");
            RaisePropertyChanged("RoughnessBackground");
            RaisePropertyChanged("BothBackground");
            RaisePropertyChanged("ClayBackground");
            RaisePropertyChanged("gamma");
            RaisePropertyChanged("BottomRoughness");
            RaisePropertyChanged("SubmergedUnitSoilWeight");
            RaisePropertyChanged("DryUnitSoilWeight");
            RaisePropertyChanged("chkNeglectBoundaryLayer");
            RaisePropertyChanged("ClayShearStrengthBackground");

            // These labels are derived in their getters, so raising them recomputes the texts from
            // the newly selected profile.
            RaisePropertyChanged("ContentText");
            RaisePropertyChanged("PeakParam001yr");
            RaisePropertyChanged("PeakParam010yr");
            RaisePropertyChanged("PeakParam100yr");
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Clear all the results
        /// </summary>
        private void EmptyResults()
        {
            _errorMsg = "";
            _warngMsg = "";
            // The additional-results text lives on the static StabilityRPF109InputData, so without
            // this reset text from an earlier run would remain there.
            StabilityRPF109InputData.StabiltyAddResults_RPF109 = "";
        }

        /// <summary>
        /// Publish results
        ///     * Write messages, returning early if there were errors
        ///     * Update UI data and colours
        /// </summary>
        private void WriteResults()
        {
            // Formats the error and warning buffers into _errorMessage and its background by ref.
            // With an error, only those two are announced and the numeric results keep their
            // values from the last successful run.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }
            // The outer diameter is scaled by 1000 and rounded to one decimal, e.g. 0.3239 becomes
            // 323.9; submerged weight is rounded to a whole number.
            OverallOuterDiameter = Math.Round(StabilityRPF109InputData.PipeOd * 1E3, 1);
            PipeSubmWeight = Math.Round(StabilityRPF109InputData.PipeSubmWeight, 0);
            
            for (int i = 0; i < 3; i++)
            {
                // Each slot is rounded for display: required weight to whole units and utilisation
                // ratio to two decimals, e.g. 1.2345 becomes 1.23.
                _reqWeight[i] = Math.Round(StabilityRPF109InputData.ReqWeightStability[i], 0);
                _safetyMargin[i] = Math.Round(StabilityRPF109InputData.URatioStability[i], 2);
                // The colour comes from the unrounded ratio: 1.0 or more turns all four result
                // cells of the slot light green and anything lower red, so 0.998 is red although
                // it displays as 1.00.
                if (StabilityRPF109InputData.URatioStability[i] >= 1) 
                {
                    _reqWeightBackground[i] = new SolidColorBrush(Colors.LightGreen);
                    _safetyMarginBackground[i] = new SolidColorBrush(Colors.LightGreen);
                    _requiredConcreteBackground[i] = new SolidColorBrush(Colors.LightGreen);
                    _requiredSteelBackground[i] = new SolidColorBrush(Colors.LightGreen);
                }
                else
                {
                    _reqWeightBackground[i] = new SolidColorBrush(Colors.Red);
                    _safetyMarginBackground[i] = new SolidColorBrush(Colors.Red);
                    _requiredConcreteBackground[i] = new SolidColorBrush(Colors.Red);
                    _requiredSteelBackground[i] = new SolidColorBrush(Colors.Red);
                }
                // Concrete and steel requirements are scaled by 1000 and kept to two decimals,
                // e.g. 0.04567 becomes 45.67.
                _requiredConcrete[i] = Math.Round(StabilityRPF109InputData.ReqConcreteStability[i] * 1E3, 2);
                _requiredSteel[i] = Math.Round(StabilityRPF109InputData.ReqSteelStability[i] * 1E3, 2);
            }
        }

        /// <summary>
        /// RefreshGraphicResults
        /// </summary>
        private void RefreshGraphicResults()
        {
            // Announces every result and message property after a run, because the result setters
            // and the direct array writes in WriteResults raise nothing themselves.
            RaisePropertyChanged("OverallOuterDiameter");
            RaisePropertyChanged("PipeSubmWeight");
            RaisePropertyChanged("ReqWeight0");
            RaisePropertyChanged("ReqWeight1");
            RaisePropertyChanged("ReqWeight2");
            RaisePropertyChanged("ReqWeight0Background");
            RaisePropertyChanged("ReqWeight1Background");
            RaisePropertyChanged("ReqWeight2Background");
            RaisePropertyChanged("SafetyMargin0");
            RaisePropertyChanged("SafetyMargin1");
            RaisePropertyChanged("SafetyMargin2");
            RaisePropertyChanged("SafetyMargin0Background");
            RaisePropertyChanged("SafetyMargin1Background");
            RaisePropertyChanged("SafetyMargin2Background");
            RaisePropertyChanged("RequiredConcrete0");
            RaisePropertyChanged("RequiredConcrete1");
            RaisePropertyChanged("RequiredConcrete2");
            RaisePropertyChanged("RequiredConcrete0Background");
            RaisePropertyChanged("RequiredConcrete1Background");
            RaisePropertyChanged("RequiredConcrete2Background");
            RaisePropertyChanged("RequiredSteel0");
            RaisePropertyChanged("RequiredSteel1");
            RaisePropertyChanged("RequiredSteel2");
            RaisePropertyChanged("RequiredSteel0Background");
            RaisePropertyChanged("RequiredSteel1Background");
            RaisePropertyChanged("RequiredSteel2Background");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }

        /// <summary>
        /// ResetWaveCurrentColors
        /// </summary>
        private void ResetWaveCurrentColors()
        {
            // All highlighted input backgrounds start white, then the columns whose return period
            // appears in StabilityLoadComb0 turn yellow. "10-year" does not contain "1-year", and
            // "100-year" contains neither of the others, so each column is matched on its own;
            // e.g. "10-year and 10-year RPV Combination" yellows only column 1.
            CurVelRefHeightBackground = new SolidColorBrush(Colors.White);
            for (int i = 0; i < 3; i++)
            {
                _currentVelocityBackground[i] = new SolidColorBrush(Colors.White);
                _waveSignHeightBackground[i] = new SolidColorBrush(Colors.White);
                _wavePeakPeriodBackground[i] = new SolidColorBrush(Colors.White);
                
            }

            // These writes go through the setters, which store into the same arrays just reset to
            // white, so a column stays white unless its substring is found.
            if (StabilityLoadComb0.Contains("1-year"))
            {
                CurrentVelocity0Background = new SolidColorBrush(Colors.Yellow);
                WaveSignHeight0Background = new SolidColorBrush(Colors.Yellow);
                WavePeakPeriod0Background = new SolidColorBrush(Colors.Yellow);
            }
            if (StabilityLoadComb0.Contains("10-year"))
            {
                CurrentVelocity1Background = new SolidColorBrush(Colors.Yellow);
                WaveSignHeight1Background = new SolidColorBrush(Colors.Yellow);
                WavePeakPeriod1Background = new SolidColorBrush(Colors.Yellow);
            }
            if (StabilityLoadComb0.Contains("100-year"))
            {
                CurrentVelocity2Background = new SolidColorBrush(Colors.Yellow);
                WaveSignHeight2Background = new SolidColorBrush(Colors.Yellow);
                WavePeakPeriod2Background = new SolidColorBrush(Colors.Yellow);
            }
            // The angle, spreading exponent and peak parameter backgrounds are announced too,
            // although this method does not change them.
            RaisePropertyChanged("CurVelRefHeightBackground");
            RaisePropertyChanged("CurrentVelocity0Background");
            RaisePropertyChanged("CurrentVelocity1Background");
            RaisePropertyChanged("CurrentVelocity2Background");
            RaisePropertyChanged("CurrentAngle0Background");
            RaisePropertyChanged("CurrentAngle1Background");
            RaisePropertyChanged("CurrentAngle2Background");
            RaisePropertyChanged("WaveSignHeight0Background");
            RaisePropertyChanged("WaveSignHeight1Background");
            RaisePropertyChanged("WaveSignHeight2Background");
            RaisePropertyChanged("WavePeakPeriod0Background");
            RaisePropertyChanged("WavePeakPeriod1Background");
            RaisePropertyChanged("WavePeakPeriod2Background");
            RaisePropertyChanged("WaveAngle0Background");
            RaisePropertyChanged("WaveAngle1Background");
            RaisePropertyChanged("WaveAngle2Background");
            RaisePropertyChanged("SpreadingExponent0Background");
            RaisePropertyChanged("SpreadingExponent1Background");
            RaisePropertyChanged("SpreadingExponent2Background");            
            RaisePropertyChanged("PeakParam001yrBackground");
            RaisePropertyChanged("PeakParam010yrBackground");
            RaisePropertyChanged("PeakParam100yrBackground");
        }
        #endregion private methods

        #region INotifyPropertyChanged interface
        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Flag that the given property has been changed
        /// </summary>
        /// <param name="propertyName">Name of the property which has been changed</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscriber, as during construction, raising does nothing. Names are plain
            // strings, so renaming a property means updating every string that refers to it.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // INotifyPropertyChanged interface

        #region Helper methods
        /// <summary>
        /// FindProfileIndexByPipeSectionName
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int FindProfileIndexByPipeSectionName(string value)
        {
            // Counts profiles up to the first one whose name equals the value exactly (ordinal,
            // case-sensitive); if none matches, the loop runs to the end and the returned index
            // equals the profile count.
            int profileIndex = 0;
            foreach (PET.Model.DataStructure.Profile profile in Data.StoredData.Profile)
            {
                if (profile.PipeSectionName.Equals(value))
                {
                    break;
                }
                profileIndex++;
            }
            return profileIndex;
        }

        /// <summary>
        /// GetGrainSize
        /// </summary>
        /// <returns></returns>
        public double GetGrainSize(string input)
        {
            // Maps a grain size label from the choice list to its number; text not in the list,
            // including a different spacing or case, returns 0, the same as the placeholder label.
            double output = 0;
            if (input.Equals(" - Grain Size [mm] - "))
            {
                output = 0;
            }
            else if (input.Equals("0.0625 - Silt and clay"))   
            {
                output = 0.0625;
            }
            else if (input.Equals("0.25 - Fine sand"))
            {
                output = 0.25;
            }
            else if (input.Equals("0.5 - Medium sand"))
            {
                output = 0.5;
            }
            else if (input.Equals("1.0 - Coarse sand"))
            {
                output = 1;
            }
            else if (input.Equals("4.0 - Gravel"))
            {
                output = 4;
            }
            else if (input.Equals("25 - Pebble"))
            {
                output = 25;
            }
            else if (input.Equals("125 - Cobble"))
            {
                output = 125;
            }
            else if (input.Equals("500 - Boulder"))
            {
                output = 500;
            }
            return output;
        }

        /// <summary>
        /// Inverse of GetGrainSize, matching within CommonData.Tolerance: a value near 0 gives the
        /// placeholder label and a value matching none of the nine entries gives an empty string,
        /// so the two methods round-trip only for the listed sizes.
        /// </summary>
        public string GetGrainSizeType(double input)
        {
            string output = "";
            if (Math.Abs(input - 0.0) < CommonData.Tolerance)
            {
                output = " - Grain Size [mm] - ";
            }
            else if (Math.Abs(input - 0.0625) < CommonData.Tolerance)
            {
                output = "0.0625 - Silt and clay";
            }
            else if (Math.Abs(input - 0.25) < CommonData.Tolerance)
            {
                output = "0.25 - Fine sand";
            }
            else if (Math.Abs(input - 0.5) < CommonData.Tolerance)
            {
                output = "0.5 - Medium sand";
            }
            else if (Math.Abs(input - 1.0) < CommonData.Tolerance)
            {
                output = "1.0 - Coarse sand";
            }
            else if (Math.Abs(input - 4.0) < CommonData.Tolerance)
            {
                output = "4.0 - Gravel";
            }
            else if (Math.Abs(input - 25) < CommonData.Tolerance)
            {
                output = "25 - Pebble";
            }
            else if (Math.Abs(input - 125) < CommonData.Tolerance)
            {
                output = "125 - Cobble";
            }
            else if (Math.Abs(input - 500) < CommonData.Tolerance)
            {
                output = "500 - Boulder";
            }
            return output;
        }
        #endregion Helper methods
    }
}
