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
    /// View model for the S-Lay page.
    /// </summary>
    internal class SLayViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays false while Initialize runs, so that the Calculate calls triggered by the property
        /// setters it uses return at once.
        /// </summary>
        private readonly bool _isInitialized;       //declaring a variable that shows if the SLayViewModel is initialized

        private string _warngMsg;
        private string _errorMsg;

        private string _contentText;

        private double[] _uRatio;                   //declaring an array of double that contains the Unity ratio

        private Brush[] _uRatioBackground;          //declaring an array of brushes (only 2 units)

        private string _errorMessage;
        private Brush _errorMessageBackground;

        //-----------------------CONSTRUCTOR-------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="SLayViewModel" /> class.
        /// </summary>
        public SLayViewModel()
        {
            // Initialize sets PipeSectionName, and that setter calls Calculate. With the flag
            // still false, that call returns before it reaches _uRatio and _uRatioBackground,
            // which Initialize only creates afterwards.
            _isInitialized = false;
            Initialize();                                   //function that initialize the S-Lay page
            _isInitialized = true;
            // This is the first real calculation, so the results are filled in as soon as the page
            // is built.
            Calculate();                                    //function that calculate the new values and write the results
        }

        //-----------------------FUNCTIONS---------------------

        private void Initialize()
        {
            // The page always opens on the name of the first profile. The setter then moves
            // Data.ProfileIndex to the profile with that name.
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;
            SectionNameList = new ObservableCollection<string>();
            RefreshSectionNameList();
            // Both arrays hold exactly two entries. Index 0 is the absolute-stress check and index
            // 1 is the bending check, matching URatio0/URatio1 and the loop in SLay_WriteResults.
            _uRatio = new double[2];
            _uRatioBackground = new Brush[2];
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
        /// End kilometer point of the pipeline.
        /// </summary>
        public double KPEnd
        {
            get
            {
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0.0);
                // A stored value within 1e-9 of zero counts as "not set". A default span of 10
                // past the start is shown instead, so KPStart 12.5 shows KPEnd 22.5. The default
                // is only displayed and is never written back to the profile.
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
        /// Selected pipeline section name.
        /// </summary>
        public string PipeSectionName
        {
            get
            {
                string name = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                // An empty stored name is shown as "Section" followed by the profile index, so
                // index 2 reads "Section2".
                if (name.Equals("")) name = "Section" + Data.ProfileIndex;
                return name;
            }
            set
            {
                // The index is switched before the name is saved, so the name is written into the
                // newly selected profile rather than the one that was active before.
                int tempIndex = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != tempIndex)
                {
                    Data.ProfileIndex = tempIndex;
                    // The input fields are re-read only when the section actually changes.
                    // Renaming within the same profile does not refresh them.
                    UpdateAllInputFields();
                }
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);            //save the value of the PipeSectionName of the current profile
                // Calculate runs even when the section did not change.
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
            var nameList = new ObservableCollection<string>();                         //declaring the ObservableCollection "nameList"
            // The order follows Data.StoredData.Profile, so list position i is profile index i.
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));     //for each element x (that belongs to Data.StoredData.Profile) add the name in the "nameList"
            // This replaces the collection instance rather than editing the old one, and it raises
            // no change notification itself.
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
        /// Pipeline section outer diameter (OD).
        /// or Pipeline section inner diameter (ID).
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
        /// Storage condition of the reeling content.
        /// </summary>
        public string ContentText
        {
            get
            {
                double contentDensity = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0.0);
                double testMassDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);

                // The label is built from the stored density, not from the text last set. Any
                // density that is neither zero nor the test mass density gives an empty label.
                if (Math.Abs(contentDensity - 0.0) < CommonData.Tolerance)
                {
                    _contentText = "0.0 (Empty)";
                }
                else if (Math.Abs(contentDensity - testMassDensity) < CommonData.Tolerance)
                {
                    // A density equal to TestMassDens within 1e-9 is labelled as the system-test
                    // content, for example "1025 (System test)".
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
                // The match is case-sensitive. Text holding neither "Empty" nor "test" leaves the
                // density unchanged and triggers no recalculation.
                if (value.Contains("Empty"))
                {
                    // Going through the ContentDensity property stores the value and also
                    // recalculates.
                    ContentDensity = 0;
                }
                // This is checked after "Empty", so text containing both words ends with the test
                // mass density.
                if (value.Contains(("test")))
                {
                    ContentDensity = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex, 0.0);
                }
                _contentText = value;
                // The bound density field is refreshed because it may have changed through the
                // property above.
                RaisePropertyChanged("ContentDensity");

            }
        }

        /// <summary>
        /// Reelling content density.
        /// </summary>
        public double ContentDensity
        {
            get { return ProfileDataOperations.GetDoubleValue("ReelingContentDensity", Data.ProfileIndex, 0.0); }
            // Every write recalculates the whole profile.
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
        /// Stinger radius.
        /// </summary>
        public double StingerRadius
        {
            get { return ProfileDataOperations.GetDoubleValue("StingerRadius", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("StingerRadius", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Lay angle.
        /// </summary>
        public double LayAngle
        {
            get { return ProfileDataOperations.GetDoubleValue("SLayAngle", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("SLayAngle", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Stinger height.
        /// </summary>
        public double StingerHeight
        {
            get { return ProfileDataOperations.GetDoubleValue("SLayStingerHeight", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("SLayStingerHeight", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Slight inclination.
        /// </summary>
        public double Inclination
        {
            get { return ProfileDataOperations.GetDoubleValue("SLaySlightInclination", Data.ProfileIndex, 0.0); }
            set
            {
                ProfileDataOperations.SetValue("SLaySlightInclination", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Pipe submerged weight.
        /// </summary>
        public double PipeSubmWeight { get; set; }

        /// <summary>
        /// Pipe bending stiffness.
        /// </summary>
        public double PipeBendingStiffness { get; set; }
        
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
        /// Max top tension.
        /// </summary>
        public double Tension { get; set; }

        /// <summary>
        /// Max horizontal tension.
        /// </summary>
        public double HorizontalTension { get; set; }

        /// <summary>
        /// virtual (Table, X=0, Y=100, CPA=Moment) - Max moment - from analysis.
        /// </summary>
        public double MaxMoment0 { get; set; }

        /// <summary>
        /// virtual (Table, X=0, Y=099, CPA=Curvature) - Max curvature - from analysis.
        /// </summary>
        public double MaxCurvature1 { get; set; }

        /// <summary>
        /// virtual (Table, X=0, Y=101, CPA=Moment) - Max moment - from analysis.
        /// </summary>
        public double MaxMoment1 { get; set; }

        /// <summary>
        /// Touchdown distance.
        /// </summary>
        public double TouchdownDistance { get; set; }

        /// <summary>
        /// Max span length.
        /// </summary>
        public double FreeSpanLength { get; set; }

        /// <summary>
        /// virtual (Results - UR absolute stress) - Max unity check.
        /// </summary>
        public double URatio0
        {
            // Reads the array created in Initialize. Before Initialize runs, it is null.
            get { return _uRatio[0]; }
            set { _uRatio[0] = value; }
        }

        /// <summary>
        /// virtual (Results - UR bending) - Max unity check.
        /// </summary>
        public double URatio1
        {
            get { return _uRatio[1]; }
            set { _uRatio[1] = value; }
        }

        /// <summary>
        /// Min radius, R.
        /// </summary>
        public double MinLayRadius { get; set; }

        /// <summary>
        /// virtual (Results - UR absolute stress) - URatio0 background.
        /// </summary>
        public Brush URatio0Background
        {
            get { return _uRatioBackground[0]; }
            set { _uRatioBackground[0] = value; }
        }

        /// <summary>
        /// virtual (Results - UR bending) - URatio1 background.
        /// </summary>
        public Brush URatio1Background
        {
            get { return _uRatioBackground[1]; }
            set { _uRatioBackground[1] = value; }
        }

        /// <summary>
        /// Getting and setting current error message from S-Lay model.
        /// </summary>
        /// <value>
        /// Error message.
        /// </value>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Getting and setting current error message background from S-Lay model.
        /// </summary>
        /// <value>
        /// Background of single error message box.
        /// </value>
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
            SLayModel model = new SLayModel();                                          //declaring a new instance for S-Lay calculation
            // Until the constructor has finished Initialize, no input is read and no results are
            // written.
            if (!_isInitialized) return;                                                //without initialization do nothing
            // The messages are cleared first, because the read, check and calculate steps below
            // only add to them through ref.
            CleanResults();                                                             //clean the warning and error messages
            SLayModel.SLay_ReadInput(ref _errorMsg);                                    //read the input
            CommonFunctions.SLay_CheckInput(ref _errorMsg, ref _warngMsg);              //function that checks if all the value are acceptable
            // A non-empty return is shown to the user in a message box, but the results are still
            // written afterwards.
            string changeSection = model.Calculate(ref _warngMsg);                      //calculate the new values
            if (!changeSection.Equals(""))
            {
                MessageBox.Show(changeSection);
            }
            SLay_WriteResults();                                                        //Write the results to specific text boxes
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
        /// Writes the result of S-lay to the specific text box.
        /// </summary>
        private void SLay_WriteResults()
        {
            // Builds the displayed message and its background from both the error and warning
            // text.
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            // When there is an error, only the message fields are refreshed. All result
            // properties, colours and report data keep their values from the last error-free run.
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }

            // The screen values are rounded. The report values below take the unrounded inputs.
            PipeSubmWeight = Math.Round(SLayInputData.PipeSubmWeight, 0);                                     //round the result
            // The 0.001 factor scales the model value down by a thousand, so 250000 is shown as
            // 250.
            Tension = Math.Round(SLayInputData.Tension * 0.001, 0);
            HorizontalTension = Math.Round(SLayInputData.HorizontalTension * 0.001, 0);
            // The bending stiffness is the modulus times the section inertia from steel OD and
            // thickness, scaled by 0.001.
            PipeBendingStiffness = Math.Round(SLayInputData.Emod * Calculator.Inertia(SLayInputData.SteelOd, SLayInputData.SteelTh) * 0.001, 0);
            // This shows the strain from MaxStrain[0] as a percentage, so 0.0021 is shown as 0.21.
            MaxMoment0 = Math.Round(SLayInputData.MaxStrain[0] * 100, 2);                                    //multiplying by 100 to get the percent unit
            MaxCurvature1 = Math.Round(SLayInputData.MaxCurvature[1], 5);
            // Despite the name, this comes from MaxStrain[1], scaled by 0.001.
            MaxMoment1 = Math.Round(SLayInputData.MaxStrain[1] * 0.001, 0);
            MinLayRadius = Math.Round(SLayInputData.MinLayRadius, 0);
            TouchdownDistance = Math.Round(SLayInputData.TouchdownDistance, 0);
            FreeSpanLength = Math.Round(SLayInputData.SpanLength, 0);

            for (var i = 0; i < 2; i++)
            {
                // The colour test below uses the unrounded value. So 1.0004 is shown as 1.000 but
                // is still coloured red.
                _uRatio[i] = Math.Round(SLayInputData.URatio[i], 3);                                          //round the result and sent it to the textbox in the UI
                // Only a ratio strictly above 1 turns red. Exactly 1 stays green.
                if (SLayInputData.URatio[i] > 1)
                {
                    // A new brush is created on every calculation. The bindings only see it after
                    // URatio0Background/URatio1Background are raised in RefreshGraphicResults.
                    _uRatioBackground[i] = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    _uRatioBackground[i] = new SolidColorBrush(Colors.LightGreen);
                }
            }
                // Report slots are offset by one: report index 1 takes model index 0, and report
                // index 2 takes model index 1. Slot 0 is not written here.
                Data.ResultsData.SLayReportData.Weight = SLayInputData.PipeSubmWeight;
                Data.ResultsData.SLayReportData.BendStiffness = SLayInputData.Emod * Calculator.Inertia(SLayInputData.SteelOd, SLayInputData.SteelTh) * 0.001;
                Data.ResultsData.SLayReportData.AxialTension = SLayInputData.Tension * 0.001;
                Data.ResultsData.SLayReportData.HorizontalTension = SLayInputData.HorizontalTension * 0.001;
                Data.ResultsData.SLayReportData.Strain = SLayInputData.MaxStrain[0] * 100;
                // MaxCurvature[0] reaches only the report. The screen shows only MaxCurvature[1].
                Data.ResultsData.SLayReportData.Curvature[1] = SLayInputData.MaxCurvature[0];
                Data.ResultsData.SLayReportData.Curvature[2] = SLayInputData.MaxCurvature[1];
                Data.ResultsData.SLayReportData.Moment[2] = SLayInputData.MaxStrain[1] * 0.001;
                Data.ResultsData.SLayReportData.HorisontalDistance = SLayInputData.TouchdownDistance;
                Data.ResultsData.SLayReportData.PipeSpanLength = SLayInputData.SpanLength;
                Data.ResultsData.SLayReportData.URatio[1] = SLayInputData.URatio[0];
                Data.ResultsData.SLayReportData.URatio[2] = SLayInputData.URatio[1];
                Data.ResultsData.SLayReportData.LayRadius = SLayInputData.MinLayRadius;

            //Refresh the graphic result
            RefreshGraphicResults();
        }

     /// <summary>
    /// Updates all fields.
    /// </summary>
    public void UpdateAllInputFields()
        {
            // This only raises notifications so that the bindings re-read the getters, which now
            // point at the current Data.ProfileIndex.
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");
            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("OdidChoice");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("ContentDensity");
            RaisePropertyChanged("Depth");
            RaisePropertyChanged("StingerRadius");
            RaisePropertyChanged("LayAngle");
            RaisePropertyChanged("Inclination");
            RaisePropertyChanged("LateralCoeffFriction");
            RaisePropertyChanged("StingerHeight");
            RaisePropertyChanged("ContentText");
        }

        /// <summary>
        /// Refreshes all result fields in UI.
        /// </summary>
        private void RefreshGraphicResults()
        {
            // The setters of these result properties raise nothing themselves, so this is the only
            // way the screen learns of new results.
            RaisePropertyChanged("PipeSubmWeight");
            RaisePropertyChanged("PipeBendingStiffness");
            RaisePropertyChanged("Tension");
            RaisePropertyChanged("HorizontalTension");
            RaisePropertyChanged("MaxMoment0");
            RaisePropertyChanged("MaxCurvature1");
            RaisePropertyChanged("MaxMoment1");
            RaisePropertyChanged("TouchdownDistance");
            RaisePropertyChanged("FreeSpanLength");
            RaisePropertyChanged("URatio0");
            RaisePropertyChanged("URatio1");
            RaisePropertyChanged("MinLayRadius");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
            RaisePropertyChanged("URatio0Background");
            RaisePropertyChanged("URatio1Background");
        }

        /// <summary>
        /// Finds the index of the profile by pipe section name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            // Counts positions in Data.StoredData.Profile in step with the loop.
            int index = 0;

            foreach (Profile profile in Data.StoredData.Profile)
            {
                // The comparison is exact and case-sensitive. When names are duplicated, the first
                // match wins.
                if (profile.PipeSectionName.Equals(value))
                {
                    return index;
                }
                index++;
            }
            
            // When no name matches, this returns the number of profiles, one past the last valid
            // index.
            return index;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // When no view is bound, there are no subscribers and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
