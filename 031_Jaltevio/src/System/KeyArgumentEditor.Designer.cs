using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
    partial class KeyArgumentEditor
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
            this.numericUpDown = new NumericUpDownEx();
            ((ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // numericUpDown
            this.numericUpDown.Location = new Point(0, 0);
            this.numericUpDown.Name = "numericUpDown1";
            this.numericUpDown.Size = new Size(138, 20);
            this.numericUpDown.TabIndex = 0;
            // KeyArgumentEditor
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDown);
            this.Name = "KeyArgumentEditor";
            this.Size = new Size(138, 20);
            ((ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private NumericUpDownEx numericUpDown;
    }
}
