/*
 * Sets up the expansion input form and shows context help while the user works in it. On
 * construction, the combo boxes get their default selections. Each GotFocus handler looks up help
 * text by this form's name, a control key and an index, then shows it in txtInfo on a light green
 * background. The shared LostFocus handler clears txtInfo and sets it back to white, so help text
 * stays only while a field has focus. The report button opens a separate report viewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PET.EngineeringModels.Common;
using PET.OtherForms;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for Expansion.xaml
    /// </summary>
    public partial class Expansion : UserControl
    {
        /// <summary>
        /// Form key passed to every help-text lookup, together with a control name and an index.
        /// </summary>
        private const string FormName = "frm_Expansion";

        public Expansion()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the named combo boxes exist only once
            // the XAML has loaded.
            InitializeComboBoxs();
        }

        private void InitializeComboBoxs()
        {
            cboSection.SelectedIndex = 0;

            // Clearing first means the two entries are not duplicated if this runs again.
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            // Index 1 makes "OD" the default, not "ID".
            cboIDOD.SelectedIndex = 1;

            cboResistanceType.Items.Clear();
            cboResistanceType.Items.Add("Axial resistance [N/m]");
            cboResistanceType.Items.Add("Axial coefficient of friction [-]");
            // Index 0 makes "Axial resistance [N/m]" the default resistance type.
            cboResistanceType.SelectedIndex = 0;
        }

        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates and shows a new, separate viewer window for the "ExpansionReport"
            // report.
            var rv = new ReportViewer("ExpansionReport");
            rv.Show();
        }

        private void SetDefaultTxtInfoStyle()
        {
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        private void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            // A single handler shared by every control resets txtInfo whenever focus leaves a
            // field.
            SetDefaultTxtInfoStyle();
        }

        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtKpEnd.Name, 0, null));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtKpStart.Name, 0, null));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtSteelDiameter.Name, 0, null));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtSteelThickness.Name, 0, null));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, cboSection.Name, 0, null));
        }

        private void txtEmod_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtEmod.Name, 0, null));
        }

        private void txtAxialCoeffFriction_GotFocus(object sender, RoutedEventArgs e)
        {
            // The only lookup that passes extra context: the resistance type currently shown in
            // cboResistanceType.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAxialCoeffFriction.Name, 0, cboResistanceType.Text));
        }

        private void txtLayTension_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtLayTension.Name, 0, null));
        }

        private void txtTemperature0_GotFocus(object sender, RoutedEventArgs e)
        {
            // Both temperature boxes use the shared key "txtTemperature". The index, 0 here and 1
            // in the next handler, tells their help apart.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTemperature", 0, null));
        }

        private void txtTemperature1_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTemperature", 1, null));
        }

        private void txtTExp_GotFocus(object sender, RoutedEventArgs e)
        {
            // Uses a fixed string for the key rather than the control's Name property, and passes
            // index 1.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, nameof(txtTExp), 1, null));
        }
    }
}
