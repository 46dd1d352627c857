/*
 * WPF input panel for an S-lay calculation. It fills its combo boxes once on construction, opens a
 * report window when the report button is clicked, and uses the txtInfo box to show help. Each
 * focus handler looks up help text by this form's key and the control's name, then shows it on a
 * light-green background. The shared lost-focus handler clears the box and restores white, so help
 * stays visible only while a control has focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using PET.OtherForms;
using PET.EngineeringModels.Common;
using PET.Model.DataStructure;


namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for SLay.xaml
    /// </summary>
    public partial class SLay : UserControl
    {
        /// <summary>
        /// Form key passed to every help-text lookup, so each control name resolves to this form's
        /// entries.
        /// </summary>
        private const string FormName = "frm_SLay";

        public SLay()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the combo boxes it fills are created
            // there.
            InitializeComboBoxs();
        }


        private void InitializeComboBoxs()
        {
            // Only selects the first item; cboSection's items are not added in this method.
            this.cboSection.SelectedIndex = 0;
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            // Index 1 makes "OD" the default, since "ID" was added first at index 0.
            cboIDOD.SelectedIndex = 1;
            cboContent.Items.Clear();
            cboContent.Items.Add("0.0 (Empty)");
            // Second choice is the current profile's TestMassDens string followed by " (System
            // test)"; the "" argument goes to the lookup along with the key and profile index.
            cboContent.Items.Add(ProfileDataOperations.GetStringValue("TestMassDens", Data.ProfileIndex, "") + " (System test)");            
        }

        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates and shows a new window keyed "SLayReport". Show returns at once,
            // so several viewers can be open.
            PET.OtherForms.ReportViewer frm = new PET.OtherForms.ReportViewer("SLayReport");
            frm.Show();
        } 

        #region TextBox以及描述相关设定
        void SetDefaultTxtInfoStyle()
        {
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Pairs with SetDefaultTxtInfoStyle: the green background marks help text, and the white
        /// default marks an empty box.
        /// </summary>
        void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        /// <summary>
        /// Shared handler for any control wired to it; it resets the box no matter which control
        /// lost focus.
        /// </summary>
        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            this.SetDefaultTxtInfoStyle();
        }

        #endregion       

        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same pattern as the handlers below: the control's name is the lookup key, with fixed
            // arguments 0d and null.
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpEnd", 0d, null));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpStart", 0d, null));
        }
      
        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDiameter", 0d, null));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {

            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelThickness", 0d, null));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {

            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSection", 0d, null));
        }

        private void txtContentDensity_GotFocus(object sender, RoutedEventArgs e)
        {

            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtContentDensity", 0d, null));
        }

        private void txtDepth_GotFocus(object sender, RoutedEventArgs e)
        {

            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDepth", 0d, null));
        }
       
        private void txtInclination_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtInclination", 0d, null));
        }

        private void txtLateralCoeffFriction_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtLateralCoeffFriction", 0d, null));
        }

        private void txtLayAngle_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtLayAngle", 0d, null));
        }

        private void txtStingerRadius_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtStingerRadius", 0d, null));
        }

    }
}
