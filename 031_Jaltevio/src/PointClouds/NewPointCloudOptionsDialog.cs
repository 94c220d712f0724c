/*
 * Asks for an optional name for a new point cloud: the name is reported only while its checkbox is
 * ticked. Each change to the checkbox or the text checks the name against the localized names of
 * the point clouds in PointCloudArgumentEditor.m_pointClouds and marks the text box on a match.
 * ShowDialog records the checkbox and text values in a restore collection before the form opens,
 * and clears that collection once it closes, passing whether the result was OK.
 */
using System;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.PointClouds
{
    public partial class NewPointCloudOptionsDialog : Form
    {
        public NewPointCloudOptionsDialog()
        {
            InitializeComponent();
        }

        /// <summary>Gets the provided PointCloud's name or null if not applicable.</summary>
        public string PointCloudName
        {
            // Text typed into the box is ignored while the checkbox is unticked; callers get null
            // in that case.
            get { return m_checkBoxName.Checked ? m_textBoxName.Text : null; }
        }

        #region Check events

        private void OnCheckBoxNameCheckedChanged(object sender, EventArgs e)
        {
            // The text box can be edited only while the checkbox is ticked, and the name is
            // checked again so that unticking removes a stale error.
            m_textBoxName.Enabled = m_checkBoxName.Checked;

            CheckName();
        }

        private void OnTextBoxNameTextChanged(object sender, EventArgs e)
        {
            CheckName();
        }
        private void CheckName()
        {
            // Scripting testing:
            if (Library.ScriptableApplication == null)
                return;

            if (m_checkBoxName.Checked)
            {
                // The match is exact string equality on the localized name, so "Cloud" and "cloud"
                // do not clash; the first match sets the error and stops.
                foreach (IPointCloud pointCloud in PointCloudArgumentEditor.m_pointClouds)
                {
                    if (ExtendedPropertiesHelper.Name[pointCloud].LocalizedString == m_textBoxName.Text)
                    {
                        m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewPointCloudOptionsDialog.PointCloud Name already used"));
                        return;
                    }
                }
            }

            // Reached when the box is unticked or no name matched; an empty message clears the
            // marker.
            m_errorProvider.SetError(m_textBoxName, "");
        }

        #endregion

        #region Dialog results

        /// <summary>Shows the dialog (<see cref="Form.ShowDialog()" />).</summary>
        /// <param name="owner">The owner Win32IWindow.</param>
        /// <returns>The result (<see cref="DialogResult.OK" /> or <see cref="DialogResult.Cancel" />).</returns>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            SaveState();

            DialogResult result = base.ShowDialog(owner);

            // True is passed only for OK; a Cancel or a closed window passes false.
            RestoreState(result == DialogResult.OK);

            return result;
        }

        /// <summary>Unchecks all checkboxes.</summary>
        public void UncheckAll()
        {
            m_checkBoxName.Checked = false;
        }

        #endregion

        #region Restore state

        private WeakReference m_pointCloud = new WeakReference(null);
        private PropertyRestoreCollection m_restoreCollection = new PropertyRestoreCollection();

        /// <summary>
        /// Must run before base.ShowDialog so that it records the values as they were before the
        /// user edits them.
        /// </summary>
        private void SaveState()
        {
            // Setup the required restore actions.
            m_restoreCollection.Add(m_checkBoxName, "Checked");
            m_restoreCollection.Add(m_textBoxName, "Text");
        }

        private void RestoreState(bool cancelRestore)
        {
            m_restoreCollection.Clear(cancelRestore);
        }

        #endregion
    }
}
