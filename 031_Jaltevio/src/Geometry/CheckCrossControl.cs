/*
 * A small box that shows the SECross resource image centered on a window-colored background while
 * Checked is true, and shows nothing while it is false.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jaltevio.Geometry
{
    public class CheckCrossControl : UserControl
    {
        private bool m_checked = false;
        private IContainer components = null;

        public CheckCrossControl()
        {
            InitializeComponent();
        }

        public bool Checked
        {
            get
            {
                return this.m_checked;
            }
            set
            {
                // Setting the value swaps the image at once and raises no event, so anything that
                // must react to the change has to be told by the caller.
                this.m_checked = value;
                if (this.m_checked)
                {
                    this.BackgroundImage = Properties.Resources.SECross;
                }
                else
                {
                    this.BackgroundImage = null;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CheckCrossControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Name = "CheckedPictureBox";
            this.Size = new Size(21, 16);
            this.ResumeLayout(false);
        }
    }
}
