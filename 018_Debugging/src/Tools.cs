using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Aphelion4;
using System.Threading;
using System.Windows.Forms;

namespace Debugging
{
    /// <summary>
    /// Miscellaneous tools used for debugging, usually to be removed before final release.
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// Debug dialog with a single close button.
        /// </summary>
        public class DebugDialog : Form
        {
            #region Data

            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.Button m_buttonClose;

            #endregion

            #region Construction / Destruction
            /// <summary>
            /// Constructor
            /// </summary>
            public DebugDialog()
            {
                InitializeComponent();
            }
            #endregion

            #region Methods
            protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
            {
                // Closing is cancelled and the form only hidden, so the single static instance is
                // never disposed and can be shown again. Focus returns to the owner first so the
                // main window does not lose activation.
                if (Owner != null) { Owner.Focus(); } e.Cancel = true; Hide();
            }
            /// <summary>
            /// Hiding ends the wait loop in ShowDebugDialog. Escape also triggers it through
            /// CancelButton.
            /// </summary>
            private void OnButtonCloseClick(object sender, System.EventArgs e) { Hide(); }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && ( components != null )) { components.Dispose(); } base.Dispose(disposing);
            }
            #region Windows Form Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.m_buttonClose = new System.Windows.Forms.Button();
                this.SuspendLayout();
                // m_buttonClose
                this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.m_buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_buttonClose.Location = new System.Drawing.Point(0, 0);
                this.m_buttonClose.Name = "m_buttonClose";
                this.m_buttonClose.Size = new System.Drawing.Size(140, 27);
                this.m_buttonClose.TabIndex = 0;
                this.m_buttonClose.Text = "Close";
                this.m_buttonClose.UseVisualStyleBackColor = true;
                this.m_buttonClose.Click += new System.EventHandler(this.OnButtonCloseClick);
                // DebugDialog
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.m_buttonClose;
                this.ClientSize = new System.Drawing.Size(140, 27);
                this.Controls.Add(this.m_buttonClose);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.Name = "DebugDialog";
                this.Text = "Debugging Dialog";
                this.ResumeLayout(false);
            }
            #endregion
            #endregion
        }

        #region Data

        /// <summary>
        /// One shared instance for the whole process. It survives close because OnClosing hides
        /// instead of disposing.
        /// </summary>
        private static DebugDialog m_debugDialog = new DebugDialog();
        #endregion
        #region Methods

        /// <summary>
        /// Shows the debug dialog.
        /// </summary>
        public static void ShowDebugDialog()
        {
            m_debugDialog.TopMost = true;
            m_debugDialog.Show(Aphelion4.Application.MainForm);
            // StartPosition applies only to the first showing of the handle. Setting it after Show
            // leaves later showings wherever the user last moved the dialog.
            m_debugDialog.StartPosition = FormStartPosition.Manual;
            // Blocks the caller until the dialog is hidden, while pumping messages so the dialog
            // and main window stay responsive. The 10 ms sleep keeps the loop from spinning a
            // core.
            while (m_debugDialog.Visible)
            {
                Aphelion4.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Adds the specified image to the Images collection if it isn't already in it.
        /// </summary>
        /// <param name="image">The image.</param>
        public static void Add(IImage image)
        {
            // The Contains check keeps repeated calls from adding the same image twice.
            if (!(Aphelion4.Application.Images).Contains(image))
            {
                (Aphelion4.Application.Images).Add(image);
            }
        }

        /// <summary>
        /// Adds the specified object set to the ObjectSets collection if it isn't already in it.
        /// </summary>
        /// <param name="os">The object set.</param>
        public static void Add(IObjectSet os)
        {
            // The Contains check keeps repeated calls from adding the same object set twice.
            if (!(Aphelion4.Application.ObjectSets).Contains(os))
            {
                (Aphelion4.Application.ObjectSets).Add(os);
            }
        }
        #endregion
    }
}
