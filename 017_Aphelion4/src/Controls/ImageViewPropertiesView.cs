#region Namespaces - .Net Framework
using System.Windows.Forms;
using System.ComponentModel;
#endregion

#region Namespaces - Aphelion - Open
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Images;
#endregion

using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace Aphelion4.Controls
{
    /// <summary>
    /// This is the image view properties window used under Aphelion.
    /// </summary>
    public class ImageViewPropertiesView : Form
    {
        #region Properties
        private IWindow ImageView
        {
            // Ignored while the window is not shown, so m_visible must be set before assigning.
            // After assignment, updates resume unless the window is minimized.
            set
            {
                // Only works when visible
                if (m_visible)
                {
                    // Set the object
                    m_objectPropertiesView.SelectedObject = value;

                    // Resume
                    m_objectPropertiesView.SuspendUpdate(WindowState == FormWindowState.Minimized);
                }
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// The properties.
        /// </summary>
        private ObjectPropertiesView m_objectPropertiesView;

        /// <summary>
        /// If the view is visible or not.
        /// </summary>
        private bool m_visible = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImageViewPropertiesView"/>
        /// class.
        /// </summary>
        public ImageViewPropertiesView()
        {
            InitializeComponent();

            #region create the object properties view

            // Create the form
            m_objectPropertiesView = new ObjectPropertiesView();

            // Set its position
            m_objectPropertiesView.Dock = DockStyle.Fill;

            // Add the controls
            Controls.Add(m_objectPropertiesView);

            #endregion

            // Set the title of the window
            Text = Jaltevio.Library.LocalizedString("ImageViewPropertiesView.Visualization Window Properties");
        }
        #endregion

        /// <summary>
        /// Shows this dialog with the specified owner. When called, the IsVisible is set to true.
        /// The properties are connected to the current MultiImageViewItem.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="selectManualIntensityRange">If true, the visualization range estimator page is selected.</param>
        public void Show(IWin32Window owner, bool selectManualIntensityRange = false)
        {
            // Show the window normal
            WindowState = FormWindowState.Normal;

            // Be sure the updates are active
            m_objectPropertiesView.SuspendUpdate(false);

            // Keep track that the view is shown (re-entrance otherwise in reflect events
            // leading to many exceptions))
            if (m_visible)
                return;
            // Normal state and active updates are restored even when the window is already shown.
            // The guard above keeps a second call from subscribing to the main form twice, but it
            // also skips the page selection and base.Show. m_visible is set before ImageView
            // because the setter ignores values while it is false.
            m_visible = true;

            // Set the object to configure
            ImageView = Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow;

            // Connect the event that changes the image view
            Application.MainForm.PropertyChanged += OnMainFormPropertyChanged;

            // Only the first ViewersView page and its first RangeEstimatorSelectionView are used.
            // The outer break ends the search after the first ViewersView even when that view
            // holds no estimator page.
            if(selectManualIntensityRange)
            {
                foreach(Control control in m_objectPropertiesView.Pages)
                {
                    if(control is ViewersView)
                    {
                        ViewersView viewersView = control as ViewersView;
                        foreach(Control page in viewersView.Pages)
                        {
                            if(page is RangeEstimatorSelectionView)
                            {
                                // The tab is selected only when the estimator page sits directly
                                // in a TabPage; the mode is set in either case.
                                if (page.Parent is TabPage)
                                    viewersView.SelectedPage = page.Parent as TabPage;

                                (page as RangeEstimatorSelectionView).Mode = RangeEstimatorSelectionView.ModeEnum.mManual;
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // Show the view
            base.Show(owner);
        }

        #region Event Handlers
        /// <summary>
        /// Called when the window is closing - do not close it !
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // First call the base method
            base.OnClosing(e);

            // Get back the focus to the owner
            if (Owner != null)
                Owner.Focus();

            // Close it - do not dispose() !
            Hide();
            // Cancelling keeps the form alive for the next Show. ImageView is cleared before
            // m_visible becomes false, because the setter would ignore it afterwards.
            e.Cancel = true;

            // Detach the current image view
            ImageView = null;

            // Not visible anymore !
            m_visible = false;

            // Disconnect the event that changes the properties object
            Application.MainForm.PropertyChanged -= OnMainFormPropertyChanged;
        }

        /// <summary>
        /// Called when the window is resizing - dispatch the event to properties
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnResize(System.EventArgs e)
        {
            // First, call the base method
            base.OnResize(e);

            // If the properties view is minimized, do not update
            if (m_objectPropertiesView != null)
                m_objectPropertiesView.SuspendUpdate(WindowState == FormWindowState.Minimized);
        }

        /// <summary>
        /// Called when receiving a key - process the key before any control. This allow us
        /// to close the window by pressing Escape.
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="keyData">Key data value.</param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape hides the window without running OnClosing, so the main form subscription and
            // the selected object stay as they are while m_visible is false.
            if (keyData == Keys.Escape)
            {
                // Set the result
                DialogResult = DialogResult.Cancel;

                // Hide it
                m_visible = false;
                Hide();
            }
            // The key still goes to the base handler after the window is hidden.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Method called when the main form changed one of its property - used to detect
        /// if the CurrentImageView has been changed, and when to change the displayed
        /// properties.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Test the image view, in that case the displayed properties must be changed.
            switch (e.PropertyName)
            {
                // Other property names are ignored, and while the window is hidden the setter
                // drops the new view.
                case "CurrentImageView":
                    ImageView = Application.MainForm.CurrentImageView;
                    break;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageViewPropertiesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 430);
            this.MaximizeBox = false;
            this.Name = "ImageViewPropertiesView";
            this.ShowIcon = false;
            this.Text = "ImageViewPropertiesView";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
