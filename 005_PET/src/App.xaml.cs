using System.Windows;
using PET.OtherForms;

namespace PET
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// PET.exe alone starts the interactive window; PET.exe project.xml results.xml is the batch run.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            var mainForm = e.Args.Length >= 2 ? new MainForm(e.Args[0], e.Args[1]) : new MainForm();
            mainForm.Show();
        }
    }
}
