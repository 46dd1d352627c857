/*
 * Sets up a pipe reeling input panel: fixed choice lists for ID/OD, material grade and barge, a
 * button that opens a report window, and focus handlers that drive a shared info box. When the
 * SMYS or SMTS box loses focus, the typed number is checked against a fixed value table and the
 * material grade combo box moves to the matching position, or to the final "-" entry when nothing
 * matches or the text is not a number. Gaining focus loads help text for that control into txtInfo
 * on a light green background. Losing focus resets txtInfo to empty and white through
 * SetDefaultTxtInfoStyle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using PET.EngineeringModels.Common;
using PET.Model.Common;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for ReelPipeStraining.xaml
    /// </summary>
    public partial class ReelPipeStraining : UserControl
    {
        #region Local variables and objects
        /// <summary>
        /// Form key sent to CommonFunctions.GetHelpText with each control name, so help lookups for
        /// this panel are grouped under it.
        /// </summary>
        private const string FormName = "frm_ReelPipeStraining";

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because it creates the named controls that
        /// InitializeComboBoxs fills; in the reverse order those fields would still be null.
        /// </summary>
        public ReelPipeStraining()
        {
            InitializeComponent();
            InitializeComboBoxs();
        }

        /// <summary>
        /// The handlers below pick material grades by index, so reordering or inserting entries in
        /// cboMaterialGrade changes which grade each strength value selects. The "-" entry must
        /// stay last because it is found through Items.Count - 1.
        /// </summary>
        private void InitializeComboBoxs()
        {
            // Selects the first entry of cboSection. The code adds no items to this list and
            // relies on entries it already has.
            cboSection.SelectedIndex = 0;

            // Clearing before adding keeps any earlier items from being listed twice.
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            // Index 1 makes OD the default.
            cboIDOD.SelectedIndex = 1;

            cboMaterialGrade.Items.Clear();
            cboMaterialGrade.Items.Add("MELVENIX245");
            cboMaterialGrade.Items.Add("MELVENIX290");
            cboMaterialGrade.Items.Add("MELVENIX360");
            cboMaterialGrade.Items.Add("MELVENIX415");
            cboMaterialGrade.Items.Add("MELVENIX450");
            cboMaterialGrade.Items.Add("MELVENIX485");
            cboMaterialGrade.Items.Add("MELVENIX555");
            cboMaterialGrade.Items.Add("X42");
            cboMaterialGrade.Items.Add("X46");
            cboMaterialGrade.Items.Add("X52");
            cboMaterialGrade.Items.Add("X56");
            cboMaterialGrade.Items.Add("X60");
            cboMaterialGrade.Items.Add("X65");
            cboMaterialGrade.Items.Add("X70");
            cboMaterialGrade.Items.Add("X80");
            cboMaterialGrade.Items.Add("22Cr");
            cboMaterialGrade.Items.Add("25Cr");
            cboMaterialGrade.Items.Add("-");
            // Index 11 is X60, the same entry that SMYS 413.7 or SMTS 517.1 selects.
            cboMaterialGrade.SelectedIndex = 11;

            cboBarge.Items.Clear();
            cboBarge.Items.Add("Select barge");
            cboBarge.Items.Add("Unknown");
            cboBarge.Items.Add("Skagerrak (Carousel)");
            cboBarge.Items.Add("New Maxita (Carousel)");
            cboBarge.Items.Add("Seaway Falcon (Carousel)");
            cboBarge.Items.Add("Skandi Navica (Reel)");
            cboBarge.Items.Add("Toisa Perseus (2 carousels)");
            cboBarge.Items.Add("Deep Blue (2 reels)");
            cboBarge.Items.Add("Apache (Reel)");
            // Index 0 is the "Select barge" prompt, not an actual barge.
            cboBarge.SelectedIndex = 0;
        }
        #endregion

        #region Basic events
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Opens a modeless report window for the named report. Show returns at once, so each
            // click opens another window.
            PET.OtherForms.ReportViewer f1 = new PET.OtherForms.ReportViewer("ReelStrainingReport");
            f1.Show();
        }
        #endregion

        #region Specific events

        private void txtSMYS_LostFocus(object sender, RoutedEventArgs e)
        {
            double smys;
            // Text that does not parse, including an empty box, selects the last entry "-" and
            // clears the help box before leaving.
            if (!double.TryParse(txtSMYS.Text, out smys))
            {
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count - 1;
                SetDefaultTxtInfoStyle();
                return;
            }

            if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 245) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 0;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 290) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 1;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 360) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 2;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 415) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 3;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 450) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 4;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 485) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 5;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 555) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 6;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 289.6) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 7;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 317.2) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 8;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 358.5) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 9;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 386.1) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 10;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 413.7) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 11;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 448.2) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 12;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 482.7) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 13;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMYS.Text) - 551.6) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 14;
            }
            else
            {
                // A number with no entry in the table, such as 300, selects "-".
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count - 1;
            }
            // Runs on every path, so the help text shown while this box had focus is cleared.
            SetDefaultTxtInfoStyle();
        }

        /// <summary>
        /// Same scheme as txtSMYS_LostFocus, using SMTS values. SMTS 415 selects MELVENIX290 (index 1),
        /// not MELVENIX415. The SMTS values are a separate table and do not reuse the SMYS list.
        /// </summary>
        private void txtSMTS_LostFocus(object sender, RoutedEventArgs e)
        {
            double smts;
            if (!double.TryParse(txtSMTS.Text, out smts))
            {
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count - 1;
                SetDefaultTxtInfoStyle();
                return;
            }

            // The lookup is by position, so matching rows of the two tables select the same grade.
            // For example, SMYS 358.5 and SMTS 455.1 both select index 9 (X52). Order and
            // tolerance behave as in the SMYS handler.
            if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 370) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 0;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 415) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 1;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 460) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 2;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 520) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 3;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 535) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 4;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 570) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 5;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 625) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 6;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 413.7) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 7;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 434.4) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 8;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 455.1) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 9;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 489.5) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 10;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 517.1) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 11;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 530.9) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 12;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 565.4) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 13;
            }
            else if (Math.Abs(Convert.ToDouble(txtSMTS.Text) - 620.6) < CommonData.Tolerance)
            {
                cboMaterialGrade.SelectedIndex = 14;
            }
            else
            {
                // As with SMYS, an unmatched number selects "-", and 22Cr or 25Cr is never chosen
                // from a typed value.
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count - 1;
            }
            // Clears the help text that txtSMTS_GotFocus put up.
            SetDefaultTxtInfoStyle();
        }
        #endregion

        #region Functions

        /// <summary>
        /// Neutral state of the info box. A new white brush is created on each call.
        /// </summary>
        private void SetDefaultTxtInfoStyle()
        {
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// The light green background marks that the box is showing help for the focused control
        /// rather than being idle.
        /// </summary>
        private void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }
        #endregion

        #region Common control events

        /// <summary>
        /// Shared reset for controls whose focus loss needs no other work. It clears help text set
        /// by the GotFocus handlers below.
        /// </summary>
        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            // Each GotFocus handler passes the form key, the control's own name, 0.0 and a last
            // argument. The name must match the control, or another control's help is shown.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpEnd", 0.0, null));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpStart", 0.0, null));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDiameter", 0.0, null));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelThickness", 0.0, null));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSection", 0.0, null));
        }

        private void txtAlignerDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtAlignerDiameter", 0.0, null));
        }

        private void txtMinDiameterBetween_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtMinDiameterBetween", 0.0, null));
        }

        private void txtReelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtReelDiameter", 0.0, null));
        }

        private void txtSMTS_GotFocus(object sender, RoutedEventArgs e)
        {
            // Runs when the box gains focus. txtSMTS_LostFocus clears this text again once the
            // grade lookup finishes.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSMTS", 0.0, null));
        }

        private void txtSMYS_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSMYS", 0.0, null));
        }

        private void txtTReq_GotFocus(object sender, RoutedEventArgs e)
        {
            // This is the only handler that passes a non-null last argument, the control's class
            // name; the other handlers pass null.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTReq", 0.0, "ReelPipeStraining"));
        }
        #endregion
    }
}
