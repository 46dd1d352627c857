/*
 * Code-behind for a WPF user control. The constructor builds the XAML-defined controls, then fills
 * the combo boxes with fixed choices plus one value read from the active profile. While an input
 * has focus, a shared info box shows its help text on a green background; when focus leaves, the
 * box is blanked and turned white. The report button opens a separate viewer window.
 */
namespace PET.EngineeringViewModels.Views
{
   using System.Windows.Controls;
   using PET.EngineeringModels.Common;
   using PET.Model.DataStructure;
   using System.Windows;
   using System.Windows.Media;

   /// <summary>
   /// Interaction logic for JLay.xaml
   /// </summary>
   public partial class JLay : UserControl
   {
      /// <summary>
      /// First half of every help-text lookup key; the second half is the control's name string.
      /// </summary>
      private const string FormName = "frm_JLay";

      /// <summary>
      /// Initializes a new instance of the <see cref="JLay"/> class.
      /// </summary>
      public JLay()
      {
         this.InitializeComponent();
         // Must follow InitializeComponent, because the combo box fields are only assigned once
         // the XAML tree is loaded.
         this.InitializeComboBoxs();
      }

      /// <summary>
      /// Initializes the <see cref="ComboBox"/> controls.
      /// </summary>
      private void InitializeComboBoxs()
      {
         // No items are added to cboSection here, so this selects whichever first item it already
         // holds.
         this.cboSection.SelectedIndex = 0;

         // Clearing first keeps a repeated call from duplicating the entries.
         this.cboIDOD.Items.Clear();
         this.cboIDOD.Items.Add("ID");
         this.cboIDOD.Items.Add("OD");
         // Index 1 is the second item added above.
         this.cboIDOD.SelectedIndex = 1; // OD

         this.cboContent.Items.Clear();
         this.cboContent.Items.Add("0.0 (Empty)");
         // The label is the profile's stored string for the current Data.ProfileIndex plus a
         // suffix; a stored "1025" gives "1025 (System test)".
         this.cboContent.Items.Add(ProfileDataOperations.GetStringValue("TestMassDens", Data.ProfileIndex) + " (System test)");
      }

      private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
      {
         // Show is non-modal and returns at once, so each click opens another viewer.
         new PET.OtherForms.ReportViewer("JLayReport").Show();
      }
      
      private void SetDefaultTxtInfoStyle()
      {
         this.txtInfo.Text = "";
         this.txtInfo.Background = new SolidColorBrush(Colors.White);
      }

      /// <summary>
      /// Paired with SetDefaultTxtInfoStyle: the green background marks that txtInfo holds focus
      /// help.
      /// </summary>
      private void SetTxtInfoHelpText(string text)
      {
         this.txtInfo.Text = text;
         this.txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
      }

      /// <summary>
      /// Ignores sender, so one handler can serve every control that should blank the box on
      /// leaving.
      /// </summary>
      private void control_LostFocus(object sender, RoutedEventArgs e)
      {
         this.SetDefaultTxtInfoStyle();
      }

      private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
      {
         // Each GotFocus handler passes its control's name as the key; a new handler should keep
         // that name and key identical.
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtKpEnd"));
      }

      private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtKpStart"));
      }

      private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtSteelDiameter"));
      }

      private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtSteelThickness"));
      }

      private void cboSection_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "cboSection"));
      }

      private void txtContentDensity_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtContentDensity"));
      }

      private void txtDepth_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtDepth"));
      }

      private void txtLateralCoeffFriction_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtLateralCoeffFriction"));
      }

      private void txtLayAngle_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(JLay.FormName, "txtLayAngle"));
      }
   }
}
