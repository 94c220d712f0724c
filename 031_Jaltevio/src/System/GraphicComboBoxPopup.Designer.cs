using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
    partial class GraphicComboBoxPopup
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
            this.m_vScrollBar = new VScrollBar();
            this.m_panelDown = new Panel();
            this.m_toolTip = new ToolTip(this.components);
            this.m_panelMain = new Panel();
            this.m_panelBorder = new Panel();
            this.m_panelMain.SuspendLayout();
            this.m_panelBorder.SuspendLayout();
            this.SuspendLayout();
            // m_vScrollBar
            this.m_vScrollBar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.m_vScrollBar.LargeChange = 1;
            this.m_vScrollBar.Location = new Point(265, 1);
            this.m_vScrollBar.Name = "m_vScrollBar";
            this.m_vScrollBar.Size = new Size(26, 220);
            this.m_vScrollBar.TabIndex = 0;
            this.m_vScrollBar.ValueChanged += new global::System.EventHandler(this.OnVScrollBar_ValueChanged);
            // m_panelDown
            this.m_panelDown.Location = new Point(0, 0);
            this.m_panelDown.Name = "m_panelDown";
            this.m_panelDown.Size = new Size(261, 82);
            this.m_panelDown.TabIndex = 1;
            // m_panelMain
            this.m_panelMain.BackColor = Color.White;
            this.m_panelMain.Controls.Add(this.m_vScrollBar);
            this.m_panelMain.Controls.Add(this.m_panelDown);
            this.m_panelMain.Location = new Point(1, 0);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new Size(292, 223);
            this.m_panelMain.TabIndex = 0;
            // m_panelBorder
            this.m_panelBorder.BackColor = Color.DarkGray;
            this.m_panelBorder.Controls.Add(this.m_panelMain);
            this.m_panelBorder.Dock = DockStyle.Fill;
            this.m_panelBorder.Location = new Point(0, 0);
            this.m_panelBorder.Name = "m_panelBorder";
            this.m_panelBorder.Size = new Size(296, 226);
            this.m_panelBorder.TabIndex = 1;
            // GraphicComboBoxPopup
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(296, 226);
            this.ControlBox = false;
            this.Controls.Add(this.m_panelBorder);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "GraphicComboBoxPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "GraphicComboPopup";
            this.TopMost = true;
            this.m_panelMain.ResumeLayout(false);
            this.m_panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private VScrollBar m_vScrollBar;
        private Panel m_panelDown;
        private ToolTip m_toolTip;
        private Panel m_panelMain;
        private Panel m_panelBorder;
    }
}
