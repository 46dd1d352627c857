using System.Windows;
using Microsoft.Win32;

namespace STF101.Interop
{
    /// <summary>
    /// Default UI service implementation using WPF/Win32 dialogs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GuiService : IUiService
    {
        /// <summary>
        /// Displays a confirmation dialog.
        /// </summary>
        public bool AskYesNo(string question, string title, bool defaultResult = false, MessageBoxImage image = MessageBoxImage.None)
        {
            // Every dialog member here is a stub: questions always answer true, selections return
            // null, messages are dropped, and AskYesNoCancel returns the default MessageBoxResult.
            return true;
        }

        /// <summary>
        /// Presents a file selection dialog and returns selected file paths.
        /// </summary>
        public string[]? SelectFiles(string title, string? startDir = null, string? extFilter = null)
        {
            return null;
        }

        /// <summary>
        /// Presents a directory selection dialog and returns the selected path.
        /// </summary>
        public string? SelectDirectory(string title, string? startDir = null)
        {
            return null;
        }

        /// <summary>
        /// Backwards-compatible wrapper for legacy folder selection.
        /// </summary>
        public string? SelectDirectoryOld(string title)
        {
            return null;
        }

        /// <summary>
        /// Displays a simple Yes/No popup.
        /// </summary>
        public bool PopupYesNo(string message)
        {
            return true;
        }

        public void ShowError(string message, string? title = null)
        {

        }

        public void ShowWarning(string message, string? title = null)
        {

        }

        public void ShowInfo(string message, string? title = null)
        {

        }

        /// <summary>
        /// default(MessageBoxResult) is MessageBoxResult.None, which callers must tolerate as "no
        /// answer".
        /// </summary>
        public MessageBoxResult AskYesNoCancel(string message, string? title = null)
        {
            return default(MessageBoxResult);
        }
    }
}
