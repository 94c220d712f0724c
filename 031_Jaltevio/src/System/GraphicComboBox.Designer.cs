using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
    partial class GraphicComboBox
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphicComboBox));
            this.m_imageList = new ImageList(this.components);
            this.m_buttonDown = new Button();
            this.m_pictureBox = new PictureBox();
            ((ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // m_imageList
            this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = Color.Magenta;
            this.m_imageList.Images.SetKeyName(0, "ComboDown.png");
            this.m_imageList.Images.SetKeyName(1, "ComboDownSmall.png");
            // m_buttonDown
            this.m_buttonDown.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right));
            this.m_buttonDown.ImageIndex = 0;
            this.m_buttonDown.ImageList = this.m_imageList;
            this.m_buttonDown.Location = new Point(94, 0);
            this.m_buttonDown.Name = "m_buttonDown";
            this.m_buttonDown.Size = new Size(28, 26);
            this.m_buttonDown.TabIndex = 1;
            this.m_buttonDown.UseVisualStyleBackColor = true;
            this.m_buttonDown.Click += new global::System.EventHandler(this.OnButtonDown_Click);
            // m_pictureBox
            this.m_pictureBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_pictureBox.Location = new Point(0, 0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new Size(95, 24);
            this.m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.m_pictureBox.TabIndex = 0;
            this.m_pictureBox.TabStop = false;
            // GraphicComboBox
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.m_buttonDown);
            this.Controls.Add(this.m_pictureBox);
            this.Name = "GraphicComboBox";
            this.Size = new Size(126, 30);
            ((ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private PictureBox m_pictureBox;
        private Button m_buttonDown;
        private ImageList m_imageList;
    }
}
