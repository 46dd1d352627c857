/*
 * Code-behind for a WPF view that shows context help while one of three SMYS text boxes has focus.
 * Each box's GotFocus handler writes the help text into the shared TxtInfo box and tints it light
 * green. Each LostFocus handler clears TxtInfo and turns it white again.
 */
using System.Windows;
using System.Windows.Media;
using PET.EngineeringModels.Common;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for BuckleArrestors.xaml
    /// </summary>
    public partial class BuckleArrestors
    {
        public BuckleArrestors()
        {
            // Builds the XAML-defined elements, including TxtInfo, which the focus handlers below
            // write to.
            InitializeComponent();
        }

        #region TextBox info help

        private void SetDefaultTxtInfoStyle()
        {
            TxtInfo.Text = "";
            TxtInfo.Background = new SolidColorBrush(Colors.White);
        }

        private void SetTxtInfoHelpText(string text)
        {
            TxtInfo.Text = text;
            TxtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        private void TxtSmys1_GotFocus(object sender, RoutedEventArgs e)
        {
            // All three SMYS boxes request the same "txtSMYS" help key, so they show identical
            // text.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText("", "txtSMYS", 0, null));
        }

        private void TxtSmys2_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText("", "txtSMYS", 0, null));
        }

        private void TxtSmys3_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText("", "txtSMYS", 0, null));
        }

        private void TxtSmys1_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaves TxtInfo blank and white until another box with help takes focus.
            SetDefaultTxtInfoStyle();
        }

        private void TxtSmys2_LostFocus(object sender, RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void TxtSmys3_LostFocus(object sender, RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }
        

        #endregion


    }
}
