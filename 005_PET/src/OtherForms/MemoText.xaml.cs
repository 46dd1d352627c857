/*
 * A modal editor for a block of note text: the constructor shows the passed text, and OK writes
 * the edited text back into the first project's Info only when the window title is "Project
 * Notes". OK then closes the window.
 */
using System.Windows;
using static PET.Model.DataStructure.Data;

namespace PET.OtherForms {
    /// <summary>
    /// MemoText.xaml 的互动逻辑
    /// </summary>
    public partial class MemoText : Window
    {
        /// <summary>
        /// MemoText 构造函数
        /// </summary>
        /// <param name="tittle">备忘录窗口标题:窗口类型</param>
        /// <param name="text">备注文本输入内容</param>
        public MemoText(string tittle, string text)
        {
            Title = tittle;
            InitializeComponent();
            textBox1.Text = text;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The title stands in for the window type, so only this exact, case-sensitive string
            // causes a save; any other title discards the edit.
            if (Title.Equals("Project Notes"))
            {
                StoredData.Project[0].Info = textBox1.Text;
            }
            Close();
        }
        public void SetWindowSize(double width,double height)
        {
            this.Width = width;
            this.Height = height;
        }
    }
}
