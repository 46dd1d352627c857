/*
 * Code-behind for a user control: it fills the combo boxes with fixed choices, opens a report
 * window, opens a PDF document through the shell, and shows field-specific help while the user
 * edits. Each GotFocus handler looks up help text by this form's key plus the focused control's
 * Name and writes it into txtInfo with a green background. The LostFocus handler resets txtInfo to
 * empty and white, so txtInfo is the one piece of state every handler shares. The constructor must
 * create the XAML controls before the combo boxes are filled.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PET.EngineeringViewModels.ViewModels;
using PET.EngineeringModels.Common;
using PET.OtherForms;
using System.Windows;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for CathodicProtection.xaml
    /// </summary>
    public partial class CathodicProtection : UserControl
    {
        /// <summary>
        /// FormName is the key passed, together with each control's Name, to
        /// CommonFunctions.GetHelpText. Renaming it or any control changes which help entry is
        /// found.
        /// </summary>
        private const string FormName = "frm_CathodicProtection";

        #region Загрузка и инициализация

        /// <summary>
        /// Форма для расчетов по Cathodic_Protection
        /// </summary>
        public CathodicProtection()
        {
            // InitializeComponent has to run first because it creates the named controls from the
            // XAML, and InitializeComboBoxs uses them directly.
            InitializeComponent();
            InitializeComboBoxs();
        }

        /// <summary>
        /// Инициализация всех комбо-боксов
        /// </summary>
        private void InitializeComboBoxs()
        {
            // cboSection takes its items from the view model's section list, so index 0 selects the first section.
            cboSection.SelectedIndex = 0;

            // Each list is cleared before it is filled, so calling this again still leaves exactly
            // two items rather than duplicates.
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            // Index 1 is the second item, so the default here is OD.
            cboIDOD.SelectedIndex = 1;

            cboAnodeMaterial.Items.Clear();
            cboAnodeMaterial.Items.Add("Aluminium");
            cboAnodeMaterial.Items.Add("Zinc");
            // Index 1 makes Zinc the default anode material, and cboAnodeMaterial_GotFocus passes
            // this text on for help lookup.
            cboAnodeMaterial.SelectedIndex = 1;

            cboBuried.Items.Clear();
            cboBuried.Items.Add("Yes");
            cboBuried.Items.Add("No");
            // Index 1 makes the default answer No.
            cboBuried.SelectedIndex = 1;
        }

        #endregion

        #region Кнопки

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the viewer without blocking and returns at once, so each click opens a
            // separate window.
            var rep = new ReportViewer("CathodicProtectionReport");
            rep.Show();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The PDF is looked up in the "doc" folder beside the assembly's folder. For example,
            // an assembly in C:\App\bin gives C:\App\doc\melvenix-rp-f103.pdf.
            var executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
            var directorymodel = System.IO.Path.GetDirectoryName(executingAssemblyPath);
            // GetDirectoryName returns null when the location has no directory part, and then
            // nothing is opened.
            if (directorymodel == null) return;
            var dd = new DirectoryInfo(directorymodel);
            // A directory at a drive root has no parent, so the doc folder cannot be located and
            // the click does nothing.
            if (dd.Parent == null) return;
            var docdir = dd.Parent.FullName;
            // UseShellExecute set to true lets the operating system open the PDF with whatever
            // application handles .pdf files. Without it, Process.Start would try to run the PDF
            // itself as a program.
            Process.Start(new ProcessStartInfo(docdir + @"\doc\melvenix-rp-f103.pdf") { UseShellExecute = true });
        }
        #endregion

        #region HelpText

        /// <summary>
        /// Restores the idle look of the help panel. It undoes SetTxtInfoHelpText.
        /// </summary>
        private void SetDefaultTxtInfoStyle()
        {
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// The green background shows that txtInfo currently holds help for the focused control
        /// rather than being idle.
        /// </summary>
        private void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(Colors.LightGreen);
        }

        /// <summary>
        /// Any control whose LostFocus event is wired to this handler clears the help panel when
        /// focus leaves it.
        /// </summary>
        private void control_LostFocus(object sender, RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtKpEnd_GotFocus(object sender, RoutedEventArgs e)
        {
            // Like the handlers below, this uses the control's own Name as the lookup key, so the
            // help entry follows the x:Name set in the XAML.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtKpEnd.Name));
        }

        private void txtKpStart_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtKpStart.Name));
        }

        private void txtSteelDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtSteelDiameter.Name));
        }

        private void txtSteelThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtSteelThickness.Name));
        }

        private void cboSection_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, cboSection.Name));
        }

        private void cboAnodeMaterial_GotFocus(object sender, RoutedEventArgs e)
        {
            // This is the only handler that passes extra arguments: 0d and the material currently
            // shown, for example "Zinc" by default, so the lookup also receives the selected
            // material.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, cboAnodeMaterial.Name, 0d, cboAnodeMaterial.Text));
        }

        private void txtAnodeLength_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAnodeLength.Name));
        }

        private void txtElectroChemicalCapacity_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtElectroChemicalCapacity.Name));
        }

        private void txtAnodeThickness_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAnodeThickness.Name));
        }

        private void txtAnodeInnerDiameter_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAnodeInnerDiameter.Name));
        }

        private void txtAnodeAirgap_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAnodeAirgap.Name));
        }

        private void txtAverageBreakDown_LP_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAverageBreakDown_LP.Name));
        }

        private void txtFinalBreakDown_LP_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtFinalBreakDown_LP.Name));
        }

        private void txtAverageBreakDown_FJ_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtAverageBreakDown_FJ.Name));
        }

        private void txtFinalBreakDown_FJ_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtFinalBreakDown_FJ.Name));
        }

        private void txtBraceletMass_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtBraceletMass.Name));
        }

        private void txtCoatingBreakDown_LP_a_GotFocus(object sender, RoutedEventArgs e)
        {
            // The a and b coating fields have separate names, so each gets its own help entry.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtCoatingBreakDown_LP_a.Name));
        }

        private void txtCoatingBreakDown_LP_b_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtCoatingBreakDown_LP_b.Name));
        }

        private void txtCoatingBreakDown_FJ_a_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtCoatingBreakDown_FJ_a.Name));
        }

        private void txtCoatingBreakDown_FJ_b_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtCoatingBreakDown_FJ_b.Name));
        }

        private void txtFractionOfLength_LP_GotFocus(object sender, RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtFractionOfLength_LP.Name));
        }

        private void txtFractionOfLength_FJ_GotFocus(object sender, RoutedEventArgs e)
        {
            // This is the last focus handler. A new input field needs its own GotFocus handler
            // here and a matching help entry under FormName.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, txtFractionOfLength_FJ.Name));
        }
        #endregion
    }
}
