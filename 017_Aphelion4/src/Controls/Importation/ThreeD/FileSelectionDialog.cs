/*
 * Lets the user build an ordered list of image file paths, exposed through Files, and close the
 * form with OK or Cancel. The tool strip adds files through the open-file dialog, moves one
 * selected entry up or down, or removes the selected entries. Each change edits m_files and then
 * rebinds the list box through setListBox. When a single file is picked into an empty list and the
 * user accepts, AnalyseFiles derives a name mask from it and GetAllFiles replaces the list with
 * the files in that folder matching the mask. The folder and mask fields are shared state written
 * by AnalyseFiles and read by GetAllFiles, so the two must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Aphelion4.Controls.Importation.ThreeD
{
    public partial class FileSelectionDialog : Form
    {
        /// <summary>
        /// The list shown in the list box; Files hands out and accepts this same reference.
        /// </summary>
        private List<string> m_files;
        /// <summary>
        /// These fields hold the parts of the last analysed name; only m_folder and m_mask are read
        /// afterwards, by GetAllFiles.
        /// </summary>
        private string m_folder;
        private string m_prefix;
        private string m_suffix;
        private string m_extention;
        private string m_mask;

        public FileSelectionDialog()
        {
            InitializeComponent();
            m_files = new List<string>();

            // Limits the open dialog to the listed image extensions.
            m_openFileDialog.Filter = "Image files (*.bmp, *.jpg, *.jpeg, *.png, *.tif, *.asi) | *.bmp; *.jpg; *.jpeg; *.png; *.tif; *.asi";
        }

        public List<string> Files
        {
            get { return m_files; }
            // Replacing the list rebinds the list box at once.
            set { m_files = value; setListBox(); }
        }

        #region DATA
        private void setListBox()
        {
            // Clearing DataSource first makes the list box reread m_files; assigning the same list
            // object again would not refresh the displayed items.
            m_listBoxFile.DataSource = null;
            m_listBoxFile.DataSource = m_files;
            m_listBoxFile.SelectedIndexChanged += new System.EventHandler(this.fileListBox_SelectedIndexChanged);
        }
        #endregion DATA
        #region EVENT HANDLERS
        private void fileListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Up and down move one entry only, so they are disabled while several entries are
            // selected.
            if (m_listBoxFile.SelectedIndices.Count > 1)
            {
                m_buttonUp.Enabled = false;
                m_buttonDown.Enabled = false;
            }
            else
            {
                m_buttonUp.Enabled = true;
                m_buttonDown.Enabled = true;
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            DialogResult result = m_openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Several files picked at once are appended in the order the dialog returns them.
                if ( m_openFileDialog.FileNames.Length > 1 )
                {
                    foreach (string file in m_openFileDialog.FileNames)
                    {
                        m_files.Add(file);
                    }
                }
                else // probably open all the file of the series
                {
                    // The series offer is made only for a single file picked into an empty list;
                    // later single picks are simply appended.
                    if (m_files.Count == 0) // first
                    {
                            if (MessageBox.Show(Jaltevio.Library.LocalizedString("Do you want to add all the files of the series ?"), Application.AssemblyProduct, MessageBoxButtons.YesNo)
                                == DialogResult.Yes) // add all the serie
                            {
                                // A name without digits yields no series, so only the chosen file
                                // is added.
                                if (AnalyseFiles(m_openFileDialog.FileName))
                                    GetAllFiles();
                                else
                                    m_files.Add(m_openFileDialog.FileName);
                            }
                            else
                            {
                                m_files.Add(m_openFileDialog.FileName);
                            }

                    }
                    else
                    {
                        m_files.Add(m_openFileDialog.FileName);
                    }
                }
                
                // Rebinding here covers every branch, including GetAllFiles having replaced
                // m_files with a new list.
                setListBox();
            }
        }

        private void ButtonUp_Click(object sender, EventArgs e)
        {
            // With nothing selected the index is -1, and the range check skips the move, as it
            // does for the first entry.
            int index = m_listBoxFile.SelectedIndex;
            if (index > 0 && index < m_files.Count)
            {
                string file = m_files[index];
                m_files.RemoveAt(index);
                m_files.Insert(index - 1, file);
                // After rebinding, the selection is cleared and set to the entry's new position so
                // it can be moved again.
                setListBox();
                m_listBoxFile.SelectedIndices.Clear();
                m_listBoxFile.SelectedIndex = index - 1;
            }
        }

        private void ButtonDown_Click(object sender, EventArgs e)
        {
            int index = m_listBoxFile.SelectedIndex;
            // The last entry cannot move down: with 5 files the index must be 0 to 3.
            if (index >= 0 && index < m_files.Count - 1)
            {
                string file = m_files[index];
                m_files.RemoveAt(index);
                m_files.Insert(index + 1, file);
                setListBox();
                m_listBoxFile.SelectedIndices.Clear();
                m_listBoxFile.SelectedIndex = index + 1;
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            int top = m_listBoxFile.TopIndex;
            int index = m_listBoxFile.SelectedIndex;
            // Selected indices are removed from the highest down, so each removal leaves the lower
            // indices pointing at the right entries; removing 1 and 3 takes 3 first, then 1.
            for (int i = m_listBoxFile.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int ind = m_listBoxFile.SelectedIndices[i];
                if (ind >= 0 && ind < m_files.Count)
                {
                    m_files.RemoveAt(ind);
                }
            }
            setListBox();
            // Selection moves to the first removed position, clamped to the new last entry; an
            // emptied list gives -1, which clears the selection, and TopIndex keeps the scroll
            // position.
            m_listBoxFile.SelectedIndex = Math.Min(index, m_files.Count - 1);
            m_listBoxFile.TopIndex = top;
        }

        /// <summary>
        /// Splits the name into folder, prefix, the last run of digits, suffix and extension, and
        /// builds a regex mask from them. For example scan0042b.tif gives the mask ^scan\d{4}b\.tif$.
        /// It returns false when the name has no digit.
        /// </summary>
        private bool AnalyseFiles(string fullName)
        {
            int firstDigit = 0;
            int lastDigit = -1;
            // digitCount starts at 1 to count the last digit itself; the backward scan adds one
            // for each further digit.
            long digitCount = 1;
            string fileName = fullName;

            // Only a backslash is treated as the folder separator; a name without one leaves
            // m_folder empty.
            int index = fileName.LastIndexOf('\\');
            if (index < 0)
                m_folder = "";
            else
            {
                m_folder = fileName.Substring(0, index);
                fileName = fileName.Substring(index + 1, fileName.Length - index - 1);
            }

            // The extension is taken after the last dot, so archive.tar.gz gives gz and keeps
            // archive.tar as the name.
            index = fileName.LastIndexOf('.');
            if (index >= 0)
            {
                m_extention = fileName.Substring(index + 1, fileName.Length - index - 1);
                fileName = fileName.Substring(0, index);
            }

            // find last digit
            for (int i = fileName.Length - 1; i >= 0; i--)
            {
                if ((fileName[i] >= '0') && (fileName[i] <= '9'))
                {
                    lastDigit = i;
                    break;
                }
            }

            // A name with no digit has no number to vary, so no series mask is built.
            if (lastDigit < 0)
                return false;

            // find first digit
            for (int i = (lastDigit - 1); i >= 0; i--, digitCount++)
            {
                // Trace for scan0042b: lastDigit is 7, and the scan steps back over 4, 0 and 0 to
                // reach n at 3, giving firstDigit 4 and digitCount 4; a name that starts with
                // digits ends the loop without a break, leaving firstDigit 0 and an empty prefix.
                if ((fileName[i] < '0') || (fileName[i] > '9'))
                {
                    firstDigit = i + 1;
                    break;
                }
            }

            if (firstDigit < 0)
                return false;

            if (firstDigit > 0)
                m_prefix = fileName.Substring(0, firstDigit);
            else
                m_prefix = "";
            // The exact digit count is required, so scan0042b.tif matches scan0001b.tif but not
            // scan42b.tif or scan00042b.tif.
            string digit = "\\d{" + digitCount.ToString() + "}";
            m_suffix = fileName.Substring(lastDigit + 1, fileName.Length - lastDigit - 1);

            // The prefix, suffix and extension are escaped, and the mask is anchored to the whole
            // file name.
            m_mask = "^" + Regex.Escape(m_prefix) + digit + Regex.Escape(m_suffix) + "\\." + Regex.Escape(m_extention ?? "") + "$";

            return true;
        }

        private void GetAllFiles()
        {
            // Files already in the list are discarded, and m_files is then replaced by a new list
            // object.
            m_files.Clear();
            Regex reg = new Regex(m_mask);

            // The mask is tested against the file name of each path. Files come back in the order
            // the directory listing gives them.
            IEnumerable<string> slices = Directory.GetFiles(m_folder).Where(filename => reg.IsMatch(Path.GetFileName(filename)));

            m_files = slices.ToList();
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            // Clearing keeps the same list object, which the rebinding then shows empty.
            m_files.Clear();
            setListBox();
            m_listBoxFile.SelectedIndex = -1;
        }

        #endregion
    }
}
