using System.Windows.Forms;

namespace Jaltevio.Scripting.BasicScript
{
    partial class Functions
    {
        #region Interactive dialogs

        /// <summary>Sets the title of the current interactive dialog.</summary>
        public static void Aph4InteractiveDialogSetTitle(string title)
        {
            // A single dialog is shared by all calls, so a title or size set here persists into
            // later dialogs.
            if (m_interactiveDialog == null)
            {
                m_interactiveDialog = new InteractiveDialog();
            }
            m_interactiveDialog.Text = title;
        }

        /// <summary>Sets the size of the current interactive dialog.</summary>
        public static void Aph4InteractiveDialogSetSize(int width, int height)
        {
            if (m_interactiveDialog == null)
            {
                m_interactiveDialog = new InteractiveDialog();
            }
            m_interactiveDialog.Width = width;
            m_interactiveDialog.Height = height;
        }

        /// <summary>Displays an interactive dialog with the specified message, sets its position, size and top component. By constrast with MsgBox, execution continues after a
        /// button has been pressed on the dialog.</summary>
        public static int AphInteractiveDialog(string message, int startx, int starty, int width, int height, int buttons)
        {
            return Aph4InteractiveDialogEx(message, startx, starty, width, height, buttons);
        }

        /// <summary>Displays an interactive dialog with the specified message, sets its position top position. By constrast with MsgBox, execution continues after a
        /// button has been pressed on the dialog.</summary>
        public static int AphInteractiveDialog(string message, int startx, int starty, int buttons)
        {
            return Aph4InteractiveDialogEx(message, startx, starty, null, null, buttons);
        }

        /// <summary>Displays an interactive dialog with the specified message. By constrast with MsgBox, execution continues after a button has been pressed on the dialog.</summary>
        public static int AphInteractiveDialog(string message, int buttons)
        {
            return Aph4InteractiveDialogEx(message, null, null, null, null, buttons);
        }

        /// <summary>Displays an interactive dialog with the specified message. By constrast with MsgBox, execution continues after a button has been pressed on the dialog.</summary>
        public static int AphInteractiveDialog(string message)
        {
            // The default button mask 15 combines the Cancel, OK, Yes and No values 1, 2, 4 and 8.
            return Aph4InteractiveDialogEx(message, null, null, null, null, 15);
        }

        /// <summary>Manages interactive dialogs</summary>
        [Exclude]
        public static int Aph4InteractiveDialogEx(string message, int? startx, int? starty, int? width, int? height, int? buttons)
        {
            // Create a new form if not already instantiated
            if (m_interactiveDialog == null)
            {
                m_interactiveDialog = new InteractiveDialog();
            }

            // Initialize its components according to the specified arguments
            m_interactiveDialog.Initialize(message, startx, starty, width, height, buttons);

            // Shows it as a modeless dialog owned by the main form and loop until it closes
            m_interactiveDialog.Show(Aphelion4.Application.MainForm);
            // Shown modeless and polled every 10 ms while pumping messages, so the script waits
            // without blocking the UI.
            while (m_interactiveDialog.Visible)
            {
                Application.DoEvents();
                global::System.Threading.Thread.Sleep(10);
            }
            // Later dialogs keep the position the user left instead of the start position set the
            // first time.
            m_interactiveDialog.StartPosition = FormStartPosition.Manual;

            // Return the button that was selected by the user
            switch (m_interactiveDialog.DialogResult)
            {
                // The return values are the same bits as the button mask, so scripts can compare
                // them with the mask.
                case DialogResult.Cancel: return 1; // = IDC_CANCEL
                case DialogResult.OK: return 2; // = IDC_OK
                case DialogResult.Yes: return 4; // = IDC_YES
                case DialogResult.No: return 8; // = IDC_NO
                default: return -1;
            }
        }

        #endregion Interactive dialogs

        #region System dialogs

        /// <summary>Gets open or save file name</summary>
        public static string AphOpenFileName(bool openDialog, string title, string filter, long flags, string initialDir, string fileName)
        {
            // The dialogs are static and reused, so settings such as the filter and file name
            // carry over between calls unless overwritten.
            FileDialog dlg = (openDialog) ? (FileDialog)m_openFileDialog : (FileDialog)m_saveFileDialog;

            // Initializes all values
            string returnedFilename = "";
            dlg.Title = title;
            dlg.Filter = filter;
            dlg.InitialDirectory = initialDir;
            dlg.FileName = fileName;
            dlg.CheckPathExists = ((flags & OFN_PATHMUSTEXIST) != 0);
            dlg.CheckFileExists = ((flags & OFN_FILEMUSTEXIST) != 0);
            // OFN_NOCHANGEDIR is mapped to RestoreDirectory, which restores the current directory
            // after the dialog closes.
            dlg.RestoreDirectory = ((flags & OFN_NOCHANGEDIR) != 0);
            dlg.ShowHelp = ((flags & OFN_SHOWHELP) != 0);

            // Show dialog and return value
            if (openDialog)
            {
                m_openFileDialog.Multiselect = ((flags & OFN_ALLOWMULTISELECT) != 0);
                m_openFileDialog.ShowReadOnly = ((flags & OFN_READONLY) != 0);
                if (m_openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string filePath in m_openFileDialog.FileNames)
                    {
                        // Every selected path is followed by a semicolon, even a single one;
                        // cancelling returns an empty string.
                        returnedFilename += filePath + ";";
                    }
                }
            }
            else // Save dialog
            {
                m_saveFileDialog.CreatePrompt = ((flags & OFN_CREATEPROMPT) != 0);
                m_saveFileDialog.OverwritePrompt = ((flags & OFN_OVERWRITEPROMPT) != 0);
                if (m_saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    returnedFilename = m_saveFileDialog.FileName;
                }
            }
            return returnedFilename;
        }

        /// <summary>Gets open or save file name</summary>
        public static string AphOpenFileName(bool openDialog, string title, string filter, long flags, string initialDir)
        {
            return AphOpenFileName(openDialog, title, filter, flags, initialDir, "");
        }

        /// <summary>Gets open or save file name</summary>
        public static string AphOpenFileName(bool openDialog, string title, string filter, long flags)
        {
            return AphOpenFileName(openDialog, title, filter, flags, "", "");
        }

        /// <summary>Gets open or save file name</summary>
        public static string AphOpenFileName(bool openDialog, string title, string filter)
        {
            return AphOpenFileName(openDialog, title, filter, 0, "", "");
        }

        #endregion System dialogs

    }
}
