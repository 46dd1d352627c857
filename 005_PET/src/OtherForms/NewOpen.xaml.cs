using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using PET.EngineeringModels.Common;
using PET.Model.FileIO;
using PET.Properties;

using File = System.IO.File;
namespace PET.OtherForms {
    /// <summary>
    /// NewOpen.xaml 的互动逻辑
    /// </summary>
    public partial class NewOpen
    {
        private readonly RecentProjectList _recentProjectList; // User's recently opened project list. 

        /// <summary>
        /// NewOpen 构造函数
        /// </summary>
        public NewOpen()
        {
            _recentProjectList = new RecentProjectList();
            InitializeComponent();

            InitializeListBox();                 
            //default input file.
            if (_recentProjectList.RecentProjects.Count == 0 && !_recentProjectList.DefaultInputFile().Equals(""))
                LbRecent.Items.Add(_recentProjectList.DefaultInputFile());
        }

        /// <summary>
        /// Initialize List Box and get user's recently opened project file list. 
        /// </summary>
        private void InitializeListBox()
        {
            LbRecent.Items.Clear();
            // Index 0 is always the file-picker entry; the OK and double-click handlers rely on
            // this position, so recent projects start at index 1.
            LbRecent.Items.Add("More Files...");   
            foreach (string fileNameWithFullPath in _recentProjectList.RecentProjects)
            {
                LbRecent.Items.Add(fileNameWithFullPath);
            }
        }

        /// <summary>
        /// cmdOK_Click event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so SelectedItem would be null below.
            if (LbRecent.SelectedIndex == -1)
            {

                MessageBox.Show("Please make a selection.");
                return;

            }
            // Index 0 is the "More Files..." entry, not a path.
            if (LbRecent.SelectedIndex == 0)
                ReadProjectFileFromFileDialog();
            else
            {
                // Every other item is treated as a full file path.
                OpenProjectFile(LbRecent.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// cmdCancel_Click event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
                Close();
        }
        /// <summary>
        /// lbRecent_DoubleClick event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lbRecent_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (LbRecent.SelectedIndex == -1)
                return;
            if (LbRecent.SelectedIndex != 0)
            {
                OpenProjectFile(LbRecent.SelectedItem.ToString());
            }
            else
                ReadProjectFileFromFileDialog();
        }
        /// <summary>
        /// Delete a project record.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void MenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            //We would not delete project record if the list box is empty
            if (LbRecent.SelectedIndex == -1)
                return;
            //ignore the More... item.
            foreach (String fileNameWithFullPath in _recentProjectList.RecentProjects)
            {
                // Only entries matching a recent project are removed, so "More Files..." and the
                // default input file are left in the list.
                if (LbRecent.SelectedItem.ToString().Equals(fileNameWithFullPath))
                {
                    _recentProjectList.RemoveProject(fileNameWithFullPath);
                }
            }
            // Rebuilding the list drops the deleted entry and clears the selection; the default
            // input file added by the constructor is not re-added.
            InitializeListBox();
        }
        /// <summary>
        /// Open a project file.
        /// </summary>
        /// <param name="fileNameWithFullPath">fileNameWithFullPath</param>
        private void OpenProjectFile( string fileNameWithFullPath)
        {
            // An empty string means success; any other text is shown to the user and the dialog
            // stays open.
            string errorMessage = DataModelFile.OpenDataFile(fileNameWithFullPath);
            if (!errorMessage.Equals(""))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            // The path is recorded as recent only after a successful open, so failed files never
            // enter the list.
            _recentProjectList.InsertProject(fileNameWithFullPath);
            Close();     
        }

        /// <summary>
        /// If user want to open an new file, this function will open file dialog to let 
        /// user choose a new project file.
        /// </summary>
        private void ReadProjectFileFromFileDialog()
        {
            System.Windows.Forms.FileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            // The picker starts in the user's Documents folder.
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = Properties.Resources.OpenFileDialogFilter;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileNameWithFullPath = fileDialog.FileName;
                OpenProjectFile(fileNameWithFullPath);
            }
        }
    }
}
