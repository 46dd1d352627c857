/*
 * Edits pipe-section inputs for a reel straining check and shows its results. Input properties
 * read and write the current profile through ProfileDataOperations, keyed by Data.ProfileIndex,
 * and each setter calls Calculate. Calculate reads input into ReelPipeStrainingInputData, checks
 * it, runs ReelPipeStrainingModel, and copies rounded results into bound properties and into the
 * report data. Choosing a section name switches Data.ProfileIndex and re-notifies every input.
 * Choosing a barge or material grade sets derived values through their own setters, so one edit
 * can run several calculations.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using PET.EngineeringModels.Calculations;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;


namespace PET.EngineeringViewModels.ViewModels
{
    internal class ReelPipeStrainingViewModel : INotifyPropertyChanged
    {
       
        /// <summary>
        /// Stays false while Initialize runs, so setters called from it skip Calculate.
        /// </summary>
        private readonly bool _isInitialized;
        private string _warngMsg;
        /// <summary>
        /// Raw error text collected by input reading and checking. _errorMessage is the formatted
        /// text that is shown.
        /// </summary>
        private string _errorMsg;
        private string _errorMessage;
        private Brush _errorMessageBackground;


        public ReelPipeStrainingViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            // The first real calculation, run only after the flag is set.
            Calculate();   
        }

        private void Initialize()
        {
            // Goes through the setter, which looks up that name's index and may switch
            // Data.ProfileIndex. Its Calculate call returns at once because the flag is still
            // false.
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();
            _errorMessage = "";
            // Gives the barge combo box a default entry when no barge has been stored.
            if (Data.StoredData.ComboBoxSettings.BargeReelPipeStraining == null) Data.StoredData.ComboBoxSettings.BargeReelPipeStraining = "Select barge";
        }

        #region DataBindings

        public double KPStart
        {
            get
            { return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0); }
            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public double KPEnd
        {
            get
            {
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0);
                // A stored end of 0 is treated as one unit past the start, e.g. start 12 gives 13.
                // Nothing is written back.
                if (kpEnd == 0) kpEnd = KPStart + 1;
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
            get
            {
                string pipeSectionName = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                // An unnamed profile is shown as "Section" plus its index, e.g. "Section2" for
                // index 2.
                return pipeSectionName.Equals("") ? "Section" + Data.ProfileIndex : pipeSectionName;
            }
            set
            {
                // The index must be resolved before the name is stored, so the name lands in the
                // chosen profile. Switching profiles re-notifies every input so the view shows the
                // new profile's values.
                int profileIndex = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != profileIndex)
                {
                    Data.ProfileIndex = profileIndex;
                    UpdateAllInputFields();
                }

                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public ObservableCollection<string> SectionNameList { get; set; }

        public void RefreshSectionNameList()
        {
            var nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));
            // The collection is replaced rather than refilled and no notification is raised here.
            // UpdateAllInputFields raises "SectionNameList".
            SectionNameList = nameList;
        }

        public string OdidChoice
        {
            get { return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, ""); }
            set { ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value); Calculate(); }
        }

        public string MaterialGrade
        {
            get { return ProfileDataOperations.GetStringValue("MaterialGrade", Data.ProfileIndex, ""); }
            set
            {
                ProfileDataOperations.SetValue("MaterialGrade", Data.ProfileIndex, value);
                // "-" leaves SMYS and SMTS unchanged. Any other grade goes through the lookup,
                // whose own setters each run Calculate before the one below.
                if (value != "-") UpdateSmysAndSmts();
                RaisePropertyChanged("MaterialGrade");
                Calculate();
            }

        }

        public string Barge
        {
            get { return Data.StoredData.ComboBoxSettings.BargeReelPipeStraining; }
            set
            {
                Data.StoredData.ComboBoxSettings.BargeReelPipeStraining = value;
                double temp = 0;

                // Maps the barge name to a reel diameter; an unmatched name leaves 0. The aligner
                // diameter is always 0.5 more, e.g. 12 gives 12.5. Each of the two setters runs
                // Calculate, and this setter runs none itself.
                if (value.Equals("Select barge")) { temp = 10; }
                else if (value.Equals("Unknown")) { temp = 10; }
                else if (value.Equals("Skagerrak (Carousel)")) { temp = 12; }
                else if (value.Equals("New Maxita (Carousel)")) { temp = 8; }
                else if (value.Equals("Seaway Falcon (Carousel)")) { temp = 4; }
                else if (value.Equals("Skandi Navica (Reel)")) { temp = 15; }
                else if (value.Equals("Toisa Perseus (2 carousels)")) { temp = 4; }
                else if (value.Equals("Deep Blue (2 reels)")) { temp = 19.5; }
                else if (value.Equals("Apache (Reel)")) { temp = 16.5; }

                ReelDiameter = temp;
                AlignerDiameter = temp + 0.5;

                RaisePropertyChanged("ReelDiameter");
                RaisePropertyChanged("AlignerDiameter");
            }
        }

        public double ThicknessNom
        {
            get { return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value); Calculate(); }
        }

        public double Diameter
        {
            get { return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value); Calculate(); }
        }

        public double SMYS
        {
            get { return ProfileDataOperations.GetDoubleValue("SMYS", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("SMYS", Data.ProfileIndex, value); Calculate(); }
        }

        public double SMTS
        {
            get { return ProfileDataOperations.GetDoubleValue("SMTS", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("SMTS", Data.ProfileIndex, value); Calculate(); }
        }

        public double ReelDiameter
        {
            get { return ProfileDataOperations.GetDoubleValue("ReelDiameter", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("ReelDiameter", Data.ProfileIndex, value); Calculate(); }
        }

        public double AlignerDiameter
        {
            get { return ProfileDataOperations.GetDoubleValue("AlignerDiameter", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("AlignerDiameter", Data.ProfileIndex, value); Calculate(); }
        }

        public double MinDiameterBetween
        {
            get { return ProfileDataOperations.GetDoubleValue("MinDiameterBetween", Data.ProfileIndex, 0); }
            set { ProfileDataOperations.SetValue("MinDiameterBetween", Data.ProfileIndex, value); Calculate(); }
        }

        /// <summary>
        /// Result properties are plain auto-properties. They are set in
        /// ReelPipeStraining_WriteResults and announced by RefreshGraphicResults.
        /// </summary>
        public double OverallOuterDiameter { get; set; }

        public string StrainOnReel { get; set; }

        public double Ovality { get; set; }

        public double AccPlasticStrain { get; set; }

        public double URatio { get; set; }

        public double TReq { get; set; }

        public Brush URatioBackground { get; set; }

        public Brush TReqBackground { get; set; }
        #endregion


        #region DataGetSet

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


        #region Functions
        private void UpdateSmysAndSmts()
        {
            // Each grade matched here sets both strengths through the property setters, e.g. "X52"
            // gives 358.5 and 455.1. An unmatched grade keeps the stored values, and both are
            // still re-notified.
            if (MaterialGrade.Equals("MELVENIX245"))
            {
                SMYS = 245;
                SMTS = 370;
            }
            else if (MaterialGrade.Equals("MELVENIX290"))
            {
                SMYS = 290;
                SMTS = 415;
            }
            else if (MaterialGrade.Equals("MELVENIX360"))
            {
                SMYS = 360;
                SMTS = 460;
            }
            else if (MaterialGrade.Equals("MELVENIX415"))
            {
                SMYS = 415;
                SMTS = 520;
            }
            else if (MaterialGrade.Equals("MELVENIX450"))
            {
                SMYS = 450;
                SMTS = 535;
            }
            else if (MaterialGrade.Equals("MELVENIX485"))
            {
                SMYS = 485;
                SMTS = 570;
            }
            else if (MaterialGrade.Equals("MELVENIX555"))
            {
                SMYS = 555;
                SMTS = 625;
            }
            else if (MaterialGrade.Equals("X42"))
            {
                SMYS = 289.6;
                SMTS = 413.7;
            }
            else if (MaterialGrade.Equals("X46"))
            {
                SMYS = 317.2;
                SMTS = 434.4;
            }
            else if (MaterialGrade.Equals("X52"))
            {
                SMYS = 358.5;
                SMTS = 455.1;
            }
            else if (MaterialGrade.Equals("X56"))
            {
                SMYS = 386.1;
                SMTS = 489.5;
            }
            else if (MaterialGrade.Equals("X60"))
            {
                SMYS = 413.7;
                SMTS = 517.1;
            }
            else if (MaterialGrade.Equals("X65"))
            {
                SMYS = 448.2;
                SMTS = 530.9;
            }
            else if (MaterialGrade.Equals("X70"))
            {
                SMYS = 482.7;
                SMTS = 565.4;
            }
            else if (MaterialGrade.Equals("X80"))
            {
                SMYS = 551.6;
                SMTS = 620.6;
            }
            else if (MaterialGrade.Equals("22Cr"))
            {
                SMYS = 450;
                SMTS = 620;
            }
            else if (MaterialGrade.Equals("25Cr"))
            {
                SMYS = 550;
                SMTS = 750;
            }
            RaisePropertyChanged("SMYS");
            RaisePropertyChanged("SMTS");
        }
       
        #region Events

       
        /// <summary>
        /// The model is created before the flag check, but nothing is computed until initialization
        /// has finished. The errors and warnings are cleared first so each run reports only its own
        /// findings.
        /// </summary>
        public void Calculate()
        {
            var reelPipeStrainingModel = new ReelPipeStrainingModel();

            if (!_isInitialized)
            {
                return;
            }
            CleanResults();
            // The static ReadInput fills the shared input data and appends to the error text. The
            // check step then adds errors and warnings.
            ReelPipeStrainingModel.ReelPipeStraining_ReadInput(ref _errorMsg);
            CommonFunctions.ReelPipeStraining_CheckInput(ref _errorMsg, ref _warngMsg);
            string errorMessage = reelPipeStrainingModel.Calculate(ref _warngMsg);
            if (!errorMessage.Equals(""))
            {
                // Written with its full namespace because both System.Windows and
                // System.Windows.Forms are imported, and each has a MessageBox type.
                System.Windows.Forms.MessageBox.Show(errorMessage);
            }
            ReelPipeStraining_WriteResults();
        }
        public void CleanResults()
        {
            _errorMsg = "";
            _warngMsg = "";
        }

        private void ReelPipeStraining_WriteResults()
        {
            // Formats the raw errors and warnings into the displayed message and its background
            // brush.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);

            // With input errors only the message is refreshed; result properties keep the values
            // from the last successful run.
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            // Values are scaled and rounded for display: outer diameter times 1000 to one decimal,
            // strain, ovality and plastic strain times 100 to two decimals.
            OverallOuterDiameter = Math.Round(Calculator.OverallOuterDiameter() * 1000, 1);
            StrainOnReel = Math.Round(ReelPipeStrainingInputData.StrainOnReel * 100, 2) + "";
            Ovality = Math.Round(ReelPipeStrainingInputData.Ovality * 100, 2);
            AccPlasticStrain = Math.Round(ReelPipeStrainingInputData.AccPlasticStrain * 100, 2);
            URatio = Math.Round(ReelPipeStrainingInputData.URatio, 3);
            TReq = Math.Round(ReelPipeStrainingInputData.ThRequired * 1000, 2);
            // Both backgrounds follow the rounded utilisation, so 0.9996 rounds to 1.0 and still
            // shows green.
            URatioBackground = (URatio <= 1) ? new SolidColorBrush(Colors.LightGreen) : new SolidColorBrush(Colors.Red);
            TReqBackground = (URatio <= 1) ? new SolidColorBrush(Colors.LightGreen) : new SolidColorBrush(Colors.Red);

            // The report receives the unrounded utilisation, thickness and ovality, scaled the
            // same way as the display.
            Data.ResultsData.ReelStrainingReportData.Utility = ReelPipeStrainingInputData.URatio;
            Data.ResultsData.ReelStrainingReportData.Tmin = ReelPipeStrainingInputData.ThRequired * 1000;
            Data.ResultsData.ReelStrainingReportData.Ovality = ReelPipeStrainingInputData.Ovality * 100;
            RefreshGraphicResults();
        }
        #endregion

        /// <summary>
        /// Re-notifies every input binding. It is used after Data.ProfileIndex changes, because the
        /// getters then read another profile.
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
            RaisePropertyChanged("SMYS");
            RaisePropertyChanged("SMTS");
            RaisePropertyChanged("ReelDiameter");
            RaisePropertyChanged("AlignerDiameter");
            RaisePropertyChanged("MinDiameterBetween");
            RaisePropertyChanged("MaterialGrade");
            RaisePropertyChanged("Barge");
        }

        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("OverallOuterDiameter");
            RaisePropertyChanged("StrainOnReel");
            RaisePropertyChanged("Ovality");
            RaisePropertyChanged("AccPlasticStrain");
            RaisePropertyChanged("URatio");
            RaisePropertyChanged("TReq");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
            RaisePropertyChanged("URatioBackground");
            RaisePropertyChanged("TReqBackground");
        }
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            // Returns the position of the first profile whose name matches exactly. When none
            // matches, the loop runs to the end and the result equals the number of profiles.
            int index = 0;
            foreach (Profile profile in Data.StoredData.Profile)
            {
                if (profile.PipeSectionName.Equals(value))
                    return index;
                index++;
            }
            return index;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
