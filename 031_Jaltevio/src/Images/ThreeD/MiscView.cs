/*
 * Offers background color, copy to clipboard and save as actions for an ImageView. The
 * parameterless constructor sets up the save dialog. The ImageView constructor stores the view and
 * shows its current back color on the button. It also subscribes to the view's PropertyChanged so
 * the button follows later BackColor changes.
 */
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The view containing the background color setter and the copy to clipboard button.
    /// </summary>
    public class MiscView : UserControl
    {
        ImageView m_imageView;

        /// <summary>
        /// Instantiates a MiscView.
        /// </summary>
        public MiscView()
        {
            InitializeComponent();

            m_saveFileDialog.Title = Library.LocalizedString("ThreeD.MiscView.Save View");
            m_saveFileDialog.AddExtension = true;
            // The filter order makes bmp index 1, tif 2 and jpg 3. With AddExtension set, the
            // dialog appends the selected filter's extension when the user types none.
            m_saveFileDialog.Filter = 
                "Bitmap File|*.bmp|" + 
                "Tiff File|*.tif|" +
                "Jpeg File|*.jpg";
            // Clears the placeholder file name set by the designer code, so the dialog opens with
            // an empty name field.
            m_saveFileDialog.FileName = "";
        }

        /// <summary>
        /// Instantiates a MiscView.
        /// </summary>
        /// <param name="imageView">
        /// the image view
        /// </param>
        public MiscView(ImageView imageView)
            : this()
        {
            m_imageView = imageView;
            m_imageView.PropertyChanged += OnImageViewPropertyChanged;
            m_buttonBackColor.BackColor = m_imageView.BackColor;
        }

        void OnButtonBackColorClick(object sender, EventArgs e)
        {
            m_colorDialog.Color = m_imageView.BackColor;
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_imageView.BackColor = m_colorDialog.Color;
            }
        }

        void OnButtonCopyToClipboardClick(object sender, EventArgs e)
        {
            // Captures the control as it appears on screen, whereas saving renders the view
            // through DrawToImage.
            global::System.Windows.Forms.Clipboard.SetImage(ScreenCapture.ControlToBitmap(m_imageView));
        }

        void OnButtonSaveViewAsClick(object sender, EventArgs e)
        {
            if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // A new image receives the rendered view and is written to the chosen path. The
                // using block disposes the image even if Write throws.
                using (Image image = new Image())
                {
                    m_imageView.DrawToImage(image);
                    image.Write(m_saveFileDialog.FileName);
                }
            }
        }

        void OnImageViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only BackColor changes are mirrored; other property changes are ignored.
            if (e.PropertyName == "BackColor")
                m_buttonBackColor.BackColor = m_imageView.BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private global::System.Windows.Forms.Button m_buttonBackColor;
        private global::System.Windows.Forms.Label m_labelBackColor;
        private global::System.Windows.Forms.ColorDialog m_colorDialog;
        private global::System.Windows.Forms.Button m_buttonCopyToClipboard;
        private global::System.Windows.Forms.Button m_buttonSaveViewAs;
        private global::System.Windows.Forms.SaveFileDialog m_saveFileDialog;

        private global::System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MiscView));
            this.m_buttonBackColor = new global::System.Windows.Forms.Button();
            this.m_labelBackColor = new global::System.Windows.Forms.Label();
            this.m_colorDialog = new global::System.Windows.Forms.ColorDialog();
            this.m_buttonCopyToClipboard = new global::System.Windows.Forms.Button();
            this.m_buttonSaveViewAs = new global::System.Windows.Forms.Button();
            this.m_saveFileDialog = new global::System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // m_buttonBackColor
            // 
            this.m_buttonBackColor.AccessibleDescription = null;
            this.m_buttonBackColor.AccessibleName = null;
            resources.ApplyResources(this.m_buttonBackColor, "m_buttonBackColor");
            this.m_buttonBackColor.BackgroundImage = null;
            this.m_buttonBackColor.Font = null;
            this.m_buttonBackColor.Name = "m_buttonBackColor";
            this.m_buttonBackColor.UseVisualStyleBackColor = true;
            this.m_buttonBackColor.Click += new global::System.EventHandler(this.OnButtonBackColorClick);
            // 
            // m_labelBackColor
            // 
            this.m_labelBackColor.AccessibleDescription = null;
            this.m_labelBackColor.AccessibleName = null;
            resources.ApplyResources(this.m_labelBackColor, "m_labelBackColor");
            this.m_labelBackColor.Font = null;
            this.m_labelBackColor.Name = "m_labelBackColor";
            // 
            // m_buttonCopyToClipboard
            // 
            this.m_buttonCopyToClipboard.AccessibleDescription = null;
            this.m_buttonCopyToClipboard.AccessibleName = null;
            resources.ApplyResources(this.m_buttonCopyToClipboard, "m_buttonCopyToClipboard");
            this.m_buttonCopyToClipboard.BackgroundImage = null;
            this.m_buttonCopyToClipboard.Font = null;
            this.m_buttonCopyToClipboard.Name = "m_buttonCopyToClipboard";
            this.m_buttonCopyToClipboard.UseVisualStyleBackColor = true;
            this.m_buttonCopyToClipboard.Click += new global::System.EventHandler(this.OnButtonCopyToClipboardClick);
            // 
            // m_buttonSaveViewAs
            // 
            this.m_buttonSaveViewAs.AccessibleDescription = null;
            this.m_buttonSaveViewAs.AccessibleName = null;
            resources.ApplyResources(this.m_buttonSaveViewAs, "m_buttonSaveViewAs");
            this.m_buttonSaveViewAs.BackgroundImage = null;
            this.m_buttonSaveViewAs.Font = null;
            this.m_buttonSaveViewAs.Name = "m_buttonSaveViewAs";
            this.m_buttonSaveViewAs.UseVisualStyleBackColor = true;
            this.m_buttonSaveViewAs.Click += new global::System.EventHandler(this.OnButtonSaveViewAsClick);
            // 
            // m_saveFileDialog
            // 
            this.m_saveFileDialog.FileName = "saveFileDialog1";
            resources.ApplyResources(this.m_saveFileDialog, "m_saveFileDialog");
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_buttonSaveViewAs);
            this.Controls.Add(this.m_buttonCopyToClipboard);
            this.Controls.Add(this.m_buttonBackColor);
            this.Controls.Add(this.m_labelBackColor);
            this.Font = null;
            this.Name = "MiscView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
