/*
 * Code-behind for a free span assessment control: the constructor fills the combo boxes with fixed
 * options and defaults, two buttons open a report viewer and a memo of additional results, and
 * focus handlers show help text in txtInfo. Help text is looked up by the form name plus the
 * control's name, and control_LostFocus clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using PET.OtherForms;
using PET.Properties;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for FreeSpan.xaml
    /// </summary>
    public partial class FreeSpan : UserControl
    {
        #region Fields

        /// <summary>
        /// Key passed to GetHelpText with each control name, so help entries are read under this
        /// form identifier.
        /// </summary>
        const string FormName = "frm_FreeSpan";
        #endregion 

        #region Constructors
        public FreeSpan()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the combo boxes this method fills.
            InitializeComboBoxs();
        }
    #endregion 

        private void InitializeComboBoxs()
        {
            // cboSection is not filled here, so index 0 picks whatever first item the XAML gives
            // it.
            cboSection.SelectedIndex = 0;

            // Clearing first keeps the list from doubling if this runs again.
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            // Index 1 makes "OD" the default.
            cboIDOD.SelectedIndex = 1;

            cmbBoundaryConditions.Items.Clear();
            cmbBoundaryConditions.Items.Add("pinned-pinned");
            cmbBoundaryConditions.Items.Add("fixed-fixed");
            cmbBoundaryConditions.Items.Add("RP-F105 Single Span");
            cmbBoundaryConditions.SelectedIndex = 0;

            cboRPVersion.Items.Clear();
            cboRPVersion.Items.Add("MELVENIX-RP-F105:March 2002");
            cboRPVersion.Items.Add("MELVENIX-RP-F105:February 2006");
            // Index 1 makes the later edition the default.
            cboRPVersion.SelectedIndex = 1;
        }

        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
            var viewer = new ReportViewer("FreeSpanReport");
            viewer.Show();
        }
        private void cmdAdditionalResults_Click(object sender, RoutedEventArgs e)
        {
            // Shows the current value of the static FreeSpanAddResults, so the memo is only as
            // recent as the last write to it.
            var memo = new MemoText("Free Span Assessment - Additional Results", EngineeringModels.Models.FreeSpanInputData.FreeSpanAddResults);
            memo.Show();
        }

        #region Display HelpText
        private void SetDefaultTxtInfoStyle()
        {
            // An empty white box means no control with help text has focus.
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
            SetDefaultTxtInfoStyle();
        }

        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtKpEnd"));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtKpStart"));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSteelDiameter"));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSteelThickness"));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "cboSection"));
        }
        #endregion
    }
}
