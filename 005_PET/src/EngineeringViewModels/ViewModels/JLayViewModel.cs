using System;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.ComponentModel;
using PET.Model.Common;
using PET.Model.DataStructure;
using PET.EngineeringModels.Models;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Calculations;
using System.Windows.Forms;

namespace PET.EngineeringViewModels.ViewModels
{
    /// <summary>
    /// View model for the J-Lay page.
    /// </summary>
    internal class JLayViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays false while Initialize runs, so that the Calculate calls triggered by the property
        /// setters it uses return at once.
        /// </summary>
        private readonly bool _isInitialized;

        private string _warngMsg;
        private string _errorMsg;

        private string _contentText;

        private string _errorMessage;
        private Brush _errorMessageBackground;

        //-----------------------CONSTRUCTOR-------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="JLayViewModel" /> class.
        /// </summary>
        public JLayViewModel()
        {
            _isInitialized = false;
            Initialize();
            _isInitialized = true;
            Calculate();
        }

        //-----------------------FUNCTIONS---------------------

        private void Initialize()
        {
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();
        }

        //---------------------PROPERTIES------------------------

        /// <summary>
        /// Start kilometer point of the pipeline.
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
                Calculate();
            }
        }

        /// <summary>
        /// End kilometer point of the pipeline; an unset end shows the start plus 10.
        /// </summary>
        public double KPEnd
        {
            get
            {
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0);
                if (Math.Abs(kpEnd) < CommonData.Tolerance)
                {
                    kpEnd = KPStart + 10;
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
        /// Selected pipeline section name; choosing another name moves to that section.
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                string name = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (name.Equals("")) name = "Section" + Data.ProfileIndex;
                return name;
            }
            set
            {
                int tempIndex = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != tempIndex)
                {
                    Data.ProfileIndex = tempIndex;
                    UpdateAllInputFields();
                }
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// List of all pipeline section names in the project.
        /// </summary>
        public ObservableCollection<string> SectionNameList { get; set; }

        /// <summary>
        /// Refresh list of all sections names in the project.
        /// </summary>
        public void RefreshSectionNameList()
        {
            var nameList = new ObservableCollection<string>();
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));
            SectionNameList = nameList;
        }

        /// <summary>
        /// OD/ID selection.
        /// </summary>
        public string OdidChoice
        {
            get { return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, ""); }
            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Pipeline section's nominal thickness.
        /// </summary>
        public double ThicknessNom
        {
            get { return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Pipeline section outer diameter (OD) or inner diameter (ID).
        /// </summary>
        public double Diameter
        {
            get { return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Content during laying: empty or the system test content.
        /// </summary>
        public string ContentText
        {
            get
            {
                double contentDensity = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0.0);
                double testMassDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);

                if (Math.Abs(contentDensity - 0.0) < CommonData.Tolerance)
                {
                    _contentText = "0.0 (Empty)";
                }
                else if (Math.Abs(contentDensity - testMassDensity) < CommonData.Tolerance)
                {
                    _contentText = testMassDensity + " (System test)";
                }
                else
                {
                    _contentText = "";
                }
                return _contentText;
            }
            set
            {
                if (value.Contains("Empty"))
                {
                    ContentDensity = 0;
                }
                if (value.Contains(("test")))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);
                }
                _contentText = value;
                RaisePropertyChanged("ContentDensity");
            }
        }

        /// <summary>
        /// Content density during laying.
        /// </summary>
        public double ContentDensity
        {
            get { return ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("ReelingContentDensity", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Lay depth.
        /// </summary>
        public double Depth
        {
            get { return ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("Depth", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Height of the tensioner above the sea surface.
        /// </summary>
        public double TensionerHeight
        {
            get { return ProfileDataOperations.GetDoubleValue("JLayTensionerHeight", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("JLayTensionerHeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Lay angle [deg].
        /// </summary>
        public double LayAngle
        {
            get { return ProfileDataOperations.GetDoubleValue("JLayAngle", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("JLayAngle", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Lateral coefficient of friction.
        /// </summary>
        public double LateralCoeffFriction
        {
            get { return ProfileDataOperations.GetDoubleValue("LateralCoeffFriction", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("LateralCoeffFriction", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Submerged weight of the pipe.
        /// </summary>
        public double PipeSubmWeight { get; set; }

        /// <summary>
        /// Bending stiffness of the pipe.
        /// </summary>
        public double PipeBendingStiffness { get; set; }

        /// <summary>
        /// Top tension.
        /// </summary>
        public double Tension { get; set; }

        /// <summary>
        /// Horizontal tension at the seabed.
        /// </summary>
        public double HorizontalTension { get; set; }

        /// <summary>
        /// Maximum curvature in the sagbend.
        /// </summary>
        public double MaxCurvature { get; set; }

        /// <summary>
        /// Maximum moment in the sagbend.
        /// </summary>
        public double MaxMoment { get; set; }

        /// <summary>
        /// Horizontal distance to the touchdown point.
        /// </summary>
        public double TouchdownDistance { get; set; }

        /// <summary>
        /// Suspended pipe length.
        /// </summary>
        public double FreeSpanLength { get; set; }

        /// <summary>
        /// Utilisation in the sagbend.
        /// </summary>
        public double URatio { get; set; }

        /// <summary>
        /// Red above a utilisation of 1, else light green.
        /// </summary>
        public Brush URatioBackground { get; set; }

        /// <summary>
        /// Required wall thickness [mm].
        /// </summary>
        public double TReq { get; set; }

        /// <summary>
        /// Minimum lay radius.
        /// </summary>
        public double MinLayRadius { get; set; }

        /// <summary>
        /// Current error message from the J-Lay model.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Background of the error message box.
        /// </summary>
        public Brush ErrorMessageBackground
        {
            get { return _errorMessageBackground; }
            set { _errorMessageBackground = value; }
        }

        //---------------------INPUT----------------------------------

        /// <summary>
        /// Calculates current profile.
        /// </summary>
        public void Calculate()
        {
            JLayModel model = new JLayModel();
            if (!_isInitialized) return;
            CleanResults();
            JLayModel.JLay_ReadInput(ref _errorMsg);
            CommonFunctions.JLay_CheckInput(ref _errorMsg, ref _warngMsg);
            string result = model.Calculate(ref _warngMsg);
            if (!result.Equals(""))
            {
                MessageBox.Show(result);
            }
            JLay_WriteResults();
        }

        /// <summary>
        /// Cleans the warning and error messages.
        /// </summary>
        public void CleanResults()
        {
            _errorMsg = "";
            _warngMsg = "";
        }

        /// <summary>
        /// Writes the J-lay results to the screen and to the report data.
        /// </summary>
        private void JLay_WriteResults()
        {
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            double bendStiffness = JLayInputData.Emod * Calculator.Inertia(JLayInputData.SteelOd, JLayInputData.SteelTh) * 0.001;
            PipeSubmWeight = Math.Round(JLayInputData.PipeSubmWeight, 0);
            PipeBendingStiffness = Math.Round(bendStiffness, 0);
            Tension = Math.Round(JLayInputData.Tension * 0.001, 0);
            HorizontalTension = Math.Round(JLayInputData.HorizontalTension * 0.001, 0);
            MaxCurvature = Math.Round(JLayInputData.MaxCurvature, 5);
            MaxMoment = Math.Round(JLayInputData.MaxMoment * 0.001, 0);
            TouchdownDistance = Math.Round(JLayInputData.TouchdownDistance, 0);
            FreeSpanLength = Math.Round(JLayInputData.SpanLength, 0);
            URatio = Math.Round(JLayInputData.URatio, 3);
            URatioBackground = new SolidColorBrush(JLayInputData.URatio > 1 ? Colors.Red : Colors.LightGreen);
            TReq = Math.Round(JLayInputData.ThRequired * 1000, 2);
            MinLayRadius = Math.Round(JLayInputData.MinLayRadius, 0);

            Data.ResultsData.JLayReportData.Weight = JLayInputData.PipeSubmWeight;
            Data.ResultsData.JLayReportData.BendStiffness = bendStiffness;
            Data.ResultsData.JLayReportData.AxialTension = JLayInputData.Tension * 0.001;
            Data.ResultsData.JLayReportData.HorizontalTension = JLayInputData.HorizontalTension * 0.001;
            Data.ResultsData.JLayReportData.Curvature = JLayInputData.MaxCurvature;
            Data.ResultsData.JLayReportData.Moment = JLayInputData.MaxMoment * 0.001;
            Data.ResultsData.JLayReportData.HorisontalDistance = JLayInputData.TouchdownDistance;
            Data.ResultsData.JLayReportData.PipeSpanLength = JLayInputData.SpanLength;
            Data.ResultsData.JLayReportData.URatio = JLayInputData.URatio;
            Data.ResultsData.JLayReportData.LayRadius = JLayInputData.MinLayRadius;

            RefreshGraphicResults();
        }

        /// <summary>
        /// Updates all fields.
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
            RaisePropertyChanged("ContentText");
            RaisePropertyChanged("ContentDensity");
            RaisePropertyChanged("Depth");
            RaisePropertyChanged("TensionerHeight");
            RaisePropertyChanged("LayAngle");
            RaisePropertyChanged("LateralCoeffFriction");
        }

        /// <summary>
        /// Refreshes all result fields in UI.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("PipeSubmWeight");
            RaisePropertyChanged("PipeBendingStiffness");
            RaisePropertyChanged("Tension");
            RaisePropertyChanged("HorizontalTension");
            RaisePropertyChanged("MaxCurvature");
            RaisePropertyChanged("MaxMoment");
            RaisePropertyChanged("TouchdownDistance");
            RaisePropertyChanged("FreeSpanLength");
            RaisePropertyChanged("URatio");
            RaisePropertyChanged("URatioBackground");
            RaisePropertyChanged("TReq");
            RaisePropertyChanged("MinLayRadius");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }

        /// <summary>
        /// Finds the index of the profile by pipe section name; no match gives one past the last index.
        /// </summary>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            int index = 0;

            foreach (Profile profile in Data.StoredData.Profile)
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
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
