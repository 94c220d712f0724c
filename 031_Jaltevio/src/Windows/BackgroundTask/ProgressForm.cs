/*
 * Builds a small tool window with a message, a marquee progress bar and an optional Cancel button.
 * One static instance is kept, which ProgressFormDisplayer creates and clears. The Message setter
 * can be called from any thread because it marshals to the form's thread. The Cancel button only
 * raises a flag in the shared AsyncInteractions object, and the background method must poll that
 * flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Windows.BackgroundTask
{
    public class ProgressForm : global::System.Windows.Forms.Form
    {
        private static ProgressForm m_instance;
        private global::System.Windows.Forms.Label messageLabel;
        public global::System.Windows.Forms.ProgressBar progressBar;
        private AsyncInteractions m_asyncInteractions = null;
        private global::System.Windows.Forms.Button buttonCancel;
        private global::System.ComponentModel.IContainer components = null;

        # region Public Methods
        public ProgressForm(AsyncInteractions asyncInteractions)
        {
            InitializeComponent();

            m_asyncInteractions = asyncInteractions;
            // The Cancel button is shown only when a caller supplied an AsyncInteractions object
            // to receive the request.
            buttonCancel.Visible = m_asyncInteractions != null;
        }

        # endregion

        # region Public Propoerties

        internal static ProgressForm Instance
        {
            get { return m_instance; }
            set { m_instance = value; }
        }

        /// <summary>
        /// Changes the progress tip's message
        /// </summary>
        public string Message
        {
            get { return messageLabel.Text; }
            set
            {
                // Invoke blocks the calling thread until the label has been updated on the form's
                // thread.
                if (this.InvokeRequired)
                    this.Invoke(new SetStringDelegate(this.SetMessage), new object[] { value });
                else
                    this.SetMessage(value);
            }
        }

        # endregion

        # region Private Methods

        private void SetMessage(string value)
        {
            messageLabel.Text = value;
            // Refresh repaints the label at once, so the new text shows before the next pass of
            // the message loop.
            messageLabel.Refresh();
        }

        # endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (m_asyncInteractions != null)
                m_asyncInteractions.CancelRequired = true;

            // Disabling the button prevents a second click, and nothing in this form enables it
            // again.
            buttonCancel.Enabled = false;
        }

        # region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private delegate void SetStringDelegate(string value);

        # endregion

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.messageLabel = new global::System.Windows.Forms.Label();
            this.progressBar = new global::System.Windows.Forms.ProgressBar();
            this.buttonCancel = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.UseWaitCursor = true;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = global::System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.UseWaitCursor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.UseWaitCursor = true;
            this.buttonCancel.Click += new global::System.EventHandler(this.buttonCancel_Click);
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);

        }
    }
}
