/*
 * Collects a name for a new palette, plus an optional palette to copy from, out of the collection
 * passed to the constructor. The constructor binds the copy-from combo box to that collection.
 * ShowDialog runs the name check once before the form opens, and the TextChanged handler runs it
 * again on each edit. After an OK result the caller reads PaletteName and CopyFrom.
 */
using System;

using Jaltevio.System;

using Jaltevio.Images;
using Jaltevio.Windows;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// Displays a dialog used to create a new palette.
    /// </summary>
    public partial class NewPaletteDialog : global::System.Windows.Forms.Form
    {
        #region [Fields]

        private IPaletteCollection m_palettes;

        #endregion [Fields]
        #region [Properties]

        /// <summary>
        /// Gets the name of the new palette.
        /// </summary>
        public string PaletteName
        {
            get { return m_textBoxName.Text; }
        }

        /// <summary>
        /// Gets the <see cref="Palette"/> that the new palette is copied from.
        /// </summary>
        public IPalette CopyFrom
        {
            // Null when nothing is selected or the selected value is not an IPalette;
            // PaletteSelectionView then creates a fresh palette instead of a clone.
            get { return m_comboBoxCopyFrom.SelectedValue as IPalette; }
        }

        #endregion [Properties]
        #region [Constructors]

        /// <summary>
        /// Initializes a new instance of the <see cref="NewPaletteDialog"/> class.
        /// </summary>
        public NewPaletteDialog(IPaletteCollection palettes)
        {
            InitializeComponent();

            m_palettes = palettes;
            m_comboBoxCopyFrom.Enumerable = m_palettes;
        }

        #endregion [Constructors]
        #region [Methods]

        public new global::System.Windows.Forms.DialogResult ShowDialog(global::System.Windows.Forms.IWin32Window owner)
        {
            // The handler ignores sender and e, so nulls are enough here. PaletteSelectionView
            // reuses one dialog instance, so text left from an earlier display must be checked
            // again before OK can be clicked.
            OnTextBoxNameTextChanged(null, null);

            return base.ShowDialog(owner);
        }


        /// <summary>
        /// An empty name disables OK but passes an empty string to SetError, which shows no
        /// message. Otherwise every palette's localized name is compared with the text by exact,
        /// case-sensitive string equality, and the first match disables OK. With no collection, any
        /// non-empty name is accepted.
        /// </summary>
        private void OnTextBoxNameTextChanged(object sender, global::System.EventArgs e)
        {
            if (string.IsNullOrEmpty(m_textBoxName.Text))
            {
                m_buttonOK.Enabled = false;
                m_errorProvider.SetError(m_textBoxName, "");
            }
            else
            {
                if (m_palettes != null)
                {
                    foreach (IPalette palette in m_palettes)
                    {
                        if (ExtendedPropertiesHelper.Name[palette].LocalizedString == m_textBoxName.Text)
                        {
                            m_buttonOK.Enabled = false;
                            m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewPaletteDialog.Name already used"));
                            return;
                        }
                    }
                }

                m_buttonOK.Enabled = true;
                m_errorProvider.SetError(m_textBoxName, "");
            }
        }
        #endregion [Methods]

    }
}
