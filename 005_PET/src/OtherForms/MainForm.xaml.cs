/*
 * This is the main window of the application. On startup it checks the license, then either shows
 * a dialog to open or create a project, or, when a project file path is passed in, loads that
 * file, builds every calculation tab, writes results to XML and ends the process. The loaded
 * project and results live in the static Data class, and each calculation tab pairs a view with a
 * freshly built view model. Menu commands open, close, save and exit. Before any of them replaces
 * or discards the project, SaveProjectPopUpWindow can ask whether to save. Selecting a tab, or
 * closing the sectioning dialog, re-runs the refresh and calculation of the selected tab's view
 * model.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using PET.EngineeringModels.Common;
using PET.EngineeringViewModels.ViewModels;
using PET.EngineeringViewModels.Views;
using PET.LicenseCheck;
using PET.Model.DataStructure;
using PET.Model.FileIO;
using PET.Model.Serialization;
using PET.Properties;

namespace PET.OtherForms
{
	/// <summary>
	/// Interaction logic for MainForm.xaml
	/// </summary>
	public partial class MainForm 
	{
		/// <summary>
		/// Ticks every second on the UI thread to refresh the status bar clock. ExitApplication
		/// stops it before the process ends.
		/// </summary>
		private readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer();

		/// <summary>
		/// Loaded in the constructor to fill the recent-projects menu. Open_Click inserts a file
		/// here only after it opens without error.
		/// </summary>
		private readonly RecentProjectList _recentProjectList;

		/// <summary>
		/// Set while a menu handler adds a tab, so that the SelectionChanged raised by selecting
		/// the new tab does not run RefreshInputDataForSelectedTabPage on it.
		/// </summary>
		private bool _isNewTab;

		/// <summary>
		/// True when a project file was passed to the constructor. TabControl_SelectionChanged then
		/// does nothing, so building all tabs in batch does not refresh each one as it gets
		/// selected.
		/// </summary>
		private readonly bool _dosMode;

		/// <summary>
		/// An empty projectfile selects interactive startup. Any other value runs the batch path,
		/// where resultFile is the XML file the results are written to.
		/// </summary>
		public MainForm(string projectfile = "", string resultFile = "")
		{
			// Fixes the resource culture so resource strings, such as the open-file filter, come
			// from en-US whatever the machine's settings are.
			Properties.Resources.Culture = new System.Globalization.CultureInfo("en-US");
			string errorMessage;
			// On failure the message is shown and ExitApplication ends the process through
			// Environment.Exit, so none of the code below runs.
			if (!LicenseCheck.LicenseCheck.Ok(out errorMessage))
			{
				MessageBox.Show( errorMessage + "\n\nClosing down ..." );
				ExitApplication();
			}
			// A new results container is created before any tab or batch run, so no results carry
			// over.
			Data.ResultsData = new Results();
			InitializeComponent();
			Data.ProfileIndex = 0;

			// The handler is attached before Start, so the first tick, one second later, already
			// updates the status bar.
			_dispatcherTimer.Tick += OnTimedEvent;
			_dispatcherTimer.Interval = new TimeSpan( 0, 0, 1 );
			_dispatcherTimer.Start();

			TabControl.TabStripPlacement = Dock.Top;
			NewOpen newOpen;
			if (projectfile.Equals(""))
			{
				_dosMode = false;
				newOpen = new NewOpen();
				// The dialog is modal. The null check after it decides whether a project is now
				// loaded; if Data.StoredData is still null, no tab is created.
				newOpen.ShowDialog();
				if (Data.StoredData != null)
				{
					SetControllersVisibility(true);
					ShowFenvarioInTab();
				}
			}
			else //called from the DOS mode
			{
				_dosMode = true;
				// OpenDataFile returns an error message, or an empty string on success, and that
				// text is written to the console for the batch caller.
				Console.WriteLine(DataModelFile.OpenDataFile(projectfile));
				if (Data.StoredData != null)
				{
					// This call ends in ExitApplication, so in batch mode the constructor never
					// reaches the recent-projects setup below.
					RunAllModelsAndGenerateTestFile(resultFile);
				}
			}
			_recentProjectList = new RecentProjectList();
			// Each stored path becomes a menu item whose Header is the path itself.
			// RecentProject_Click reads that Header back to know which file to open.
			foreach (var temp in _recentProjectList.RecentProjects)
			{
				var recentProject = new MenuItem { Header = temp };
				recentProject.Click += RecentProject_Click;
				RecentProjectsMenu.Items.Add( recentProject );
			}
			WorkingProcessMenu.IsChecked = false;
		}

		private void RecentProject_Click(object sender, RoutedEventArgs e)
		{
			// When tabs are open, the user is asked about saving first. Cancel returns false,
			// which aborts the switch and keeps the current project and its tabs.
			if (TabControl.Items.Count != 0)
			{
				if (!SaveProjectPopUpWindow())
				{
					return;
				}
			}

			// Tabs are cleared before loading. If loading fails, the window is left with no tabs
			// and the error message is shown.
			TabControl.Items.Clear();
			var item = (MenuItem)sender;
			if (item.Header != null)
			{
				var result = DataModelFile.OpenDataFile( item.Header.ToString() );
				// An empty string from OpenDataFile means the file loaded; any other text is the
				// error to display.
				if (!result.Equals( "" ))
				{
					MessageBox.Show( result );
				}
				else
				{
					SetControllersVisibility( true );
					ShowFenvarioInTab();
				}
			}
		}

		/// <summary>
		/// Opens every calculation tab in a fixed order, so each view model is constructed against
		/// the loaded project. Only then does it save the results to resultFile and end the
		/// process. Because _dosMode is set, selecting each new tab triggers no refresh.
		/// </summary>
		private void RunAllModelsAndGenerateTestFile(string resultFile)
		{
			SetControllersVisibility(true);
			ShowFenvarioInTab();
			ShowWeightAndVolumeInTab();
			ShowExpansionInTab();
			ShowUpheavalBucklingInTab();
			ShowStabilityRpf109InTab();
			ShowFreeSpanInTab();
			ShowReelPackingInTab();
			ShowReelPipeStrainingInTab();
			ShowJLayInTab();
			ShowSLayInTab();
			ShowCathodicProtectionInTab();
			DataModelSerialization.SaveResultsToXml(resultFile);
			ExitApplication();
		}

		/// <summary>
		/// Shows or hides the controls that need a loaded project. The tab control uses Hidden,
		/// which keeps its layout space, while the menus and separators use Collapsed, which takes
		/// them out of the layout.
		/// </summary>
		private void SetControllersVisibility(bool flag)
		{
			if (flag)
			{
				EngineeringMenu.Visibility = Visibility.Visible;
				TabControl.Visibility = Visibility.Visible;
				SaveMenu.Visibility = Visibility.Visible;
				CloseMenu.Visibility = Visibility.Visible;
				SaveAsMenu.Visibility = Visibility.Visible;
				PropertiesMenu.Visibility = Visibility.Visible;
				FirstSeparator.Visibility = Visibility.Visible;
				SecondSeparator.Visibility = Visibility.Visible;
			}
			else
			{
				EngineeringMenu.Visibility = Visibility.Collapsed;
				TabControl.Visibility = Visibility.Hidden;
				SaveMenu.Visibility = Visibility.Collapsed;
				CloseMenu.Visibility = Visibility.Collapsed;
				SaveAsMenu.Visibility = Visibility.Collapsed;
				PropertiesMenu.Visibility = Visibility.Collapsed;
				FirstSeparator.Visibility = Visibility.Collapsed;
				SecondSeparator.Visibility = Visibility.Collapsed;
			}
		}

		private void OnTimedEvent(object sender, EventArgs e)
		{
			UpdateStatusBarTimeInfo();			
		}

		private void UpdateStatusBarTimeInfo()
		{
			StatusDateTextBlock.Text = DateTime.Now.ToShortTimeString();
			StatusTimeTextBlock.Text = DateTime.Now.ToShortDateString();
		}

		/// <summary>
		/// The manual is looked up in a doc folder beside the startup folder's parent.
		/// UseShellExecute hands the PDF to the default viewer, and any exception, whether a
		/// missing file or no viewer, ends in the warning box.
		/// </summary>
		private void OpenUserManual(object sender, RoutedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\..\\doc" + "\\PET User Manual.pdf") { UseShellExecute = true });
			}
			catch
			{
				MessageBox.Show("The file location could not be found.", "Location Not Found", MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		private void ShowAboutWindow(object sender, RoutedEventArgs e)
		{
			var about = new About();
			about.ShowDialog();
		}

		private void Open_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.FileDialog dlg = new System.Windows.Forms.OpenFileDialog
			{
				InitialDirectory =
					Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				Filter = Properties.Resources.OpenFileDialogFilter
			};
			// The file is picked before the save prompt, so cancelling the file dialog leaves the
			// current project untouched.
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (TabControl.Items.Count != 0)
				{
					if (!SaveProjectPopUpWindow())
					{
						return;
					}
				}

				TabControl.Items.Clear();
				var result = DataModelFile.OpenDataFile( dlg.FileName );
				if (!result.Equals( "" ))
				{
					MessageBox.Show( result );
				}
				else
				{
					// Only files that opened without an error message are added to the
					// recent-projects list.
					_recentProjectList.InsertProject( dlg.FileName );
					SetControllersVisibility( true );
					ShowFenvarioInTab();
				}
			}
		}

		/// <summary>
		/// After the optional save, clearing Data.StoredData makes every calculation menu handler
		/// return early, so no tab can be added until another project is loaded.
		/// </summary>
		private void Close_Click(object sender, RoutedEventArgs e)
		{
			if (TabControl.Items.Count != 0)
			{
				if (!SaveProjectPopUpWindow())
				{
					return;
				}
			}

			TabControl.Items.Clear();
			SetControllersVisibility(false);
			Data.StoredData = null;
		}

		/// <summary>
		/// Every Show*InTab method builds a TabItem with a header text and the shared "TabHeader"
		/// template, puts a new view with a new view model inside it, and then adds and selects it.
		/// The header text is also the key RefreshInputDataForSelectedTabPage matches on, so the
		/// two must be changed together.
		/// </summary>
		private void ShowFenvarioInTab()
		{
			var tabItem = new TabItem { Header = "MELVENIX-OS-F101 Design Checks", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var fenvarioView = new Fenvario {DataContext = new FenvarioViewModel()};
			tabItem.Content = fenvarioView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}
		
		/// <summary>
		/// Every calculation click handler follows this pattern. With no project loaded it adds
		/// nothing, and each click adds another tab, so clicking twice gives two tabs of the same
		/// kind.
		/// </summary>
		private void FENVARIO_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowFenvarioInTab();
			_isNewTab = false;
		}

		private void ShowWeightAndVolumeInTab()
		{
			var tabItem = new TabItem { Header = "Weight and Volume Calculations", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var weightAndVolumeView = new WeightAndVolume {DataContext = new WeightAndVolumeViewModel()};
			tabItem.Content = weightAndVolumeView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void WeightAndVolume_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowWeightAndVolumeInTab();
			_isNewTab = false;
		}

		private void ShowExpansionInTab()
		{
			var tabItem = new TabItem { Header = "End Expansion", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var expansionView = new Expansion {DataContext = new ExpansionViewModel()};
			tabItem.Content = expansionView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void Expansion_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowExpansionInTab();
			_isNewTab = false;
		}

		private void ShowUpheavalBucklingInTab()
		{
			var tabItem = new TabItem { Header = "Upheaval Buckling", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var upheavalBucklingView = new UpheavalBuckling {DataContext = new UpheavalBucklingViewModel()};
			tabItem.Content = upheavalBucklingView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void UpheavalBuckling_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowUpheavalBucklingInTab();
			_isNewTab = false;
		}

		private void ShowStabilityRpf109InTab()
		{
			var tabItem = new TabItem { Header = "On-Bottom Stability RP-F109", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var stabilityRpf109View = new StabilityRpf109 {DataContext = new StabilityRPF109ViewModel()};
			tabItem.Content = stabilityRpf109View;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void StabilityRPF109_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowStabilityRpf109InTab();
			_isNewTab = false;
		}

		private void ShowFreeSpanInTab()
		{
			var tabItem = new TabItem { Header = "Free Span Assessment-MELVENIX-RP-F105", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var freeSpanView = new FreeSpan {DataContext = new FreeSpanViewModel()};
			tabItem.Content = freeSpanView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void FreeSpan_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowFreeSpanInTab();
			_isNewTab = false;
		}

		private void ShowReelPackingInTab()
		{
			var tabItem = new TabItem { Header = "Reel Packing", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var reelPackingView = new ReelPacking {DataContext = new ReelPackingViewModel()};
			tabItem.Content = reelPackingView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void ReelPacking_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowReelPackingInTab();
			_isNewTab = false;
		}

		private void ShowReelPipeStrainingInTab()
		{
			var tabItem = new TabItem { Header = "Reel Pipe Straining", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var reelPipeStrainingView = new ReelPipeStraining();
			reelPipeStrainingView.DataContext = new ReelPipeStrainingViewModel();
			tabItem.Content = reelPipeStrainingView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void ReelPipeStraining_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowReelPipeStrainingInTab();
			_isNewTab = false;
		}

		private void ShowJLayInTab()
		{
			var tabItem = new TabItem { Header = "J-Lay and Laying from Reel", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var jLayView = new JLay {DataContext = new JLayViewModel()};
			tabItem.Content = jLayView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void JLay_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowJLayInTab();
			_isNewTab = false;
		}

		private void ShowSLayInTab()
		{
			var tabItem = new TabItem { Header = "S-Lay", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var sLayView = new SLay {DataContext = new SLayViewModel()};
			tabItem.Content = sLayView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void SLay_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if (Data.StoredData == null) { return; }
			ShowSLayInTab();
			_isNewTab = false;
		}

		private void ShowCathodicProtectionInTab()
		{
			var tabItem = new TabItem { Header = "Cathodic Protection", HeaderTemplate = TabControl.FindResource("TabHeader") as DataTemplate };
			var cathodicView = new CathodicProtection();
			cathodicView.DataContext = new CathodicProtectionViewModel();
			tabItem.Content = cathodicView;
			TabControl.Items.Add(tabItem);
			TabControl.SelectedItem = tabItem;
		}

		private void CathodicProtection_Click(object sender, RoutedEventArgs e)
		{
			_isNewTab = true;
			if ( Data.StoredData == null )
			{
				return;
			}
			ShowCathodicProtectionInTab();
			_isNewTab = false;
		}

		/// <summary>
		/// A null tab is ignored, so a header button without a TabItem parameter does nothing.
		/// </summary>
		private void RemoveTabFromTabControl(TabItem tab)
		{
			if (tab != null)
			{
				TabControl.Items.Remove(tab);
			}
		}
		/// <summary>
		/// Expects the button's CommandParameter to be the TabItem it closes. A sender that is not
		/// a Button is ignored.
		/// </summary>
		private void btnDelete_Click(object sender, RoutedEventArgs e)
		{
			var button = sender as Button;
			if (button == null) return;
			RemoveTabFromTabControl((TabItem)button.CommandParameter);
		}

		/// <summary>
		/// The four placement handlers only move the tab strip; the tabs and their view models are
		/// kept.
		/// </summary>
		private void ShowTabsOnTop(object sender, RoutedEventArgs e)
		{
			TabControl.TabStripPlacement = Dock.Top;
		}

		private void ShowTabsOnLeft(object sender, RoutedEventArgs e)
		{
			TabControl.TabStripPlacement = Dock.Left;
		}

		private void ShowTabsOnRight(object sender, RoutedEventArgs e)
		{
			TabControl.TabStripPlacement = Dock.Right;
		}

		private void ShowTabsOnBottom(object sender, RoutedEventArgs e)
		{
			TabControl.TabStripPlacement = Dock.Bottom;
		}

		private void SaveApplication(object sender, EventArgs e)
		{
			SaveProjectFile();
		}

		/// <summary>
		/// Builds the target from the remembered folder and file name plus ".xml". An opened .pet
		/// project is therefore saved as XML under the same name in the same folder, which is what
		/// the prompt for .pet files says. If either part is null, an empty path is passed on.
		/// </summary>
		private void SaveProjectFile()
		{
			var targetFileLocationPath = "";
			if (DataModelFile.TargetFilePath != null && DataModelFile.TargetFileName != null)
				targetFileLocationPath = Path.Combine(DataModelFile.TargetFilePath, DataModelFile.TargetFileName + ".xml");
			DataModelSerialization.SerializaeToXml(targetFileLocationPath);
		}

		/// <summary>
		/// Writes to the chosen file only. DataModelFile's target folder and name are not changed
		/// here, so a later Save or Ctrl+S still uses the earlier target.
		/// </summary>
		private void SaveAs_Click(object sender, RoutedEventArgs e)
		{
			var dlg = new SaveFileDialog
			{
				FileName = DataModelFile.TargetFileName,
				DefaultExt = ".xml",
				Filter = @"XML file (*.xml)|*.xml",
				InitialDirectory = DataModelFile.TargetFilePath
			};
			bool? result = dlg.ShowDialog();
			if (result == true)
			{
				DataModelSerialization.SerializaeToXml(dlg.FileName);
			}
		}

		private void Properties_Click(object sender, RoutedEventArgs e)
		{
			var properties = new PropertiesSetting();
			properties.ShowDialog();
		}

		private void Exit_Click(object sender, RoutedEventArgs e)
		{
			if (TabControl.Items.Count != 0)
			{
				if (!SaveProjectPopUpWindow())
				{
					return;
				}
			}
			ExitApplication();
		}

		/// <summary>
		/// Environment.Exit ends the process at once with code 0, so no caller's code after this
		/// call runs.
		/// </summary>
		private void ExitApplication()
		{
			_dispatcherTimer.Stop();
			Environment.Exit( 0 );
		}

		/// <summary>
		/// The sectioning dialog is modal. When it closes, the selected tab is refreshed so its
		/// section list and inputs reflect any edits.
		/// </summary>
		private void Sectioning_Click(object sender, RoutedEventArgs e)
		{
			var sectioning = new Sectioning();
			sectioning.ShowDialog();
			RefreshInputDataForSelectedTabPage();
		}

		/// <summary>
		/// Show rather than ShowDialog, so the notes window stays open beside the main window.
		/// </summary>
		private void UsersNotes_Click(object sender, RoutedEventArgs e)
		{
			var usersNotes = new UserNotes();
			usersNotes.Show();
		}
		
		/// <summary>
		/// Prints the tab control as it is rendered now, which means only the selected tab's
		/// content.
		/// </summary>
		private void PrintPreview_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
			if (printDialog.ShowDialog() == true)
			{
				printDialog.PrintVisual((Visual)TabControl, "TabControl");
			}
		}

		/// <summary>
		/// Refreshes the selected tab by matching its header text, then checking both the view type
		/// and the view model type. On a match it runs RefreshSectionNameList, UpdateAllInputFields
		/// and Calculate in that order, so the calculation uses the updated inputs. It does nothing
		/// when no tab is selected or while _isNewTab is set.
		/// </summary>
		private void RefreshInputDataForSelectedTabPage()
		{
			var selectedData = TabControl.SelectedItem as TabItem;
			if (selectedData == null || _isNewTab)
			{
				return;
			}

			// Header is an object, so Equals here compares it with the string value. A header that
			// was changed or localized would match no branch and nothing would refresh.
			if (selectedData.Header.Equals("MELVENIX-OS-F101 Design Checks"))
			{
				var control = selectedData.Content as Fenvario;
				if (control == null)
				{
					return;
				}

				var fenvario = control.DataContext as FenvarioViewModel;
				if (fenvario == null)
				{
					return;
				}
				fenvario.RefreshSectionNameList();
				fenvario.UpdateAllInputFields();
				fenvario.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Weight and Volume Calculations"))
			{
				var control = selectedData.Content as WeightAndVolume;
				if (control == null)
				{
					return;
				}
				var weightAndVolume = control.DataContext as WeightAndVolumeViewModel;
				if (weightAndVolume == null)
				{
					return;	
				}
				weightAndVolume.RefreshSectionNameList();
				weightAndVolume.UpdateAllInputFields();
				weightAndVolume.Calculate();
				return;
			}

			if (selectedData.Header.Equals("End Expansion"))
			{
				var control = selectedData.Content as Expansion;
				if (control == null)
				{
					return;
				}
				var expansion = control.DataContext as ExpansionViewModel;
				if (expansion == null)
				{
					return;
				}
				expansion.RefreshSectionNameList();
				expansion.UpdateAllInputFields();
				expansion.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Upheaval Buckling"))
			{
				var control = selectedData.Content as UpheavalBuckling;
				if (control == null)
				{
					return;
				}
				var upheavalBuckling = control.DataContext as UpheavalBucklingViewModel;
				if (upheavalBuckling == null)
				{
					return;
				}
				upheavalBuckling.RefreshSectionNameList();
				upheavalBuckling.UpdateAllInputFields();
				upheavalBuckling.Calculate();
				return;
			}

			if (selectedData.Header.Equals("On-Bottom Stability RP-F109"))
			{
				var control = selectedData.Content as StabilityRpf109;
				if (control == null)
				{
					return;
				}
				var stabilityRpf109 = control.DataContext as StabilityRPF109ViewModel;
				if (stabilityRpf109 == null)
				{
					return;
				}
				stabilityRpf109.RefreshSectionNameList();
				stabilityRpf109.UpdateAllInputFields();
				stabilityRpf109.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Free Span Assessment-MELVENIX-RP-F105"))
			{
				var control = selectedData.Content as FreeSpan;
				if (control == null)
				{
					return;
				}
				var freeSpan = control.DataContext as FreeSpanViewModel;
				if (freeSpan == null)
				{
					return;
				}
				freeSpan.RefreshSectionNameList();
				freeSpan.UpdateAllInputFields();
				freeSpan.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Reel Pipe Straining"))
			{
				var control = selectedData.Content as ReelPipeStraining;
				if (control == null)
				{
					return;
				}
				var reelPipeStraining = control.DataContext as ReelPipeStrainingViewModel;
				if (reelPipeStraining == null)
				{
					return;
				}
				reelPipeStraining.RefreshSectionNameList();
				reelPipeStraining.UpdateAllInputFields();
				reelPipeStraining.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Reel Packing"))
			{
				var control = selectedData.Content as ReelPacking;
				if (control == null)
				{
					return;
				}
				var reelPacking = control.DataContext as ReelPackingViewModel;
				if (reelPacking == null)
				{
					return;
				}
				reelPacking.RefreshSectionNameList();
				reelPacking.UpdateAllInputFields();
				reelPacking.Calculate();
				return;
			}

			if (selectedData.Header.Equals("S-Lay"))
			{
				var control = selectedData.Content as SLay;
				if (control == null)
				{
					return;
				}
				var sLay = control.DataContext as SLayViewModel;
				if (sLay == null)
				{
					return;
				}
				sLay.RefreshSectionNameList();
				sLay.UpdateAllInputFields();
				sLay.Calculate();
				return;
			}

			if (selectedData.Header.Equals("J-Lay and Laying from Reel"))
			{
				var control = selectedData.Content as JLay;
				if (control == null)
				{
					return;
				}
				var jLay = control.DataContext as JLayViewModel;
				if (jLay == null)
				{
					return;
				}
				jLay.RefreshSectionNameList();
				jLay.UpdateAllInputFields();
				jLay.Calculate();
				return;
			}

			if (selectedData.Header.Equals("Cathodic Protection"))
			{
				var control = selectedData.Content as CathodicProtection;
				if (control == null)
				{
					return;
				}
				var cathodicProtection = control.DataContext as CathodicProtectionViewModel;
				if (cathodicProtection == null)
				{
					return;
				}
				cathodicProtection.RefreshSectionNameList();
				cathodicProtection.UpdateAllInputFields();
				cathodicProtection.Calculate();
			}

		}
		
		/// <summary>
		/// Selecting a tab recalculates it from the current project data, except in batch mode.
		/// </summary>
		private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_dosMode)
			{
				return;
			}
			RefreshInputDataForSelectedTabPage();
		}
		
		private void WorkingProcess_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// If the save prompt is cancelled, closing is cancelled and the window stays open.
		/// Otherwise ExitApplication ends the process from inside the closing event.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (TabControl.Items.Count != 0)
			{
				if (!SaveProjectPopUpWindow())
				{
					e.Cancel = true;
					return;
				}
			}
			ExitApplication();
		}

		/// <summary>
		/// A project loaded from the .pet format counts as modified. Otherwise the saved file is
		/// read back and compared with Data.StoredData profile by profile, which requires a project
		/// to be loaded. For example, 3 profiles on disk against 4 in memory gives true without
		/// comparing any contents.
		/// </summary>
		private static bool IsDataBaseModified()
		{
			if (DataModelFile.FileExtention.Equals(".pet", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			var dataBase = DataModelSerialization.DeserializeFromXml();
			if (dataBase.Profile.Count != Data.StoredData.Profile.Count)
			{
				return true;
			}
            // The counts are already equal, so index i is valid in both lists. Any stops at the
            // first profile that IsIdentical reports as different.
            if (dataBase.Profile.Select((t, i) => t.IsIdentical(Data.StoredData.Profile[i])).Any(flag => !flag))
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// Returns true when the caller may go on to replace or discard the project. An unchanged
		/// XML project gives true with no prompt. Yes saves and gives true, No discards and gives
		/// true, and Cancel or closing the box gives false.
		/// </summary>
		private bool SaveProjectPopUpWindow()
		{
			var displayString = DataModelFile.FileExtention.Equals(".pet", StringComparison.OrdinalIgnoreCase) ? "The project file used is in old *.pet file format, do you want to save to xml file format " +
			                                                                 "with the same file name? Select No will discard all changes!" : "Do you want to save the project?";

			// Only the XML prompt checks for changes, so a .pet project always gets asked about
			// conversion.
			if (displayString.Equals("Do you want to save the project?") && !IsDataBaseModified())
			{
				return true;
			}
			var result = MessageBox.Show(displayString, "Confirmation",
				MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
			if (result == MessageBoxResult.Yes)
			{
				SaveProjectFile();
				return true;
			}
			return result == MessageBoxResult.No;
		}

		/// <summary>
		/// Ctrl+S saves on key release to the same target as the Save menu, with no dialog.
		/// </summary>
		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.S && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
			{
				SaveProjectFile();
			}
		}
	}
}
