namespace WCCo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_optionsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private System.Windows.Forms.RichTextBox m_richTextBoxAff;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_richTextBoxAff = new System.Windows.Forms.RichTextBox();
            this.m_menuStrip.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // m_menuStrip
            //
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.m_startToolStripMenuItem,
                this.m_optionsToolStripMenuItem});
            this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_menuStrip.Name = "menuStrip";
            this.m_menuStrip.Size = new System.Drawing.Size(538, 24);
            this.m_menuStrip.TabIndex = 0;
            this.m_menuStrip.Text = "menu";
            //
            // m_startToolStripMenuItem
            //
            this.m_startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.m_startToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.m_startToolStripMenuItem.Text = "Start";
            this.m_startToolStripMenuItem.Click += new System.EventHandler(this.OnStartToolStripMenuItem_Click);
            //
            // m_optionsToolStripMenuItem
            //
            this.m_optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.m_optionsToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.m_optionsToolStripMenuItem.Text = "Options";
            this.m_optionsToolStripMenuItem.Click += new System.EventHandler(this.OnOptionsToolStripMenuItem_Click);
            //
            // m_splitContainer
            //
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.Location = new System.Drawing.Point(0, 24);
            this.m_splitContainer.Name = "splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_splitContainer.Panel2.Controls.Add(this.m_richTextBoxAff);
            this.m_splitContainer.Size = new System.Drawing.Size(538, 629);
            this.m_splitContainer.SplitterDistance = 532;
            this.m_splitContainer.TabIndex = 1;
            //
            // m_richTextBoxAff
            //
            this.m_richTextBoxAff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBoxAff.Enabled = false;
            this.m_richTextBoxAff.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_richTextBoxAff.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_richTextBoxAff.Location = new System.Drawing.Point(0, 0);
            this.m_richTextBoxAff.Name = "richTextBoxAff";
            this.m_richTextBoxAff.Size = new System.Drawing.Size(538, 93);
            this.m_richTextBoxAff.TabIndex = 0;
            this.m_richTextBoxAff.Text = "";
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 653);
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_menuStrip);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WCCo";
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
