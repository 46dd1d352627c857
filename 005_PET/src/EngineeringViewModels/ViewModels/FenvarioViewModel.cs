/*
 * Backs an input-and-results form: each input property reads or writes one named field of the
 * profile selected by Data.ProfileIndex in the shared Data.StoredData store, and each input setter
 * reruns Calculate. Calculate validates the stored input, runs FENVARIOModel for the checks
 * enabled by eight CheckCal flags and turns the returned utilities and required thicknesses into
 * bar widths, brushes and messages. The same flags drive SetColors, which highlights the inputs
 * each enabled check uses. The constructor fills defaults while _isInitialized is false, so
 * Calculate returns early until then. Most setters raise no notification of their own; batch
 * methods raise them instead.
 */
using System;
using System.ComponentModel;
using System.Linq;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;
using System.Collections.ObjectModel;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using System.Windows;

namespace PET.EngineeringViewModels.ViewModels
{
    /// <summary>
    /// Public members are bound by name, so the strings passed to RaisePropertyChanged must match
    /// property names exactly; a misspelt string raises an event for a property that does not exist
    /// and the bound view keeps its old value. The inputs are not held here: only the check flags,
    /// the result arrays, the messages and the brushes live in this object, while every input goes
    /// through ProfileDataOperations.
    /// </summary>
    class FenvarioViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Guard for Calculate: false while the constructor runs Initialize, whose setter calls
        /// would otherwise calculate before the flag and result arrays are allocated; being
        /// readonly, it is set true once in the constructor and never changes afterwards.
        /// </summary>
        private readonly bool _isInitialized;
        /// <summary>
        /// Raw validation texts: CheckFenvarioInput writes the error and the warning into these
        /// through ref, the warning is also handed by ref to the model run, and only an empty error
        /// string lets the model run at all.
        /// </summary>
        private string _errorMsg;
        private string _warngMsg;
        /// <summary>
        /// Combined display text for the message area, produced through ref by
        /// WriteWarningAndErrorMessages at the end of each Calculate and exposed through
        /// ErrorMessage.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Brush for the message area, also written through ref by WriteWarningAndErrorMessages; it
        /// starts white from the constructor.
        /// </summary>
        private Brush _errorMessageBackground;
        /// <summary>
        /// One flag per check, eight in all, indexed the same way as every result array below; all
        /// start true, and the whole array is handed to fenvarioModel.Calculate on each run.
        /// </summary>
        bool[] _checkCal;
        /// <summary>
        /// Utilisation per check, written by the model through ref; PresentResultsGraphic treats
        /// values above 1.0005 as failed and values of 0 or less as having no bar.
        /// </summary>
        private Double[] _utility;
        /// <summary>
        /// Required thickness per check as text; PresentResultsGraphic replaces any negative value
        /// with "-" and reads "-" back as -1.0, so the array can pass through it again and keep the
        /// same display.
        /// </summary>
        private string[] _thRequired;
        /// <summary>
        /// Bar lengths on a scale where 195 is the length of the longest bar, filled by
        /// PresentResultsGraphic from the utilities.
        /// </summary>
        private Double[] _utilisationWidth;
        /// <summary>
        /// Per-check brushes rebuilt on every PresentResultsGraphic pass: light green by default,
        /// red for a failed check, red fill for a zero bar, and red thickness background for a
        /// missing required thickness.
        /// </summary>
        private Brush[] _utilisationFill;
        private Brush[] _thRequiredBackGround;
        private Brush[] _utilityBackGround;


        #endregion

       #region C-Tor
        /// <summary>
        /// Order matters here: Initialize runs with _isInitialized false, so the setters it calls
        /// store values without calculating; only after the flag is raised do the first calculation
        /// and the first highlight pass run.
        /// </summary>
        public FenvarioViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            // Starting brush for the message area; Calculate passes this field by ref to
            // WriteWarningAndErrorMessages, which then sets the colour for the current messages.
            this.ErrorMessageBackground = new SolidColorBrush(Colors.White);
            // First real run: reads the profile, fills the result arrays and raises every result
            // notification; SetColors then paints and announces the input highlights for the
            // all-enabled flags.
            this.Calculate();
            this.SetColors();
        }

        /// <summary>
        /// Prepares state before the first calculation and needs at least one stored profile, since
        /// it reads Profile[0]. Setting PipeSectionName to profile 0's name selects the first
        /// profile carrying that name, which is index 0, so every later read and write in this
        /// method acts on profile 0.
        /// </summary>
        private void Initialize()
        {
            this.SectionNameList = new ObservableCollection<string>();
            // Fills the section drop-down with every stored profile's name, in store order, before
            // a name is selected below.
            RefreshSectionNameList();
            // Runs the PipeSectionName setter: when the index changes it raises every input
            // notification through UpdateAllInputFields, and its Calculate call returns early
            // because _isInitialized is still false.
            this.PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            // All eight checks start enabled, so the first SetColors highlights every input that
            // any check uses.
            _checkCal = new bool[8];
            for (int i = 0; i < _checkCal.Count<bool>(); i++)
            {
                _checkCal[i] = true;
            }

            // Result arrays are sized to match the eight flags; utilities start at 0 and the
            // brushes stay null until the first PresentResultsGraphic pass fills them.
            _utility = new double[8];
            // "-1" is the model's marker for a check that was not requested.
            _thRequired = Enumerable.Repeat("-1", 8).ToArray();
            _utilisationWidth = new double[8];
            _utilisationFill = new Brush[8];
            _thRequiredBackGround = new Brush[8];
            _utilityBackGround = new Brush[8];

            // A stored code version of 0 means none was chosen and is replaced by 2017, which
            // VersionIndex shows as position 0.
            Data.StoredData.ComboBoxSettings.Codeversion =
                (Data.StoredData.ComboBoxSettings.Codeversion == 0) ? 2017 :
                                                                Data.StoredData.ComboBoxSettings.Codeversion;

             // Diameter is read with default 0.0 and written back through its setter, and
             // ThicknessNom takes profile 0's nullable value or 0.0 when it is null; neither
             // setter calculates yet.
             Diameter = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0);
             ThicknessNom = Data.StoredData.Profile[0].ThicknessNom ?? 0.0;

             // Copies profile 0's OD/ID choice into the current profile, which is profile 0 after
             // the selection above.
             OdidChoice = Data.StoredData.Profile[0].OdIdChoice;
        }

        #endregion

        #region Input

        /// <summary>
        /// Maps the stored code version to the combo-box position: 2017 gives 0, 2007 gives 1, and
        /// any other stored value gives 2.
        /// </summary>
        public int VersionIndex
        {
            get
            {
                if (Data.StoredData.ComboBoxSettings.Codeversion == 2017)
                    return 0;

                if (Data.StoredData.ComboBoxSettings.Codeversion == 2007)
                    return 1;

                return 2;
            }
            set
            {
                if (Data.StoredData.ComboBoxSettings.Codeversion != value)
                {
                    // Reverse mapping: position 0 stores 2017, 1 stores 2007 and anything else
                    // 2000, so a stored value that is none of these shows as position 2 but
                    // becomes 2000 once written.
                    Data.StoredData.ComboBoxSettings.Codeversion = (value == 0) ? 2017 : (value == 1) ? 2007 : 2000;
                    this.Calculate();
                }
            }
        }
        /// <summary>
        /// Pattern shared by the double inputs: the getter reads the named field of the profile at
        /// Data.ProfileIndex with 0.0 as default, and the setter writes it and recalculates without
        /// raising a notification for itself. The key string, not the property name, selects the
        /// stored field, so renaming one must leave the other intact.
        /// </summary>
        public double KPStart
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0.0);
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
                // A stored end of exactly 0.0 counts as unset and is shown as one unit past the
                // start: KpStart 12.5 with no stored end gives 13.5. Only the getter does this;
                // nothing is written back to the profile.
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0);
                if (kpEnd == 0.0)
                    kpEnd = KPStart + 1.0;
   
                return kpEnd;
            }
            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double SfEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SfEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SfEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double SeEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SeEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SeEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double LoadEffFactor
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("LoadEffFactor", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("LoadEffFactor", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double MfEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("MfEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("MfEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double MeEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("MeEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("MeEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double Ovality
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Ovality", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Ovality", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double Poiss
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Poiss", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Poiss", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double EfEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("EfEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("EfEmpty", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public double EeEmpty
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("EeEmpty", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("EeEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double TestMassDens
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("TestMassDens", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double TestPressHeight
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TestPressHeight", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("TestPressHeight", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double TestRefPress
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("TestRefPress", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("TestRefPress", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double ThickCorr
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThickCorr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ThickCorr", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        /// <summary>
        /// Its unit depends on ThickFabrUnit; changing that unit converts the stored number in
        /// UpdateThickFabr, which writes the converted value back through this setter.
        /// </summary>
        public double ThickFabr
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThickFabr", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ThickFabr", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double GirthWeldFact
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("GirthWeldFact", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("GirthWeldFact", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        /// <summary>
        /// Also written by UpdateSmysAndSmts when a listed material grade is chosen, which
        /// overwrites a value typed here; each such write recalculates.
        /// </summary>
        public double SMYS
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SMYS", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SMYS", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double SMTS
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("SMTS", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("SMTS", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double FyTemp
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("FyTemp", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("FyTemp", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double FuTemp
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("FuTemp", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("FuTemp", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double Emod
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Emod", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double AnisFact
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("AnisFact", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("AnisFact", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public double HardFact
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("HardFact", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("HardFact", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double FabrFact
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("FabrFact", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("FabrFact", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double DesignRefPressure
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DesignRefPressure", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DesignRefPressure", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public double DesignPressHeight
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DesignPressHeight", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DesignPressHeight", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double DesignMassDens
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("DesignMassDens", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double IncDesPresRatio
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("IncDesPresRatio", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("IncDesPresRatio", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double Depth
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Depth", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public double ExtMassDens
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("ExtMassDens", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public double Diameter
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0);
            }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                this.Calculate();
            }
        }


        /// <summary>
        /// Integer-valued counterpart of the double pattern: read with GetLongValue and written
        /// through SetValue, then recalculated.
        /// </summary>
        public long CorrBurstDesign
        {
            get
            {
                return ProfileDataOperations.GetLongValue("CorrBurstDesign", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("CorrBurstDesign", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long DerateBurstDesign
        {
            get
            {
                return ProfileDataOperations.GetLongValue("DerateBurstDesign", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("DerateBurstDesign", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long CorrBurstTest
        {
            get
            {
                return ProfileDataOperations.GetLongValue("CorrBurstTest", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("CorrBurstTest", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long DerateBurstTest
        {
            get
            {
                return ProfileDataOperations.GetLongValue("DerateBurstTest", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("DerateBurstTest", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long CorrCollapseEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("CorrCollapseEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("CorrCollapseEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long DerateCollapseEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("DerateCollapseEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("DerateCollapseEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long CorrPropBuEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("CorrPropBuEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("CorrPropBuEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long DeratePropBuEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("DeratePropBuEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("DeratePropBuEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long CorrLCombEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("CorrLCombEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("CorrLCombEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public long DerateLCombEmpty
        {
            get
            {
                return ProfileDataOperations.GetLongValue("DerateLCombEmpty", Data.ProfileIndex);
            }
            set
            {
                ProfileDataOperations.SetValue("DerateLCombEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        /// <summary>
        /// Falls back to "Section" plus the profile index when the stored name is empty, e.g. index
        /// 3 gives "Section3". The fallback is display only: FindProfileIndexByPipeSectionName
        /// compares against stored names, so a fallback name matches only if some profile really
        /// stores it.
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                string pipeSectionName = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (pipeSectionName.Equals(""))
                    return "Section" + Data.ProfileIndex;

                return pipeSectionName;
            }
            set
            {
                
                // Selecting a name switches the whole form to another profile; choosing the
                // profile that is already current returns at once, so no recalculation runs.
                int nextProfileIndex = this.FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex == nextProfileIndex)
                    return;

                // The index must change before UpdateAllInputFields, because every getter the view
                // re-reads after those notifications looks up Data.ProfileIndex.
                Data.ProfileIndex = nextProfileIndex;
                this.UpdateAllInputFields();

                // Writes the chosen name into the newly selected profile, which was found by that
                // name, then recalculates for the new profile.
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        /// <summary>
        /// Replaced wholesale by RefreshSectionNameList, so a bound view sees new names only after
        /// a SectionNameList notification, which UpdateAllInputFields raises.
        /// </summary>
        public ObservableCollection<string> SectionNameList { get; set; }
        #endregion

        /// <summary>
        /// Builds a fresh list of every stored profile's name, in store order with duplicates kept;
        /// assigning the property raises no notification by itself.
        /// </summary>
        public void RefreshSectionNameList()
        {
            ObservableCollection<string> nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));

            this.SectionNameList = nameList;
        }

        /// <summary>
        /// Re-announces every input property so the view re-reads them from the profile now at
        /// Data.ProfileIndex. A new input property must be added here, or it keeps showing the
        /// previous profile's value after a section switch.
        /// </summary>
        public void UpdateAllInputFields()
        {
            this.RaisePropertyChanged("KPStart");
            this.RaisePropertyChanged("KPEnd");
            this.RaisePropertyChanged("SectionNameList");
            this.RaisePropertyChanged("PipeSectionName");
            this.RaisePropertyChanged("OdidChoice");
            this.RaisePropertyChanged("Diameter");
            this.RaisePropertyChanged("ThicknessNom");
            this.RaisePropertyChanged("ThickFabrUnit");
            this.RaisePropertyChanged("ThickFabr");
            this.RaisePropertyChanged("ThickCorr");
            this.RaisePropertyChanged("Ovality");
            this.RaisePropertyChanged("GirthWeldFact");
            this.RaisePropertyChanged("MaterialGrade");
            this.RaisePropertyChanged("SMYS");
            this.RaisePropertyChanged("SMTS");
            this.RaisePropertyChanged("FyTemp");
            this.RaisePropertyChanged("FuTemp");
            this.RaisePropertyChanged("Emod");
            this.RaisePropertyChanged("Poiss");
            this.RaisePropertyChanged("AnisFact");
            this.RaisePropertyChanged("HardFact");
            this.RaisePropertyChanged("FabrFact");
            this.RaisePropertyChanged("SupplU");
            this.RaisePropertyChanged("Luder");
            this.RaisePropertyChanged("DesignRefPressure");
            this.RaisePropertyChanged("DesignPressHeight");
            this.RaisePropertyChanged("DesignMassDens");
            this.RaisePropertyChanged("TestRefPress");
            this.RaisePropertyChanged("TestPressHeight");
            this.RaisePropertyChanged("TestMassDens");
            this.RaisePropertyChanged("IncDesPresRatio");
            this.RaisePropertyChanged("Depth");
            this.RaisePropertyChanged("ExtMassDens");
            this.RaisePropertyChanged("MfEmpty");
            this.RaisePropertyChanged("MeEmpty");
            this.RaisePropertyChanged("SfEmpty");
            this.RaisePropertyChanged("SeEmpty");
            this.RaisePropertyChanged("EfEmpty");
            this.RaisePropertyChanged("EeEmpty");
            this.RaisePropertyChanged("LoadEffFactor");
            this.RaisePropertyChanged("SCBurstDesign");
            this.RaisePropertyChanged("CorrBurstDesign");
            this.RaisePropertyChanged("DerateBurstDesign");
            this.RaisePropertyChanged("CorrBurstTest");
            this.RaisePropertyChanged("DerateBurstTest");
            this.RaisePropertyChanged("SCCollapseEmpty");
            this.RaisePropertyChanged("CorrCollapseEmpty");
            this.RaisePropertyChanged("DerateCollapseEmpty");
            this.RaisePropertyChanged("SCPropBuEmpty");
            this.RaisePropertyChanged("CorrPropBuEmpty");
            this.RaisePropertyChanged("DeratePropBuEmpty");
            this.RaisePropertyChanged("CondLComb");
            this.RaisePropertyChanged("SCLCombEmpty");
            this.RaisePropertyChanged("CorrLCombEmpty");
            this.RaisePropertyChanged("DerateLCombEmpty");

        }

        /// <summary>
        /// Linear search for the first profile whose stored name equals the value, using ordinal
        /// case-sensitive string equality, so with duplicate names the earliest profile wins.
        /// </summary>
        private int FindProfileIndexByPipeSectionName(string value)
        {
            int index = 0;

            foreach (var profile in Data.StoredData.Profile)
            {
                if (profile.PipeSectionName.Equals(value))
                {
                    return index;
                }
                index++;
            }

            return index;
        }

        /// <summary>
        /// Stored under the key "OdIdChoice"; Initialize copies profile 0's value into it.
        /// </summary>
        public string OdidChoice
        {
            get
            {
                return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        /// <summary>
        /// The new unit must be stored before UpdateThickFabr runs, because that method reads
        /// ThickFabrUnit to decide which way to convert; it also notifies ThickFabr, and Calculate
        /// then runs with the converted value.
        /// </summary>
        public string ThickFabrUnit
        {
            get
            {
                return ProfileDataOperations.GetStringValue("ThickFabrUnit", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("ThickFabrUnit", Data.ProfileIndex, value);
                this.UpdateThickFabr();

                this.Calculate();

            }
        }

        /// <summary>
        /// A grade of "-" is stored without touching SMYS and SMTS, leaving them to manual entry;
        /// any other grade looks them up. Unlike most setters it raises its own notification before
        /// recalculating.
        /// </summary>
        public string MaterialGrade
        {
            get
            {
                return ProfileDataOperations.GetStringValue("MaterialGrade", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("MaterialGrade", Data.ProfileIndex, value);
                if (value != "-")
                {

                    this.UpdateSmysAndSmts();
                }

                this.RaisePropertyChanged("MaterialGrade");
                this.Calculate();

            }
        }

        /// <summary>
        /// Pattern for the string inputs: read with an empty string as default, written, then
        /// recalculated.
        /// </summary>
        public string SupplU
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SupplU", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("SupplU", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public string Luder
        {
            get
            {
                return ProfileDataOperations.GetStringValue("Luder", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("Luder", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public string SCBurstDesign
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SCBurstDesign", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("SCBurstDesign", Data.ProfileIndex, value);
                this.Calculate();

            }
        }

        public string SCCollapseEmpty
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SCCollapseEmpty", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("SCCollapseEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public string SCPropBuEmpty
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SCPropBuEmpty", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("SCPropBuEmpty", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        public string CondLComb
        {
            get
            {
                return ProfileDataOperations.GetStringValue("CondLComb", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("CondLComb", Data.ProfileIndex, value);
                this.Calculate();
            }
        }

        /// <summary>
        /// Written by Calculate through the backing field passed by ref, not through this setter;
        /// the view learns of new text from RefreshGraphicResults.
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
        /// Like ErrorMessage, filled through its field by ref in Calculate and announced by
        /// RefreshGraphicResults.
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

        #region Results



        #region properties
        /// <summary>
        /// Horizontal position of the utilisation-1.0 marker on the bar scale, computed in
        /// PresentResultsGraphic as 195 divided by the scale maximum.
        /// </summary>
        public Double RedLineX
        {
            get;
            set;
        }

        /// <summary>
        /// Set to a recommendation text when check 3's utilisation exceeds 1.001, otherwise empty;
        /// recomputed on every Calculate.
        /// </summary>
        public string PropBuckMsg
        {
            get;
            set;
        }

        /// <summary>
        /// Pattern for the eight flags: an unchanged value returns early with no recalculation;
        /// otherwise the flag is stored, results are recomputed with it, and the input highlights
        /// are rebuilt for the new set of enabled checks.
        /// </summary>
        public Boolean CheckCal0
        {
            get { return _checkCal[0]; }
            set 
            {
                if (_checkCal[0] == value)
                    return;

                _checkCal[0] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public Boolean CheckCal1
        {
            get { return _checkCal[1]; }
            set
            {
                if (_checkCal[1] == value)
                    return;

                _checkCal[1] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public Boolean CheckCal2
        {
            get { return _checkCal[2]; }
            set 
            {
                if (_checkCal[2] == value)
                    return;
                _checkCal[2] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public Boolean CheckCal3
        {
            get { return _checkCal[3]; }
            set
            {
                if (_checkCal[3] == value)
                    return;
                _checkCal[3] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public Boolean CheckCal4
        {
            get { return _checkCal[4]; }
            set
            {
                if (_checkCal[4] == value)
                    return;
                _checkCal[4] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public Boolean CheckCal5
        {
            get { return _checkCal[5]; }
            set
            {
                if (_checkCal[5] == value)
                    return;
 
                _checkCal[5] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

        public bool CheckCal6
        {
            get { return _checkCal[6]; }
            set
            {
                if (_checkCal[6] == value)
                    return;

                _checkCal[6] = value;
                this.Calculate();
                this.SetColors();
                RefreshColorFields();
            }
        }

        public Boolean CheckCal7
        {
            get { return _checkCal[7]; }
            set 
            {
                if (_checkCal[7] == value)
                    return;

                _checkCal[7] = value;
                this.Calculate();
                this.SetColors();
                this.RefreshColorFields();
            }
        }

            
            

        

        /// <summary>
        /// Utility, ThRequired, UtilisationWidth and the per-check brushes are thin views onto
        /// slots of the result arrays; they raise nothing themselves and are announced together by
        /// RefreshGraphicResults after each Calculate.
        /// </summary>
        public Double Utility0
        {
            get { return _utility[0]; }
            set { _utility[0] = value; }
        }

        public Double Utility1
        {
            get { return _utility[1]; }
            set { _utility[1] = value; }
        }

        public Double Utility2
        {
            get { return _utility[2]; }
            set { _utility[2] = value; }
        }

        public Double Utility3
        {
            get { return _utility[3]; }
            set { _utility[3] = value; }
        }

        public Double Utility4
        {
            get { return _utility[4]; }
            set { _utility[4] = value; }
        }

        public Double Utility5
        {
            get { return _utility[5]; }
            set { _utility[5] = value; }
        }

        public Double Utility6
        {
            get { return _utility[6]; }
            set { _utility[6] = value; }
        }

        public Double Utility7
        {
            get { return _utility[7]; }
            set { _utility[7] = value; }
        }

        /// <summary>
        /// Holds the model's text, or "-" after PresentResultsGraphic; a value written here
        /// survives only until the next run overwrites the slot.
        /// </summary>
        public string ThRequired0
        {
            get { return _thRequired[0]; }
            set { _thRequired[0] = value; }
        }

        public string ThRequired1
        {
            get { return _thRequired[1]; }
            set { _thRequired[1] = value; }
        }

        public string ThRequired2
        {
            get { return _thRequired[2]; }
            set { _thRequired[2] = value; }
        }

        public string ThRequired3
        {
            get { return _thRequired[3]; }
            set { _thRequired[3] = value; }
        }

        public string ThRequired4
        {
            get { return _thRequired[4]; }
            set { _thRequired[4] = value; }
        }

        public string ThRequired5
        {
            get { return _thRequired[5]; }
            set { _thRequired[5] = value; }
        }

        public string ThRequired6
        {
            get { return _thRequired[6]; }
            set { _thRequired[6] = value; }
        }

        public string ThRequired7
        {
            get { return _thRequired[7]; }
            set { _thRequired[7] = value; }
        }

        /// <summary>
        /// Bar length for check 0, between 0 and 195; the same rule holds for the other seven
        /// slots.
        /// </summary>
        public Double UtilisationWidth0
        {
            get { return _utilisationWidth[0]; }
            set { _utilisationWidth[0] = value; }
        }

        public Double UtilisationWidth1
        {
            get { return _utilisationWidth[1]; }
            set { _utilisationWidth[1] = value; }
        }

        public Double UtilisationWidth2
        {
            get { return _utilisationWidth[2]; }
            set { _utilisationWidth[2] = value; }
        }

        public Double UtilisationWidth3
        {
            get { return _utilisationWidth[3]; }
            set { _utilisationWidth[3] = value; }
        }

        public Double UtilisationWidth4
        {
            get { return _utilisationWidth[4]; }
            set { _utilisationWidth[4] = value; }
        }

        public Double UtilisationWidth5
        {
            get { return _utilisationWidth[5]; }
            set { _utilisationWidth[5] = value; }
        }

        public Double UtilisationWidth6
        {
            get { return _utilisationWidth[6]; }
            set { _utilisationWidth[6] = value; }
        }

        public Double UtilisationWidth7
        {
            get { return _utilisationWidth[7]; }
            set { _utilisationWidth[7] = value; }
        }

        /// <summary>
        /// Fill brushes are new objects on every pass, so a bound view sees a change only after
        /// RefreshGraphicResults.
        /// </summary>
        public Brush UtilisationFill0
        {
            get { return _utilisationFill[0]; }
            set { _utilisationFill[0] = value; }
        }

        public Brush UtilisationFill1
        {
            get { return _utilisationFill[1]; }
            set { _utilisationFill[1] = value; }
        }

        public Brush UtilisationFill2
        {
            get { return _utilisationFill[2]; }
            set { _utilisationFill[2] = value; }
        }

        public Brush UtilisationFill3
        {
            get { return _utilisationFill[3]; }
            set { _utilisationFill[3] = value; }
        }

        public Brush UtilisationFill4
        {
            get { return _utilisationFill[4]; }
            set { _utilisationFill[4] = value; }
        }

        public Brush UtilisationFill5
        {
            get { return _utilisationFill[5]; }
            set { _utilisationFill[5] = value; }
        }

        public Brush UtilisationFill6
        {
            get { return _utilisationFill[6]; }
            set { _utilisationFill[6] = value; }
        }

        public Brush UtilisationFill7
        {
            get { return _utilisationFill[7]; }
            set { _utilisationFill[7] = value; }
        }

        public Brush ThRequiredBackGround0
        {
            get { return _thRequiredBackGround[0]; }
            set { _thRequiredBackGround[0] = value; }
        }

        public Brush ThRequiredBackGround1
        {
            get { return _thRequiredBackGround[1]; }
            set { _thRequiredBackGround[1] = value; }
        }

        public Brush ThRequiredBackGround2
        {
            get { return _thRequiredBackGround[2]; }
            set { _thRequiredBackGround[2] = value; }
        }

        public Brush ThRequiredBackGround3
        {
            get { return _thRequiredBackGround[3]; }
            set { _thRequiredBackGround[3] = value; }
        }

        public Brush ThRequiredBackGround4
        {
            get { return _thRequiredBackGround[4]; }
            set { _thRequiredBackGround[4] = value; }
        }

        public Brush ThRequiredBackGround5
        {
            get { return _thRequiredBackGround[5]; }
            set { _thRequiredBackGround[5] = value; }
        }

        public Brush ThRequiredBackGround6
        {
            get { return _thRequiredBackGround[6]; }
            set { _thRequiredBackGround[6] = value; }
        }

        public Brush ThRequiredBackGround7
        {
            get { return _thRequiredBackGround[7]; }
            set { _thRequiredBackGround[7] = value; }
        }

        /// <summary>
        /// Background for the utilisation value, red only when that check's utilisation exceeds
        /// 1.0005.
        /// </summary>
        public Brush UtilityBackGround0
        {
            get { return _utilityBackGround[0]; }
            set { _utilityBackGround[0] = value; }
        }

        public Brush UtilityBackGround1
        {
            get { return _utilityBackGround[1]; }
            set { _utilityBackGround[1] = value; }
        }

        public Brush UtilityBackGround2
        {
            get { return _utilityBackGround[2]; }
            set { _utilityBackGround[2] = value; }
        }

        public Brush UtilityBackGround3
        {
            get { return _utilityBackGround[3]; }
            set { _utilityBackGround[3] = value; }
        }

        public Brush UtilityBackGround4
        {
            get { return _utilityBackGround[4]; }
            set { _utilityBackGround[4] = value; }
        }

        public Brush UtilityBackGround5
        {
            get { return _utilityBackGround[5]; }
            set { _utilityBackGround[5] = value; }
        }

        public Brush UtilityBackGround6
        {
            get { return _utilityBackGround[6]; }
            set { _utilityBackGround[6] = value; }
        }

        public Brush UtilityBackGround7
        {
            get { return _utilityBackGround[7]; }
            set { _utilityBackGround[7] = value; }
        }

        /// <summary>
        /// Input highlight brushes: SetColors creates new brushes for all of them on every call and
        /// RefreshColorFields announces them; assigning one directly changes nothing on screen
        /// until those notifications run.
        /// </summary>
        public Brush DiameterBackGround
        {
            get;
            set;
        }

        public Brush ThicknessNomBackGround
        {
            get;
            set;
        }

        public Brush ThickFabrBackGround
        {
            get;
            set;
        }
        
        public Brush ThickCorrBackGround
        {
            get;
            set;
        }
        
        public Brush OvalityBackGround
        {
            get;
            set;
        }
        
        public Brush GirthWeldFactBackGround
        {
            get;
            set;
        }
        
        public Brush SMYSBackGround
        {
            get;
            set;
        }
        
        public Brush SMTSBackGround
        {
            get;
            set;
        }
        
        public Brush FyTempBackGround
        {
            get;
            set;
        }
        
        public Brush FuTempBackGround
        {
            get;
            set;
        }
        
        public Brush EmodBackGround
        {
            get;
            set;
        }
        
        public Brush PoissBackGround
        {
            get;
            set;
        }

        public Brush HardFactBackGround
        {
            get;
            set;
        }

        public Brush FabrFactBackGround
        {
            get;
            set;
        }

        public Brush SupplUBackGround
        {
            get;
            set;
        }

        public Brush LuderBackGround
        {
            get;
            set;
        }

        public Brush AnisFactBackGround
        {
            get;
            set;
        }

        public Brush DesignRefPressureBackGround
        {
            get;
            set;
        }

        public Brush TestRefPressBackGround
        {
            get;
            set;
        }

        public Brush DesignPressHeightBackGround
        {
            get;
            set;
        }

        public Brush TestPressHeightBackGround
        {
            get;
            set;
        }

        public Brush DesignMassDensBackGround
        {
            get;
            set;
        }

        public Brush TestMassDensBackGround
        {
            get;
            set;
        }

        public Brush IncDesPresRatioBackGround
        {
            get;
            set;
        }

        public Brush DepthBackGround
        {
            get;
            set;
        }
       
        public Brush ExtMassDensBackGround
        {
            get;
            set;
        }

        public Brush MfEmptyBackGround
        {
            get;
            set;
        }

        public Brush MeEmptyBackGround
        {
            get;
            set;
        }

        public Brush SfEmptyBackGround
        {
            get;
            set;
        }

        public Brush SeEmptyBackGround
        {
            get;
            set;
        }

        public Brush EeEmptyBackGround
        {
            get;
            set;
        }

        public Brush EfEmptyBackGround
        {
            get;
            set;
        }

        public Brush LoadEffFactorBackGround
        {
            get;
            set;
        }

        public Brush SCCollapseEmptyBackGround
        {
            get;
            set;
        }

        public Brush SCPropBuEmptyBackGround
        {
            get;
            set;
        }

        public Brush SCBurstDesignBackGround
        {
            get;
            set;
        }

        public Brush CorrBurstDesignBackGround
        {
            get;
            set;
        }

        public Brush DerateBurstDesignBackGround
        {
            get;
            set;
        }

        public Brush CorrBurstTestBackGround
        {
            get;
            set;
        }

        public Brush DerateBurstTestBackGround
        {
            get;
            set;
        }

        public Brush CorrCollapseEmptyBackGround
        {
            get;
            set;
        }

        public Brush DerateCollapseEmptyBackGround
        {
            get;
            set;
        }

        public Brush CorrPropBuEmptyBackGround
        {
            get;
            set;
        }

        public Brush DeratePropBuEmptyBackGround
        {
            get;
            set;
        }

        public Brush ConLCombBackGround
        {
            get;
            set;
        }

        public Brush SCLCombEmptyBackGround
        {
            get;
            set;
        }

        public Brush CorrLCombEmptyBackGround
        {
            get;
            set;
        }

        public Brush DerateLCombEmptyBackGround
        {
            get;
            set;
        }

        /// <summary>
        /// Shares the string-input pattern; its highlight is SCLCombEmptyBackGround, painted when
        /// any of flags 4 to 7 is set.
        /// </summary>
        public string SCLCombEmpty
        {
            get
            {
                return ProfileDataOperations.GetStringValue("SCLCombEmpty", Data.ProfileIndex, "");
            }
            set
            {
                ProfileDataOperations.SetValue("SCLCombEmpty", Data.ProfileIndex, value);
                this.Calculate();

            }
        }



        #endregion


        #region Input

        /// <summary>
        /// Nominal wall thickness; UpdateThickFabr divides or multiplies by it when the
        /// fabrication-thickness unit changes, so it must be non-zero before ThickFabrUnit is
        /// switched to "[%]".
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
                this.Calculate();
            }
        }
        




        #endregion


        /// <summary>
        /// Converts ThickFabr into the unit just stored: to "[%]" it divides by ThicknessNom and
        /// multiplies by 100, to "[mm]" it multiplies by ThicknessNom and divides by 100. Any other
        /// unit string leaves the value alone but still notifies.
        /// </summary>
        private void UpdateThickFabr()
        {
            if (ThickFabrUnit.Equals("[%]"))
            {
                // Example: 1.5 mm on a 12 mm nominal wall becomes 12.5 %.
                ThickFabr = (ThickFabr / ThicknessNom)*100.0;
            }
            else if (ThickFabrUnit.Equals("[mm]"))
            {
                // Example: 12.5 % of a 12 mm wall becomes 1.5 mm, the inverse of the branch above.
                ThickFabr = (ThickFabr * ThicknessNom) / 100.0;
            }

            this.RaisePropertyChanged("ThickFabr");
            
        }


        /// <summary>
        /// Recomputes every input highlight from the check flags alone: all fields are reset first,
        /// then each enabled check paints the inputs it uses yellow, so a field is yellow when at
        /// least one enabled check uses it. AnisFact and Luder are never painted. New brush objects
        /// are made on each call.
        /// </summary>
        private void SetColors()
        {
            // Set all back colors to white first.
            DiameterBackGround = new SolidColorBrush(Colors.White);
            ThicknessNomBackGround = new SolidColorBrush(Colors.White);
            ThickFabrBackGround = new SolidColorBrush(Colors.White);
            ThickCorrBackGround = new SolidColorBrush(Colors.White);
            OvalityBackGround = new SolidColorBrush(Colors.White);
            GirthWeldFactBackGround = new SolidColorBrush(Colors.White);
            SMYSBackGround = new SolidColorBrush(Colors.White);
            SMTSBackGround = new SolidColorBrush(Colors.White);
            FyTempBackGround = new SolidColorBrush(Colors.White);
            FuTempBackGround = new SolidColorBrush(Colors.White);
            EmodBackGround = new SolidColorBrush(Colors.White);
            PoissBackGround = new SolidColorBrush(Colors.White);
            HardFactBackGround = new SolidColorBrush(Colors.White);
            FabrFactBackGround = new SolidColorBrush(Colors.White);
            // Selection fields (SupplU, Luder, the SC fields and ConLComb) reset to transparent
            // rather than white.
            SupplUBackGround = new SolidColorBrush(Colors.Transparent);
            LuderBackGround = new SolidColorBrush(Colors.Transparent);
            AnisFactBackGround = new SolidColorBrush(Colors.White);
            DesignRefPressureBackGround = new SolidColorBrush(Colors.White);
            TestRefPressBackGround = new SolidColorBrush(Colors.White);
            DesignPressHeightBackGround = new SolidColorBrush(Colors.White);
            TestPressHeightBackGround = new SolidColorBrush(Colors.White);
            DesignMassDensBackGround = new SolidColorBrush(Colors.White);
            TestMassDensBackGround = new SolidColorBrush(Colors.White);
            IncDesPresRatioBackGround = new SolidColorBrush(Colors.White);
            DepthBackGround = new SolidColorBrush(Colors.White);
            ExtMassDensBackGround = new SolidColorBrush(Colors.White);
            MfEmptyBackGround = new SolidColorBrush(Colors.White);
            MeEmptyBackGround = new SolidColorBrush(Colors.White);
            SfEmptyBackGround = new SolidColorBrush(Colors.White);
            SeEmptyBackGround = new SolidColorBrush(Colors.White);
            EeEmptyBackGround = new SolidColorBrush(Colors.White);
            EfEmptyBackGround = new SolidColorBrush(Colors.White);
            LoadEffFactorBackGround = new SolidColorBrush(Colors.White);
            SCCollapseEmptyBackGround = new SolidColorBrush(Colors.Transparent);
            SCPropBuEmptyBackGround = new SolidColorBrush(Colors.Transparent);
            SCBurstDesignBackGround = new SolidColorBrush(Colors.Transparent);
            CorrBurstDesignBackGround = new SolidColorBrush(Colors.White);
            DerateBurstDesignBackGround = new SolidColorBrush(Colors.White);
            CorrBurstTestBackGround = new SolidColorBrush(Colors.White);
            DerateBurstTestBackGround = new SolidColorBrush(Colors.White);
            CorrCollapseEmptyBackGround = new SolidColorBrush(Colors.White);
            DerateCollapseEmptyBackGround = new SolidColorBrush(Colors.White);
            CorrPropBuEmptyBackGround = new SolidColorBrush(Colors.White);
            DeratePropBuEmptyBackGround = new SolidColorBrush(Colors.White);
            ConLCombBackGround = new SolidColorBrush(Colors.Transparent);
            SCLCombEmptyBackGround = new SolidColorBrush(Colors.Transparent);
            CorrLCombEmptyBackGround = new SolidColorBrush(Colors.White);
            DerateLCombEmptyBackGround = new SolidColorBrush(Colors.White);

            // The blocks below only ever paint yellow and never reset, so their order does not
            // change the result.
            if (this.CheckCal0) // Burst check
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickFabrBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                SMTSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                FuTempBackGround = new SolidColorBrush(Colors.Yellow);
                SupplUBackGround = new SolidColorBrush(Colors.Yellow);
                DesignRefPressureBackGround = new SolidColorBrush(Colors.Yellow);
                DesignPressHeightBackGround = new SolidColorBrush(Colors.Yellow);
                DesignMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                IncDesPresRatioBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                SCBurstDesignBackGround = new SolidColorBrush(Colors.Yellow);
                CorrBurstDesignBackGround = new SolidColorBrush(Colors.Yellow);
                DerateBurstDesignBackGround = new SolidColorBrush(Colors.Yellow);
            }
            // The hydrotest set uses the Test pressure inputs and the test Corr and Derate fields
            // instead of the design pressure ones.
            if (this.CheckCal1) // Hydrotest
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickFabrBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                SMTSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                FuTempBackGround = new SolidColorBrush(Colors.Yellow);
                TestRefPressBackGround = new SolidColorBrush(Colors.Yellow);
                TestPressHeightBackGround = new SolidColorBrush(Colors.Yellow);
                TestMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                CorrBurstTestBackGround = new SolidColorBrush(Colors.Yellow);
                DerateBurstTestBackGround = new SolidColorBrush(Colors.Yellow);
            }
            // Collapse and propagating buckling (next block) paint the same inputs apart from
            // their own SC, Corr and Derate fields.
            if (this.CheckCal2) // Collapse
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                OvalityBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                EmodBackGround = new SolidColorBrush(Colors.Yellow);
                PoissBackGround = new SolidColorBrush(Colors.Yellow);
                FabrFactBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                SCCollapseEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                CorrCollapseEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                DerateCollapseEmptyBackGround = new SolidColorBrush(Colors.Yellow);
            }
            if (this.CheckCal3) // Propagating Buckling
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                OvalityBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                EmodBackGround = new SolidColorBrush(Colors.Yellow);
                PoissBackGround = new SolidColorBrush(Colors.Yellow);
                FabrFactBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                SCPropBuEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                CorrPropBuEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                DeratePropBuEmptyBackGround = new SolidColorBrush(Colors.Yellow);
            }
            // Flags 4 and 5 share one input set, as do 6 and 7 below; the sets differ: only this
            // one uses SMTS, FuTemp, MfEmpty, MeEmpty, SfEmpty and SeEmpty, while only the second
            // uses GirthWeldFact, HardFact, EfEmpty and EeEmpty.
            if (this.CheckCal4 || this.CheckCal5) // Local Buckling Combined Installation And Operation
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                OvalityBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                SMTSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                FuTempBackGround = new SolidColorBrush(Colors.Yellow);
                EmodBackGround = new SolidColorBrush(Colors.Yellow);
                PoissBackGround = new SolidColorBrush(Colors.Yellow);
                FabrFactBackGround = new SolidColorBrush(Colors.Yellow);
                SupplUBackGround = new SolidColorBrush(Colors.Yellow);
                DesignRefPressureBackGround = new SolidColorBrush(Colors.Yellow);
                DesignPressHeightBackGround = new SolidColorBrush(Colors.Yellow);
                DesignMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                MfEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                MeEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                SfEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                SeEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                LoadEffFactorBackGround = new SolidColorBrush(Colors.Yellow);
                ConLCombBackGround = new SolidColorBrush(Colors.Yellow);
                SCLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                CorrLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                DerateLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
            }
            if (this.CheckCal6 || this.CheckCal7) // Local Buckling Combined Operation only
            {
                DiameterBackGround = new SolidColorBrush(Colors.Yellow);
                ThicknessNomBackGround = new SolidColorBrush(Colors.Yellow);
                ThickCorrBackGround = new SolidColorBrush(Colors.Yellow);
                OvalityBackGround = new SolidColorBrush(Colors.Yellow);
                GirthWeldFactBackGround = new SolidColorBrush(Colors.Yellow);
                SMYSBackGround = new SolidColorBrush(Colors.Yellow);
                FyTempBackGround = new SolidColorBrush(Colors.Yellow);
                EmodBackGround = new SolidColorBrush(Colors.Yellow);
                PoissBackGround = new SolidColorBrush(Colors.Yellow);
                HardFactBackGround = new SolidColorBrush(Colors.Yellow);
                FabrFactBackGround = new SolidColorBrush(Colors.Yellow);
                SupplUBackGround = new SolidColorBrush(Colors.Yellow);
                DesignRefPressureBackGround = new SolidColorBrush(Colors.Yellow);
                DesignPressHeightBackGround = new SolidColorBrush(Colors.Yellow);
                DesignMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                DepthBackGround = new SolidColorBrush(Colors.Yellow);
                ExtMassDensBackGround = new SolidColorBrush(Colors.Yellow);
                EfEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                EeEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                LoadEffFactorBackGround = new SolidColorBrush(Colors.Yellow);
                ConLCombBackGround = new SolidColorBrush(Colors.Yellow);
                SCLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                CorrLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
                DerateLCombEmptyBackGround = new SolidColorBrush(Colors.Yellow);
            }

            // Announces all highlight properties so the view picks up the new brushes.
            this.RefreshColorFields();

        }


        /// <summary>
        /// Must list every highlight property that SetColors assigns; one left out keeps its old
        /// colour on screen.
        /// </summary>
        private void RefreshColorFields()
        {
            this.RaisePropertyChanged("DiameterBackGround");
            this.RaisePropertyChanged("ThicknessNomBackGround");
            this.RaisePropertyChanged("ThickFabrBackGround");
            this.RaisePropertyChanged("ThickCorrBackGround");
            this.RaisePropertyChanged("OvalityBackGround");
            this.RaisePropertyChanged("GirthWeldFactBackGround");
            this.RaisePropertyChanged("SMYSBackGround");
            this.RaisePropertyChanged("SMTSBackGround");
            this.RaisePropertyChanged("FyTempBackGround");
            this.RaisePropertyChanged("FuTempBackGround");
            this.RaisePropertyChanged("EmodBackGround");
            this.RaisePropertyChanged("PoissBackGround");
            this.RaisePropertyChanged("HardFactBackGround");
            this.RaisePropertyChanged("FabrFactBackGround");
            this.RaisePropertyChanged("SupplUBackGround");
            this.RaisePropertyChanged("LuderBackGround");
            this.RaisePropertyChanged("AnisFactBackGround");
            this.RaisePropertyChanged("DesignRefPressureBackGround");
            this.RaisePropertyChanged("TestRefPressBackGround");
            this.RaisePropertyChanged("DesignPressHeightBackGround");
            this.RaisePropertyChanged("TestPressHeightBackGround");
            this.RaisePropertyChanged("DesignMassDensBackGround");
            this.RaisePropertyChanged("TestMassDensBackGround");
            this.RaisePropertyChanged("IncDesPresRatioBackGround");
            this.RaisePropertyChanged("DepthBackGround");
            this.RaisePropertyChanged("ExtMassDensBackGround");
            this.RaisePropertyChanged("MfEmptyBackGround");
            this.RaisePropertyChanged("MeEmptyBackGround");
            this.RaisePropertyChanged("SfEmptyBackGround");
            this.RaisePropertyChanged("SeEmptyBackGround");
            this.RaisePropertyChanged("EeEmptyBackGround");
            this.RaisePropertyChanged("EfEmptyBackGround");
            this.RaisePropertyChanged("LoadEffFactorBackGround");
            this.RaisePropertyChanged("SCCollapseEmptyBackGround");
            this.RaisePropertyChanged("SCPropBuEmptyBackGround");
            this.RaisePropertyChanged("SCBurstDesignBackGround");
            this.RaisePropertyChanged("CorrBurstDesignBackGround");
            this.RaisePropertyChanged("DerateBurstDesignBackGround");
            this.RaisePropertyChanged("CorrBurstTestBackGround");
            this.RaisePropertyChanged("DerateBurstTestBackGround");
            this.RaisePropertyChanged("CorrCollapseEmptyBackGround");
            this.RaisePropertyChanged("DerateCollapseEmptyBackGround");
            this.RaisePropertyChanged("CorrPropBuEmptyBackGround");
            this.RaisePropertyChanged("DeratePropBuEmptyBackGround");
            this.RaisePropertyChanged("ConLCombBackGround");
            this.RaisePropertyChanged("SCLCombEmptyBackGround");
            this.RaisePropertyChanged("CorrLCombEmptyBackGround");
            this.RaisePropertyChanged("DerateLCombEmptyBackGround");
        }

       
        /// <summary>
        /// Looks up specified yield and tensile values for the selected grade and writes them
        /// through the SMYS and SMTS setters, each of which recalculates. A grade not listed leaves
        /// both unchanged. Example: "X52" sets 358.5 and 455.1.
        /// </summary>
        private void UpdateSmysAndSmts()
        {
            if (MaterialGrade.Equals("MELVENIX245") == true)
            {
                this.SMYS = 245.0;
                this.SMTS = 370.0;
            }
            else if (MaterialGrade.Equals("MELVENIX290") == true)
            {
                this.SMYS = 290.0;
                this.SMTS = 415.0;
            }
            else if (MaterialGrade.Equals("MELVENIX360") == true)
            {
                this.SMYS = 360;
                this.SMTS = 460;
            }
            else if (MaterialGrade.Equals("MELVENIX415") == true)
            {
                this.SMYS = 415;
                this.SMTS = 520;
            }
            else if (MaterialGrade.Equals("MELVENIX450") == true)
            {
                this.SMYS = 450;
                this.SMTS = 535;
            }
            else if (MaterialGrade.Equals("MELVENIX485") == true)
            {
                this.SMYS = 485;
                this.SMTS = 570;
            }
            else if (MaterialGrade.Equals("MELVENIX555") == true)
            {
                this.SMYS = 555;
                this.SMTS = 625;
            }
            else if (MaterialGrade.Equals("X42") == true)
            {
                this.SMYS = 289.6;
                this.SMTS = 413.7;
            }
            else if (MaterialGrade.Equals("X46") == true)
            {
                this.SMYS = 317.2;
                this.SMTS = 434.4;
            }
            else if (MaterialGrade.Equals("X52") == true)
            {
                this.SMYS = 358.5;
                this.SMTS = 455.1;
            }
            else if (MaterialGrade.Equals("X56") == true)
            {
                this.SMYS = 386.1;
                this.SMTS = 489.5;
            }
            else if (MaterialGrade.Equals("X60") == true)
            {
                this.SMYS = 413.7;
                this.SMTS = 517.1;
            }
            else if (MaterialGrade.Equals("X65") == true)
            {
                this.SMYS = 448.2;
                this.SMTS = 530.9;
            }
            else if (MaterialGrade.Equals("X70") == true)
            {
                this.SMYS = 482.7;
                this.SMTS = 565.4;
            }
            else if (MaterialGrade.Equals("X80") == true)
            {
                this.SMYS = 551.6;
                this.SMTS = 620.6;
            }
            else if (MaterialGrade.Equals("22Cr") == true)
            {
                this.SMYS = 450.0;
                this.SMTS = 620.0;
            }
            else if (MaterialGrade.Equals("25Cr") == true)
            {
                this.SMYS = 550.0;
                this.SMTS = 750.0;
            }

            // Raised for both even when no grade matched, since the SMYS and SMTS setters raise
            // nothing themselves.
            this.RaisePropertyChanged("SMYS");
            this.RaisePropertyChanged("SMTS");
        }



        public string DtRatio
        {
            get;
            set;
        }

        

	        #region INotifyPropertyChanged members
	        public event PropertyChangedEventHandler PropertyChanged;
	        /// <summary>
	        /// Copies the handler to a local before the null check, the usual guard against the
	        /// last subscriber leaving between the check and the call.
	        /// </summary>
	        private void RaisePropertyChanged(string propertyName)
	        {
	            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
	            if (propertyChanged != null)
	                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
	        }
	        #endregion
        #endregion

       

        /// <summary>
        /// Central recalculation, called by every input setter and flag setter. It loads the stored
        /// input into the model, validates it, runs the checks when validation found no error,
        /// composes the message text, then rebuilds and announces every result display. On a
        /// validation error the model is skipped, so the result arrays keep the previous run's
        /// values and those are redrawn.
        /// </summary>
        public void Calculate()
        {
            FENVARIOModel fenvarioModel = new FENVARIOModel();

            // Returns early while the constructor is still initialising.
            if (_isInitialized == false)
                return;
                
            // Static read of the stored input into the model, done before validation so the check
            // sees current values.
            FENVARIOModel.FENVARIO_ReadInput();

            // Fills _errorMsg and _warngMsg by ref; an empty error string is the only value
            // treated as no error.
            CommonFunctions.CheckFenvarioInput(ref _errorMsg, ref _warngMsg);
           
            
            // Warnings alone do not block the run; only a non-empty error does.
            if (_errorMsg.Equals("") == true)
            {
                // Runs the checks chosen by _checkCal and writes the utilities and required
                // thicknesses into the shared arrays by ref; a non-empty return is a run failure,
                // separate from validation errors.
                string errorMsg = fenvarioModel.Calculate(_checkCal, ref _utility, ref _thRequired, ref _warngMsg);

                
                if (errorMsg.Equals("") == false)
                {
                    // Shown in a modal box, so the results below are rebuilt only after the user
                    // closes it; this text is not put into ErrorMessage.
                    MessageBox.Show(errorMsg);
                }
                
             }
            // Builds the displayed message and its background from the validation error and the
            // warnings; this runs even when validation failed, so the error reaches the view.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);



            // PresentResultsGraphic only fills fields; RefreshGraphicResults must follow so the
            // view re-reads them.
            this.PresentResultsGraphic();
            this.RefreshGraphicResults();
           
            
            
        }






        /// <summary>
        /// Converts the utilities and required thicknesses into what the bar display needs. The
        /// scale gives 195 units to the largest utilisation, but never to less than a utilisation
        /// of 1.0, so the 1.0 marker always lies on the scale.
        /// </summary>
        private void PresentResultsGraphic()
        {
            double[] thRequiredDouble = new double[8];
            for (int i = 0; i < _thRequired.Count<string>(); i++)
            {
                if (_thRequired[i].Equals("-") == true)
                {
                    thRequiredDouble[i] = -1.0;
                }
                else
                {
                    thRequiredDouble[i] = Convert.ToDouble(_thRequired[i]);
                }
            }

            // The appended zero floors the maximum at 0, so all-negative utilities still give 0
            // here and then 1 below.
            double max = _utility.Concat(new double[1]).Max();
            // Slot 3's utilisation decides the message; its threshold 1.001 differs from the
            // 1.0005 used for red colouring, so a value between the two is red with no message.
            PropBuckMsg = _utility[3] > 1.001 ? "Buckle arrestors recommended" : "";
            
            if (max < 1.0)
                max = 1.0;

            
            // Example: utilities 0.4 and 1.3 give max 1.3, RedLineX 150 and bars of 60 and 195;
            // with all utilities at or below 1.0 the marker sits at 195 and a utilisation of 0.5
            // gives a bar of 97.5.
            RedLineX = 195 / max;

            for (int i = 0; i < _utility.Count<double>(); i++)
            {
                // Every slot starts green on each pass, so a check that passes again loses the red
                // from an earlier run.
                _utilisationFill[i] = new SolidColorBrush(Colors.LightGreen);
                _utilityBackGround[i] = new SolidColorBrush(Colors.LightGreen);
                _thRequiredBackGround[i] = new SolidColorBrush(Colors.LightGreen);
                if (_utility[i] > 0.0)
                {
                    // Scaled so the largest utilisation fills 195 units.
                    _utilisationWidth[i] = (_utility[i] * 195) / max;
                }
                else
                {
                    // A utilisation of 0 or less, including the initial 0 before any run, draws no
                    // bar and marks the fill red.
                    _utilisationWidth[i] = 0.0;
                    _utilisationFill[i] = new SolidColorBrush(Colors.Red);
                }

                // Above 1.0005 the check counts as failed and bar, value and thickness backgrounds
                // all turn red; e.g. 1.0004 stays green.
                if (_utility[i] > 1.0005)
                {
                    _utilisationFill[i] = new SolidColorBrush(Colors.Red);
                    _utilityBackGround[i] = new SolidColorBrush(Colors.Red);
                    _thRequiredBackGround[i] = new SolidColorBrush(Colors.Red);

                }

                // A negative required thickness, such as the initial "-1", is shown as "-" on a
                // red background.
                if (thRequiredDouble[i] < 0.0)
                {
                    _thRequired[i] = "-";
                    _thRequiredBackGround[i] = new SolidColorBrush(Colors.Red);
                }
                
            }
        }
        /// <summary>
        /// Announces every result property plus the message text and brush; a new result property
        /// must be listed here or the view keeps its old value.
        /// </summary>
        private void RefreshGraphicResults()
        {
            this.RaisePropertyChanged("PropBuckMsg");
            this.RaisePropertyChanged("RedLineX");
            this.RaisePropertyChanged("ThRequired0");
            this.RaisePropertyChanged("ThRequired1");
            this.RaisePropertyChanged("ThRequired2");
            this.RaisePropertyChanged("ThRequired3");
            this.RaisePropertyChanged("ThRequired4");
            this.RaisePropertyChanged("ThRequired5");
            this.RaisePropertyChanged("ThRequired6");
            this.RaisePropertyChanged("ThRequired7");
            this.RaisePropertyChanged("Utility0");
            this.RaisePropertyChanged("Utility1");
            this.RaisePropertyChanged("Utility2");
            this.RaisePropertyChanged("Utility3");
            this.RaisePropertyChanged("Utility4");
            this.RaisePropertyChanged("Utility5");
            this.RaisePropertyChanged("Utility6");
            this.RaisePropertyChanged("Utility7");
            this.RaisePropertyChanged("UtilisationWidth0");
            this.RaisePropertyChanged("UtilisationWidth1");
            this.RaisePropertyChanged("UtilisationWidth2");
            this.RaisePropertyChanged("UtilisationWidth3");
            this.RaisePropertyChanged("UtilisationWidth4");
            this.RaisePropertyChanged("UtilisationWidth5");
            this.RaisePropertyChanged("UtilisationWidth6");
            this.RaisePropertyChanged("UtilisationWidth7");
            this.RaisePropertyChanged("UtilisationFill0");
            this.RaisePropertyChanged("UtilisationFill1");
            this.RaisePropertyChanged("UtilisationFill2");
            this.RaisePropertyChanged("UtilisationFill3");
            this.RaisePropertyChanged("UtilisationFill4");
            this.RaisePropertyChanged("UtilisationFill5");
            this.RaisePropertyChanged("UtilisationFill6");
            this.RaisePropertyChanged("UtilisationFill7");
            this.RaisePropertyChanged("ThRequiredBackGround0");
            this.RaisePropertyChanged("ThRequiredBackGround1");
            this.RaisePropertyChanged("ThRequiredBackGround2");
            this.RaisePropertyChanged("ThRequiredBackGround3");
            this.RaisePropertyChanged("ThRequiredBackGround4");
            this.RaisePropertyChanged("ThRequiredBackGround5");
            this.RaisePropertyChanged("ThRequiredBackGround6");
            this.RaisePropertyChanged("ThRequiredBackGround7");
            this.RaisePropertyChanged("UtilityBackGround0");
            this.RaisePropertyChanged("UtilityBackGround1");
            this.RaisePropertyChanged("UtilityBackGround2");
            this.RaisePropertyChanged("UtilityBackGround3");
            this.RaisePropertyChanged("UtilityBackGround4");
            this.RaisePropertyChanged("UtilityBackGround5");
            this.RaisePropertyChanged("UtilityBackGround6");
            this.RaisePropertyChanged("UtilityBackGround7");
            this.RaisePropertyChanged("ErrorMessage");
            this.RaisePropertyChanged("InfoMessage");
            this.RaisePropertyChanged("ErrorMessageBackground");

            
        }
    }
}
