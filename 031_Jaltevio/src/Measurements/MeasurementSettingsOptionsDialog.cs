/*
 * Edits a MeasurementSettings object in a modal dialog that can be shown again after it closes.
 * Assigning the MeasurementSettings property copies the object's display style, alignment, unit
 * symbol, format and multiplier into the controls. ShowDialog resets the result to Cancel, runs
 * the modal loop, and returns the result that OnButtonOKClick recorded. Closing by any route hides
 * the form instead of disposing it.
 */
using Jaltevio.Drawing;
using Jaltevio.Math;
using Jaltevio.System;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Windows;

namespace Jaltevio.Measurements
{
    using System = global::System;

    internal partial class MeasurementSettingsOptionsDialog : Form
    {
        /// <summary>
        /// The settings object last assigned through the MeasurementSettings property.
        /// </summary>
        private MeasurementSettings m_measurementSettings;
        /// <summary>
        /// Backs the DialogResult property declared below, which takes the place of
        /// Form.DialogResult. Setting it therefore does not close the form; the form is closed only
        /// by Hide.
        /// </summary>
        private DialogResult m_dialogResult;

        internal MeasurementSettings MeasurementSettings { 
            set {
                m_measurementSettings = value;

                m_comboBoxDisplayStyle.SelectedValue = m_measurementSettings.DisplayStyle;
                m_comboBoxAlignment.SelectedValue = m_measurementSettings.Alignment;
                m_textBoxUnit.Text = m_measurementSettings.Unit != null ? m_measurementSettings.Unit.Symbol : String.Empty;
                m_comboBoxFormat.Text = m_measurementSettings.Format;
                // A null MultiplierFactor leaves the box unchecked and the spinner disabled at
                // 1.0. A factor of 2.5 checks the box, enables the spinner and shows 2.5.
                m_checkBoxMultiplierFactor.Checked = m_measurementSettings.MultiplierFactor != null;
                m_numericUpDownMultiplerFactor.Enabled = m_checkBoxMultiplierFactor.Checked;
                m_numericUpDownMultiplerFactor.Value = m_measurementSettings.MultiplierFactor != null ? (decimal)m_measurementSettings.MultiplierFactor.Value : 1.0m;
            }
        }

        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
            set { m_dialogResult = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            // Set before showing so that closing through Cancel, the title bar or Escape reports
            // Cancel.
            DialogResult = DialogResult.Cancel;

            base.ShowDialog(owner);

            return DialogResult;
        }

        public MeasurementSettingsOptionsDialog()
        {
            InitializeComponent();

            m_comboBoxDisplayStyle.Type = typeof(MeasurementDisplayStyleEnum);
            m_comboBoxPositioningMode.Type = typeof(MeasurementPositioningModeEnum);
            m_comboBoxAlignment.Type = typeof(AlignmentEnum);

            // Widens the spinner to the full decimal range, so any factor, negative ones included,
            // can be entered.
            m_numericUpDownMultiplerFactor.Minimum = -Decimal.MaxValue;
            m_numericUpDownMultiplerFactor.Maximum = Decimal.MaxValue;

            // Detaches the processing tab, so only the display options page is shown.
            m_tabControl.Controls.Remove(m_tabPageProcessingOptions);            
        }

        
        /// <summary>
        /// Cancels the close and hides the form instead, so the same instance can be shown again.
        /// Focus goes back to the owner first, if there is one.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = true;
            if (Owner != null)
                Owner.Focus();
            Hide();
        }


        private void OnCheckBoxMultiplierFactorCheckedChanged(object sender, EventArgs e)
        {
            m_numericUpDownMultiplerFactor.Enabled = m_checkBoxMultiplierFactor.Checked;
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
        }
    }
}
