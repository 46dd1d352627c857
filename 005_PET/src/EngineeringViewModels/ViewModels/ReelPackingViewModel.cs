/*
 * View model for a reel-packing screen, where input properties read and write fields of the
 * currently selected profile through ProfileDataOperations, with Data.ProfileIndex choosing which
 * profile they address. Almost every input setter stores its value and then calls Calculate.
 * Calculate reads and checks the input, runs ReelPackingModel, and copies the results from the
 * static ReelPackingInputData into rounded display properties and drawing sizes. Calculate does
 * nothing until the constructor has finished Initialize. Views are refreshed only through the
 * named PropertyChanged notifications, so a property the view should update has to be raised
 * explicitly.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using PET.EngineeringModels.Calculations;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.Common;
using PET.Model.DataStructure;
using System.Windows.Forms;

namespace PET.EngineeringViewModels.ViewModels
{
    class ReelPackingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gates Calculate: it stays false while Initialize runs, so setters used during setup do
        /// not start a calculation.
        /// </summary>
        private readonly bool _isInitialized;
        /// <summary>
        /// Error and warning text collected through ref parameters during one Calculate pass; an
        /// empty _errorMsg is the only signal that the input passed the checks.
        /// </summary>
        private string _warngMsg, _errorMsg;
        private string _contentText;
        /// <summary>
        /// Two-slot buffers behind PipeLengthOnReel0/1 and PipeMassOnReel0/1; index 0 and 1 match
        /// the two entries of ReelPackingInputData.PipeLengthOnReel.
        /// </summary>
        private double[] _pipeLengthOnReel;
        private double[] _pipeMassOnReel;
        /// <summary>
        /// Both fields are passed by ref to CommonFunctions.WriteWarningAndErrorMessages, which is
        /// how they receive the message text and brush.
        /// </summary>
        private string _errorMessage;
        private Brush _errorMessageBackground;

        /// <summary>
        /// Setup runs with _isInitialized false, and Calculate is called only after it is set to
        /// true, so the first calculation sees a fully prepared object.
        /// </summary>
        public ReelPackingViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            Calculate();
        }

        private void Initialize()
        {
            // Assigning the property runs its setter, which moves Data.ProfileIndex to the first
            // profile with this name. The Calculate at the end of that setter returns at once
            // because _isInitialized is still false.
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();
            
            _pipeLengthOnReel = new double[2];
            _pipeMassOnReel = new double[2];
            _errorMessage = "";

            // Gives the shared barge selection a value so the Barge getter never returns null on a
            // new data set, and that value matches the Barge setter's first branch.
            if (Data.StoredData.ComboBoxSettings.BargeReelPacking == null)
            {
                Data.StoredData.ComboBoxSettings.BargeReelPacking = "Select barge"; 
            }
        }

        public double KPStart
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// When no end KP is stored (read as 0), the getter reports KPStart + 10 without saving it.
        /// For example, KPStart 5 gives KPEnd 15 until a value is set.
        /// </summary>
        public double KPEnd
        {
            get
            {
                double val = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0);
                
                if (val == 0)
                {
                    val = KPStart+10;
                }
                return val ;
            }
            set
            {
                ProfileDataOperations.SetValue("KPEnd", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Falls back to "Section" plus the profile index when the stored name is empty, so profile
        /// 2 shows as "Section2".
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                string name = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (name.Equals(""))
                {
                    return "Section" + Data.ProfileIndex;
                }

                return name;
            }
            // Selecting a name switches Data.ProfileIndex to the first profile with that name. All
            // input fields are raised again because every getter reads through that index. Only
            // after the switch is the name written to the now current profile.
            set
            {
                var index = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != index)
                {
                    Data.ProfileIndex = index;
                    UpdateAllInputFields();
                }

                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public ObservableCollection<string> SectionNameList { get; set; }

        /// <summary>
        /// Builds a new collection from every profile's name and replaces the property. The view
        /// only sees the new list after a SectionNameList notification, which UpdateAllInputFields
        /// raises.
        /// </summary>
        public void RefreshSectionNameList()
        {
            var nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));

            SectionNameList = nameList;
        }

        public string OdidChoice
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
        /// The barge choice is kept in the shared ComboBoxSettings rather than per profile, while
        /// the reel dimensions it sets are stored on the current profile.
        /// </summary>
        public string Barge
        {
            get
            {
                return Data.StoredData.ComboBoxSettings.BargeReelPacking;
            }
            set
            {
                // Each assignment below goes through a property setter that calls Calculate, so a
                // recognised barge triggers four recalculations. A name matching no branch leaves
                // the four dimensions as they were.
                Data.StoredData.ComboBoxSettings.BargeReelPacking = value;

                // The placeholder and "Unknown" both load the same default set: reel diameter 10,
                // width 5, hub 8.5, capacity 2000.
                if (value.Equals("Select barge"))
                {
                    ReelDiameter = 10;
                    ReelWidth = 5;
                    HubSize = 8.5;
                    ReelingVesselCapacity = 2000;
                }
                else if (value.Equals("Unknown"))
                {
                    ReelDiameter = 10;
                    ReelWidth = 5;
                    HubSize = 8.5;
                    ReelingVesselCapacity = 2000;
                }
                else if (value.Equals("Skagerrak (Carousel)"))
                {
                    ReelDiameter = 12;
                    ReelWidth = 3.3;
                    HubSize = 8.5;
                    ReelingVesselCapacity = 6600;
                }
                else if (value.Equals("New Maxita (Carousel)"))
                {
                    ReelDiameter = 8;
                    ReelWidth = 4.5;
                    HubSize = 8.50;
                    ReelingVesselCapacity = 2300;
                }
                else if (value.Equals("Seaway Falcon (Carousel)"))
                {
                    ReelDiameter = 4;
                    ReelWidth = 6.2;
                    HubSize = 6.1;
                    ReelingVesselCapacity = 1600;
                }
                else if (value.Equals("Skandi Navica (Reel)"))
                {
                    ReelDiameter = 15;
                    ReelWidth = 6.7;
                    HubSize = 5;
                    ReelingVesselCapacity = 2500;
                }
                else if (value.Equals("Toisa Perseus (2 carousels)"))
                {
                    ReelDiameter = 4;
                    ReelWidth = 9;
                    HubSize = 6;
                    ReelingVesselCapacity = 2500;
                }
                else if (value.Equals("Deep Blue (2 reels)"))
                {
                    ReelDiameter = 19.5;
                    ReelWidth = 10.2;
                    HubSize = 5.75;
                    ReelingVesselCapacity = 5000;
                }
                else if (value.Equals("Apache (Reel)"))
                {
                    ReelDiameter = 16.5;
                    ReelWidth = 6.5;
                    HubSize = 4.25;
                    ReelingVesselCapacity = 2000;
                }

                // The dimension setters call Calculate but raise no notification of their own, so
                // these four names are raised here to refresh the inputs in the view.
                RaisePropertyChanged("ReelDiameter");
                RaisePropertyChanged("ReelWidth");
                RaisePropertyChanged("HubSize");
                RaisePropertyChanged("ReelingVesselCapacity");
            }
        }

        public double ThicknessNom
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double Diameter
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Follows the same pattern as the other numeric inputs: it reads and writes the named
        /// field of the profile at Data.ProfileIndex and recalculates on every set.
        /// </summary>
        public double ReelDiameter
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ReelDiameter", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("ReelDiameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double ReelWidth
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ReelWidth", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("ReelWidth", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double HubSize
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("HubSize", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("HubSize", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double ReelingVesselCapacity
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ReelingVesselCapacity", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("ReelingVesselCapacity", Data.ProfileIndex, value);
                Calculate();
            }
        }



        /// <summary>
        /// Turns the stored content density back into one of the choice texts. The tests run in
        /// order within CommonData.Tolerance: zero first, then design, then test density. If the
        /// design density is 1025 and the stored value is 1025, the result is "1025 (Design)". If
        /// design density is itself 0, "Empty" wins. A density matching none of them yields an
        /// empty string.
        /// </summary>
        public string ContentText
        {
            get
            {
                double contentDensity = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
                double designMassDens = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0);
                double testMassDens = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0);

                if (Math.Abs(contentDensity - 0) < CommonData.Tolerance)
                {
                    _contentText = "0.0 (Empty)";
                }
                else if (Math.Abs(contentDensity - designMassDens) < CommonData.Tolerance)
                {
                    _contentText = designMassDens + " (Design)";
                }
                else if (Math.Abs(contentDensity - testMassDens) < CommonData.Tolerance)
                {
                    _contentText = testMassDens + " (System test)";
                }
                else
                {
                    _contentText = "";
                }
                
                return _contentText;
            }
            // The three checks are not exclusive, so for text containing several keywords the last
            // match wins. "test" is matched in lower case, as in "System test". Each match sets
            // ContentDensity, which recalculates.
            set
            {
                if (value.Contains("Empty"))
                {
                    ContentDensity = 0;
                }

                if(value.Contains("Design"))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex, 0);
                }

                if (value.Contains("test"))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0);
                }

                // The stored text is not read back, because the getter always rebuilds it from the
                // densities.
                _contentText = value;

                RaisePropertyChanged("ContentDensity");
            }
        }
        
        public double ContentDensity
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("ReelingContentDensity", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Result properties are plain auto-properties filled by ReelPipeStraining_WriteResults and
        /// announced together in RefreshGraphicResults.
        /// </summary>
        public double OverallOuterDiameter { get; set; }

        public double PipeDryWeight { get; set; }

        public double PipeLengthOnReel0
        {
            get
            {
                return _pipeLengthOnReel[0];
            }
            set
            {
                _pipeLengthOnReel[0] = value;
            }
        }

        public double PipeLengthOnReel1
        {
            get
            {
                return _pipeLengthOnReel[1];
            }
            set
            {
                _pipeLengthOnReel[1] = value;
            }
        }

        public double PipeMassOnReel0
        {
            get
            {
                return _pipeMassOnReel[0];
            }
            set
            {
                _pipeMassOnReel[0] = value;
            }
        }

        public double PipeMassOnReel1
        {
            get
            {
                return _pipeMassOnReel[1];
            }
            set
            {
                _pipeMassOnReel[1] = value;
            }
        }

        public string NumberofTrips { get; set; }

        public string NumberOfTurnsLabel { get; set; }

        public string NumberOfLayersLabel { get; set; }

        public Brush PipeLengthOnReel0Background { get; set; }

        public Brush PipeLengthOnReel1Background { get; set; }

        public Brush PipeMassOnReel0Background { get; set; }

        public Brush PipeMassOnReel1Background { get; set; }

        /// <summary>
        /// Canvas positions and sizes for the reel sketch, set in PresentResultsGraphic.
        /// </summary>
        public double line0Left { get; set; }
        public double line0Height { get; set; }
        public double line1Left { get; set; }
        public double line1Width { get; set; }
        public double line2Left { get; set; }
        public double line2Height { get; set; }
        public double shpPipeLeft { get; set; }
        public double shpPipeHeight { get; set; }
        public double shpPipeWidth { get; set; }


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

        /// <summary>
        /// Runs the whole pipeline: reset the messages, read the input into the model, check it,
        /// and run ReelPackingModel.Calculate only when no error was reported. A non-empty error or
        /// model result is shown in a message box. Results are then written either way, and the
        /// writer stops early when there was an error.
        /// </summary>
        public void Calculate()
        {

            if (!_isInitialized)
            {
                return;
            }

            CleanResults();

            ReelPackingModel.ReelPacking_ReadInput(ref _errorMsg);

            // The check appends to the messages already produced by ReelPacking_ReadInput, so an
            // error from reading the input also blocks the calculation.
            CommonFunctions.ReelPacking_CheckInput(ref _errorMsg, ref _warngMsg);
            if (_errorMsg.Equals(""))
            {
                ReelPackingModel rel = new ReelPackingModel();
                string res = rel.Calculate(ref _warngMsg);
                if (!res.Equals(""))
                {
                    MessageBox.Show(res);
                }
            }
            else
            {
                var msg = _errorMsg;
                MessageBox.Show(msg);
            }

            ReelPipeStraining_WriteResults();
        }

        /// <summary>
        /// Must run before each calculation, because the read and check steps add to these strings
        /// through ref parameters.
        /// </summary>
        public void CleanResults()
        {
            _errorMsg = "";
            _warngMsg = "";
        }

        private void ReelPipeStraining_WriteResults()
        {
            // Updates the message text and background first. On error only those two are raised,
            // so the result fields keep their earlier values.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            // The model value is scaled by 1000 and rounded to 1 decimal.
            OverallOuterDiameter = Math.Round(Calculator.OverallOuterDiameter() * 1000, 1);

            PipeDryWeight = Math.Round(ReelPackingInputData.PipeDryWeight, 0);
            // Lengths are scaled by 0.001 and rounded to 3 decimals. Masses multiply the raw
            // length by PipeDryWeight, scale by 0.001, divide by 9.81 and round to whole numbers.
            PipeLengthOnReel0 = Math.Round(ReelPackingInputData.PipeLengthOnReel[0] * 0.001,3);
            PipeMassOnReel0 = Math.Round(ReelPackingInputData.PipeLengthOnReel[0] * ReelPackingInputData.PipeDryWeight * 0.001 / 9.81, 0); //ton
            PipeLengthOnReel1 = Math.Round(ReelPackingInputData.PipeLengthOnReel[1] * 0.001, 3);
            PipeMassOnReel1 = Math.Round(ReelPackingInputData.PipeLengthOnReel[1] * ReelPackingInputData.PipeDryWeight * 0.001 / 9.81, 0); //ton

            // The longer of the two reel lengths is shown on white and the shorter on red. The
            // turns and layers labels take NofRoundsV and dTOP from the index of the shorter, red
            // entry. When the lengths are equal, both are red and the labels keep their previous
            // text.
            if (ReelPackingInputData.PipeLengthOnReel[0] > ReelPackingInputData.PipeLengthOnReel[1])
            {
                PipeLengthOnReel0Background = new SolidColorBrush(Colors.White);
                PipeLengthOnReel1Background = new SolidColorBrush(Colors.Red);
                PipeMassOnReel0Background = new SolidColorBrush(Colors.White);
                PipeMassOnReel1Background = new SolidColorBrush(Colors.Red);
                // The turns label also shows the width they occupy, NofRoundsH × PipeOd. For
                // example, 12 turns of 0.25 reads "12 Turns = 3m".
                NumberOfTurnsLabel = ReelPackingInputData.NofRoundsH + " Turns = " + Math.Round(ReelPackingInputData.NofRoundsH * ReelPackingInputData.PipeOd,2) + "m";
                NumberOfLayersLabel = ReelPackingInputData.NofRoundsV[1] + " Layers = " + Math.Round(ReelPackingInputData.dTOP[1],2) + "m";
            }
            else if (ReelPackingInputData.PipeLengthOnReel[0] < ReelPackingInputData.PipeLengthOnReel[1])
            {
                PipeLengthOnReel0Background = new SolidColorBrush(Colors.Red);
                PipeLengthOnReel1Background = new SolidColorBrush(Colors.White);
                PipeMassOnReel0Background = new SolidColorBrush(Colors.Red);
                PipeMassOnReel1Background = new SolidColorBrush(Colors.White);
                NumberOfTurnsLabel = ReelPackingInputData.NofRoundsH + " Turns = " + Math.Round(ReelPackingInputData.NofRoundsH * ReelPackingInputData.PipeOd, 2) + "m";
                NumberOfLayersLabel = ReelPackingInputData.NofRoundsV[0] + " Layers = " + Math.Round(ReelPackingInputData.dTOP[0], 2) + "m";
            }
            else
            {
                PipeLengthOnReel0Background = new SolidColorBrush(Colors.Red);
                PipeLengthOnReel1Background = new SolidColorBrush(Colors.Red);
                PipeMassOnReel0Background = new SolidColorBrush(Colors.Red);
                PipeMassOnReel1Background = new SolidColorBrush(Colors.Red);
            }

            // Shows the whole trip count and the decimal value in brackets. NumberOfTrips 2.34
            // gives "3 (2.3)", and an exact 2.0 still gives "3 (2)" because 1 is added before
            // truncating.
            NumberofTrips = Math.Truncate(ReelPackingInputData.NumberOfTrips + 1) + " (" + Math.Round(ReelPackingInputData.NumberOfTrips, 1) + ")";

            PresentResultsGraphic();

            RefreshGraphicResults();
        }

        /// <summary>
        /// Picks one scale reference for the sketch. It uses HubSize unless HubSize/129 &lt;
        /// ReelWidth/169, in which case it uses ReelWidth. With hub 8.5 and width 5, 0.0659 is not
        /// below 0.0296, so res is 8.5. That gives line0Height = 8.5/8.5 × 116.1 = 116.1 and
        /// line1Width = 5/8.5 × 146.1 ≈ 85.9.
        /// </summary>
        public void PresentResultsGraphic()
        {
            double res = ReelPackingInputData.HubSize;

            if (ReelPackingInputData.HubSize / 129 < ReelPackingInputData.ReelWidth / 169)
            {
                res = ReelPackingInputData.ReelWidth;
            }

            int n = 0;

            // A zero reference would divide by zero, so the method returns and leaves the previous
            // layout values in place.
            if (Math.Abs(res) < CommonData.Tolerance)
            {
                return;
            }

            // The pipe shape uses the smaller of the two dTOP heights. On a tie it stays at index
            // 0.
            if (ReelPackingInputData.dTOP[1] < ReelPackingInputData.dTOP[0])
            {
                n = 1;
            }


            line0Left = 8.45;
            line0Height = ReelPackingInputData.HubSize / res * (129 * 0.9);
            
            line1Left = 8.45 + 3;
            line1Width = ReelPackingInputData.ReelWidth / res * 146.1;

            // Places the right flange at the left offset plus the drawn reel width, so it lines up
            // with the end of line1.
            line2Left = 3 + 8.45 + (ReelPackingInputData.ReelWidth / res * 146.1);
            line2Height = ReelPackingInputData.HubSize / res * (129 * 0.9);

            shpPipeLeft = 3.5 + 8.45;
            // The pipe block is as wide as the turns span (NofRoundsH × PipeOd) and as tall as the
            // chosen dTOP, both scaled by the same reference as the reel.
            shpPipeWidth = ReelPackingInputData.NofRoundsH * ReelPackingInputData.PipeOd / res * 146.1;
            shpPipeHeight = ReelPackingInputData.dTOP[n] / res * (129 * 0.9);
        }

        /// <summary>
        /// Raised after a profile switch because every input getter reads through
        /// Data.ProfileIndex. ContentText is rebuilt from the new profile's densities when the view
        /// reads it again.
        /// </summary>
        public void UpdateAllInputFields()
        {
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");
            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("OdidChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("ContentDensity");
            RaisePropertyChanged("ReelDiameter");
            RaisePropertyChanged("ReelWidth");
            RaisePropertyChanged("HubSize");
            RaisePropertyChanged("ReelingVesselCapacity");
            RaisePropertyChanged("Barge");
            RaisePropertyChanged("ContentText");
        }

        /// <summary>
        /// Called only on a successful pass. It announces every result, the sketch coordinates, and
        /// the message fields in one batch.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("OverallOuterDiameter");
            RaisePropertyChanged("PipeDryWeight");
            RaisePropertyChanged("PipeLengthOnReel0");
            RaisePropertyChanged("PipeMassOnReel0");
            RaisePropertyChanged("PipeLengthOnReel1");
            RaisePropertyChanged("PipeMassOnReel1");
            RaisePropertyChanged("NumberofTrips");
            RaisePropertyChanged("NumberOfTurnsLabel");
            RaisePropertyChanged("NumberOfLayersLabel");
            RaisePropertyChanged("PipeLengthOnReel0Background");
            RaisePropertyChanged("PipeLengthOnReel1Background");
            RaisePropertyChanged("PipeMassOnReel0Background");
            RaisePropertyChanged("PipeMassOnReel1Background");
            RaisePropertyChanged("NumberOfTurnsLabel");
            RaisePropertyChanged("NumberOfLayersLabel");

            RaisePropertyChanged("line0Left");
            RaisePropertyChanged("line0Height");
            RaisePropertyChanged("line1Left");
            RaisePropertyChanged("line1Width");
            RaisePropertyChanged("line2Left");
            RaisePropertyChanged("line2Height");
            RaisePropertyChanged("shpPipeLeft");
            RaisePropertyChanged("shpPipeHeight");
            RaisePropertyChanged("shpPipeWidth");
            
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }


        /// <summary>
        /// Scans the profiles in order and returns the position of the first exact, case-sensitive
        /// name match. If no name matches, it returns the profile count, one past the last valid
        /// index.
        /// </summary>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            int index = 0;
            foreach (Profile t in Data.StoredData.Profile)
            {
                if (t.PipeSectionName.Equals(value))
                {
                    return index;
                }
                index++;
            }
            return index;
        }

        #region INotifyPropertyChanged Implementation
        /// <summary>
        /// An event that is raised when a property is changed or updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local, so the null check and the call use the same
            // delegate even if a subscriber detaches in between.
            var evnt = PropertyChanged;
            if (evnt != null)
            {
                evnt(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
