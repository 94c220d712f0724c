namespace Aphelion4
{
	partial class MainForm
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripContainer m_toolStripContainer;
        private System.Windows.Forms.StatusStrip m_statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_nameToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_resolutionToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_pixelValueToolStripStatusLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_nameToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_resolutionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pixelValueToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.m_toolStripContainer.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStripContainer
            // 
            this.m_toolStripContainer.BottomToolStripPanel.Controls.Add(this.m_statusStrip);
            this.m_toolStripContainer.ContentPanel.Size = new System.Drawing.Size(821, 502);
            this.m_toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.m_toolStripContainer.Name = "m_toolStripContainer";
            this.m_toolStripContainer.Size = new System.Drawing.Size(821, 549);
            this.m_toolStripContainer.TabIndex = 0;
            this.m_toolStripContainer.Text = "toolStripContainer1";
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_nameToolStripStatusLabel,
            this.m_resolutionToolStripStatusLabel,
            this.m_pixelValueToolStripStatusLabel});
            this.m_statusStrip.Location = new System.Drawing.Point(0, 0);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(821, 22);
            this.m_statusStrip.TabIndex = 0;
            this.m_statusStrip.Text = "m_statusStrip";
            // 
            // m_nameToolStripStatusLabel
            // 
            this.m_nameToolStripStatusLabel.AutoSize = true;
            this.m_nameToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_nameToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_nameToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_nameToolStripStatusLabel.Name = "nameToolStripStatusLabel";
            this.m_nameToolStripStatusLabel.Size = new System.Drawing.Size(200, 17);
            this.m_nameToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_resolutionToolStripStatusLabel
            // 
            this.m_resolutionToolStripStatusLabel.AutoSize = true;
            this.m_resolutionToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_resolutionToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_resolutionToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_resolutionToolStripStatusLabel.Name = "resolutionToolStripStatusLabel";
            this.m_resolutionToolStripStatusLabel.Size = new System.Drawing.Size(300, 17);
            this.m_resolutionToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pixelValueToolStripStatusLabel
            // 
            this.m_pixelValueToolStripStatusLabel.AutoSize = true;
            this.m_pixelValueToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_pixelValueToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_pixelValueToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_pixelValueToolStripStatusLabel.Name = "pixelValueToolStripStatusLabel";
            this.m_pixelValueToolStripStatusLabel.Size = new System.Drawing.Size(300, 17);
            this.m_pixelValueToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.m_toolStripContainer);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Aphelion 4 Lab";
            this.m_toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.m_toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.m_toolStripContainer.ResumeLayout(false);
            this.m_toolStripContainer.PerformLayout();
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
