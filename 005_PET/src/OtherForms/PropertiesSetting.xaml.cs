/*
 * Shows properties of the currently open project file: its name, folder, creation time and size.
 * The file path is rebuilt from the name, extension and folder held by DataModelFile. The Notes
 * button opens MemoText on the first project's Info, where the notes can be edited.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;
using static PET.Model.DataStructure.Data;
using PET.Model.FileIO;

namespace PET.OtherForms
{
    /// <summary>
    ///PropertiesSetting.xaml 的交互逻辑
    /// </summary>
    public partial class PropertiesSetting
    {
        public PropertiesSetting()
        {
            InitializeComponent();
            Tittle.Text = DataModelFile.SourceFileName+DataModelFile.FileExtention;
            Location.Text = DataModelFile.SourceFilePath;
            // The file name plus its extension is joined to the folder to rebuild the full path
            // that the time and size are read from.
            string temPath =  System.IO.Path.Combine(DataModelFile.SourceFilePath, Tittle.Text);
            System.DateTime time = File.GetCreationTime(temPath);
            UpdateTime.Content = time;
            FileInfo t = new FileInfo(temPath);
            // FileInfo.Length throws if no file exists at the rebuilt path.
            Size.Content = t.Length+" bytes";
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Notes_Click(object sender, RoutedEventArgs e)
        {
            // This exact title is what makes MemoText store the edited text back into
            // StoredData.Project[0].Info.
            MemoText dia = new MemoText("Project Notes", StoredData.Project[0].Info);
            dia.ShowDialog();
        }
    }
}
