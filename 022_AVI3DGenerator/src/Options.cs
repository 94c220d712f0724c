/*
 * Dialog for stepping through a list of Step objects and editing each one's duration and
 * revolutions. Steps must be assigned before the form is shown. On Shown, editing is enabled only
 * when there are at least two steps, starting at index 0. The arrow buttons move the index, and
 * RefreshStep loads that step into the controls; their change handlers then write edits straight
 * back into the same Step objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AVI3DGenerator
{
    public partial class Options : Form
    {
        /// <summary>
        /// -1 means no step is selected until Shown picks index 0.
        /// </summary>
        private int m_currentStep = -1;

        public Options()
        {
            InitializeComponent();
            m_nUDRevolutions.Visible = false;
            m_labelRevolutions.Visible = false;
        }

        void OnOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding instead keeps the form and its Steps for the next
            // Show. A modal dialog closes: closing only hides it too, and gives its owner back.
            e.Cancel = !Modal;
            Hide();
        }

        void OnOptions_Shown(object sender, EventArgs e)
        {
            m_panelStepEdition.Enabled = m_steps.Count > 1;
            if (m_steps.Count > 1)
            {
                m_currentStep = 0;

                RefreshStep();
            }
        }

        List<Step> m_steps;

        internal List<Step> Steps
        {
            get { return m_steps; }
            set { m_steps = value; }
        }

        int CurrentStep
        {
            get { return m_currentStep; }
            set { m_currentStep = value; }
        }

        void OnButtonNextStep_Click(object sender, EventArgs e)
        {
            this.CurrentStep++;
            RefreshStep();
        }

        void OnButtonPreviousStep_Click(object sender, EventArgs e)
        {
            this.CurrentStep--;
            RefreshStep();
        }

        void OnTextDuration_TextChanged(object sender, EventArgs e)
        {
            Step step = m_steps[this.CurrentStep];
            double d;
            if (double.TryParse(this.m_textDuration.Text, out d))
            {
                step.Duration = d;
            }
            else
            {
                // Unparsable text is replaced by the step's last valid duration, with the caret
                // moved to the end.
                this.m_textDuration.Text = step.Duration.ToString();
                this.m_textDuration.SelectionStart = this.m_textDuration.Text.Length;
            }
        }

        void OnTextDuration_GotFocus(object sender, EventArgs e)
        {
            m_textDuration.SelectAll();
        }

        void OnNUDRevolutions_ValueChanged(object sender, EventArgs e)
        {
            m_steps[this.CurrentStep].Revolutions = (int)this.m_nUDRevolutions.Value;
        }

        void RefreshStep()
        {
            m_buttonPreviousStep.Enabled = m_currentStep > 0;
            // The last step is never current. With 4 steps, the index stops at 2, and the labels
            // then read Step (3) and Step (4).
            m_buttonNextStep.Enabled = m_currentStep < m_steps.Count - 2;

            m_labelCurrentStep.Text = "Step (" + (CurrentStep + 1).ToString() + ")";
            m_labelNextStep.Text = "Step (" + (CurrentStep + 2).ToString() + ")";

            Step step = m_steps[this.CurrentStep];
            // Setting Text raises TextChanged, which parses the value back into the same step.
            m_textDuration.Text = step.Duration.ToString();
            m_textDuration.SelectAll();

            // Value must lie within the control's range (0–100 by default), or the assignment
            // throws. It also raises ValueChanged, which writes the value back.
            this.m_nUDRevolutions.Value = step.Revolutions;

            m_nUDRevolutions.Focus();
        }
    }
}
