/*
 * Code-behind for a WPF user control with a pipeline stability input and result form. The
 * constructor builds the generated controls and then fills the fixed combo box lists. The buttons
 * open a memo window with the additional results, a report viewer, or a PDF guide. Each GotFocus
 * handler looks up a help string by FormName, a control key and an index, and shows it in txtInfo;
 * control_LostFocus clears it again. checkBox1_Checked switches a group of result boxes between a
 * blanked "-" state and a highlighted state.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.EngineeringModels.Models;
using PET.EngineeringViewModels.ViewModels;
using PET.OtherForms;
using PET.Model.DataStructure;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Displays the Stability RP-F109 Form.
    /// </summary>
    public partial class StabilityRpf109 : UserControl
    {
        /// <summary>
        /// Every help lookup in this class passes this constant unchanged as its first argument, so
        /// editing it changes which help entries all the GotFocus handlers receive.
        /// </summary>
        private const string FormName = "frm_StabilityyRPF109";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StabilityRpf109"/> class.
        /// </summary>
        public StabilityRpf109()
        {
            // This must come before InitializeComboBoxs, because the combo box fields used there
            // are only assigned by the generated InitializeComponent. In the other order they
            // would still be null.
            InitializeComponent();
            // Runs once per control instance, so every new instance starts with the same default
            // selections.
            InitializeComboBoxs();
        }

        /// <summary>
        /// Each list except cboSection is cleared before its items are added, so a second call
        /// rebuilds the lists instead of appending duplicates. cboSection only gets its selection
        /// set here; its items are not added in this method.
        /// </summary>
        private void InitializeComboBoxs()
        {
            // Sets only the selection; whatever items cboSection holds are not changed here.
            cboSection.SelectedIndex = 0;

            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("OD");
            cboIDOD.Items.Add("ID");
            // Index 0 selects "OD" by default; index 1 would be "ID".
            cboIDOD.SelectedIndex = 0;

            // cboContent gets no SelectedIndex, so no content option is selected after
            // construction.
            cboContent.Items.Clear();
            cboContent.Items.Add("0.0 (Empty)");
            // Items are ordered 0 = empty, 1 = design, 2 = system test. The densities are read as
            // strings from the profile at Data.ProfileIndex with "" as the fallback, so a missing
            // value gives an item of just " (Design)".
            cboContent.Items.Add(ProfileDataOperations.GetStringValue("DesignMassDens", Data.ProfileIndex, "") + " (Design)");
            cboContent.Items.Add(ProfileDataOperations.GetStringValue("TestMassDens", Data.ProfileIndex, "") + " (System test)");

            cboSoilType.Items.Clear();
            cboSoilType.Items.Add("Sand");
            cboSoilType.Items.Add("Clay");
            // Index 0 selects "Sand"; "Clay" is index 1.
            cboSoilType.SelectedIndex = 0;

            _cboPeakedness_0.Items.Clear();
            _cboPeakedness_0.Items.Add("1.0");
            _cboPeakedness_0.Items.Add("3.3");
            _cboPeakedness_0.Items.Add("5.0");
            // Index 1 selects "3.3" as the default peakedness. This index also feeds the help
            // lookup in cboPeakedness0_GotFocus.
            _cboPeakedness_0.SelectedIndex = 1;

            // The six combinations are added without a SelectedIndex, so nothing is selected until
            // the user picks one.
            _cboLoadCombination_0.Items.Clear();
            _cboLoadCombination_0.Items.Add("1-year and 1-year RPV Combination");
            _cboLoadCombination_0.Items.Add("1-year and 10-year RPV Combination");
            _cboLoadCombination_0.Items.Add("1-year and 100-year RPV Combination");
            _cboLoadCombination_0.Items.Add("10-year and 10-year RPV Combination");
            _cboLoadCombination_0.Items.Add("10-year and 100-year RPV Combination");
            _cboLoadCombination_0.Items.Add("100-year and 100-year RPV Combination");
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens a non-modal MemoText window with the static StabiltyAddResults_RPF109 text, read
        /// at click time. Show returns at once, so repeated clicks open further windows.
        /// </summary>
        private void cmdAdditionalResults_Click(object sender, RoutedEventArgs e)
        {
            var edit = new MemoText("Stability - Additional Results", StabilityRPF109InputData.StabiltyAddResults_RPF109);
            edit.Show();
        }

        /// <summary>
        /// Opens a non-modal ReportViewer for the "StabilityReport" key. Each click creates a new
        /// viewer window.
        /// </summary>
        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
                var reportViewer = new ReportViewer("StabilityReport");
                reportViewer.Show();
        }

        /// <summary>
        /// IsChecked is a nullable bool, so the first branch needs both a value and true. An
        /// indeterminate (null) or false state falls to the else branch.
        /// </summary>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            if(checkBox1.IsChecked != null && checkBox1.IsChecked.Value)
            {
                // The overall outer diameter and submerged weight inputs are emptied only when the
                // box is checked. The else branch does not restore them.
                txtOverallOuterDiameter.Text = "";
                txtPipeSubmWeight.Text = "";

                // For required weight and safety margin, only the _0 and _2 boxes are set to "-"
                // and white. For concrete and steel, only the _0 boxes are changed. The _1 boxes
                // keep their text and colour.
                _txtReqWeight_0.Text = "-";
                _txtReqWeight_2.Text = "-";
                _txtReqWeight_0.Background = Brushes.White;
                _txtReqWeight_2.Background = Brushes.White;

                _txtSafetyMargin_0.Text = "-";
                _txtSafetyMargin_2.Text = "-";
                _txtSafetyMargin_0.Background = Brushes.White;
                _txtSafetyMargin_2.Background = Brushes.White;

                _txtRequiredConcrete_0.Text = "-";
                _txtRequiredConcrete_0.Background = Brushes.White;

                _txtRequiredSteel_0.Text = "-";
                _txtRequiredSteel_0.Background = Brushes.White;
            }
            else
            {
                // The else branch only changes backgrounds back to LightGreen. Any "-" text
                // written by the checked branch stays until something else overwrites it.
                _txtReqWeight_0.Background = Brushes.LightGreen;
                _txtReqWeight_2.Background = Brushes.LightGreen;

                _txtSafetyMargin_0.Background = Brushes.LightGreen;
                _txtSafetyMargin_2.Background = Brushes.LightGreen;

                _txtRequiredConcrete_0.Background = Brushes.LightGreen;
                _txtRequiredSteel_0.Background = Brushes.LightGreen;
            }
        }
        #endregion

        #region Mouse Enter and Leave Events of the TextBoxs/Controls

        /// <summary>
        /// Sets the default style of the info text box.
        /// </summary>
        private void SetDefaultTxtInfoStyle()
        {
            // A new brush is created on each call rather than reusing Brushes.White. The visible
            // result is the same white background.
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Sets the text of the info text box to the given text and sets the background color to
        /// green.
        /// </summary>
        /// <param name="text">The help text to display.</param>
        private void SetTxtInfoHelpText(string text)
        {
            // Pairs with SetDefaultTxtInfoStyle: the green background marks that txtInfo holds
            // help for the focused control. The default style clears it back to empty and white.
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        /// <summary>
        /// Event handler for the LostFocus event of a Control.
        /// </summary>
        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            // Undoes whatever a GotFocus handler last wrote into txtInfo, so help text stays
            // visible only until the control that loaded it loses focus.
            SetDefaultTxtInfoStyle();
        }

        /// <summary>
        /// All handlers below follow one pattern. The key is the control name without its numeric
        /// suffix, and the suffix becomes the index. For example, txtReqWeight2 asks for
        /// ("txtReqWeight", 2), and single controls pass 0.
        /// </summary>
        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpEnd", 0));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpStart", 0));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDiameter", 0));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelThickness", 0));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSection", 0));
        }

        private void cboSoilType_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSoilType", 0));
        }

        private void cboLoadCombination_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboLoadCombination", 0));
        }

        private void cboPeakedness0_GotFocus(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, the index is the current selection. With the default
            // "3.3" selected the lookup is ("cboPeakedness", 1), and after choosing "5.0" it
            // becomes ("cboPeakedness", 2). With no selection it would pass -1.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboPeakedness", _cboPeakedness_0.SelectedIndex));
        }

        private void txtDepth_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDepth", 0));
        }

        private void txtRequiredConcrete0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtRequiredConcrete", 0));
        }

        private void txtRequiredConcrete1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtRequiredConcrete", 1));
        }

        private void txtRequiredConcrete2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtRequiredConcrete", 2));
        }

        private void txtReqWeight0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtReqWeight", 0));
        }

        private void txtReqWeight1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtReqWeight", 1));
        }

        private void txtReqWeight2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtReqWeight", 2));
        }

        private void txtSafetyMargin0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSafetyMargin", 0));
        }

        private void txtSafetyMargin1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSafetyMargin", 1));
        }

        private void txtSafetyMargin2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSafetyMargin", 2));
        }

        private void txtSpreadingExponent0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSpreadingExponent", 0));
        }

        private void txtSpreadingExponent1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSpreadingExponent", 1));
        }

        private void txtSpreadingExponent2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSpreadingExponent", 2));
        }

        private void txtWaveAngle0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveAngle", 0));
        }

        /// <summary>
        /// The unnumbered wave angle box uses the separate key "txtWaveAngleMain", so its help is
        /// independent of the three txtWaveAngle index entries.
        /// </summary>
        private void txtWaveAngle_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveAngleMain", 0));
        }

        /// <summary>
        /// The key matches the handler's control name exactly, including the underscore.
        /// </summary>
        private void txtSubmergedRP_F109_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSubmergedRP_F109", 0));
        }

        private void txtWaveAngle1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveAngle", 1));
        }

        private void txtWaveAngle2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveAngle", 2));
        }

        private void txtConcreteDensity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtConcreteDensity", 0));
        }

        private void txtConcreteThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtConcreteThickness", 0));
        }

        private void txtContentDensity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtContentDensity", 0));
        }

        /// <summary>
        /// As with the wave angle, the unnumbered current angle box uses its own
        /// "txtCurrentAngleMain" key rather than "txtCurrentAngle" with an index.
        /// </summary>
        private void txtCurrentAngle_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentAngleMain", 0));
        }

        private void txtCurrentAngle0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentAngle", 0));
        }

        private void txtCurrentAngle1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentAngle", 1));
        }

        private void txtCurrentAngle2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentAngle", 2));
        }

        private void txtCurrentVelocity0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentVelocity", 0));
        }

        private void txtCurrentVelocity1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentVelocity", 1));
        }

        private void txtCurrentVelocity2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurrentVelocity", 2));
        }

        private void txtCurVelRefHeight_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCurVelRefHeight", 0));
        }

        private void txtDragCoeff_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDragCoeff", 0));
        }

        private void txtInertiaCoeff_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtInertiaCoeff", 0));
        }

        private void txtLateralCoeffFriction_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtLateralCoeffFriction", 0));
        }

        private void txtBottomRoughness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtBottomRoughness", 0));
        }

        /// <summary>
        /// This handler requests the "txtLateralCoeffFriction" key, so txtSand shows the same help
        /// text as txtLateralCoeffFriction_GotFocus.
        /// </summary>
        private void txtSand_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtLateralCoeffFriction", 0));
        }

        private void txtLiftCoeff_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtLiftCoeff", 0));
        }

        /// <summary>
        /// The three target utilisation boxes share one key and differ only by the index 0, 1 or 2.
        /// </summary>
        private void txtTargetUtilisation0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTargetUtilisation", 0));
        }

        private void txtTargetUtilisation1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTargetUtilisation", 1));
        }

        private void txtTargetUtilisation2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTargetUtilisation", 2));
        }

        private void txtWavePeakPeriod0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWavePeakPeriod", 0));
        }

        private void txtWavePeakPeriod1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWavePeakPeriod", 1));
        }

        private void txtWavePeakPeriod2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWavePeakPeriod", 2));
        }

        private void txtWaveSignHeight0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveSignHeight", 0));
        }

        private void txtWaveSignHeight1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveSignHeight", 1));
        }

        private void txtWaveSignHeight2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtWaveSignHeight", 2));
        }

        #endregion


        /// <summary>
        /// Builds the guide path from the running assembly's location. If any step yields no
        /// directory, it returns without opening anything and without telling the user.
        /// </summary>
        private void cmdRPF109_Click(object sender, RoutedEventArgs e)
        {
            var assemblyFile = Assembly.GetExecutingAssembly().Location;
            // GetDirectoryName returns null for a root path, which the next line turns into a
            // silent return.
            var exePath = Path.GetDirectoryName(assemblyFile);
            if (exePath == null)
                return;
            var dirInfo = new DirectoryInfo(exePath);
            // The parent is null when the assembly folder is itself a root such as C:\. In that
            // case there is no base folder to append the doc path to.
            if (dirInfo.Parent == null)
                return;
            
            var baseFolder = dirInfo.Parent.FullName;
            // The user guide is expected at doc\melvenix-rp-f109.pdf under the parent of the assembly
            // folder. For example, C:\PET\bin\PET.exe resolves to C:\PET\doc\melvenix-rp-f109.pdf.
            // Process.Start opens the file in the viewer associated with .pdf and throws if the
            // file or the association is missing.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(baseFolder + @"\doc\melvenix-rp-f109.pdf") { UseShellExecute = true });
        }
    }
}
