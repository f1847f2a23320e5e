using System.Windows;
using Microsoft.Win32;
using WinForm = System.Windows.Forms;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// The program's message boxes and the standard file and folder dialogs.
    /// </summary>
    public static class WPFUIHelper
    {
        /// <summary>
        /// The kind of a message; its value is the icon code of IconTypeToImageConverter.
        /// </summary>
        public enum OkOrCancel
        {
            Information = 0,
            OK = 1,
            Warning = 2,
            Question = 3
        }

        #region Message boxes

        public static void ShowMessage(string caption, string text, Window owner, OkOrCancel kind)
        {
            ShowMessage(caption, text, owner, (int)kind);
        }

        /// <summary>
        /// Shows the text until it is closed; messageBoxButton is the icon code.
        /// </summary>
        public static void ShowMessage(string caption, string text, Window owner = null, int messageBoxButton = 0)
        {
            var box = new InformationMessageBox { Caption = caption, Text = text, IconType = messageBoxButton };
            if (owner != null)
            {
                box.Owner = owner;
            }
            box.ShowDialog();
        }

        public static bool ShowDialog(string caption, string text, Window owner, OkOrCancel kind)
        {
            return ShowDialog(caption, text, owner, (int)kind);
        }

        /// <summary>
        /// Asks the question; true when it is confirmed.
        /// </summary>
        public static bool ShowDialog(string caption, string text, Window owner, int messageBoxButton)
        {
            var box = new QuestionMessageBox { Caption = caption, Text = text, IconType = messageBoxButton };
            if (owner != null)
            {
                box.Owner = owner;
            }
            return box.ShowDialog() == true;
        }

        #endregion

        #region File dialogs

        /// <summary>
        /// The chosen files, or null when the dialog is cancelled.
        /// </summary>
        public static string[] SelectFile(string filter, bool multiselect)
        {
            bool result = false;
            return SelectFile(null, filter, multiselect, ref result);
        }

        public static string[] SelectFile(string title, string filter, bool multiselect, ref bool result)
        {
            var dialog = new OpenFileDialog { Title = title, Filter = filter, Multiselect = multiselect };
            result = dialog.ShowDialog() == true;
            return result ? dialog.FileNames : null;
        }

        public static string SaveFile(string title, string filter, out bool result)
        {
            return SaveFile(title, filter, null, out result);
        }

        /// <summary>
        /// The file to save to, or null (result false) when the dialog is cancelled.
        /// </summary>
        public static string SaveFile(string title, string filter, string initialDirectory, out bool result)
        {
            var dialog = new SaveFileDialog { Title = title, Filter = filter, InitialDirectory = initialDirectory };
            result = dialog.ShowDialog() == true;
            return result ? dialog.FileName : null;
        }

        /// <summary>
        /// The chosen folder, or null when the dialog is cancelled.
        /// </summary>
        public static string SelectFolder(string description, string selectedPath)
        {
            using (var dialog = new WinForm::FolderBrowserDialog { Description = description, SelectedPath = selectedPath })
            {
                return dialog.ShowDialog() == WinForm::DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        /// <summary>
        /// The files and folders dropped, none when the drop holds no files.
        /// </summary>
        public static string[] GetFilename(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return new string[0];
            }
            return (string[])e.Data.GetData(DataFormats.FileDrop);
        }

        #endregion
    }
}
