using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
    partial class NumberArrayArgumentEditor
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
            this.m_textBox = new TextBox();
            this.m_buttonEdit = new Button();
            this.SuspendLayout();
            // m_textBox
            this.m_textBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_textBox.Location = new Point(0, 0);
            this.m_textBox.Margin = new Padding(0);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new Size(150, 20);
            this.m_textBox.TabIndex = 0;
            // m_buttonEdit
            this.m_buttonEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_buttonEdit.Image = Jaltevio.Properties.Resources.Object_ReadFromFile;
            this.m_buttonEdit.Location = new Point(126, -1);
            this.m_buttonEdit.Name = "m_buttonEdit";
            this.m_buttonEdit.Size = new Size(24, 22);
            this.m_buttonEdit.TabIndex = 1;
            this.m_buttonEdit.UseVisualStyleBackColor = true;
            this.m_buttonEdit.Visible = false;
            this.m_buttonEdit.Click += new global::System.EventHandler(this.OnButtonEditClick);
            // NumberArrayArgumentEditor
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonEdit);
            this.Controls.Add(this.m_textBox);
            this.Name = "NumberArrayArgumentEditor";
            this.Size = new Size(150, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox m_textBox;
        private Button m_buttonEdit;
    }
}
