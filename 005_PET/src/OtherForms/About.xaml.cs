using System.Reflection;
using System.Windows;

namespace PET.OtherForms
{
    /// <summary>
    /// Interaction logic for About.xaml: the product name and the version of the program.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            var assembly = Assembly.GetExecutingAssembly();
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            textBlock1.Text = (product != null ? product.Product : "PET") + "\nVersion " + assembly.GetName().Version;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
