/*
 * Code-behind for a WPF user control that fills its combo boxes after the XAML loads, enables or
 * disables three result boxes to match the chosen result type, opens a report window, and shows
 * context help in the shared txtInfo box. Each GotFocus handler looks up a help text with FormName
 * plus the control's own key, sometimes with an index and the current result-type text, and passes
 * it to SetTxtInfoHelpText. control_LostFocus undoes this through SetDefaultTxtInfoStyle, so
 * txtInfo holds help only while a control has focus. The constructor must build the XAML tree
 * before any combo box is touched.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PET.EngineeringModels.Common;

namespace PET.EngineeringViewModels.Views
{
    public partial class WeightAndVolume : UserControl
    {
        /// <summary>
        /// First key of every help lookup in this control; changing it changes which help texts are
        /// found for all fields.
        /// </summary>
        const string FormName = "frm_WeightAndVolume";


        /// <summary>
        /// Builds the control, then fills the combo boxes in that order.
        /// </summary>
        public WeightAndVolume()
        {

            // Creates the named controls declared in XAML; until it runs, fields such as cboIDOD
            // are null.
            InitializeComponent();

            // Must follow InitializeComponent, because it reads and fills controls that only exist
            // after the XAML is loaded.
            InitializeComboBoxs();

        }

        /// <summary>
        /// Clears each list before adding items, so the code-defined entries replace any items
        /// already present and a repeat call does not duplicate them; cboSection keeps its existing
        /// items and only gets its selection reset.
        /// </summary>
        private void InitializeComboBoxs()
        {
            //Section combobox
            cboSection.SelectedIndex = 0;

            //Diameter type
            cboIDOD.Items.Clear();
            // The order of Add fixes the indexes: OD is 0 and is selected as the default below, ID
            // is 1.
            cboIDOD.Items.Add("OD");
            cboIDOD.Items.Add("ID");
            cboIDOD.SelectedIndex = 0;

            //Results type combobox
            _cboResultType_0.Items.Clear();
            // Index order matters here: the SelectionChanged handler treats index 0, Volume, as
            // the case that disables three result boxes, and the selected text is also sent to the
            // help lookup for the result boxes.
            _cboResultType_0.Items.Add("Volume [m^3/m]");
            _cboResultType_0.Items.Add("Mass [kg/m]");
            _cboResultType_0.Items.Add("Dry weight [N/m]");
            // Starts on Volume; if the SelectionChanged handler is attached, this selection runs
            // it and disables the three boxes at startup.
            _cboResultType_0.SelectedIndex = 0;

            // Unit choices for the second result type list; N/m is index 0 and the default.
            _cboResultType_1.Items.Clear();
            _cboResultType_1.Items.Add("N/m");
            _cboResultType_1.Items.Add("kN/m");
            _cboResultType_1.Items.Add("kgf/m");
            // Selecting index 0 gives this list an initial value, so it never opens blank.
            _cboResultType_1.SelectedIndex = 0;

            //Volume or weight
            cboVolWgt.Items.Clear();
            // Unlike the other lists, no SelectedIndex is set after filling, so this box starts
            // with nothing selected.
            cboVolWgt.Items.Add("Volume");
            cboVolWgt.Items.Add("Weight");
        }

        /// <summary>
        /// Index 0 (Volume) disables _txtResult_11, _txtResult_23 and _txtResult_35; any other
        /// index, including -1 when nothing is selected, takes the else branch and enables all
        /// three.
        /// </summary>
        private void _cboResultType_0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(_cboResultType_0.SelectedIndex == 0)
            {
                _txtResult_11.IsEnabled = false;
                _txtResult_23.IsEnabled = false;
                _txtResult_35.IsEnabled = false;
            }
            else
            {
                _txtResult_11.IsEnabled = true;
                _txtResult_23.IsEnabled = true;
                _txtResult_35.IsEnabled = true;
            }
        }

        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new viewer for the report named WeightAndVolumeReport; Show
            // opens it without blocking, so the user can keep working here and open several at
            // once.
            PET.OtherForms.ReportViewer reportViewer = new PET.OtherForms.ReportViewer("WeightAndVolumeReport");
            reportViewer.Show();
        }

        /// <summary>
        /// Restores txtInfo to its idle look: empty text on white.
        /// </summary>
        private void SetDefaultTxtInfoStyle()
        {
            //Outputbox reset
            txtInfo.Text = "";
            // A new brush is created on every reset rather than reused.
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Shows help text on a light green background so it stands out from the idle white state
        /// set by SetDefaultTxtInfoStyle.
        /// </summary>
        private void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        /// <summary>
        /// Pattern for the single-field handlers below: the control's own name is the help key, so
        /// renaming a control without updating its key string breaks its help.
        /// </summary>
        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSection"));
        }

        /// <summary>
        /// Shared lost-focus handler that clears the help box, so help from one field does not stay
        /// visible after focus moves on.
        /// </summary>
        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtAddDryWeight_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtAddDryWeight"));
        }

        private void txtAddSubmWeight_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtAddSubmWeight"));
        }

        private void txtConcreteDensity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtConcreteDensity"));
        }

        private void txtConcreteThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtConcreteThickness"));
        }

        private void txtConcreteWaterAbsorption_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtConcreteWaterAbsorption"));
        }

        private void txtContentDensity0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtContentDensity0"));
        }

        private void txtContentDensity1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtContentDensity1"));
        }

        /// <summary>
        /// The result-box handlers pass their index and the current text of _cboResultType_0, so
        /// the same box can show different help per result type; for box 5 with Mass selected the
        /// lookup is (FormName, "txtResult", 5, "Mass [kg/m]").
        /// </summary>
        private void txtResult0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 0, _cboResultType_0.Text));
        }

        private void txtResult1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 1, _cboResultType_0.Text));
        }

        private void txtResult2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 2, _cboResultType_0.Text));
        }

        private void txtResult3_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 3, _cboResultType_0.Text));
        }

        private void txtResult4_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 4, _cboResultType_0.Text));
        }

        private void txtResult5_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 5, _cboResultType_0.Text));
        }

        private void txtResult6_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 6, _cboResultType_0.Text));
        }

        private void txtResult7_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 7, _cboResultType_0.Text));
        }

        private void txtResult8_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 8, _cboResultType_0.Text));
        }

        private void txtResult9_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 9, _cboResultType_0.Text));
        }

        private void txtResult10_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same lookup as the other result boxes; the help key does not depend on whether the
            // box is currently enabled.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 10, _cboResultType_0.Text));
        }

        private void txtResult11_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 11, _cboResultType_0.Text));
        }

        private void txtResult12_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 12, _cboResultType_0.Text));
        }

        private void txtResult13_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 13, _cboResultType_0.Text));
        }

        private void txtResult14_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 14, _cboResultType_0.Text));
        }

        private void txtResult15_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 15, _cboResultType_0.Text));
        }

        private void txtResult16_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 16, _cboResultType_0.Text));
        }

        private void txtResult17_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 17, _cboResultType_0.Text));
        }

        private void txtResult18_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 18, _cboResultType_0.Text));
        }

        private void txtResult19_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 19, _cboResultType_0.Text));
        }

        private void txtResult20_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 20, _cboResultType_0.Text));
        }

        private void txtResult21_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 21, _cboResultType_0.Text));
        }

        private void txtResult22_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 22, _cboResultType_0.Text));
        }

        private void txtResult23_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResult", 23, _cboResultType_0.Text));
        }

        /// <summary>
        /// The first total box calls the lookup with only the form name and key, while totals 1 to
        /// 6 also pass their index.
        /// </summary>
        private void txtResultTotal0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal"));
        }

        private void txtResultTotal1_GotFocus(object sender, RoutedEventArgs e)
        {
            // Index matches the box suffix, from 1 to 6; the result-type text is not passed for
            // totals, so their help does not change with _cboResultType_0.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 1));
        }

        private void txtResultTotal2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 2));
        }

        private void txtResultTotal3_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 3));
        }

        private void txtResultTotal4_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 4));
        }

        private void txtResultTotal5_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 5));
        }

        private void txtResultTotal6_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtResultTotal", 6));
        }

        /// <summary>
        /// The five external-coat thickness boxes share the key txtThickExtCoat and are told apart
        /// by index 0 to 4, matching each handler's suffix.
        /// </summary>
        private void txtThickExtCoat0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickExtCoat", 0));
        }

        private void txtThickExtCoat1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickExtCoat", 1));
        }

        private void txtThickExtCoat2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickExtCoat", 2));
        }

        private void txtThickExtCoat3_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickExtCoat", 3));
        }

        private void txtThickExtCoat4_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickExtCoat", 4));
        }

        /// <summary>
        /// Density boxes follow the same scheme as the thickness boxes above, with key
        /// txtDensExtCoat and index 0 to 4.
        /// </summary>
        private void txtDensExtCoat0_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensExtCoat", 0));
        }

        private void txtDensExtCoat1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensExtCoat", 1));
        }

        private void txtDensExtCoat2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensExtCoat", 2));
        }

        private void txtDensExtCoat3_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensExtCoat", 3));
        }

        private void txtDensExtCoat4_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensExtCoat", 4));
        }

        /// <summary>
        /// The internal-coat fields have one box each, so their lookups take no index.
        /// </summary>
        private void txtThickIntCoat_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickIntCoat"));
        }

        private void txtDensIntCoat_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDensIntCoat"));
        }

        /// <summary>
        /// The remaining handlers each use the single-key lookup with their own control name.
        /// </summary>
        private void txtExtMassDens_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtExtMassDens"));
        }

        private void txtCutBackLength_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtCutBackLength"));
        }

        private void txtFieldCoatDensity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtFieldCoatDensity"));
        }

        private void txtJointLength_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtJointLength"));
        }

        /// <summary>
        /// KP end and KP start have separate keys, so each can carry its own help text.
        /// </summary>
        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpEnd"));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpStart"));
        }

        /// <summary>
        /// The three steel fields below use separate keys in the same way, with no index and no
        /// dependence on the combo box choices.
        /// </summary>
        private void txtSteelDensity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDensity"));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDiameter"));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelThickness"));
        }
    }
}
