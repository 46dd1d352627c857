/*
 * Binds up to three buckle arrestor entries and a recommended-depth tip to the view, and
 * recalculates through BuckleArrestorsModel when a length or SMYS changes. Those setters parse the
 * text into the current profile in Data.StoredData and call Calculate. Calculate runs the model,
 * writes results back into the three string arrays and into
 * Data.ResultsData.FenvarioResults.BuckArr, then raises change notifications. Typed text and
 * computed values share the same array slots, so a calculation can replace what the user entered.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.Model.DataStructure;


namespace PET.EngineeringViewModels.ViewModels
{
    internal class BuckleArrestorsViewModel : INotifyPropertyChanged
    {
        public BuckleArrestorsViewModel()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // Slot k holds arrestor k+1 of the 1-based input arrays read in WriteResults.
            _length = new string[3];
            _smys = new string[3];
            _thickness = new string[3];

            _model = new BuckleArrestorsModel();
            // Runs once on construction so the bound fields show results before any edit.
            Calculate();
        }

        public string BaDepthTips { get; set; }

        public string Length1
        {
            get { return _length[0]; }
            set
            {
                _length[0] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BALength1 = Convert.ToDouble(value);
                Calculate();
            }
        }

        public string Length2
        {
            get { return _length[1]; }
            set
            {
                _length[1] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BALength2 = Convert.ToDouble(value);
                Calculate();
            }
        }

        public string Length3
        {
            get { return _length[2]; }
            set
            {
                _length[2] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BALength3 = Convert.ToDouble(value);
                Calculate();
            }
        }

        public string SMYS1
        {
            get { return _smys[0]; }
            set
            {
                _smys[0] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BASMYS1 = Convert.ToDouble(value);
                Calculate();

            }
        }

        public string SMYS2
        {
            get { return _smys[1]; }
            set
            {
                _smys[1] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BASMYS2 = Convert.ToDouble(value);
                Calculate();

            }
        }

        public string SMYS3
        {
            get { return _smys[2]; }
            set
            {
                _smys[2] = value;
                Data.StoredData.Profile[Data.ProfileIndex].BASMYS3 = Convert.ToDouble(value);
                Calculate();
 
            }
        }

        /// <summary>
        /// Thickness setters keep the text only: nothing is stored in the profile and no
        /// calculation runs.
        /// </summary>
        public string Thickness1
        {
            get { return _thickness[0]; }
            set
            {
                _thickness[0] = value;
            }
        }

        public string Thickness2
        {
            get { return _thickness[1]; }
            set
            {
                _thickness[1] = value;
            }
        }

        public string Thickness3
        {
            get { return _thickness[2]; }
            set
            {
                _thickness[2] = value;
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The warning string is cleared first so it holds only this run's warnings. WriteResults
        /// must run before the notifications so the bound values are current. Error text and
        /// background are rebuilt last and notified here because their setters raise nothing.
        /// </summary>
        private void Calculate()
        {
            _warngMsg = "";
            _model.ReadInput(ref _warngMsg);

            string errorMessage = _model.Calculate(ref _warngMsg);

            // A model error is shown in a blocking message box, but results are still written
            // afterwards.
            if (!errorMessage.Equals(""))
            {
                MessageBox.Show(errorMessage);
            }

            WriteResults();
            RefreshGraphicResults();
            CommonFunctions.WriteWarningAndErrorMessages("", _warngMsg, "", ref _errorMessage, ref _errorMessageBackground);
            RaisePropertyChanged("ErrorMessage");
            RaisePropertyChanged("ErrorMessageBackground");
        }

        private void WriteResults()
        {
            // Only arrestors with positive thickness and SMYS update their slots; the others keep
            // their earlier text.
            for (int i = 1; i <= BuckleArrestorsInputData.NBa; i++)
            {
                if (BuckleArrestorsInputData.SteelThBa[i] > 0 && BuckleArrestorsInputData.SmysBa[i] > 0)
                {
                    _thickness[i - 1] = (Math.Round(BuckleArrestorsInputData.SteelThBa[i] * 1000, 2) + "");
                    // BuckArr holds the depth at index 0 and then three values per arrestor:
                    // thickness, length, SMYS. For i = 2 these are slots 4, 5 and 6. The display
                    // copy of the thickness is rounded, e.g. 0.0254 shows as 25.4, while BuckArr
                    // keeps it unrounded.
                    Data.ResultsData.FenvarioResults.BuckArr[3 * (i - 1) + 1] = (BuckleArrestorsInputData.SteelThBa[i] * 1000) + "";
                    _length[i - 1] = Data.ResultsData.FenvarioResults.BuckArr[3 * (i - 1) + 2] = BuckleArrestorsInputData.LengthBa[i] + "";
                    _smys[i - 1] = Data.ResultsData.FenvarioResults.BuckArr[3 * (i - 1) + 3] = ((BuckleArrestorsInputData.SmysBa[i] * 1e-6) + "");
                }
            }

            // The tip rounds the depth to a whole number; BuckArr[0] keeps the unrounded value.
            BaDepthTips = "Buckle arrestors recommended below " +
                            Math.Round(BuckleArrestorsInputData.BaDepth, 0) + "m water depth.";
            Data.ResultsData.FenvarioResults.BuckArr[0] = BuckleArrestorsInputData.BaDepth + "";
        }

        private void RefreshGraphicResults()
        {
            RaisePropertyChanged("BaDepthTips");

            RaisePropertyChanged("Length1");
            RaisePropertyChanged("Length2");
            RaisePropertyChanged("Length3");

            RaisePropertyChanged("SMYS1");
            RaisePropertyChanged("SMYS2");
            RaisePropertyChanged("SMYS3");

            RaisePropertyChanged("Thickness1");
            RaisePropertyChanged("Thickness2");
            RaisePropertyChanged("Thickness3");
        }

        #region Data

        private string _warngMsg;
        private readonly BuckleArrestorsModel _model;

        private readonly string[] _length;
        private readonly string[] _smys;
        private readonly string[] _thickness;
        private string _errorMessage;
        private Brush _errorMessageBackground;

        #endregion

        #region DataBindingGetSet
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

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion   
    }
}
