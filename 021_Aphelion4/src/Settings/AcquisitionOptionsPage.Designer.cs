namespace Aphelion4.Settings
{
	partial class AcquisitionOptionsPage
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionOptionsPage));
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_tabPageGeneral = new System.Windows.Forms.TabPage();
			this.m_comboBoxCurrentDevice = new System.Windows.Forms.ComboBox();
			this.m_labelCurrentDevice = new System.Windows.Forms.Label();
			this.m_checkBoxStayInLiveMode = new System.Windows.Forms.CheckBox();
			this.m_tabPageAdminMode = new System.Windows.Forms.TabPage();
			this.m_tabPageUserMode = new System.Windows.Forms.TabPage();
			this.m_tabControl.SuspendLayout();
			this.m_tabPageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.AccessibleDescription = null;
			this.m_tabControl.AccessibleName = null;
			resources.ApplyResources(this.m_tabControl, "m_tabControl");
			this.m_tabControl.BackgroundImage = null;
			this.m_tabControl.Controls.Add(this.m_tabPageGeneral);
			this.m_tabControl.Controls.Add(this.m_tabPageAdminMode);
			this.m_tabControl.Controls.Add(this.m_tabPageUserMode);
			this.m_tabControl.Font = null;
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			// 
			// m_tabPageGeneral
			// 
			this.m_tabPageGeneral.AccessibleDescription = null;
			this.m_tabPageGeneral.AccessibleName = null;
			resources.ApplyResources(this.m_tabPageGeneral, "m_tabPageGeneral");
			this.m_tabPageGeneral.BackgroundImage = null;
			this.m_tabPageGeneral.Controls.Add(this.m_comboBoxCurrentDevice);
			this.m_tabPageGeneral.Controls.Add(this.m_labelCurrentDevice);
			this.m_tabPageGeneral.Controls.Add(this.m_checkBoxStayInLiveMode);
			this.m_tabPageGeneral.Font = null;
			this.m_tabPageGeneral.Name = "m_tabPageGeneral";
			this.m_tabPageGeneral.UseVisualStyleBackColor = true;
			// 
			// m_comboBoxCurrentDevice
			// 
			this.m_comboBoxCurrentDevice.AccessibleDescription = null;
			this.m_comboBoxCurrentDevice.AccessibleName = null;
			resources.ApplyResources(this.m_comboBoxCurrentDevice, "m_comboBoxCurrentDevice");
			this.m_comboBoxCurrentDevice.BackgroundImage = null;
			this.m_comboBoxCurrentDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxCurrentDevice.Font = null;
			this.m_comboBoxCurrentDevice.FormattingEnabled = true;
			this.m_comboBoxCurrentDevice.Name = "m_comboBoxCurrentDevice";
			this.m_comboBoxCurrentDevice.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxCurrentDeviceSelectedIndexChanged);
			// 
			// m_labelCurrentDevice
			// 
			this.m_labelCurrentDevice.AccessibleDescription = null;
			this.m_labelCurrentDevice.AccessibleName = null;
			resources.ApplyResources(this.m_labelCurrentDevice, "m_labelCurrentDevice");
			this.m_labelCurrentDevice.Font = null;
			this.m_labelCurrentDevice.Name = "m_labelCurrentDevice";
			// 
			// m_checkBoxStayInLiveMode
			// 
			this.m_checkBoxStayInLiveMode.AccessibleDescription = null;
			this.m_checkBoxStayInLiveMode.AccessibleName = null;
			resources.ApplyResources(this.m_checkBoxStayInLiveMode, "m_checkBoxStayInLiveMode");
			this.m_checkBoxStayInLiveMode.BackgroundImage = null;
			this.m_checkBoxStayInLiveMode.Font = null;
			this.m_checkBoxStayInLiveMode.Name = "m_checkBoxStayInLiveMode";
			this.m_checkBoxStayInLiveMode.UseVisualStyleBackColor = true;
			this.m_checkBoxStayInLiveMode.CheckedChanged += new System.EventHandler(this.OnCheckBoxSelectCapturedImageCheckedChanged);
			// 
			// m_tabPageAdminMode
			// 
			this.m_tabPageAdminMode.AccessibleDescription = null;
			this.m_tabPageAdminMode.AccessibleName = null;
			resources.ApplyResources(this.m_tabPageAdminMode, "m_tabPageAdminMode");
			this.m_tabPageAdminMode.BackgroundImage = null;
			this.m_tabPageAdminMode.Font = null;
			this.m_tabPageAdminMode.Name = "m_tabPageAdminMode";
			this.m_tabPageAdminMode.UseVisualStyleBackColor = true;
			// 
			// m_tabPageUserMode
			// 
			this.m_tabPageUserMode.AccessibleDescription = null;
			this.m_tabPageUserMode.AccessibleName = null;
			resources.ApplyResources(this.m_tabPageUserMode, "m_tabPageUserMode");
			this.m_tabPageUserMode.BackgroundImage = null;
			this.m_tabPageUserMode.Font = null;
			this.m_tabPageUserMode.Name = "m_tabPageUserMode";
			this.m_tabPageUserMode.UseVisualStyleBackColor = true;
			// 
			// AcquisitionOptionsPage
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.m_tabControl);
			this.Font = null;
			this.Name = "AcquisitionOptionsPage";
			this.m_tabControl.ResumeLayout(false);
			this.m_tabPageGeneral.ResumeLayout(false);
			this.m_tabPageGeneral.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_tabPageAdminMode;
		private System.Windows.Forms.TabPage m_tabPageUserMode;
		private System.Windows.Forms.TabPage m_tabPageGeneral;
		private System.Windows.Forms.CheckBox m_checkBoxStayInLiveMode;
		private System.Windows.Forms.ComboBox m_comboBoxCurrentDevice;
		private System.Windows.Forms.Label m_labelCurrentDevice;
	}
}
