namespace Aphelion4.Settings
{
    partial class MeasurementsOptionsPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementsOptionsPage));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tabPageAutomatic = new System.Windows.Forms.TabPage();
            this.m_tabPageInteractive = new System.Windows.Forms.TabPage();
            this.m_tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.AccessibleDescription = null;
            this.m_tabControl.AccessibleName = null;
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.BackgroundImage = null;
            this.m_tabControl.Controls.Add(this.m_tabPageAutomatic);
            this.m_tabControl.Controls.Add(this.m_tabPageInteractive);
            this.m_tabControl.Font = null;
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            // 
            // m_tabPageAutomatic
            // 
            this.m_tabPageAutomatic.AccessibleDescription = null;
            this.m_tabPageAutomatic.AccessibleName = null;
            resources.ApplyResources(this.m_tabPageAutomatic, "m_tabPageAutomatic");
            this.m_tabPageAutomatic.BackgroundImage = null;
            this.m_tabPageAutomatic.Font = null;
            this.m_tabPageAutomatic.Name = "m_tabPageAutomatic";
            this.m_tabPageAutomatic.UseVisualStyleBackColor = true;
            // 
            // m_tabPageInteractive
            // 
            this.m_tabPageInteractive.AccessibleDescription = null;
            this.m_tabPageInteractive.AccessibleName = null;
            resources.ApplyResources(this.m_tabPageInteractive, "m_tabPageInteractive");
            this.m_tabPageInteractive.BackgroundImage = null;
            this.m_tabPageInteractive.Font = null;
            this.m_tabPageInteractive.Name = "m_tabPageInteractive";
            this.m_tabPageInteractive.UseVisualStyleBackColor = true;
            // 
            // MeasurementsOptionsPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_tabControl);
            this.Font = null;
            this.Name = "MeasurementsOptionsPage";
            this.m_tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_tabPageAutomatic;
        private System.Windows.Forms.TabPage m_tabPageInteractive;
    }
}
