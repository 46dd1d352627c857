/*
 * Code-behind for a WPF input form: it fills the combo boxes once the markup has loaded, opens a
 * report window on request, and shows context help in the shared txtInfo box. Each GotFocus
 * handler asks CommonFunctions.GetHelpText for a string, keyed by FormName, a control key and an
 * index. It then passes the string to SetTxtInfoHelpText, which shows it on a light green
 * background. control_LostFocus empties the box and turns it white again, so help is visible only
 * while a field has focus. Paired controls ending in 0 and 1 share one key and differ only by that
 * index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for UpheavalBuckling.xaml
    /// </summary>
    public partial class UpheavalBuckling : UserControl
    {
        /// <summary>
        /// First argument of every help lookup below; renaming it changes which help entries all
        /// handlers find.
        /// </summary>
        const string FormName = "frm_UpheavalBuckling";

        public UpheavalBuckling()
        {
            // Creates the named controls from the XAML; until this runs they are null, so
            // InitComboBoxes must come after it.
            InitializeComponent();
            InitComboBoxes();
        }

        private void InitComboBoxes()
        {
            // No items are added to cboSection here, so index 0 selects the first item the control
            // already holds from its markup.
            this.cboSection.SelectedIndex = 0;

            // Clearing before adding keeps items from accumulating if this list is filled again;
            // the selected index 1 is "OD".
            this.cboIDOD.Items.Clear();
            this.cboIDOD.Items.Add("ID");
            this.cboIDOD.Items.Add("OD");
            this.cboIDOD.SelectedIndex = 1;

            // The position of each soil name fixes its index, from 0 for "Rock" to 4 for "Clay",
            // and the default here is "Rock".
            this.CboSoil0.Items.Clear();
            this.CboSoil0.Items.Add("Rock");
            this.CboSoil0.Items.Add("Gravel");
            this.CboSoil0.Items.Add("Sand");
            this.CboSoil0.Items.Add("Silt");
            this.CboSoil0.Items.Add("Clay");
            this.CboSoil0.SelectedIndex = 0;

            // Same five names in the same order as CboSoil0, so the same index means the same soil
            // in both boxes.
            this.CboSoil1.Items.Clear();
            this.CboSoil1.Items.Add("Rock");
            this.CboSoil1.Items.Add("Gravel");
            this.CboSoil1.Items.Add("Sand");
            this.CboSoil1.Items.Add("Silt");
            this.CboSoil1.Items.Add("Clay");
            this.CboSoil1.SelectedIndex = 0;
        }


        /// <summary>
        /// Each click builds a new ReportViewer for the named report and shows it without blocking,
        /// so repeated clicks open further windows.
        /// </summary>
        private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
        {
             PET.OtherForms.ReportViewer reportViewer = new OtherForms.ReportViewer("UpheavalBucklingReport");
             reportViewer.Show();
             return;            
        }

      /// <summary>
      /// Resets the help box to its idle look; a new brush is created on every call.
      /// </summary>
      private void SetDefaultTxtInfoStyle()
      {
          this.txtInfo.Text = "";
          this.txtInfo.Background = new SolidColorBrush(Colors.White);
      }

      /// <summary>
      /// Used by all the GotFocus handlers; the light green background marks the box as showing
      /// help rather than being empty.
      /// </summary>
      private void SetTxtInfoHelpText(string text)
      {
          this.txtInfo.Text = text;
          this.txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
      }

      /// <summary>
      /// Undoes SetTxtInfoHelpText whenever a control using this handler loses focus, clearing the
      /// text before the next control's GotFocus fills it.
      /// </summary>
      private void control_LostFocus(object sender, RoutedEventArgs e)
      {
          this.SetDefaultTxtInfoStyle();
      }

      private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
      {
          // Index 0 with a null last argument is the pattern for single controls; only the control
          // key changes between handlers.
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtKpEnd", 0, null));
      }

      private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
       {
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtKpStart", 0, null));
       }

      private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
      {
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSteelDiameter", 0, null));
      }

      private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
      {
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSteelThickness", 0, null));
      }

      private void cboSection_GotFocus(object sender, RoutedEventArgs e)
      {
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "cboSection", 0, null));
      }

      private void txtCoverHeight0_GotFocus(object sender, RoutedEventArgs e)
      {
          // txtCoverHeight0 and txtCoverHeight1 both look up key "txtCoverHeight"; this one passes
          // index 0.
          SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtCoverHeight", 0, null));
      }

      private void txtCoverHeight1_GotFocus(object sender, RoutedEventArgs e)
      {
        // Same key as txtCoverHeight0 but index 1, so the second field can get its own help text.
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtCoverHeight", 1, null));
      }

      private void txtEmod_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtEmod", 0, null));
      }

      private void txtForceDown_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtForceDown", 0, null));
      }

      private void txtForceUp_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtForceUp", 0, null));
      }

      private void txtImpCriticalUpH_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtImpCriticalUpH", 0, null));
      }

      private void txtImperfection_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtImperfection", 0, null));
      }

      private void txtLayTension_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtLayTension", 0, null));
      }

      private void txtPipeSubmWeight_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtPipeSubmWeight", 0, null));
      }

      private void txtPressCriticalUpH_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtPressCriticalUpH", 0, null));
      }

      private void txtPressure_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtPressure", 0, null));
      }

      private void txtRequiredCoverUhB_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtRequiredCoverUhB", 0, null));
      }

      private void txtSafetyMarginUpH_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSafetyMarginUpH", 0, null));
      }

      private void txtSoilWeight0_GotFocus(object sender, RoutedEventArgs e)
      {
        // The soil weight pair follows the same pattern: key "txtSoilWeight" with index 0 here and
        // 1 in the next handler.
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSoilWeight", 0, null));
      }

      private void txtSoilWeight1_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtSoilWeight", 1, null));
      }

      private void txtTargetUtilisationUhB_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtTargetUtilisationUhB", 0, null));
      }

      private void txtTempCriticalUpH_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtTempCriticalUpH", 0, null));
      }

      private void txtTemperature_GotFocus(object sender, RoutedEventArgs e)
      {
        // Passes -1 as the index, the only handler here that uses neither 0 nor 1; what
        // GetHelpText returns for it depends on that method.
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtTemperature", -1, null));
      }

      private void txtTExp_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtTExp", 0, null));
      }

      private void txtUpliftCoeffB0_GotFocus(object sender, RoutedEventArgs e)
      {
        // The B and F uplift coefficient pairs each share one key and are told apart only by index
        // 0 or 1.
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtUpliftCoeffB", 0, null));
      }

      private void txtUpliftCoeffB1_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtUpliftCoeffB", 1, null));
      }

      private void txtUpliftCoeffF0_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtUpliftCoeffF", 0, null));
      }

      private void txtUpliftCoeffF1_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "txtUpliftCoeffF", 1, null));
      }

      private void cboSoil0_GotFocus(object sender, RoutedEventArgs e)
      {
        // Both soil combo boxes use key "cboSoil"; this one passes index 0 and cboSoil1_GotFocus
        // passes 1.
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "cboSoil", 0, null));
      }

      private void cboSoil1_GotFocus(object sender, RoutedEventArgs e)
      {
        SetTxtInfoHelpText(PET.EngineeringModels.Common.CommonFunctions.GetHelpText(FormName, "cboSoil", 1, null));
      }
   }
}
