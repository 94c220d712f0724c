namespace Aphelion4.Controls
{
    partial class ImageImportationAssistantDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageImportationAssistantDialog));
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_buttonNext = new System.Windows.Forms.Button();
            this.m_buttonBack = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_panel
            // 
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Name = "m_panel";
            // 
            // m_buttonNext
            // 
            resources.ApplyResources(this.m_buttonNext, "m_buttonNext");
            this.m_buttonNext.Name = "m_buttonNext";
            this.m_buttonNext.UseVisualStyleBackColor = true;
            this.m_buttonNext.Click += new System.EventHandler(this.OnButtonNextClick);
            // 
            // m_buttonBack
            // 
            resources.ApplyResources(this.m_buttonBack, "m_buttonBack");
            this.m_buttonBack.Name = "m_buttonBack";
            this.m_buttonBack.UseVisualStyleBackColor = true;
            this.m_buttonBack.Click += new System.EventHandler(this.OnButtonBackClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // ImageImportationAssistantDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonBack);
            this.Controls.Add(this.m_buttonNext);
            this.Controls.Add(this.m_panel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageImportationAssistantDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Button m_buttonNext;
        private System.Windows.Forms.Button m_buttonBack;
        private System.Windows.Forms.Button m_buttonCancel;
    }
}
