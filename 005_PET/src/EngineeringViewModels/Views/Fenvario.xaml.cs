/*
 * Code-behind for a WPF input panel that fills its combo boxes with fixed choices and then reacts
 * to user input. It keeps the material-grade combo in step with typed yield and tensile strengths,
 * and it updates a D/t label as the diameter and thickness change. Focus handlers share one help
 * box, txtInfo: it turns green with looked-up help text on GotFocus and is cleared to white on
 * LostFocus. Buttons open a PDF and a buckle-arrestor dialog, and the report combo raises
 * ExecuteMethod and then opens report windows. The grade index order set in InitializeComboBoxs
 * must match the two strength handlers.
 */
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Media;

using PET.EngineeringModels.Common;
using PET.EngineeringViewModels.ViewModels;
using PET.EngineeringViewModels.Views;
using PET.OtherForms;
using PET.Model.Common;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Interaction logic for Fenvario.xaml
    /// </summary>
    public partial class Fenvario : System.Windows.Controls.UserControl  
    {
        /// <summary>
        /// Key passed with a control name to CommonFunctions.GetHelpText. Every help lookup in this
        /// control uses it, so it must match whatever the help source stores for this form.
        /// </summary>
        private const string FormName = "frm_FENVARIO";
		

        public Fenvario()
        {
            // Set to en-US to make sure decimal is separated with dot instead of comma.
           Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            
            // InitializeComponent creates the named controls. InitializeComboBoxs must come after
            // it, because the combo fields are null until then.
            InitializeComponent();

            InitializeComboBoxs();

        }

         /// <summary>
        /// Intialize comboboxs to Items value and default value
        /// </summary>
        private void InitializeComboBoxs()
        {
            //Section
            cboSection.SelectedIndex = 0;

            // UpdatelblDtRatio compares cboIDOD.Text with the literal "ID", so this item text must
            // stay exactly "ID". Index 1 makes OD the starting choice.
            cboIDOD.Items.Clear();
            cboIDOD.Items.Add("ID");
            cboIDOD.Items.Add("OD");
            cboIDOD.SelectedIndex = 1;
            
            // Index 0 starts the tolerance unit as percent, with millimetres as the only other
            // choice.
            cboTolPercentmm.Items.Clear();
            cboTolPercentmm.Items.Add("[%]");
            cboTolPercentmm.Items.Add("[mm]");
            cboTolPercentmm.SelectedIndex = 0;
            
            // No/Yes pairs put "No" at index 0, so every such flag starts switched off.
            cboSupplU.Items.Clear();
            cboSupplU.Items.Add("No");
            cboSupplU.Items.Add("Yes");
            cboSupplU.SelectedIndex = 0;
            
            // This flag combo is shown only when code version index 0 is selected (see
            // cboCodeVersion_SelectionChanged).
            cboLuder.Items.Clear();
            cboLuder.Items.Add("No");
            cboLuder.Items.Add("Yes");
            cboLuder.SelectedIndex = 0;

            // The item order here is what txtSMYS_LostFocus and txtSMTS_LostFocus select by index:
            // 0 to 6 are the MELVENIX grades and 7 to 14 run from X42 to X80. Those handlers fall
            // back to the last item through Items.Count - 1, so "-" must stay last. Adding an item
            // before it would shift every mapped index.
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
            // Index 4 selects MELVENIX450 at startup.
            cboMaterialGrade.SelectedIndex = 4;
         
            // Index 0 is a prompt, not a report. cboReports_SelectionChanged maps indexes 1 to 5
            // to report windows and returns the selection to 0 after each choice.
            cboReports.Items.Clear();
            cboReports.Items.Add("Reports");
            cboReports.Items.Add("Pressure containment");
            cboReports.Items.Add("Collapse and Prop. Buckling");
            cboReports.Items.Add("Load comb. - Load Controlled");
            cboReports.Items.Add("Load comb. - Disp. Controlled");
            cboReports.Items.Add("All limit states");
            cboReports.SelectedIndex = 0;
            

            // The four safety-class combos share the order Low, Medium, High, AllFactors=1, and
            // each starts on Low.
            cboSCBurstOper.Items.Clear();
            cboSCBurstOper.Items.Add("Low");
            cboSCBurstOper.Items.Add("Medium");
            cboSCBurstOper.Items.Add("High");
            cboSCBurstOper.Items.Add("AllFactors=1");
            cboSCBurstOper.SelectedIndex = 0;

            // Code Version
            cboCodeVersion.Items.Clear();
            // cboCodeVersion_SelectionChanged branches on index 0, index 1 and everything else, so
            // this item order decides which inputs are shown.
            cboCodeVersion.Items.Add("DNVGL-ST-F101 2017");
            cboCodeVersion.Items.Add("MELVENIX-OS-F101 2007/2013");
            cboCodeVersion.Items.Add("MELVENIX-OS-F101 2000");
 
            // The collapse and propagation-buckling condition combos each offer only "Empty".
            cboConditionCollapse.Items.Clear();
            cboConditionCollapse.Items.Add("Empty");
            cboConditionCollapse.SelectedIndex = 0; 

            cboSCCollapse.Items.Clear();
            cboSCCollapse.Items.Add("Low");
            cboSCCollapse.Items.Add("Medium");
            cboSCCollapse.Items.Add("High");
            cboSCCollapse.Items.Add("AllFactors=1");
            cboSCCollapse.SelectedIndex = 0;

            cboConditionPropBuck.Items.Clear();
            cboConditionPropBuck.Items.Add("Empty");
            cboConditionPropBuck.SelectedIndex = 0;

            cboSCPropBuck.Items.Clear();
            cboSCPropBuck.Items.Add("Low");
            cboSCPropBuck.Items.Add("Medium");
            cboSCPropBuck.Items.Add("High");
            cboSCPropBuck.Items.Add("AllFactors=1");
            cboSCPropBuck.SelectedIndex = 0;

            // Index 2 makes "Operation" the starting load-combination condition.
            cboConditionLoadComb.Items.Clear();
            cboConditionLoadComb.Items.Add("Empty");
            cboConditionLoadComb.Items.Add("System test");
            cboConditionLoadComb.Items.Add("Operation");
            cboConditionLoadComb.SelectedIndex = 2;

            cboSCLoadComb.Items.Clear();
            cboSCLoadComb.Items.Add("Low");
            cboSCLoadComb.Items.Add("Medium");
            cboSCLoadComb.Items.Add("High");
            cboSCLoadComb.Items.Add("AllFactors=1");
            cboSCLoadComb.SelectedIndex = 0;
        }

        /// <summary>
        ///  cboCodeVersion event function, display the code version text and show or hide the Luder and anisotropy inputs.
        /// </summary>
        private void cboCodeVersion_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Index 0 shows the Luder flag and hides the anisotropy factor. Index 1 hides both.
            // Any other index, including -1 when nothing is selected, takes the last branch, which
            // shows the anisotropy factor and hides the Luder flag.
            if (cboCodeVersion.SelectedIndex == 0)
            {
                VersionString.Content = "Code check are done according to the 2017 version of DNVGL-ST-F101.";
                // A yellow background goes with a visible input and black with a hidden one, so
                // the colour follows the visibility in every branch.
                cboLuder.Background = System.Windows.Media.Brushes.Yellow;
                cboLuder.Visibility = Visibility.Visible;
                txtLuderLable.Visibility = Visibility.Visible;
                txtAnisFact.Background = System.Windows.Media.Brushes.Black;
                txtAnisFact.Visibility = Visibility.Hidden;
                txtAnisFactLable.Visibility = Visibility.Hidden;
            }
            else if (cboCodeVersion.SelectedIndex == 1)
            {
                VersionString.Content = "Code check are done according to the 2007/2013 version of MELVENIX-OS-F101.";
                cboLuder.Background = System.Windows.Media.Brushes.Black;
                cboLuder.Visibility = Visibility.Hidden;
                txtLuderLable.Visibility = Visibility.Hidden;
                txtAnisFact.Background = System.Windows.Media.Brushes.Black;
                txtAnisFact.Visibility = Visibility.Hidden;
                txtAnisFactLable.Visibility = Visibility.Hidden;
            }
            else
            {
                VersionString.Content = "Code check are done according to the 2000 version of MELVENIX-OS-F101.";
                cboLuder.Background = System.Windows.Media.Brushes.Black;
                cboLuder.Visibility = Visibility.Hidden;
                txtLuderLable.Visibility = Visibility.Hidden;
                txtAnisFact.Background = System.Windows.Media.Brushes.Yellow;
                txtAnisFact.Visibility = Visibility.Visible;
                txtAnisFactLable.Visibility = Visibility.Visible;
            }
        }
		
        /// <summary>
        /// Maps the typed yield strength to a grade index by checking each listed value in turn;
        /// the first one within CommonData.Tolerance wins. For example, 450 selects index 4 and
        /// 386.1 selects index 10. Text that does not parse, and a number that matches none of the
        /// listed values, both select "-". In every case the help box is reset afterwards.
        /// </summary>
        private void txtSMYS_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            double smys;
            if (!double.TryParse(txtSMYS.Text, out smys))
            {
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count -1;
                SetDefaultTxtInfoStyle();
                return;
            }
            // Because the checks run in order, two listed values lying closer together than the
            // tolerance would always resolve to the earlier index.
            if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 245.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 0;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 290.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 1;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 360.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 2;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 415.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 3;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 450.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 4;  
            }        
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 485.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 5;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 555.0) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 6;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 289.6) < CommonData.Tolerance)
            {
              // From here on the values map to the X grades at indexes 7 to 14, in the same order
              // as the items added in InitializeComboBoxs.
              cboMaterialGrade.SelectedIndex = 7;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 317.2) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 8;  
            }            
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 358.5) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 9;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 386.1) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 10;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 413.7) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 11;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 448.2) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 12;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 482.7) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 13;  
            }           
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMYS.Text) - 551.6) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 14;  
            }
            else
            {
                // Items.Count - 1 points at "-", so this fallback stays correct however many
                // grades come before it.
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count -1; 
            }  
            // Clearing runs after the grade is set, so leaving the field removes the help that
            // txtSMYS_GotFocus showed.
            SetDefaultTxtInfoStyle();
        }

        private void txtSMTS_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tensile-strength counterpart of txtSMYS_LostFocus. The indexes line up with the same
            // grade list, for example 535 selects index 4 (MELVENIX450). If SMYS and SMTS point to
            // different grades, whichever field loses focus last sets the grade.
            double smts;
            // Same rule as the yield field: an empty or non-numeric entry selects "-" and clears
            // the help box without trying any of the listed values.
            if (!double.TryParse(txtSMTS.Text, out smts))
            {
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count -1;
                SetDefaultTxtInfoStyle();
                return;
            }
            if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 370) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 0;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 415) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 1;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 460) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 2;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 520) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 3;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 535) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 4;  
            }        
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 570) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 5;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 625) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 6;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 413.7) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 7;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 434.4) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 8;  
            }            
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 455.1) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 9;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 489.5) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 10;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 517.1) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 11;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 530.9) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 12;  
            }
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 565.4) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 13;  
            }           
            else if (System.Math.Abs(System.Convert.ToDouble(txtSMTS.Text) - 620.6) < CommonData.Tolerance)
            {
              cboMaterialGrade.SelectedIndex = 14;  
            }
            else
            {
                // A tensile value matching none of the listed ones selects "-", even if the yield
                // field matched a grade earlier.
                cboMaterialGrade.SelectedIndex = cboMaterialGrade.Items.Count -1; 
            }  

            SetDefaultTxtInfoStyle();
        }
		
        private void cmdFENVARIO_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //Open MELVENIX-OS-F101.pdf file
            var directory = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The document is looked up one level above the folder of the executing assembly,
            // under doc. For example, an assembly in C:\App\bin resolves to
            // C:\App\doc\melvenix-os-f101.pdf.
            var parent = System.IO.Path.GetDirectoryName(directory);
            // GetDirectoryName returns null when the assembly path is a root. The handler then
            // returns without opening anything or showing a message.
            if (parent == null)
                return;
            var info = new DirectoryInfo(parent);
            // An assembly folder that has no parent also ends the handler silently.
            if (info.Parent == null) return;
            var projectDirectory = info.Parent.FullName;
        
            // UseShellExecute set to true lets the operating system open the PDF with its
            // registered viewer instead of trying to run the file as a program.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(projectDirectory + "\\doc\\melvenix-os-f101.pdf") { UseShellExecute = true });
        
        }

      
        /// <summary>
        /// Recomputes the D/t label only when both the diameter and thickness fields contain text.
        /// Parsing uses InvariantCulture, so a dot is the decimal separator whatever the thread
        /// culture. With ID selected, the outer diameter is taken as ID + 2t: ID 300 and t 10 give
        /// 320 / 10, shown as "D/t = 32.0". With OD selected, 320 and 10 give the same label.
        /// </summary>
        private void UpdatelblDtRatio()
        {
            if ((txtSteelDiameter.Text.Length > 0) && (txtSteelThickness.Text.Length > 0))
            {
                try
                {
                    double dOuter = double.Parse(txtSteelDiameter.Text, System.Globalization.CultureInfo.InvariantCulture);
                    double tNom = double.Parse(txtSteelThickness.Text, System.Globalization.CultureInfo.InvariantCulture);
                    // This reads the combo's current text, so switching between ID and OD takes
                    // effect when the next edit happens or when cboIDOD loses focus.
                    if (cboIDOD.Text.Equals("ID"))
                        dOuter = dOuter + (2.0 * tNom);
                    // A zero or negative thickness skips the update and leaves the previous D/t
                    // text in place.
                    if (tNom > 0)
                    {
                        lblDtRatio.Content = "D/t = " + string.Format("{0:0.0}", (dOuter / tNom));
                    }
                }
                catch
                {
                     // Text that fails to parse raises a message box. Because this method runs on
                     // every text change, each keystroke that leaves an unparseable entry shows it
                     // again.
                     System.Windows.MessageBox.Show("Input error, please check Diameter/Thickness.");
                }

            }
        }

        /// <summary>
        /// Each edit to the diameter or the thickness recomputes D/t immediately.
        /// </summary>
        private void txtSteelDiameter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdatelblDtRatio();
        }

        private void txtSteelThickness_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdatelblDtRatio();
        }

        /// <summary>
        /// Changing between ID and OD updates D/t only when the combo loses focus.
        /// </summary>
        private void cboIDOD_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdatelblDtRatio();
        }

        private void txtKpStart_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // The GotFocus handlers pass their own control name as the help key. The LostFocus
            // handlers reset the box, so only the focused field's help is on screen.
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpStart"));
        }

        // Set to default style
        private void SetDefaultTxtInfoStyle()
        {
            // The white background and empty text mark the state with no help shown, the opposite
            // of SetTxtInfoHelpText.
            txtInfo.Text = "";
            txtInfo.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
        }

        /// <summary>
        /// Shared by all the GotFocus handlers. The light green background marks that the text
        /// belongs to the focused field.
        /// </summary>
        private void SetTxtInfoHelpText(string text)
        {
            txtInfo.Text = text;
            txtInfo.Background = new SolidColorBrush(System.Windows.Media.Colors.LightGreen);
        }
        private void txtKpStart_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }
       
        private void txtKpEnd_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtKpEnd"));
        }

        private void txtKpEnd_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void cboSection_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void cboSection_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSection"));
        }

        private void txtSteelDiameter_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelDiameter"));
        }

        private void txtSteelDiameter_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtSteelThickness_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtSteelThickness_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSteelThickness"));
        }

        private void txtThickFabr_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtThickFabr"));
        }

        private void txtThickFabr_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtOvality_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtOvality_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtOvality"));
        }

        private void txtGirthWeldFact_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtGirthWeldFact"));
        }
        private void txtGirthWeldFact_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        /// <summary>
        /// There is no separate help-clearing handler for the yield and tensile fields, because
        /// their LostFocus handlers above clear the help after choosing a grade.
        /// </summary>
        private void txtSMYS_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSMYS"));
        }

        private void txtSMTS_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtSMTS"));
        }

        private void txtFyTemp_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtFyTemp"));
        }

        private void txtFuTemp_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtFuTemp"));
        }

        private void txtEmod_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtEmod"));
        }

        private void txtPoiss_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtPoiss"));
        }

        /// <summary>
        /// This field is visible only when the code version falls through to the last branch of
        /// cboCodeVersion_SelectionChanged.
        /// </summary>
        private void txtAnisFact_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtAnisFact"));
        }

        private void txtHardFact_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtHardFact"));
        }

        private void txtFabrFact_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtFabrFact"));
        }

        private void cboSupplU_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboSupplU"));
        }

        /// <summary>
        /// The Luder combo is visible only for code version index 0.
        /// </summary>
        private void cboLuder_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "cboLuder"));
        }

        private void txtDesignRefPressure_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDesignRefPressure"));
        }

        private void txtDesignRefHeight_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDesignRefHeight"));
        }

        private void txtDesignMassDens_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDesignMassDens"));
        }

        private void txtTestRefPressure_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // The test pressure hint is the design pressure times the incidental ratio, plus 1E-5
            // × density × 9.81 × (reference height + depth). For example, ratio 1.1, design
            // pressure 200, density 1025, height 10 and depth 90 give 220 + 10.06 = 230.06. Any
            // empty or non-numeric field among these leaves the help text empty.
            try
            {
                double testPressure = System.Convert.ToDouble(txtIncDesPresRatio.Text) * System.Convert.ToDouble(txtDesignRefPressure.Text) + 1E-5 * System.Convert.ToDouble(txtDesignMassDens.Text) * 9.81 * (System.Convert.ToDouble(txtDesignRefHeight.Text) + System.Convert.ToDouble(txtDepth.Text));
                // The hydrostatic part uses the test density with the design reference height and
                // the depth. For example, density 1000, height 10 and depth 90 give 1E-5 × 1000 ×
                // 9.81 × 100 = 9.81.
                double testHydrostatic = 1E-5 * System.Convert.ToDouble(txtTestMassDens.Text) * 9.81 * (System.Convert.ToDouble(txtDesignRefHeight.Text) + System.Convert.ToDouble(txtDepth.Text));
                // This GetHelpText overload receives both computed values along with the key, so
                // the help text for this field can include numbers built from the other inputs.
                SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTestRefPressure", testPressure, testHydrostatic));
            }
            catch (FormatException)
            {
                SetDefaultTxtInfoStyle();
            }
            catch (OverflowException)
            {
                // OverflowException covers text that parses but lies outside the double range; it
                // is handled the same way as a format error.
                SetDefaultTxtInfoStyle();
            }
        }

        private void txtTestRefHeight_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTestRefHeight"));
        }

        private void txtTestMassDens_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtTestMassDens"));
        }

        private void txtIncDesPresRatio_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtIncDesPresRatio"));
        }

        private void txtDepth_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtDepth"));
        }

        private void txtExtMassDens_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetTxtInfoHelpText(CommonFunctions.GetHelpText(FormName, "txtExtMassDens"));
        }

        /// <summary>
        /// These LostFocus handlers only reset the help box. None of them validates or stores the
        /// value the user typed.
        /// </summary>
        private void txtFyTemp_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtFuTemp_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtEmod_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtPoiss_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtAnisFact_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtHardFact_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtFabrFact_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void cboSupplU_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void cboLuder_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtDesignRefPressure_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtDesignRefHeight_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtDesignMassDens_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtTestRefPressure_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtTestRefHeight_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtTestMassDens_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtIncDesPresRatio_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtExtMassDens_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void txtDepth_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDefaultTxtInfoStyle();
        }

        private void cmdBuckleArrestors_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // _txtURatio_3 is the utilisation that decides whether arrestors are needed. An empty
            // or non-numeric value shows a message instead.
            double uTot;
            // The result box is read with the current thread culture, so a comma-separated value
            // that en-US cannot read counts as no result.
            if (!double.TryParse(_txtURatio_3.Text, out uTot))
            {
                MessageBox.Show("No valid utilisation result available.");
                return;
            }
            // The threshold is 1.001, not 1. A utilisation of 1.0005 reports that arrestors are
            // not required, while 1.001 or more opens the dialog.
            if (uTot < 1.001)
            {
                MessageBox.Show("Buckle arrestors not required.");
            }
            else
            {
                var buckleArrestorForm = new BuckleArrestors();
                // A fresh view model is created for each opening of the dialog.
                var viewModel = new BuckleArrestorsViewModel();
                
                // The DataContext is assigned before ShowDialog, so the dialog's bindings have
                // their source when it first renders. ShowDialog blocks this handler until the
                // dialog closes.
                buckleArrestorForm.DataContext = viewModel;
                buckleArrestorForm.ShowDialog();

            }
        }

        /// <summary>        
        /// Raised when the report selection changes.
        /// </summary>
        public event EventHandler ExecuteMethod;

        /// <summary>
        /// The null check skips raising the event when there are no subscribers. Each subscriber
        /// receives this control as sender and empty arguments.
        /// </summary>
        protected virtual void OnExecuteMethod()
        {
            if (ExecuteMethod != null)
                ExecuteMethod(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Generate report after cbo selection changed
        /// </summary>
        private void cboReports_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Subscribers are notified before any report window is created, and this happens on
            // every selection change, whichever index is chosen.
            OnExecuteMethod();

            // Each index passes a fixed report key to ReportViewer. These keys must match the
            // names ReportViewer expects.
            if (cboReports.SelectedIndex == 1)
            {
                ReportViewer frm = new ReportViewer("FENVARIOBurstReport");
                // Returning the selection to the "Reports" prompt lets the user pick the same
                // report again. Selecting the item that is already selected would raise no
                // SelectionChanged.
                cboReports.SelectedIndex = 0;
                frm.Show();
            }
            else if (cboReports.SelectedIndex == 2)
            {
                ReportViewer frm = new ReportViewer("FENVARIOCollAndPBReport");
                cboReports.SelectedIndex = 0;   
                frm.Show();
            }
            else if (cboReports.SelectedIndex == 3)
            {
                ReportViewer frm = new ReportViewer("FENVARIOLoadCombLCCReport");
                cboReports.SelectedIndex = 0;
                frm.Show();
            }
            else if (cboReports.SelectedIndex == 4)
            {
                ReportViewer frm = new ReportViewer("FENVARIOLoadCombDCCReport");
                cboReports.SelectedIndex = 0;
                frm.Show();
            }
            else if (cboReports.SelectedIndex == 5)
            {
                // Index 5 opens the four report windows that indexes 1 to 4 open one at a time,
                // using the same four keys.
                ReportViewer frmBurst = new ReportViewer("FENVARIOBurstReport");
                ReportViewer frmCollAndPB = new ReportViewer("FENVARIOCollAndPBReport");
                ReportViewer frmLCCReport = new ReportViewer("FENVARIOLoadCombLCCReport");
                ReportViewer frmDCCReport = new ReportViewer("FENVARIOLoadCombDCCReport");
                // As with the single reports, the combo goes back to the prompt before the windows
                // are shown.
                cboReports.SelectedIndex = 0;
                frmBurst.Show();
                frmCollAndPB.Show();
                frmLCCReport.Show();
                frmDCCReport.Show();

             
            }       
        }
        




    }
}
