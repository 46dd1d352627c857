/*
 * Code-behind for a WPF user control whose layout mirrors the J-lay form but offers three content
 * choices and a barge picker. The constructor loads the XAML, then fills the combo boxes; two of
 * the content entries take their text from the active profile. As each input gains focus, its help
 * text is looked up by form name plus control name and shown on a green background in txtInfo;
 * leaving any input blanks the box and turns it white. The report button opens its own viewer
 * window.
 */
namespace PET.EngineeringViewModels.Views
{
   using System.Windows.Controls;
   using PET.EngineeringModels.Common;
   using PET.Model;
   using PET.Model.DataStructure;
   using System.Windows;
   using System.Windows.Media;

   /// <summary>
   /// Interaction logic for frm_ReelPacking.xaml
   /// </summary>
   public partial class ReelPacking : UserControl
   {
      /// <summary>
      /// Forms the first part of every help-text key; changing it breaks all lookups for this form.
      /// </summary>
      private const string FormName = "frm_ReelPacking";

      /// <summary>
      /// Initializes a new instance of the <see cref="ReelPacking"/> class.
      /// </summary>
      public ReelPacking()
      {
         this.InitializeComponent();
         // Runs after InitializeComponent because the combo box fields are null until the XAML has
         // loaded.
         this.InitializeComboBoxs();
      }

      /// <summary>
      /// Initializes the <see cref="ComboBox"/> controls.
      /// </summary>
      private void InitializeComboBoxs()
      {
         // cboSection gets no items here, so index 0 selects the first item it already has.
         this.cboSection.SelectedIndex = 0;

         this.cboIDOD.Items.Clear();
         this.cboIDOD.Items.Add("ID");
         this.cboIDOD.Items.Add("OD");
         // Selects "OD", the second entry added.
         this.cboIDOD.SelectedIndex = 1; // OD

         this.cboContent.Items.Clear();
         this.cboContent.Items.Add("0.0 (Empty)");
         // Each content entry is a profile string plus a label; entry order fixes indices as 0
         // empty, 1 design, 2 system test.
         this.cboContent.Items.Add(ProfileDataOperations.GetStringValue("DesignMassDens", Data.ProfileIndex) + " (Design)");
         // Reads a different profile key than the line above but with the same profile index, so
         // both entries follow the same active profile.
         this.cboContent.Items.Add(ProfileDataOperations.GetStringValue("TestMassDens", Data.ProfileIndex) + " (System test)");

         // Initialize barge names in combobox. The first is the default value.
         this.cboBarge.Items.Clear();
         // Index 0 is a prompt rather than a barge and "Unknown" sits at index 1, so a selection
         // of 0 means no barge has been chosen.
         this.cboBarge.Items.Add("Select barge");
         this.cboBarge.Items.Add("Unknown");
         this.cboBarge.Items.Add("Skagerrak (Carousel)");
         this.cboBarge.Items.Add("New Maxita (Carousel)");
         this.cboBarge.Items.Add("Seaway Falcon (Carousel)");
         this.cboBarge.Items.Add("Skandi Navica (Reel)");
         this.cboBarge.Items.Add("Toisa Perseus (2 carousels)");
         this.cboBarge.Items.Add("Deep Blue (2 reels)");
         this.cboBarge.Items.Add("Apache (Reel)");
         // Starts on the prompt entry, so the user must pick a barge explicitly.
         this.cboBarge.SelectedIndex = 0;
      }

      private void _cmdReport_0_Click(object sender, RoutedEventArgs e)
      {
         // Non-modal; repeated clicks each open another viewer window.
         new PET.OtherForms.ReportViewer("ReelPackingReport").Show();
      }

      private void SetDefaultTxtInfoStyle()
      {
         this.txtInfo.Text = "";
         this.txtInfo.Background = new SolidColorBrush(Colors.White);
      }

      private void SetTxtInfoHelpText(string text)
      {
         // The green background signals help text, in contrast to the white idle state set by
         // SetDefaultTxtInfoStyle.
         this.txtInfo.Text = text;
         this.txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
      }

      private void control_LostFocus(object sender, RoutedEventArgs e)
      {
         // Does not use sender, so it can be attached to any input that should clear the help on
         // leaving.
         this.SetDefaultTxtInfoStyle();
      }

      private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
      {
         // Key "txtKpEnd" matches the control name, as in every GotFocus handler here.
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtKpEnd"));
      }

      private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtKpStart"));
      }

      private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtSteelDiameter"));
      }

      private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtSteelThickness"));
      }

      private void cboSection_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "cboSection"));
      }

      private void txtContentDensity_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtContentDensity"));
      }

      private void txtHubSize_GotFocus(object sender, RoutedEventArgs e)
      {
         // Same lookup pattern; the key string must match the entry stored for this form.
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtHubSize"));
      }

      private void txtLoadCapacity_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtLoadCapacity"));
      }

      private void txtOODiameter_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtOODiameter"));
      }

      private void txtPipeDryWeight_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtPipeDryWeight"));
      }

      private void txtReelDiameter_GotFocus(object sender, RoutedEventArgs e)
      {
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtReelDiameter"));
      }

      private void txtReelWidth_GotFocus(object sender, RoutedEventArgs e)
      {
         // As with the handlers above, a wrong key string gives the help text stored for that key
         // instead of this control's.
         this.SetTxtInfoHelpText(CommonFunctions.GetHelpText(ReelPacking.FormName, "txtReelWidth"));
      }
   }
}
