namespace Aphelion4
{
    partial class StartupForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_labelProgress = new System.Windows.Forms.Label();
            this.m_labelVersion = new System.Windows.Forms.Label();
            this.m_labelPurchase = new System.Windows.Forms.Label();
            this.m_labelYear = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_labelProgress
            // 
            this.m_labelProgress.AutoSize = true;
            this.m_labelProgress.BackColor = System.Drawing.Color.Transparent;
            this.m_labelProgress.ForeColor = System.Drawing.Color.White;
            this.m_labelProgress.Location = new System.Drawing.Point(45, 74);
            this.m_labelProgress.Name = "m_labelProgress";
            this.m_labelProgress.Size = new System.Drawing.Size(87, 15);
            this.m_labelProgress.TabIndex = 1;
            this.m_labelProgress.Text = "ProgressLabel";
            // 
            // m_labelVersion
            // 
            this.m_labelVersion.AutoSize = true;
            this.m_labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.m_labelVersion.Font = new System.Drawing.Font("Century Gothic", 15.70909F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelVersion.ForeColor = System.Drawing.Color.White;
            this.m_labelVersion.Location = new System.Drawing.Point(275, 111);
            this.m_labelVersion.Name = "m_labelVersion";
            this.m_labelVersion.Size = new System.Drawing.Size(100, 30);
            this.m_labelVersion.TabIndex = 1;
            this.m_labelVersion.Text = "Version";
            // 
            // m_labelPurchase
            // 
            this.m_labelPurchase.BackColor = System.Drawing.Color.Transparent;
            this.m_labelPurchase.Font = new System.Drawing.Font("Century Gothic", 8.830189F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelPurchase.ForeColor = System.Drawing.Color.White;
            this.m_labelPurchase.Location = new System.Drawing.Point(276, 234);
            this.m_labelPurchase.Name = "m_labelPurchase";
            this.m_labelPurchase.Size = new System.Drawing.Size(187, 86);
            this.m_labelPurchase.TabIndex = 2;
            this.m_labelPurchase.Text = "Purchase";
            // 
            // m_labelYear
            // 
            this.m_labelYear.AutoSize = true;
            this.m_labelYear.BackColor = System.Drawing.Color.Transparent;
            this.m_labelYear.Font = new System.Drawing.Font("Century Gothic", 10.86792F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelYear.ForeColor = System.Drawing.Color.White;
            this.m_labelYear.Location = new System.Drawing.Point(381, 172);
            this.m_labelYear.Name = "m_labelYear";
            this.m_labelYear.Size = new System.Drawing.Size(0, 21);
            this.m_labelYear.TabIndex = 3;
            // 
            // StartupForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Aphelion4.Properties.Resources.StartupLab;
            this.ClientSize = new System.Drawing.Size(540, 402);
            this.Controls.Add(this.m_labelYear);
            this.Controls.Add(this.m_labelPurchase);
            this.Controls.Add(this.m_labelVersion);
            this.Controls.Add(this.m_labelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.StartupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label m_labelProgress;
        private System.Windows.Forms.Label m_labelVersion;
        private System.Windows.Forms.Label m_labelPurchase;
        private System.Windows.Forms.Label m_labelYear;
    }
}
