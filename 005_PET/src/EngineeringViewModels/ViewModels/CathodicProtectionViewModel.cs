using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;


namespace PET.EngineeringViewModels.ViewModels
{
    /// <summary>
    /// This class contains the basic properties and methods of 
    /// CathodicProtection
    /// </summary>
    class CathodicProtectionViewModel : INotifyPropertyChanged {

        private readonly bool _isInitialized;

        private string _warngMsg;
        private string _errorMsg;        

        private double[] _noOfAnodesSection;
        private double[] _anodeMassSection;
        private double[] _anodeSpacingSection;
        private double[] _noOfAnodesPipeline;

        private Brush[] _noOfAnodesSectionBackground;
        private Brush[] _anodeMassSectionBackground;
        private Brush[] _anodeSpacingSectionBackground;
        private Brush[] _noOfAnodesPipelineBackground;

        private string _errorMessage;
        private Brush _errorMessageBackground;

        /// <summary>
        /// Initializes a new instance of the <see cref="CathodicProtectionViewModel"/> class.
        /// Constructor for ViewModel
        /// </summary>
        public CathodicProtectionViewModel() {
            _isInitialized = false;

            // Initialize must run before _isInitialized is set, because setting PipeSectionName
            // there would otherwise start a calculation before the result arrays exist.
            Initialize();

            _isInitialized = true;

            // The first calculation runs here once every array is allocated, so the view has
            // results as soon as it is bound.
            Calculate();
        }
        /// <summary>
        /// Behavior method for initialize method
        /// </summary>
        private void Initialize()  {
            
            // Reads the first profile's name and sends it through the setter, which selects the
            // profile with that name and stores it there; the setter's Calculate does nothing yet
            // because _isInitialized is still false.
            PipeSectionName = Data.StoredData.Profile[0].PipeSectionName;

            SectionNameList = new ObservableCollection<string>();
            // Must follow the line above only for the list itself; RefreshSectionNameList replaces
            // the collection without a change event, so the view sees the new list only through a
            // later SectionNameList notification.
            RefreshSectionNameList();

            // Size 4 so options can be addressed as 1 to 3, matching the rows of nAnodes; index 0
            // is never shown.
            _noOfAnodesSection = new double[4];
            _anodeMassSection = new double[4];
            _anodeSpacingSection = new double[4];
            _noOfAnodesPipeline = new double[4];

            _noOfAnodesSectionBackground = new Brush[4];
            _anodeMassSectionBackground = new Brush[4];
            _anodeSpacingSectionBackground = new Brush[4];
            _noOfAnodesPipelineBackground = new Brush[4];

            _errorMessage = "";
        }

        /// <summary>
        /// Gets or sets the start station for plot kp-Range
        /// </summary>
        /// <value>
        /// The kp start.
        /// </value>
        public double KPStart {
            get {
                return ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0);
            }

            set
            {
                ProfileDataOperations.SetValue("KpStart", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the ending kp of the profile.
        /// </summary>
        /// <value>
        /// The kp-Range end.
        /// </value>
        public double KPEnd {
            get {
                double kpEnd = ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0);
                // A KPEnd of zero, within 1e-9, is treated as not set and shown as KPStart plus
                // 10; the stored value stays zero.
                if (Math.Abs(kpEnd) < 1e-09) {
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
        /// Gets or sets the name of the pipe section. Used for referencing the models inside excel
        /// </summary>
        /// <value>
        /// The name of the pipe section.
        /// </value>
        public string PipeSectionName
        {
            get
            {
                string PipeSectionNameValue = ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, "");
                if (PipeSectionNameValue.Equals(""))
                {
                    // An empty stored name is shown as "Section" followed by the 0-based profile
                    // index, e.g. "Section0" for the first profile.
                    return "Section" + Data.ProfileIndex;
                }
                return PipeSectionNameValue;
            }

            set
            {
                
                // An unknown name gives an index equal to the profile count, which becomes
                // Data.ProfileIndex before the name is stored.
                int iSection = FindProfileIndexByPipeSectionName(value);
                if (Data.ProfileIndex != iSection)
                {
                    // The inputs are refreshed only when the section actually changes, so retyping
                    // the current name does not raise every input change event.
                    Data.ProfileIndex = iSection;
                    UpdateAllInputFields();
                }

                // The name is written after switching sections, so it lands on the newly selected
                // profile.
                ProfileDataOperations.SetValue("PipeSectionName", Data.ProfileIndex, value);

                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the mode for calculating diameter and wall thickness [outerDiameter_wallTickness , innerDiameter_wallTickness, nominalDiameter_nominalWallTickness]
        /// </summary>
        /// <value>
        /// The mode for calculating diameter and wall thickness
        /// </value>
        public string OdidChoice {
            get {
                return ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            }

            set
            {
                ProfileDataOperations.SetValue("OdIdChoice", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the nominal value for the wall thickness
        /// </summary>
        /// <value>
        /// The nominal value for the wall thickness
        /// </value>
        public double ThicknessNom
        {
            get {
                return ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0);
            }

            set
            {
                ProfileDataOperations.SetValue("ThicknessNom", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the pipe outer diameter
        /// </summary>
        /// <value>
        /// The pipe inner or outer diameter depending on the selection selection switch
        /// </value>
        public double Diameter {
            get {
                return ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0);
            }
            set
            {
                ProfileDataOperations.SetValue("Diameter", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the DesignLife for Corrosion Allowance. In years
        /// </summary>
        /// <value>
        /// DesignLife
        /// </value>
        public double DesignLife {
            get {
                return ProfileDataOperations.GetDoubleValue("DesignLife", Data.ProfileIndex, 20);
            }
            set
            {
                ProfileDataOperations.SetValue("DesignLife", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value whether the pipe is burried or not ["Yes" or "No"]
        /// </summary>
        /// <value>
        /// buried flag
        /// </value>
        public string Buried
        {
            get {
                string buriedValue = ProfileDataOperations.GetStringValue("Buried", Data.ProfileIndex, "Yes");
                // Any stored value other than "Yes" or "No" is shown as an empty string; the
                // default for a missing value is "Yes".
                if (buriedValue.Equals("Yes") || buriedValue.Equals("No")) {
                    return buriedValue;
                }
                return "";
            }
            set
            {
                ProfileDataOperations.SetValue("Buried", Data.ProfileIndex, value);
                Calculate();
            }
        }


        /// <summary>
        /// Gets or sets the value for the highest temperature observed during the 20 year design life.
        /// </summary>
        /// <value>
        /// Content Temperature
        /// </value>
        public double ContentTemperature {
            get {
                // Shown rounded to a whole degree while the stored value keeps its decimals, e.g.
                // 20.6 is shown as 21.
                return Math.Round(ProfileDataOperations.GetDoubleValue("ContentTemperature", Data.ProfileIndex, 20),0);                
            }
            set
            {
                ProfileDataOperations.SetValue("ContentTemperature", Data.ProfileIndex, value);                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value for the AnodeMaterial in use.
        /// </summary>
        /// <value>
        /// AnodeMaterial -  two valid Strings -  "Aluminium" or "Zinc"
        /// </value>
        public string AnodeMaterial
        {
            get {
                string anodeMaterialValue = ProfileDataOperations.GetStringValue("AnodeMaterial", Data.ProfileIndex, "Aluminium");
                // Only "Aluminium" and "Zinc" are passed through; any other stored text is shown
                // as empty, and a missing value defaults to "Aluminium".
                if (anodeMaterialValue.Equals("Aluminium") || anodeMaterialValue.Equals("Zinc") ) {
                    return anodeMaterialValue;
                }
                return "";
            }
            set
            {                
                ProfileDataOperations.SetValue("AnodeMaterial", Data.ProfileIndex, value);
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value for the length of an anode Material
        /// </summary>
        /// <value>
        /// AnodeMaterial Length in mm.
        /// </value>
        public double AnodeLength
        {
            get {
                return ProfileDataOperations.GetDoubleValue("AnodeLength", Data.ProfileIndex, 500);
            }
            set
            {
                ProfileDataOperations.SetValue("AnodeLength", Data.ProfileIndex, value);                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value for the anode Material Inner diameter
        /// </summary>
        /// <value>
        /// AnodeMaterial Inner diameter in mm
        /// </value>
        public double AnodeInnerDiameter
        {
            get {
                return ProfileDataOperations.GetDoubleValue("AnodeInnerDiameter", Data.ProfileIndex, 300);
            }
            set
            {
                ProfileDataOperations.SetValue("AnodeInnerDiameter", Data.ProfileIndex, value);                                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value for the anode Material thickness
        /// </summary>
        /// <value>
        /// AnodeMaterial thickness in mm
        /// </value>
        public double AnodeThickness
        {
            get {
                return ProfileDataOperations.GetDoubleValue("AnodeThickness", Data.ProfileIndex, 70);
            }
            set
            {
                ProfileDataOperations.SetValue("AnodeThickness", Data.ProfileIndex, value);                                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the value for the Gap between the Steel Deck and the Anode Material in mm
        /// </summary>
        /// <value>
        /// AnodeMaterial Gap between Steel Deck und Anode
        /// </value>
        public double AnodeAirgap
        {
            get {
                return ProfileDataOperations.GetDoubleValue("AnodeAirgap", Data.ProfileIndex, 100);
            }
            set
            {
                ProfileDataOperations.SetValue("AnodeAirgap", Data.ProfileIndex, value);                                
                Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the Maximum temperature that the Anode Material can be exposed to.
        /// </summary>
        /// <value>
        /// AnodeMaterial Maximum temperature that the Anode Material can be exposed to.
        /// </value>
        public double AnodeTemperature
        {
            get {
                return ProfileDataOperations.GetDoubleValue("AnodeTemperature", Data.ProfileIndex, 20 );
            }
            set
            {
                ProfileDataOperations.SetValue("AnodeTemperature", Data.ProfileIndex, value);                
                Calculate();
            }

        }

        /// <summary>
        /// Electrochemical Capacity
        /// </summary>
        /// <value>
        /// Electrochemical capacity of the anode material.
        /// </value>
        public double ElectroChemicalCapacity
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("ElectroChemicalCapacity", Data.ProfileIndex, 1000);
            }
            set
            {
                ProfileDataOperations.SetValue("ElectroChemicalCapacity", Data.ProfileIndex, value);
                Calculate();
            }

        }
        /// <summary>
        /// Coating breakdown factor a for the light pipe (LP)
        /// </summary>
        /// <value>
        /// Coating breakdown factor a for the light pipe.
        /// </value>
        public double CoatingBreakDown_LP_a
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_a", Data.ProfileIndex, 0.03);
            }
            set
            {
                ProfileDataOperations.SetValue("CoatingBreakDown_LP_a", Data.ProfileIndex, value);
                Calculate();
            }
        }
        /// <summary>
        /// Coating breakdown factor b for the light pipe (LP)
        /// </summary>
        /// <value>
        /// Coating breakdown factor b for the light pipe.
        /// </value>
        public double CoatingBreakDown_LP_b
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_b", Data.ProfileIndex, 0.001);
            }
            set
            {
                ProfileDataOperations.SetValue("CoatingBreakDown_LP_b", Data.ProfileIndex, value);
                Calculate();
            }
        }
        /// <summary>
        /// Coating breakdown factor a for the field joints (FJ)
        /// </summary>
        /// <value>
        /// Coating breakdown factor a for the field joints.
        /// </value>
        public double CoatingBreakDown_FJ_a
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_a", Data.ProfileIndex, 0.30);
            }
            set
            {
                ProfileDataOperations.SetValue("CoatingBreakDown_FJ_a", Data.ProfileIndex, value);
                Calculate();
            }
        }
        /// <summary>
        /// Coating breakdown factor b for the field joints (FJ)
        /// </summary>
        /// <value>
        /// Coating breakdown factor b for the field joints.
        /// </value>
        public double CoatingBreakDown_FJ_b
        {
            get
            {
                return ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_b", Data.ProfileIndex, 0.01);
            }
            set
            {
                ProfileDataOperations.SetValue("CoatingBreakDown_FJ_b", Data.ProfileIndex, value);
                Calculate();
            }
        }

        public ObservableCollection<string> SectionNameList { get; set; }

        /// <summary>
        /// Refreshes the Section name list.
        /// </summary>
        public void RefreshSectionNameList()
        {
            ObservableCollection<string> nameList = new ObservableCollection<string>();
            // Names are taken in profile order, so a list position matches the profile index used
            // by FindProfileIndexByPipeSectionName.
            Data.StoredData.Profile.ForEach(x => nameList.Add(x.PipeSectionName));
            SectionNameList = nameList;
        }
        /// <summary>
        /// Gets or sets the Anode Mass Gross value of the anode material.
        /// </summary>
        /// <value>
        /// BraceletMass
        /// </value>
        public double BraceletMass { get; set; }

       
        /// <summary>
        /// Gets or sets the Current Density
        /// </summary>
        /// <value>
        /// CurrentDensitiy
        /// </value>
        public double CurrentDensitiy { get; set; }
         
        /// <summary>
        /// Gets or sets the average coating factor for the light pipe (LP) IJ
        /// R 0573 Rev C pp 30
        /// </summary>
        /// <value>
        /// The average coating breakdown
        /// </value>
        public double AverageBreakDown_LP { get; set; }

        /// <summary>
        /// Gets or sets the average coating factor for the field joints (FJ)
        /// R 0573 Rev C pp 30
        /// </summary>
        /// <value>
        /// The average coating breakdown
        /// </value>
        public double AverageBreakDown_FJ { get; set; }

        /// <summary>
        /// Gets or sets the final coating factor for the light pipe (LP)
        /// R 0573 Rev C pp 30
        /// </summary>
        /// <value>
        /// final coating breakdown
        /// </value>
        public double FinalBreakDown_LP { get; set; }

        /// <summary>
        /// Gets or sets the final coating factor for the field joints (FJ)
        /// R 0573 Rev C pp 30
        /// </summary>
        /// <value>
        /// final coating breakdown
        /// </value>
        public double FinalBreakDown_FJ { get; set; }

        /// <summary>
        /// Gets or sets the fractional of the lightpipe
        /// </summary>
        /// <value>
        /// fractinal of lightpipe
        /// </value>
        public double FractionOfLength_LP { get; set; }

         /// <summary>
        /// Gets or sets the fractional of the field joints
        /// </summary>
        /// <value>
        /// fractinal of field joints
        /// </value>
        public double FractionOfLength_FJ { get; set; }
        /// <summary>
        /// Gets or sets the length of free span
        /// </summary>
        /// <value>
        /// Length of Free span
        /// </value>
        public double FreeSpanLength { get; set; }


        /// <summary>
        /// Gets or sets Number of Anodes Section 1
        /// </summary>
        /// <value>
        /// NoOfAnodesSection1  
        /// </value>
        public double NoOfAnodesSection1
        {
            get {
                return _noOfAnodesSection[1];
            }

            set {
                _noOfAnodesSection[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Section 2
        /// </summary>
        /// <value>
        /// NoOfAnodesSection2  
        /// </value>
        public double NoOfAnodesSection2
        {
            get {
                return _noOfAnodesSection[2];
            }

            set {
                _noOfAnodesSection[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Section 3
        /// </summary>
        /// <value>
        /// NoOfAnodesSection3  
        /// </value>
        public double NoOfAnodesSection3
        {
            get {
                return _noOfAnodesSection[3];
            }

            set {
                _noOfAnodesSection[3] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 1
        /// </summary>
        /// <value>
        /// AnodeMass Section 1
        /// </value>
        public double AnodeMassSection1
        {
            get {
                return _anodeMassSection[1];
            }

            set {
                _anodeMassSection[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 2
        /// </summary>
        /// <value>
        /// AnodeMass Section 2
        /// </value>
        public double AnodeMassSection2
        {
            get {
                return _anodeMassSection[2];
            }

            set {
                _anodeMassSection[2] = value;                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 3
        /// </summary>
        /// <value>
        /// AnodeMass Section 3
        /// </value>
        public double AnodeMassSection3
        {
            get {
                return _anodeMassSection[3];
            }

            set {
                _anodeMassSection[3] = value;
                
            }
        }
        /// <summary>
        /// Gets or sets Anode Spacing Section 1
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 1
        /// </value>
        public double AnodeSpacingSection1
        {
            get {
                return _anodeSpacingSection[1];
            }

            set {
                _anodeSpacingSection[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Spacing Section 2
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 2
        /// </value>
        public double AnodeSpacingSection2
        {
            get {
                return _anodeSpacingSection[2];
            }

            set {
                _anodeSpacingSection[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Spacing Section 3
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 3
        /// </value>
        public double AnodeSpacingSection3
        {
            get {
                return _anodeSpacingSection[3];
            }

            set {
                _anodeSpacingSection[3] = value;                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 1 (Final Design)
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline1
        /// </value>
        public double NoOfAnodesPipeline1
        {
            get {
                return _noOfAnodesPipeline[1];
            }

            set {
                _noOfAnodesPipeline[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 2 (Final Design)
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline2
        /// </value>
        public double NoOfAnodesPipeline2
        {
            get {
                return _noOfAnodesPipeline[2];
            }

            set {
                _noOfAnodesPipeline[2] = value;                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 3 (Final Design)
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline3
        /// </value>
        public double NoOfAnodesPipeline3
        {
            get {
                return _noOfAnodesPipeline[3];
            }

            set {
                _noOfAnodesPipeline[3] = value;                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Section 1 background
        /// </summary>
        /// <value>
        /// NoOfAnodesSection1 background
        /// </value>
        public Brush NoOfAnodesSection1Background
        {
            get {
                return _noOfAnodesSectionBackground[1];
            }

            set {
                _noOfAnodesSectionBackground[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Section 2 background
        /// </summary>
        /// <value>
        /// NoOfAnodesSection2 background
        /// </value>
        public Brush NoOfAnodesSection2Background
        {
            get {
                return _noOfAnodesSectionBackground[2];
            }

            set {
                _noOfAnodesSectionBackground[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Section 3 background
        /// </summary>
        /// <value>
        /// NoOfAnodesSection3 background
        /// </value>
        public Brush NoOfAnodesSection3Background
        {
            get {
                return _noOfAnodesSectionBackground[3];
            }

            set {
                _noOfAnodesSectionBackground[3] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 1 background
        /// </summary>
        /// <value>
        /// AnodeMass Section 1 background
        /// </value>
        public Brush AnodeMassSection1Background
        {
            get {
                return _anodeMassSectionBackground[1];
            }

            set {
                _anodeMassSectionBackground[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 2 background
        /// </summary>
        /// <value>
        /// AnodeMass Section 2 background
        /// </value>
        public Brush AnodeMassSection2Background
        {
            get {
                return _anodeMassSectionBackground[2];
            }

            set {
                _anodeMassSectionBackground[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Mass Section 3 background
        /// </summary>
        /// <value>
        /// AnodeMass Section 3 background
        /// </value>
        public Brush AnodeMassSection3Background
        {
            get {
                return _anodeMassSectionBackground[3];
            }

            set {
                _anodeMassSectionBackground[3] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Spacing Section 1 background
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 1 background
        /// </value>
        public Brush AnodeSpacingSection1Background
        {
            get {
                return _anodeSpacingSectionBackground[1];
            }

            set {
                _anodeSpacingSectionBackground[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Spacing Section 2 background
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 2 background
        /// </value>
        public Brush AnodeSpacingSection2Background
        {
            get {
                return _anodeSpacingSectionBackground[2];
            }

            set {
                _anodeSpacingSectionBackground[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Anode Spacing Section 3 background
        /// </summary>
        /// <value>
        /// AnodeSpacing Section 3 background
        /// </value>
        public Brush AnodeSpacingSection3Background
        {
            get {
                return _anodeSpacingSectionBackground[3];
            }

            set {
                _anodeSpacingSectionBackground[3] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 1 background(Final Design) 
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline1 background
        /// </value>
        public Brush NoOfAnodesPipeline1Background
        {
            get {
                return _noOfAnodesPipelineBackground[1];
            }

            set {
                _noOfAnodesPipelineBackground[1] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 2 background(Final Design)
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline2 background
        /// </value>
        public Brush NoOfAnodesPipeline2Background
        {
            get {
                return _noOfAnodesPipelineBackground[2];
            }

            set {
                _noOfAnodesPipelineBackground[2] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets Number of Anodes Pipeline 3 background(Final Design)
        /// </summary>
        /// <value>
        /// NoOfAnodesPipeline3 background
        /// </value>
        public Brush NoOfAnodesPipeline3Background
        {
            get {
                return _noOfAnodesPipelineBackground[3];
            }

            set {
                _noOfAnodesPipelineBackground[3] = value;
                
            }
        }

        /// <summary>
        /// Gets or sets the Error message.
        /// </summary>
        /// <value>
        /// Error mesasge
        /// </value>
        public string ErrorMessage
        {
            get {
                return _errorMessage;
            }

            set {
                _errorMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the Error message background color.
        /// </summary>
        /// <value>
        /// Error mesasge background color
        /// </value>
        public Brush ErrorMessageBackground
        {
            get {
                return _errorMessageBackground;
            }

            set {
                _errorMessageBackground = value;
            }
        }

        /// <summary>
        /// Calculates the Cathodic Protectoin.
        /// </summary>
        public void Calculate()
        {
            CathodicProtectionModel thisCathodicProtectionModel = new CathodicProtectionModel();

            int currentProfileIndex = Data.ProfileIndex;

            // Runs after the model is created and the profile index is read, so those two lines
            // run even when the call is skipped; the constructor's Initialize sets
            // PipeSectionName, whose setter calls Calculate before _isInitialized is true, and
            // this guard turns that call into a no-op.
            if (!_isInitialized)
            {
                return;
            }

            try
            {
                //Get number of section from database and cathProt input
                CleanResults();
                for (int thisSect = 1; thisSect <= Data.StoredData.Profile.Count; thisSect++)
                {
                    // Data.ProfileIndex is shared state that every input property reads; it is
                    // moved to each section in turn (0-based) so CPMain reads that section's
                    // inputs, which is why it must be restored afterwards.
                    Data.ProfileIndex = thisSect-1;
                    // Section numbers passed to CPMain are 1-based, so thisSect runs from 1 to
                    // Profile.Count while the profile index runs from 0 to Count-1.
                    thisCathodicProtectionModel.CPMain(thisSect, 1);
                }
                // Read the input data for the corresponding section. 
                // It is required because one property value needs to change in 
                // each section as per the number of anodes. Since, this model changed the default section indext to 0, this need to be restored
                Data.ProfileIndex = currentProfileIndex;
                // Called again with -1 for the section the user is looking at, after the index is
                // restored; this second pass must come after the loop so the current section's
                // inputs are the ones left loaded for Calculate below.
                thisCathodicProtectionModel.CPMain(currentProfileIndex + 1, -1);
                //Check Cathodic Protection for Input data 
                CommonFunctions.CathodicProtection_CheckInput(ref _errorMsg, ref _warngMsg);

                //calculate the Cath Prot
                string result = thisCathodicProtectionModel.Calculate(ref _warngMsg);
                // A non-empty result string is shown to the user, but the results are still
                // written afterwards.
                if (!result.Equals(""))
                {
                    MessageBox.Show(result);
                }


                // Passes the 1-based number of the section on screen; CathProt_WriteResults uses
                // it as the column into nAnodes, where column 0 holds the whole-pipeline values.
                CathProt_WriteResults(currentProfileIndex + 1);

            }
            catch (Exception)
            {
                // The restore above is skipped when the loop or the model throws, so the section
                // on screen is restored here.
                Data.ProfileIndex = currentProfileIndex;
                MessageBox.Show("Error in CathProt calculations. Check input.");
            }

        }
        /// <summary>
        /// Cleans the results.
        /// </summary>
        public void CleanResults()
        {
            //clear all static members from the previous run
            Array.Clear(CathodicProtectionInputData.dSectionStartEnd, 0, CathodicProtectionInputData.dSectionStartEnd.Length);
            // These shared arrays keep values from the previous run unless cleared; they are
            // zeroed before the section loop fills them again.
            Array.Clear(CathodicProtectionInputData.dPipeStartEnd, 0, CathodicProtectionInputData.dPipeStartEnd.Length);
            Array.Clear(CathodicProtectionInputData.DTemp, 0, CathodicProtectionInputData.DTemp.Length);
            Array.Clear(CathodicProtectionInputData.MaxCurvature, 0, CathodicProtectionInputData.MaxCurvature.Length);
            // Reallocated, not cleared, because the section count can change between runs; row 0
            // and column 0 are spare slots, so options 1 to 3 use rows 1 to 3 and sections 1 to
            // Count use columns 1 to Count, with column 0 for the pipeline.
            CathodicProtectionInputData.nAnodes = new double[4, Data.StoredData.Profile.Count + 1];
            _errorMsg = "";
            _warngMsg = "";
        }

        /// <summary>
        /// Writes the Cath Prot results to the graphic output
        /// </summary>
        /// <param name="iSect">The section number (1-based) whose results are shown</param>
        private void CathProt_WriteResults(int iSect)
        {
            CommonFunctions.WriteWarningAndErrorMessages(_errorMsg, _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            // With any error text the numeric results are left as they were from the last
            // successful run and only the message and its colour are refreshed.
            if (!_errorMsg.Equals(""))
            {
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("ErrorMessageBackground");
                return;
            }
            /****************************************************************************
            *** Write results in graphic interface
            ****************************************************************************/
            BraceletMass = Math.Round(CathodicProtectionInputData.dAnodeGrossMass,1);
            CurrentDensitiy = Math.Round(CathodicProtectionInputData.dCurrentDensitiy, 3);
            
            // The model holds breakdown factors as fractions; they are shown as percentages, e.g.
            // 0.0315 becomes 3.15.
            AverageBreakDown_LP = Math.Round(CathodicProtectionInputData.dCoatingBreakDown_LP_average * 100,3);
            FinalBreakDown_LP = Math.Round(CathodicProtectionInputData.dCoatingBreakDown_LP_final * 100,3);
            AverageBreakDown_FJ = Math.Round(CathodicProtectionInputData.dCoatingBreakDown_FJ_average * 100,3);
            FinalBreakDown_FJ = Math.Round(CathodicProtectionInputData.dCoatingBreakDown_FJ_final * 100,3);

            // Length fractions are also shown as percentages to one decimal, e.g. 0.875 becomes
            // 87.5.
            FractionOfLength_LP = Math.Round(CathodicProtectionInputData.dLength_LP * 100,1);
            FractionOfLength_FJ = Math.Round(CathodicProtectionInputData.dLength_FJ * 100,1);

            //Number of anodes for Section
            _noOfAnodesSection[1] = CathodicProtectionInputData.nAnodes[1,iSect];
            _noOfAnodesSection[2] = CathodicProtectionInputData.nAnodes[2, iSect];
            _noOfAnodesSection[3] = CathodicProtectionInputData.nAnodes[3, iSect];

            //Anode mass for Section
            _anodeMassSection[1] = Math.Round(CathodicProtectionInputData.nAnodes[1, iSect] * CathodicProtectionInputData.dAnodeGrossMass, 0);
            _anodeMassSection[2] = Math.Round(CathodicProtectionInputData.nAnodes[2, iSect] * CathodicProtectionInputData.dAnodeGrossMass, 0);
            _anodeMassSection[3] = Math.Round(CathodicProtectionInputData.nAnodes[3, iSect] * CathodicProtectionInputData.dAnodeGrossMass, 0);

            //Anode spacing for Section
            _anodeSpacingSection[1] = Math.Round(CathodicProtectionInputData.dSectionLength / CathodicProtectionInputData.nAnodes[1, iSect], 0);
            _anodeSpacingSection[2] = Math.Round(CathodicProtectionInputData.dSectionLength / CathodicProtectionInputData.nAnodes[2, iSect], 0);
            _anodeSpacingSection[3] = Math.Round(CathodicProtectionInputData.dSectionLength / CathodicProtectionInputData.nAnodes[3, iSect], 0);
            
            //Number of anodes for pipeline (will display the sum of all the sections)
                _noOfAnodesPipeline[1] = CathodicProtectionInputData.nAnodes[1, 0];
                _noOfAnodesPipeline[2] = CathodicProtectionInputData.nAnodes[2, 0];
                _noOfAnodesPipeline[3] = CathodicProtectionInputData.nAnodes[3, 0];

            //Set background color of graphic outputs
            for (int i = 1; i <= 3; i++)
            {
                // All three options start red; each is then turned green if it is smaller than at
                // least one of the other two.
                _noOfAnodesSectionBackground[i] = new SolidColorBrush(Colors.Red);
                _anodeMassSectionBackground[i] = new SolidColorBrush(Colors.Red);
                _anodeSpacingSectionBackground[i] = new SolidColorBrush(Colors.Red);
            }          
            //Green background merked value
                if (CathodicProtectionInputData.nAnodes[1,iSect] < CathodicProtectionInputData.nAnodes[2,iSect] || CathodicProtectionInputData.nAnodes[1,iSect] < CathodicProtectionInputData.nAnodes[3, iSect])
                {
                    _noOfAnodesSectionBackground[1] = new SolidColorBrush(Colors.LightGreen);
                    _anodeMassSectionBackground[1] = new SolidColorBrush(Colors.LightGreen);
                    _anodeSpacingSectionBackground[1] = new SolidColorBrush(Colors.LightGreen);
                }
                if (CathodicProtectionInputData.nAnodes[2,iSect] < CathodicProtectionInputData.nAnodes[3,iSect] || CathodicProtectionInputData.nAnodes[2, iSect] < CathodicProtectionInputData.nAnodes[1, iSect])
                {
                    _noOfAnodesSectionBackground[2] = new SolidColorBrush(Colors.LightGreen);
                    _anodeMassSectionBackground[2] = new SolidColorBrush(Colors.LightGreen);
                    _anodeSpacingSectionBackground[2] = new SolidColorBrush(Colors.LightGreen);
                }
                if (CathodicProtectionInputData.nAnodes[3,iSect] < CathodicProtectionInputData.nAnodes[1,iSect] || CathodicProtectionInputData.nAnodes[3, iSect] < CathodicProtectionInputData.nAnodes[2, iSect])
                {
                    _noOfAnodesSectionBackground[3] = new SolidColorBrush(Colors.LightGreen);
                    _anodeMassSectionBackground[3] = new SolidColorBrush(Colors.LightGreen);
                    _anodeSpacingSectionBackground[3] = new SolidColorBrush(Colors.LightGreen);
                }

            //Set background color of graphic outputs
            for (int i = 1; i <= 3; i++)
            {
                _noOfAnodesPipelineBackground[i] = new SolidColorBrush(Colors.Red);
            }
            //Green background merked value
                if (CathodicProtectionInputData.nAnodes[1,0] < CathodicProtectionInputData.nAnodes[2, 0] || CathodicProtectionInputData.nAnodes[1, 0] < CathodicProtectionInputData.nAnodes[3, 0])
                {
                    _noOfAnodesPipelineBackground[1] = new SolidColorBrush(Colors.LightGreen);
                }
                if (CathodicProtectionInputData.nAnodes[2,0] < CathodicProtectionInputData.nAnodes[3,0] || CathodicProtectionInputData.nAnodes[2, 0] < CathodicProtectionInputData.nAnodes[1, 0])
                {
                    _noOfAnodesPipelineBackground[2] = new SolidColorBrush(Colors.LightGreen);
                }
                if (CathodicProtectionInputData.nAnodes[3,0] < CathodicProtectionInputData.nAnodes[1,0] || CathodicProtectionInputData.nAnodes[3, 0] < CathodicProtectionInputData.nAnodes[2, 0])
                {
                    _noOfAnodesPipelineBackground[3] = new SolidColorBrush(Colors.LightGreen);
                }
            /****************************************************************************
            *** Write results in report
            ***************************************************************************/
            Data.ResultsData.CathProtReportData.nAnodes[1] = CathodicProtectionInputData.nAnodes[1, iSect];
            Data.ResultsData.CathProtReportData.nAnodes[2] = CathodicProtectionInputData.nAnodes[2, iSect];
            Data.ResultsData.CathProtReportData.nAnodes[3] = CathodicProtectionInputData.nAnodes[3, iSect];
            // Slots 4 and 5 are reset to zero before the loop takes the maximum, so counts are
            // assumed not to be negative.
            Data.ResultsData.CathProtReportData.nAnodes[4] = 0;
            Data.ResultsData.CathProtReportData.nAnodes[5] = 0;
                for (int i = 1; i <= 3; i++)
                {
                    if (CathodicProtectionInputData.nAnodes[i,iSect] > Data.ResultsData.CathProtReportData.nAnodes[4])
                    {
                        Data.ResultsData.CathProtReportData.nAnodes[4] = CathodicProtectionInputData.nAnodes[i,iSect];
                    }
                    if (CathodicProtectionInputData.nAnodes[i,0] > Data.ResultsData.CathProtReportData.nAnodes[5])
                    {
                        Data.ResultsData.CathProtReportData.nAnodes[5] = CathodicProtectionInputData.nAnodes[i,0];
                    }
                }

            /****************************************************************************
            *** Refresh the aesthetics
            ***************************************************************************/
            RefreshGraphicResults();
        }

        /// <summary>
        /// Updates all input fields.
        /// </summary>
        public void UpdateAllInputFields()
        {
            // Raised after the profile index changes, because every input property reads from the
            // current profile and the view has no other way to know they changed.
            RaisePropertyChanged("KPStart");
            RaisePropertyChanged("KPEnd");
            RaisePropertyChanged("SectionNameList");
            RaisePropertyChanged("PipeSectionName");
            RaisePropertyChanged("OdidChoice");
            RaisePropertyChanged("DesignLife");
            RaisePropertyChanged("Diameter");
            RaisePropertyChanged("ThicknessNom");
            RaisePropertyChanged("Buried");
            RaisePropertyChanged("ContentTemperature");
            RaisePropertyChanged("AnodeMaterial");
            RaisePropertyChanged("AnodeLength");
            RaisePropertyChanged("AnodeInnerDiameter");
            RaisePropertyChanged("AnodeThickness");
            RaisePropertyChanged("AnodeAirgap");
            RaisePropertyChanged("AnodeTemperature");
            RaisePropertyChanged("ElectroChemicalCapacity");
            RaisePropertyChanged("CoatingBreakDown_LP_a");
            RaisePropertyChanged("CoatingBreakDown_FJ_a");
            RaisePropertyChanged("CoatingBreakDown_LP_b");
            RaisePropertyChanged("CoatingBreakDown_FJ_b");
        }
        /// <summary>
        /// Refreshes the graphic results.
        /// </summary>
        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("BraceletMass");
            RaisePropertyChanged("CurrentDensitiy");
            RaisePropertyChanged("AverageBreakDown_FJ");
            RaisePropertyChanged("AverageBreakDown_LP");
            RaisePropertyChanged("FinalBreakDown_FJ");
            RaisePropertyChanged("FinalBreakDown_LP");
            RaisePropertyChanged("FractionOfLength_FJ");
            RaisePropertyChanged("FractionOfLength_LP");
            
            RaisePropertyChanged("NoOfAnodesSection1");
            RaisePropertyChanged("NoOfAnodesSection2");
            RaisePropertyChanged("NoOfAnodesSection3");
            RaisePropertyChanged("AnodeMassSection1");
            RaisePropertyChanged("AnodeMassSection2");
            RaisePropertyChanged("AnodeMassSection3");
            RaisePropertyChanged("AnodeSpacingSection1");
            RaisePropertyChanged("AnodeSpacingSection2");
            RaisePropertyChanged("AnodeSpacingSection3");
            RaisePropertyChanged("NoOfAnodesPipeline1");
            RaisePropertyChanged("NoOfAnodesPipeline2");
            RaisePropertyChanged("NoOfAnodesPipeline3");
            RaisePropertyChanged("NoOfAnodesSection1Background");
            RaisePropertyChanged("NoOfAnodesSection2Background");
            RaisePropertyChanged("NoOfAnodesSection3Background");
            RaisePropertyChanged("AnodeMassSection1Background");
            RaisePropertyChanged("AnodeMassSection2Background");
            RaisePropertyChanged("AnodeMassSection3Background");
            RaisePropertyChanged("AnodeSpacingSection1Background");
            RaisePropertyChanged("AnodeSpacingSection2Background");
            RaisePropertyChanged("AnodeSpacingSection3Background");
            RaisePropertyChanged("NoOfAnodesPipeline1Background");
            RaisePropertyChanged("NoOfAnodesPipeline2Background");
            RaisePropertyChanged("NoOfAnodesPipeline3Background");
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }

        /// <summary>
        /// Finds the index of the profile by pipe section name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>the index of the pipe with a certain name, the number of profiles if no profile has this name</returns>
        private static int FindProfileIndexByPipeSectionName(string value)
        {
            // Returns the first match; with duplicate names the later sections can never be
            // selected by name.
            int index = 0;
            foreach(Profile profile in Data.StoredData.Profile) {
                if (profile.PipeSectionName.Equals(value))
                {
                    return index;
                }
                index++;
            }
            // When no profile has the name, this returns Profile.Count, one past the last valid
            // index.
            return index;
        }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // The event starts with an empty delegate, so it can be raised without a null check
            // even when nothing is subscribed.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
    }
}
