/*
 * Shows a top-most tool window that edits, through an ObjectPropertiesView, the properties of the
 * main form's current image view window. While shown, it follows the main form's CurrentImageView
 * changes. Closing cancels the close, hides the form and clears the selection, so the same
 * instance can be shown again. m_visible gates the ImageView setter, so it must be true before an
 * object is assigned and still true when the selection is cleared. Updates of the properties view
 * are suspended while the form is minimized.
 */
namespace Aphelion4.Controls
{
    using Jaltevio;
    using Jaltevio.Images;
    using Jaltevio.System;
    using Jaltevio.Windows;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageViewPropertiesView : Form
    {
        public ImageViewPropertiesView()
        {
            InitializeComponent();
            m_objectPropertiesView = new ObjectPropertiesView();
            m_objectPropertiesView.Dock = DockStyle.Fill;
            Controls.Add(m_objectPropertiesView);
            Text = Library.LocalizedString("ImageViewPropertiesView.Visualization Window Properties");
        }

        public void Show(IWin32Window owner, bool selectManualIntensityRange = false)
        {
            WindowState = FormWindowState.Normal;
            // These two steps run even when the form is already shown, so a second call restores a
            // minimized window and resumes updates; the rest runs only on the first call since the
            // last close.
            m_objectPropertiesView.SuspendUpdate(false);
            if (m_visible)
                return;

            m_visible = true;

            // Must follow setting m_visible, otherwise the setter ignores the assignment.
            ImageView = Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow;
            Application.MainForm.PropertyChanged += new PropertyChangedEventHandler(OnMainFormPropertyChanged);

            if (selectManualIntensityRange)
            {
                // Only the first ViewersView page is searched; within it, the first
                // RangeEstimatorSelectionView is switched to manual mode and its tab is selected.
                foreach (Control control in m_objectPropertiesView.Pages)
                {
                    if (control is Jaltevio.Windows.ViewersView)
                    {
                        Jaltevio.Windows.ViewersView viewers = control as Jaltevio.Windows.ViewersView;

                        foreach (Control page in viewers.Pages)
                        {
                            if (page is RangeEstimatorSelectionView)
                            {
                                if (page.Parent is TabPage)
                                    viewers.SelectedPage = page.Parent as TabPage;
                                (page as RangeEstimatorSelectionView).Mode = RangeEstimatorSelectionView.ModeEnum.Manual;
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            base.Show(owner);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (Owner != null)
                Owner.Focus();
            Hide();
            e.Cancel = true;
            // Clearing the selection before resetting m_visible lets the setter still apply it.
            ImageView = null;
            m_visible = false;

            Application.MainForm.PropertyChanged -= new PropertyChangedEventHandler(OnMainFormPropertyChanged);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null check covers resizes raised before the constructor creates the view, such
            // as when InitializeComponent sets ClientSize.
            if (m_objectPropertiesView != null)
                m_objectPropertiesView.SuspendUpdate(WindowState == FormWindowState.Minimized);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape hides the form and marks it not shown; the key is still passed on to the
                // base handler.
                DialogResult = DialogResult.Cancel;
                m_visible = false;
                Hide();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentImageView")
                ImageView = Application.MainForm.CurrentImageView;
        }

        private IWindow ImageView
        {
            set
            {
                if (m_visible)
                {
                    m_objectPropertiesView.SelectedObject = value;
                    m_objectPropertiesView.SuspendUpdate(WindowState == FormWindowState.Minimized);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ImageViewPropertiesView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 430);
            MaximizeBox = false;
            Name = "ImageViewPropertiesView";
            ShowIcon = false;
            Text = "ImageViewPropertiesView";
            TopMost = true;
            ResumeLayout(false);
        }

        private ObjectPropertiesView m_objectPropertiesView;
        private bool m_visible;
        private System.ComponentModel.IContainer components;
    }
}
