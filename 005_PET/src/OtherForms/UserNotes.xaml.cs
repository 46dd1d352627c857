/*
 * Shows the current profile's notes memo in a text box when the window opens, and writes the
 * edited text back to the shared profile data when the window closes.
 */
using System;
using System.ComponentModel;
using PET.Model.DataStructure;

namespace PET.OtherForms
{
    /// <summary>
    /// Interaction logic for UserNotes.xaml
    /// </summary>
    public partial class UserNotes
    {
        public UserNotes ()
        {
            InitializeComponent();
            textBox1.Text = Data.StoredData.Profile[Data.ProfileIndex].NotesMemo;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // An empty box saves the placeholder text rather than an empty memo.
            if (textBox1.Text.Equals(""))
                Data.StoredData.Profile[Data.ProfileIndex].NotesMemo = "User's notes.";
            else
                Data.StoredData.Profile[Data.ProfileIndex].NotesMemo = textBox1.Text;
        }
    }
}
