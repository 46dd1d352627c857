using System.Runtime.InteropServices;

namespace STF101.Interop
{
    /// <summary>
    /// Kept out of COM so the Excel host sees only the adapter; UI calls go through this interface
    /// so a non-WinForms implementation can be injected.
    /// </summary>
    [ComVisible(false)]
    public interface IUiService
    {
        /// <summary>
        /// Asks the user a yes/no question
        /// </summary>
        /// <param name="question">message/question to user</param>
        /// <param name="title">title of the message</param>
        /// <param name="defaultResult">which option to set as default</param>
        /// <param name="image">image/icon to display in the userform ( if any )</param>
        /// <returns>true -> user chose yes, false -> user chose no</returns>
        bool AskYesNo(string question, string title, bool defaultResult = false,
            System.Windows.MessageBoxImage image = System.Windows.MessageBoxImage.None);

        /// <summary>
        /// Open a file dialog
        /// </summary>
        /// <param name="title">The title of the form</param>
        /// <param name="startDir">The default directory</param>
        /// <param name="extFilter">The wildcard extension filter</param>
        string[] SelectFiles(string title, string startDir = null, string extFilter = null);

        /// <summary>
        /// Open a dialog to select a directory
        /// </summary>
        string SelectDirectoryOld(string title);

        /// <summary>
        /// Opens a folderpicker dialog to select a folder
        /// </summary>
        /// <returns>Selected folder path</returns>
        string SelectDirectory(string title, string startDir = null);

        /// <summary>
        /// Returns true only when the user answers yes to the message.
        /// </summary>
        bool PopupYesNo(string message);

        /// <summary>
        /// When title is null the implementation picks its own caption.
        /// </summary>
        void ShowError(string message, string title = null);
        void ShowWarning(string message, string title = null);
        void ShowInfo(string message, string title = null);
        /// <summary>
        /// Unlike AskYesNo, this returns the raw result so callers can tell Cancel apart from No.
        /// </summary>
        System.Windows.MessageBoxResult AskYesNoCancel(string message, string title = null);
    }
}
