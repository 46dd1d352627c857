/*
 * Backs a weight-and-volume input form with per-profile values held in the shared Data store, and
 * shows the computed results as numbers and a bar diagram. Each input property reads or writes one
 * string key of the current profile, chosen by Data.ProfileIndex, through ProfileDataOperations,
 * and every input setter calls Calculate. Calculate clears the shared result object and the
 * messages, then runs WeightAndVolumeModel, which fills _result and _resultTotal through ref
 * parameters. It then turns the error and warning text into ErrorMessage and a brush, sizes the
 * ten diagram bars in PresentResultsGraphic, and raises change events for every result-facing
 * property. The constructor runs Initialize while _isInitialized is false, so setters called
 * during setup do not calculate, and it calculates once afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;


namespace PET.EngineeringViewModels.ViewModels
{
    /// <summary>
    ///     Contains methods and properties for Weight And Volume
    /// </summary>
    internal class WeightAndVolumeViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        ///     Variable containing boolean that tells whether the view model was initialized correctly or not. 
        ///     If true the calculations are performed on the fields. Otherwise
        ///     calculations are not performed.
        /// </summary>
        private readonly bool _isInitialized;
        /// <summary>
        /// Warning text that the model writes through a ref parameter during Calculate.
        /// EmptyResults resets it to an empty string before every run, so each run's text starts
        /// from empty.
        /// </summary>
        private string _warngMsg;
        /// <summary>
        /// Error text, handled the same way as _warngMsg. After each run, both texts are passed to
        /// CommonFunctions.WriteWarningAndErrorMessages to build ErrorMessage and its background.
        /// </summary>
        private string _errorMsg;

        /// <summary>
        ///     Contains results of calculation from the model
        /// </summary>
        private double[] _result;

        /// <summary>
        ///     Contains diagram columns' width of calculation results
        /// </summary>
        private double[] _resColumnWidth;

        /// <summary>
        ///     Contains diagram columns' location
        /// </summary>
        private double[] _resColumnLabelLeft;

        /// <summary>
        ///     Contains is the text that should be represented in each diagram's column  
        /// </summary>
        private string[] _resColumnContent;

        /// <summary>
        ///     Contains total results of calculation from the model
        /// </summary>
        private double[] _resultTotal;

        /// <summary>
        ///     Contains the text to be displayed above 2nd column of results
        /// </summary>
        private string _resultType0;

        /// <summary>
        ///     Contains the text to be displayed above other columns except 2nd column of results
        /// </summary>
        private string _resultType1;

        /// <summary>
        /// Display text built from _errorMsg and _warngMsg by
        /// CommonFunctions.WriteWarningAndErrorMessages, which receives this field by ref.
        /// ErrorMessage exposes it, and RefreshGraphicResults raises its change event.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Brush that the same WriteWarningAndErrorMessages call receives by ref next to
        /// _errorMessage. ErrorMessageBackground exposes it.
        /// </summary>
        private Brush _errorMessageBackground;
        #region Constructors

        /// <summary>
        ///     Initializes the view model and performs the first calculation.
        /// </summary>
        public WeightAndVolumeViewModel()
        {
            // Keeps Calculate from running while Initialize assigns PipeSectionName, ResultType0
            // and ResultType1, whose setters each call Calculate. PipeSectionName is assigned
            // before the result arrays are created, so an early calculation there would meet null
            // arrays.
            _isInitialized = false;

            // Must come before the flag is raised: it creates the arrays that every Result,
            // ResColumn and ResultTotal property indexes into.
            Initialize();

            // From here on, every input setter and both result-type setters recalculate at once.
            _isInitialized = true;

            // One calculation now fills the results, the diagram and the messages from the stored
            // values of the selected profile, and raises their change events for the view.
            Calculate();
        }
        #endregion

        #region Helper Methods

        /// <summary>
        ///     Initializes model variables
        /// </summary>
        private void Initialize()
        {
            // Goes through the PipeSectionName setter, which looks up the first profile with this
            // name (profile 0 here) and sets Data.ProfileIndex to it, raising input events if the
            // index changes. The setter then writes the name back. Profile[0] requires at least
            // one stored profile.
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            // Placeholder so the property is never null; RefreshSectionNameList replaces it
            // straight away with one name per stored profile.
            SectionNameList = new ObservableCollection<string>();

            RefreshSectionNameList();

            // 36 slots back Result0 to Result35. The next four arrays each hold ten diagram
            // columns, backing the properties numbered 0 to 9. Each property reads a fixed index,
            // so a smaller array would make that getter throw IndexOutOfRangeException.
            _result = new double[36];
            _resColumnWidth = new double[10];
            _resultTotal = new double[10];
            _resColumnLabelLeft = new double[10];
            _resColumnContent = new string[10];
            // Starts from a fresh shared result object; EmptyResults replaces it again before each
            // calculation.
            Data.ResultsData.WeightAndVolumeResultData = new WeightAndVolumeResultData();

            // Using the setters rather than the fields also picks the matching unit labels. Their
            // Calculate calls return at once because _isInitialized is still false.
            ResultType0 = "Volume [m^3/m]";
            ResultType1 = "N/m";

            // Same label text that the two setters above choose for "Volume [m^3/m]" and "N/m".
            // The labels therefore agree with the default result types before the first
            // calculation.
            CrossSectionUnitName = "Cross section m^3/m";
            PipelineSectionUnitName = "Pipeline section m^3";
            WholePipeLineUnitName = "Whole pipeline m^3";
            DryWeightUnit = "Dry weight, empty [N/m]";
            SubmergedWeightEmptyUnit = "Submerged weight, empty [N/m]";
            SubmergedWeightCont1Unit = "Submerged weight, cont. no. 1 [N/m]";
            SubmergedWeightCont2Unit = "Submerged weight, cont. no. 2 [N/m]";
            BuoyancyUnit = "Buoyancy [N/m]";
        }

        #endregion
        #region Properties
        // about input
        /// <summary>
        /// Kp Start  m
        /// </summary>
        public double KPStart
        {
            get
            {
                // Reads key "KpStart" for the selected profile, 0 when nothing is stored. Every
                // input property follows this pattern, so the same view model instance shows
                // whichever profile Data.ProfileIndex points to.
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0d);
            }

            set
            {
                // Writes under the same "KpStart" key the getter reads, so the value round-trips
                // only while both strings stay identical.
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                // Each input setter stores the value first and then recalculates, so the results
                // match the latest input. None of the input setters raise PropertyChanged for the
                // input itself.
                Calculate();
            }
        }

        /// <summary>
        /// Kp End  m
        /// </summary>
        public double KPEnd
        {
            get
            {
                // Reads under the key "KPEnd", which the setter below also uses.
                var temp = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0d);

                // A stored 0 (or none at all) is shown as KPStart + 10 without being saved. For
                // example, KPStart 250 with no stored end reads as 260. Writing 0 through the
                // setter stores 0, so the getter again reports KPStart + 10.
                if (temp == 0) temp = KPStart + 10;

                return temp;
            }

            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);

                // Recalculates even when the value written is the derived KPStart + 10, so binding
                // the fallback back into storage also triggers a run.
                Calculate();
            }
        }

        /// <summary>
        /// Header for the cross-section total row. Initialize sets it, and the ResultType0 setter
        /// switches it. As an auto-property it raises nothing itself, so changes reach the view
        /// only through that setter's RaisePropertyChanged calls.
        /// </summary>
        public string CrossSectionUnitName
        {
            get;
            set;
        }

        /// <summary>
        /// Header for the pipeline-section total row; switched together with CrossSectionUnitName
        /// by the ResultType0 setter.
        /// </summary>
        public string PipelineSectionUnitName
        {
            get;
            set;
        }

        /// <summary>
        /// Header for the whole-pipeline total row; switched by the same ResultType0 branches.
        /// </summary>
        public string WholePipeLineUnitName
        {
            get;
            set;
        }

        /// <summary>
        /// Weight label switched by the ResultType1 setter between N/m, kN/m and kgf/m. Like the
        /// four labels after it, it relies on that setter to raise its change event.
        /// </summary>
        public string DryWeightUnit
        {
            get;
            set;
        }

        public string SubmergedWeightEmptyUnit
        {
            get;
            set;
        }

        public string SubmergedWeightCont1Unit
        {
            get;
            set;
        }

        public string SubmergedWeightCont2Unit
        {
            get;
            set;
        }

        /// <summary>
        /// Last of the five labels the ResultType1 setter rewrites in each of its three branches.
        /// </summary>
        public string BuoyancyUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Pipe section name
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                // Empty string is the default passed in for a missing value, so "not stored" and
                // "stored empty" look the same here.
                var temp = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");

                // An empty stored name is shown as "Section" plus the profile index. For example,
                // index 3 reads as "Section3". This fallback name is not written to storage.
                return temp.Equals("") 
                            ? "Section" + Data.ProfileIndex 
                            : temp;
            }

            set
            {
                // Choosing a name selects the profile that has it. The lookup takes the first
                // profile whose name matches exactly. When none matches, it returns the profile
                // count, and that value becomes Data.ProfileIndex.
                var temp = FindProfileIndexByPipeSectionName(value);
                // Only a real change of profile refreshes the inputs. Re-selecting the current
                // profile skips the event burst but still writes the name and recalculates.
                if (Data.ProfileIndex != temp)
                {
                    Data.ProfileIndex = temp;
                    // After the index moves, every input getter reads a different profile. Raising
                    // their events makes bound controls fetch the new values.
                    UpdateAllInputFields();
                }
                // Written after the index switch, so the name lands on the newly selected profile
                // rather than the previous one.
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Names offered for profile selection. The whole collection is replaced rather than
        /// edited, so bindings see a new list only when "SectionNameList" is raised.
        /// </summary>
        public ObservableCollection<string> SectionNameList { get; set; }

        public void RefreshSectionNameList()
        {
            // Builds a fresh list in stored profile order, keeping duplicates and empty names as
            // they are.
            var temp = new ObservableCollection<string>();
            
            Data.StoredData.Profile.ForEach(x => temp.Add(x.PipeSectionName));
            // Assigning the property raises no event here; the view picks up the new list when
            // UpdateAllInputFields raises "SectionNameList".
            SectionNameList = temp;
        }
        
        /// <summary>
        /// Raises change events for the name list and every input property, so bound controls
        /// re-read them after Data.ProfileIndex changes. A new input property needs an entry here,
        /// or it keeps showing the previous profile's value after a switch.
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
            RaisePropertyChanged("SteelMassDensity");
            RaisePropertyChanged("LengthJoint");
            RaisePropertyChanged("ThickIntCoat");
            RaisePropertyChanged("DensIntCoat");
            RaisePropertyChanged("Thick1ExtCoat");
            RaisePropertyChanged("Dens1ExtCoat");
            RaisePropertyChanged("Thick2ExtCoat");
            RaisePropertyChanged("Dens2ExtCoat");
            RaisePropertyChanged("Thick3ExtCoat");
            RaisePropertyChanged("Dens3ExtCoat");
            RaisePropertyChanged("Thick4ExtCoat");
            RaisePropertyChanged("Dens4ExtCoat");
            RaisePropertyChanged("Thick5ExtCoat");
            RaisePropertyChanged("Dens5ExtCoat");
            RaisePropertyChanged("ThickConcrete");
            RaisePropertyChanged("DensConcrete");
            RaisePropertyChanged("WaterAbsPercent");
            // Both water-absorption properties read the same stored string, so both are raised.
            RaisePropertyChanged("WaterAbsPercentDropdown");
            RaisePropertyChanged("DensFieldCoat");
            RaisePropertyChanged("LengthCutback");
            RaisePropertyChanged("DesignMassDens");
            RaisePropertyChanged("TestMassDens");
            RaisePropertyChanged("AddWeightSubm");
            RaisePropertyChanged("AddWeightDry");
            RaisePropertyChanged("ExtMassDens");
        }
        #region Input
        /// <summary>
        /// External Coating Mass Density
        /// </summary>
        public double ExtMassDens
        {
            get
            {
                // Numeric inputs such as this one return 0 when the profile has no value stored
                // under their key.
                return ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("ExtMassDens", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// OD/ID
        /// </summary>
        public string ODIDChoice
        {
            get
            {
                // Read and written under the key "OdIdChoice". It is kept as text and is empty
                // when nothing is stored.
                return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            }

            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// ThicknessNom mm 
        /// </summary>
        public double ThicknessNom
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Diameter mm 
        /// </summary>
        public double Diameter
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Steel Mass Density  kg/m3
        /// </summary>
        public double SteelMassDensity
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SteelMassDensity", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("SteelMassDensity", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// LengthJoint m
        /// </summary>
        public double LengthJoint
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LengthJoint", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("LengthJoint", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// ThicknessInternalCoating mm 
        /// </summary>
        public double ThickIntCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThickIntCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("ThickIntCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// DensityInternalCoating  kg/m3 
        /// </summary>
        public double DensIntCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DensIntCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("DensIntCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Thickness1stCoat mm 
        /// </summary>
        public double Thick1ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Thick1ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Thick1ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }
        /// <summary>
        /// Thickness2ndCoat mm 
        /// </summary>
        public double Thick2ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Thick2ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Thick2ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Thickness3rdCoat mm 
        /// </summary>
        public double Thick3ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Thick3ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Thick3ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Thickness4thCoat mm 
        /// </summary>
        public double Thick4ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Thick4ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Thick4ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Thickness5thCoat mm 
        /// </summary>
        public double Thick5ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Thick5ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Thick5ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Density1stCoat  kg/m3 
        /// </summary>
        public double Dens1ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Dens1ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Dens1ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Density2ndCoat  kg/m3 
        /// </summary>
        public double Dens2ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Dens2ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Dens2ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Density3rdCoat  kg/m3 
        /// </summary>
        public double Dens3ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Dens3ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Dens3ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Density4thCoat  kg/m3 
        /// </summary>
        public double Dens4ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Dens4ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Dens4ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Density5thCoat  kg/m3 
        /// </summary>
        public double Dens5ExtCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Dens5ExtCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("Dens5ExtCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// ConcreteThickness  mm
        /// </summary>
        public double ThickConcrete
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThickConcrete", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("ThickConcrete", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// ConcreteMassDensity  kg/m3 
        /// </summary>
        public double DensConcrete
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DensConcrete", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("DensConcrete", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Cement WaterAbsorbingPercentage text box
        /// </summary>
        public double WaterAbsPercent
        {
            get
            {
                // The value is stored as one string: the number, a space, then the dropdown text.
                // It is shared with WaterAbsPercentDropdown, and an empty stored string reads as
                // 0.
                if (ProfileDataOperations.GetStringValue("WaterAbsPercent", Data.ProfileIndex, "") != "")
                {
                    var temp = ProfileDataOperations.GetStringValue("WaterAbsPercent", Data.ProfileIndex, "").Split(' ');
                    return Convert.ToDouble(temp[0]);
                }

                return 0;
            }

            set
            {
                // Rebuilds the whole string from the new number and the current dropdown text, so
                // the unit choice survives. For example, 7.5 with dropdown "U" stores "7.5 U".
                // With an empty dropdown, "7.5 " is stored.
                ProfileDataOperations.SetValue("WaterAbsPercent", Data.ProfileIndex, value + " " + WaterAbsPercentDropdown);
                Calculate();
            }
        }

        /// <summary>
        /// Cement WaterAbsorbingPercentage drop down
        /// </summary>
        public string WaterAbsPercentDropdown
        {
            get
            {
                // The same shared string as WaterAbsPercent; here the part after the space is
                // returned.
                if (ProfileDataOperations.GetStringValue("WaterAbsPercent", Data.ProfileIndex, "") != "")
                {
                    var temp = ProfileDataOperations.GetStringValue("WaterAbsPercent", Data.ProfileIndex, "").Split(' ');
                    // Takes the second token, so the stored text must contain a space. For
                    // example, "7.5 U" gives "U", and "7.5 " gives an empty string.
                    return Convert.ToString(temp[1]);
                }

                return "";
            }

            set
            {
                // Rebuilds with the current number. If nothing is stored yet, the number reads as
                // 0, so picking "U" first stores "0 U".
                ProfileDataOperations.SetValue("WaterAbsPercent", Data.ProfileIndex, WaterAbsPercent + " " + value);
                Calculate();
            }
        }

        /// <summary>
        /// FieldJoint CoatingMassDensity
        /// </summary>
        public double DensFieldCoat
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DensFieldCoat", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("DensFieldCoat", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// m LengthFieldJointCoating 
        /// </summary>
        public double LengthCutback
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LengthCutback", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("LengthCutback", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// kg/m3 ProductMassDensity
        /// </summary>
        public double DesignMassDens
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("DesignMassDens", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// kg/m3 TestMassDens
        /// </summary>
        public double TestMassDens
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("TestMassDens", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Submerged weight Addition %
        /// </summary>
        public double AddWeightSubm
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("AddWeightSubm", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("AddWeightSubm", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Dry weight addition %
        /// </summary>
        public double AddWeightDry
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("AddWeightDry", Data.ProfileIndex, 0d);
            }

            set
            {
                ProfileDataOperations.SetValue("AddWeightDry", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or Sets result 0
        /// </summary>
        public double Result0
        {
            get
            {
                // The Result properties are windows onto _result, which the model fills by ref in
                // Calculate. Their setters raise nothing; RefreshGraphicResults raises all 36
                // after each run.
                return _result[0];
            }

            set
            {
                _result[0] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 1
        /// </summary>
        public double Result1
        {
            get
            {
                // Feeds diagram bar 1 through PresentResultsGraphic, as Result0 to Result8 feed
                // bars 0 to 8.
                return _result[1];
            }

            set
            {
                _result[1] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 2
        /// </summary>
        public double Result2
        {
            get
            {
                return _result[2];
            }

            set
            {
                _result[2] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 3
        /// </summary>
        public double Result3
        {
            get
            {
                return _result[3];
            }

            set
            {
                _result[3] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 4
        /// </summary>
        public double Result4
        {
            get
            {
                return _result[4];
            }

            set
            {
                _result[4] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 5
        /// </summary>
        public double Result5
        {
            get
            {
                return _result[5];
            }

            set
            {
                _result[5] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 6
        /// </summary>
        public double Result6
        {
            get
            {
                return _result[6];
            }

            set
            {
                _result[6] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 7
        /// </summary>
        public double Result7
        {
            get
            {
                return _result[7];
            }

            set
            {
                _result[7] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 8
        /// </summary>
        public double Result8
        {
            get
            {
                return _result[8];
            }

            set
            {
                _result[8] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 9
        /// </summary>
        public double Result9
        {
            get
            {
                return _result[9];
            }

            set
            {
                _result[9] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 10
        /// </summary>
        public double Result10
        {
            get
            {
                return _result[10];
            }

            set
            {
                _result[10] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 11
        /// </summary>
        public double Result11
        {
            get
            {
                // Feeds the tenth diagram bar (index 9). Calculate zeroes it when ResultType0 is
                // "Volume [m^3/m]", so that bar is then empty.
                return _result[11];
            }

            set
            {
                _result[11] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 12
        /// </summary>
        public double Result12
        {
            get
            {
                return _result[12];
            }

            set
            {
                _result[12] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 13
        /// </summary>
        public double Result13
        {
            get
            {
                return _result[13];
            }

            set
            {
                _result[13] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 14
        /// </summary>
        public double Result14
        {
            get
            {
                return _result[14];
            }

            set
            {
                _result[14] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 15
        /// </summary>
        public double Result15
        {
            get
            {
                return _result[15];
            }

            set
            {
                _result[15] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 16
        /// </summary>
        public double Result16
        {
            get
            {
                return _result[16];
            }

            set
            {
                _result[16] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 17
        /// </summary>
        public double Result17
        {
            get
            {
                return _result[17];
            }

            set
            {
                _result[17] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 18
        /// </summary>
        public double Result18
        {
            get
            {
                return _result[18];
            }

            set
            {
                _result[18] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 19
        /// </summary>
        public double Result19
        {
            get
            {
                return _result[19];
            }

            set
            {
                _result[19] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 20
        /// </summary>
        public double Result20
        {
            get
            {
                return _result[20];
            }

            set
            {
                _result[20] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 21
        /// </summary>
        public double Result21
        {
            get
            {
                return _result[21];
            }

            set
            {
                _result[21] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 22
        /// </summary>
        public double Result22
        {
            get
            {
                return _result[22];
            }

            set
            {
                _result[22] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 23
        /// </summary>
        public double Result23
        {
            get
            {
                // Calculate sets this to 0 after each model run in volume mode.
                return _result[23];
            }

            set
            {
                _result[23] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 24
        /// </summary>
        public double Result24
        {
            get
            {
                return _result[24];
            }

            set
            {
                _result[24] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 25
        /// </summary>
        public double Result25
        {
            get
            {
                return _result[25];
            }

            set
            {
                _result[25] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 26
        /// </summary>
        public double Result26
        {
            get
            {
                return _result[26];
            }

            set
            {
                _result[26] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 27
        /// </summary>
        public double Result27
        {
            get
            {
                return _result[27];
            }

            set
            {
                _result[27] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 28
        /// </summary>
        public double Result28
        {
            get
            {
                return _result[28];
            }

            set
            {
                _result[28] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 29
        /// </summary>
        public double Result29
        {
            get
            {
                return _result[29];
            }

            set
            {
                _result[29] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 30
        /// </summary>
        public double Result30
        {
            get
            {
                return _result[30];
            }

            set
            {
                _result[30] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 31
        /// </summary>
        public double Result31
        {
            get
            {
                return _result[31];
            }

            set
            {
                _result[31] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 32
        /// </summary>
        public double Result32
        {
            get
            {
                return _result[32];
            }

            set
            {
                _result[32] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 33
        /// </summary>
        public double Result33
        {
            get
            {
                return _result[33];
            }

            set
            {
                _result[33] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 34
        /// </summary>
        public double Result34
        {
            get
            {
                return _result[34];
            }

            set
            {
                _result[34] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result 35
        /// </summary>
        public double Result35
        {
            get
            {
                // Calculate also zeroes this in volume mode, together with Result11 and Result23.
                return _result[35];
            }

            set
            {
                _result[35] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 0
        /// </summary>
        public double ResColumnWidth0
        {
            get
            {
                // Bar width in pixels on a 180-pixel scale. PresentResultsGraphic writes it
                // straight into the array, so only RefreshGraphicResults tells the view.
                return _resColumnWidth[0];
            }

            set
            {
                _resColumnWidth[0] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 1
        /// </summary>
        public double ResColumnWidth1
        {
            get
            {
                return _resColumnWidth[1];
            }

            set
            {
                _resColumnWidth[1] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 2
        /// </summary>
        public double ResColumnWidth2
        {
            get
            {
                return _resColumnWidth[2];
            }

            set
            {
                _resColumnWidth[2] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 3
        /// </summary>
        public double ResColumnWidth3
        {
            get
            {
                return _resColumnWidth[3];
            }

            set
            {
                _resColumnWidth[3] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 4
        /// </summary>
        public double ResColumnWidth4
        {
            get
            {
                return _resColumnWidth[4];
            }

            set
            {
                _resColumnWidth[4] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 5
        /// </summary>
        public double ResColumnWidth5
        {
            get
            {
                return _resColumnWidth[5];
            }

            set
            {
                _resColumnWidth[5] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 6
        /// </summary>
        public double ResColumnWidth6
        {
            get
            {
                return _resColumnWidth[6];
            }

            set
            {
                _resColumnWidth[6] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 7
        /// </summary>
        public double ResColumnWidth7
        {
            get
            {
                return _resColumnWidth[7];
            }

            set
            {
                _resColumnWidth[7] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 8
        /// </summary>
        public double ResColumnWidth8
        {
            get
            {
                return _resColumnWidth[8];
            }

            set
            {
                _resColumnWidth[8] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column width 9
        /// </summary>
        public double ResColumnWidth9
        {
            get
            {
                return _resColumnWidth[9];
            }

            set
            {
                _resColumnWidth[9] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 0
        /// </summary>
        public double ResColumnLabelLeft0
        {
            get
            {
                // Left offset of the label for bar 0: one pixel past the bar's end, or 34 pixels
                // back from the end when the label would overrun 180.
                return _resColumnLabelLeft[0];
            }

            set
            {
                _resColumnLabelLeft[0] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 1
        /// </summary>
        public double ResColumnLabelLeft1
        {
            get
            {
                return _resColumnLabelLeft[1];
            }

            set
            {
                _resColumnLabelLeft[1] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 2
        /// </summary>
        public double ResColumnLabelLeft2
        {
            get
            {
                return _resColumnLabelLeft[2];
            }

            set
            {
                _resColumnLabelLeft[2] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 3
        /// </summary>
        public double ResColumnLabelLeft3
        {
            get
            {
                return _resColumnLabelLeft[3];
            }

            set
            {
                _resColumnLabelLeft[3] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 4
        /// </summary>
        public double ResColumnLabelLeft4
        {
            get
            {
                return _resColumnLabelLeft[4];
            }

            set
            {
                _resColumnLabelLeft[4] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 5
        /// </summary>
        public double ResColumnLabelLeft5
        {
            get
            {
                return _resColumnLabelLeft[5];
            }

            set
            {
                _resColumnLabelLeft[5] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 6
        /// </summary>
        public double ResColumnLabelLeft6
        {
            get
            {
                return _resColumnLabelLeft[6];
            }

            set
            {
                _resColumnLabelLeft[6] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 7
        /// </summary>
        public double ResColumnLabelLeft7
        {
            get
            {
                return _resColumnLabelLeft[7];
            }

            set
            {
                _resColumnLabelLeft[7] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 8
        /// </summary>
        public double ResColumnLabelLeft8
        {
            get
            {
                return _resColumnLabelLeft[8];
            }

            set
            {
                _resColumnLabelLeft[8] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column label 9
        /// </summary>
        public double ResColumnLabelLeft9
        {
            get
            {
                return _resColumnLabelLeft[9];
            }

            set
            {
                _resColumnLabelLeft[9] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 0
        /// </summary>
        public string ResColumnContent0
        {
            get
            {
                // Percentage text shown on bar 0. It is empty when the bar's share is 0.5% or
                // less.
                return _resColumnContent[0];
            }

            set
            {
                _resColumnContent[0] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 1
        /// </summary>
        public string ResColumnContent1
        {
            get
            {
                return _resColumnContent[1];
            }

            set
            {
                _resColumnContent[1] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 2
        /// </summary>
        public string ResColumnContent2
        {
            get
            {
                return _resColumnContent[2];
            }

            set
            {
                _resColumnContent[2] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 3
        /// </summary>
        public string ResColumnContent3
        {
            get
            {
                return _resColumnContent[3];
            }

            set
            {
                _resColumnContent[3] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 4
        /// </summary>
        public string ResColumnContent4
        {
            get
            {
                return _resColumnContent[4];
            }

            set
            {
                _resColumnContent[4] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 5
        /// </summary>
        public string ResColumnContent5
        {
            get
            {
                return _resColumnContent[5];
            }

            set
            {
                _resColumnContent[5] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 6
        /// </summary>
        public string ResColumnContent6
        {
            get
            {
                return _resColumnContent[6];
            }

            set
            {
                _resColumnContent[6] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 7
        /// </summary>
        public string ResColumnContent7
        {
            get
            {
                return _resColumnContent[7];
            }

            set
            {
                _resColumnContent[7] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 8
        /// </summary>
        public string ResColumnContent8
        {
            get
            {
                return _resColumnContent[8];
            }

            set
            {
                _resColumnContent[8] = value;
            }
        }

        /// <summary>
        /// Gets or Sets result column content 9
        /// </summary>
        public string ResColumnContent9
        {
            get
            {
                return _resColumnContent[9];
            }

            set
            {
                _resColumnContent[9] = value;
            }
        }

        /// <summary>
        /// ResultTotal[0] CrossSection [m^3/m]
        /// </summary>
        public double ResultTotal0
        {
            get
            {
                // Totals come from the model through the ref to _resultTotal in Calculate.
                // RefreshGraphicResults raises all ten.
                return _resultTotal[0];
            }

            set
            {
                _resultTotal[0] = value;
            }
        }

        /// <summary>
        /// Volume column total
        /// </summary>
        public double ResultTotal1
        {
            get
            {
                return _resultTotal[1];
            }

            set
            {
                _resultTotal[1] = value;
            }
        }

        /// <summary>
        /// Mass column total
        /// </summary>
        public double ResultTotal2
        {
            get
            {
                return _resultTotal[2];
            }

            set
            {
                _resultTotal[2] = value;
            }
        }

        /// <summary>
        /// Weight column total
        /// </summary>
        public double ResultTotal3
        {
            get
            {
                return _resultTotal[3];
            }

            set
            {
                _resultTotal[3] = value;
            }
        }

        /// <summary>
        /// Submerged empty column total
        /// </summary>
        public double ResultTotal4
        {
            get
            {
                return _resultTotal[4];
            }

            set
            {
                _resultTotal[4] = value;
            }
        }

        /// <summary>
        /// Submerged product1 column total
        /// </summary>
        public double ResultTotal5
        {
            get
            {
                return _resultTotal[5];
            }

            set
            {
                _resultTotal[5] = value;
            }
        }

        /// <summary>
        /// Submerged product2 column total
        /// </summary>
        public double ResultTotal6
        {
            get
            {
                return _resultTotal[6];
            }

            set
            {
                _resultTotal[6] = value;
            }
        }

        /// <summary>
        /// Buoyancy column total
        /// </summary>
        public double ResultTotal7
        {
            get
            {
                return _resultTotal[7];
            }

            set
            {
                _resultTotal[7] = value;
            }
        }

        /// <summary>
        /// Gets or Sets ResultTotal8
        /// </summary>
        public double ResultTotal8
        {
            get
            {
                return _resultTotal[8];
            }

            set
            {
                _resultTotal[8] = value;
            }
        }

        /// <summary>
        /// Gets or Sets ResultTotal9
        /// </summary>
        public double ResultTotal9
        {
            get
            {
                return _resultTotal[9];
            }

            set
            {
                _resultTotal[9] = value;
            }
        }

        /// <summary>
        /// Gets or sets resultType0
        /// </summary>
        public string ResultType0
        {
            get
            {
                return _resultType0;
            }

            set
            {
                // Stored first, so the Calculate call below already passes the new type to the
                // model.
                _resultType0 = value;

                // Only these three exact strings switch the total-row headers. Any other value
                // keeps the headers from before while still recalculating. For example, "Mass
                // [kg/m]" gives "Pipeline section tonne".
                if (value.Equals("Volume [m^3/m]"))
                {
                    CrossSectionUnitName = "Cross section m^3/m";
                    PipelineSectionUnitName = "Pipeline section m^3";
                    WholePipeLineUnitName = "Whole pipeline m^3";
                }
                else if (value.Equals("Mass [kg/m]"))
                {
                    CrossSectionUnitName = "Cross section kg/m";
                    PipelineSectionUnitName = "Pipeline section tonne";
                    WholePipeLineUnitName = "Whole pipeline tonne";
                }
                else if (value.Equals("Dry weight [N/m]"))
                {
                    CrossSectionUnitName = "Cross section N/m";
                    PipelineSectionUnitName = "Pipeline section kN";
                    WholePipeLineUnitName = "Whole pipeline kN";
                }

                // The header properties are auto-properties, so these events are the only way the
                // new text reaches the view.
                RaisePropertyChanged("CrossSectionUnitName");
                RaisePropertyChanged("PipelineSectionUnitName");
                RaisePropertyChanged("WholePipeLineUnitName");

                // The model receives the type string and fills the results for it, so a change of
                // type needs a new run. Calculate returns early until initialization is done.
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets resultType1
        /// </summary>
        public string ResultType1
        {
            get
            {
                return _resultType1;
            }

            set
            {
                // Stored before the branches, so Calculate passes the chosen force unit to the
                // model.
                _resultType1 = value;

                // Exact matches on "N/m", "kN/m" and "kgf/m" pick the label suffix. Any other text
                // leaves all five labels unchanged.
                if (value.Equals("N/m"))
                {
                    DryWeightUnit = "Dry weight, empty [N/m]";
                    SubmergedWeightEmptyUnit = "Submerged weight, empty [N/m]";
                    SubmergedWeightCont1Unit = "Submerged weight, cont. no. 1 [N/m]";
                    SubmergedWeightCont2Unit = "Submerged weight, cont. no. 2 [N/m]";
                    BuoyancyUnit = "Buoyancy [N/m]";
                }
                else if (value.Equals("kN/m"))
                {
                    DryWeightUnit = "Dry weight, empty [kN/m]";
                    SubmergedWeightEmptyUnit = "Submerged weight, empty [kN/m]";
                    SubmergedWeightCont1Unit = "Submerged weight, cont. no. 1 [kN/m]";
                    SubmergedWeightCont2Unit = "Submerged weight, cont. no. 2 [kN/m]";
                    BuoyancyUnit = "Buoyancy [kN/m]";
                }
                else if (value.Equals("kgf/m"))
                {
                    DryWeightUnit = "Dry weight, empty [kgf/m]";
                    SubmergedWeightEmptyUnit = "Submerged weight, empty [kgf/m]";
                    SubmergedWeightCont1Unit = "Submerged weight, cont. no. 1 [kgf/m]";
                    SubmergedWeightCont2Unit = "Submerged weight, cont. no. 2 [kgf/m]";
                    BuoyancyUnit = "Buoyancy [kgf/m]";
                }

                // The five labels raise nothing themselves, so their events are sent here after
                // all of them have been rewritten.
                RaisePropertyChanged("DryWeightUnit");
                RaisePropertyChanged("SubmergedWeightEmptyUnit");
                RaisePropertyChanged("SubmergedWeightCont1Unit");
                RaisePropertyChanged("SubmergedWeightCont2Unit");
                RaisePropertyChanged("BuoyancyUnit");

                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the error message property
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                // Setting this raises nothing. The text shown changes only when
                // RefreshGraphicResults raises "ErrorMessage" at the end of a calculation.
                _errorMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the error message background property
        /// </summary>
        public Brush ErrorMessageBackground
        {
            get
            {
                return _errorMessageBackground;
            }

            set
            {
                // Same as ErrorMessage: the view sees a new brush only after RefreshGraphicResults
                // raises "ErrorMessageBackground".
                _errorMessageBackground = value;
            }
        }

        /// <summary>
        /// Linear search that returns the index of the first profile whose name equals the value,
        /// using exact, case-sensitive comparison. With no match the loop runs out and the profile
        /// count is returned. For example, names A, B, C and a search for D give 3.
        /// </summary>
        private int FindProfileIndexByPipeSectionName(string value)
        {
            var i = 0;
            foreach (var profile in Data.StoredData.Profile)
            {
                if (profile.PipeSectionName.Equals(value))
                {
                    return i;
                }
                i++;
            }
            return i;
        }
        #endregion Properties
        #endregion

        #region Helper Methods

        /// <summary>
        ///     Makes empty results
        /// </summary>
        private void EmptyResults()
        {
            // Replaces the shared result object, so nothing from the previous run remains there
            // when the model runs again.
            Data.ResultsData.WeightAndVolumeResultData = new WeightAndVolumeResultData();

            // Both message texts are handed to the model by ref, so they are reset here and each
            // run starts from empty text.
            _errorMsg = "";
            _warngMsg = "";
        }

        /// <summary>
        ///     Finds input values to the model from ViewModel and sends 
        ///     the values to the model. Executes the methods for calculations. Makes diagram.
        /// </summary>
        public void Calculate()
        {
            // A new model is created on every call; no model state carries over between runs.
            var model = new WeightAndVolumeModel();

            // Returns before touching any array while the constructor is still initializing.
            if (!_isInitialized) return;

            EmptyResults();

            // The model reads the two result-type strings and writes the 36 results, the totals
            // and both message texts through ref. Its return value is a separate message.
            var res = model.Calculate(ResultType0, ResultType1, 
                                            ref _result, 
                                            ref _resultTotal, 
                                            ref _errorMsg, 
                                            ref _warngMsg);
            // A non-empty return is shown in a modal message box, so the rest of the update waits
            // until the user closes it.
            if (!res.Equals(""))
            {
                MessageBox.Show(res);
            }

            // The error and warning text become the display message and background brush. The
            // empty third argument adds no extra text.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, 
                                                        _warngMsg, "", 
                                                        ref _errorMessage, 
                                                        ref _errorMessageBackground);

            // In volume mode these three results are zeroed after the model has run and before the
            // diagram is built, so bar 9, which reads Result11, gets width 0 and no label.
            if (ResultType0.Equals("Volume [m^3/m]"))
            {
                Result11 = 0;
                Result23 = 0;
                Result35 = 0;
            }
            
            // The bar sizes must be computed before the events are raised, or bound controls would
            // read the previous run's widths and labels.
            PresentResultsGraphic();

            // Raised last, so every bound control re-reads values that are already final.
            RefreshGraphicResults();
        }

        /// <summary>
        ///     Makes diagram
        /// </summary>
        private void PresentResultsGraphic()
        {
            // length of diagram is 180 pixels
            // about cross section, volume column, and submerged empty column
            var result = new double[12]; 
            // Bars 0 to 8 take Result0 to Result8 in order; bar 9 takes Result11.
            result[0] = Result0;
            result[1] = Result1;
            result[2] = Result2;
            
            // about product1
            result[3] = Result3;
            result[4] = Result4;
            result[5] = Result5;

            // about product2
            result[6] = Result6;
            result[7] = Result7;
            result[8] = Result8;

            // about buoyancy
            result[9] = Result11;

            var total = 0.0;

            // Negative results are clamped to 0 before summing. They neither reduce the total nor
            // produce a negative bar width.
            for (var i = 0; i <= 9; i++)
            {
                if (result[i] < 0) result[i] = 0;

                total += result[i];
            }

            // An all-zero total is replaced by a huge number to avoid dividing by zero. Every
            // width then comes out near 0 and every percentage text empty.
            if (Math.Abs(total) < 1.0E-09) total = 1.0e14; 

            for (var i = 0; i <= 9; i++)
            {
                // Each bar gets its share of 180 pixels. For example, results 60, 30 and 10 with
                // the rest 0 give total 100, so bar 0 is 60 * 180 / 100 = 108 pixels wide.
                _resColumnWidth[i] = result[i] * 180.0 / total;

                // The 34-pixel label would run past the 180-pixel edge, so it is placed inside the
                // bar. For example, a 160-pixel bar gets its label at 126; a 108-pixel bar gets it
                // at 109.
                if (_resColumnWidth[i] + 34.0 > 180.0)
                {
                    _resColumnLabelLeft[i] = _resColumnWidth[i] - 34.0;
                }
                else 
                {
                    _resColumnLabelLeft[i] = _resColumnWidth[i] + 1.0;
                }

                // Share of the total in percent. For example, 60 out of 100 gives 60.
                var r = result[i] / total * 100.0;

                if (r > 0.5)
                {
                    // The "#" format rounds to a whole number with no decimals. For example, 33.33
                    // becomes "33%" and 0.7 becomes "1%".
                    _resColumnContent[i] = r.ToString("#") + "%";
                }
                else 
                {
                    // Shares of 0.5% or less get no text, because a bar that thin has no room for
                    // a label.
                    _resColumnContent[i] = "";
                }
            }
        }

        /// <summary>
        ///     Refreshes results graphic
        /// </summary>
        private void RefreshGraphicResults()
        {
            // Raises every result, diagram, total and message property after each run, whether or
            // not its value changed. Every binding therefore refreshes in one pass.
            RaisePropertyChanged("Result0");
            RaisePropertyChanged("Result1");
            RaisePropertyChanged("Result2");
            RaisePropertyChanged("Result3");
            RaisePropertyChanged("Result4");
            RaisePropertyChanged("Result5");
            RaisePropertyChanged("Result6");
            RaisePropertyChanged("Result7");
            RaisePropertyChanged("Result8");
            RaisePropertyChanged("Result9");
            RaisePropertyChanged("Result10");
            RaisePropertyChanged("Result11");
            RaisePropertyChanged("Result12");
            RaisePropertyChanged("Result13");
            RaisePropertyChanged("Result14");
            RaisePropertyChanged("Result15");
            RaisePropertyChanged("Result16");
            RaisePropertyChanged("Result17");
            RaisePropertyChanged("Result18");
            RaisePropertyChanged("Result19");
            RaisePropertyChanged("Result20");
            RaisePropertyChanged("Result21");
            RaisePropertyChanged("Result22");
            RaisePropertyChanged("Result23");
            RaisePropertyChanged("Result24");
            RaisePropertyChanged("Result25");
            RaisePropertyChanged("Result26");
            RaisePropertyChanged("Result27");
            RaisePropertyChanged("Result28");
            RaisePropertyChanged("Result29");
            RaisePropertyChanged("Result30");
            RaisePropertyChanged("Result31");
            RaisePropertyChanged("Result32");
            RaisePropertyChanged("Result33");
            RaisePropertyChanged("Result34");
            RaisePropertyChanged("Result35");

            RaisePropertyChanged("ResColumnWidth0");
            RaisePropertyChanged("ResColumnWidth1");
            RaisePropertyChanged("ResColumnWidth2");
            RaisePropertyChanged("ResColumnWidth3");
            RaisePropertyChanged("ResColumnWidth4");
            RaisePropertyChanged("ResColumnWidth5");
            RaisePropertyChanged("ResColumnWidth6");
            RaisePropertyChanged("ResColumnWidth7");
            RaisePropertyChanged("ResColumnWidth8");
            RaisePropertyChanged("ResColumnWidth9");

            RaisePropertyChanged("ResColumnLabelLeft0");
            RaisePropertyChanged("ResColumnLabelLeft1");
            RaisePropertyChanged("ResColumnLabelLeft2");
            RaisePropertyChanged("ResColumnLabelLeft3");
            RaisePropertyChanged("ResColumnLabelLeft4");
            RaisePropertyChanged("ResColumnLabelLeft5");
            RaisePropertyChanged("ResColumnLabelLeft6");
            RaisePropertyChanged("ResColumnLabelLeft7");
            RaisePropertyChanged("ResColumnLabelLeft8");
            RaisePropertyChanged("ResColumnLabelLeft9");

            RaisePropertyChanged("ResColumnContent0");
            RaisePropertyChanged("ResColumnContent1");
            RaisePropertyChanged("ResColumnContent2");
            RaisePropertyChanged("ResColumnContent3");
            RaisePropertyChanged("ResColumnContent4");
            RaisePropertyChanged("ResColumnContent5");
            RaisePropertyChanged("ResColumnContent6");
            RaisePropertyChanged("ResColumnContent7");
            RaisePropertyChanged("ResColumnContent8");
            RaisePropertyChanged("ResColumnContent9");

            RaisePropertyChanged("ResultTotal0");
            RaisePropertyChanged("ResultTotal1");
            RaisePropertyChanged("ResultTotal2");
            RaisePropertyChanged("ResultTotal3");
            RaisePropertyChanged("ResultTotal4");
            RaisePropertyChanged("ResultTotal5");
            RaisePropertyChanged("ResultTotal6");
            RaisePropertyChanged("ResultTotal7");
            RaisePropertyChanged("ResultTotal8");
            RaisePropertyChanged("ResultTotal9");

            // The message and brush were set by ref inside Calculate without events, so they are
            // raised here with the rest.
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }
        #endregion

        #region Events

        /// <summary>
        ///     PropertyChanged event
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Notifiers

        /// <summary>
        /// Implementation of the INotifyPropertyChanged method. RaisePropertyChanged
        /// </summary>
        /// <param name="propertyName">Property name value</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means the null check and the call use the same handler
            // list, even if a handler unsubscribes in between.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
