namespace Aphelion4.Settings
{
	partial class ExtensionsOptionsPage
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionsOptionsPage));
			this.m_panelHeader = new System.Windows.Forms.Panel();
			this.m_labelExtensionName = new System.Windows.Forms.Label();
			this.m_labelExtensionStatus = new System.Windows.Forms.Label();
			this.m_panel = new System.Windows.Forms.Panel();
			this.m_extensionView = new ExtensionsView();
			this.m_panelHeader.SuspendLayout();
			this.m_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelHeader
			// 
			this.m_panelHeader.AccessibleDescription = null;
			this.m_panelHeader.AccessibleName = null;
			resources.ApplyResources(this.m_panelHeader, "m_panelHeader");
			this.m_panelHeader.BackgroundImage = null;
			this.m_panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_panelHeader.Controls.Add(this.m_labelExtensionName);
			this.m_panelHeader.Controls.Add(this.m_labelExtensionStatus);
			this.m_panelHeader.Font = null;
			this.m_panelHeader.Name = "m_panelHeader";
			// 
			// m_labelExtensionName
			// 
			this.m_labelExtensionName.AccessibleDescription = null;
			this.m_labelExtensionName.AccessibleName = null;
			resources.ApplyResources(this.m_labelExtensionName, "m_labelExtensionName");
			this.m_labelExtensionName.Name = "m_labelExtensionName";
			// 
			// m_labelExtensionStatus
			// 
			this.m_labelExtensionStatus.AccessibleDescription = null;
			this.m_labelExtensionStatus.AccessibleName = null;
			resources.ApplyResources(this.m_labelExtensionStatus, "m_labelExtensionStatus");
			this.m_labelExtensionStatus.Name = "m_labelExtensionStatus";
			// 
			// m_panel
			// 
			this.m_panel.AccessibleDescription = null;
			this.m_panel.AccessibleName = null;
			resources.ApplyResources(this.m_panel, "m_panel");
			this.m_panel.BackgroundImage = null;
			this.m_panel.Controls.Add(this.m_extensionView);
			this.m_panel.Font = null;
			this.m_panel.Name = "m_panel";
			// 
			// m_extensionView
			// 
			this.m_extensionView.AccessibleDescription = null;
			this.m_extensionView.AccessibleName = null;
			resources.ApplyResources(this.m_extensionView, "m_extensionView");
			this.m_extensionView.BackgroundImage = null;
			this.m_extensionView.Font = null;
			this.m_extensionView.Name = "m_extensionView";
			// 
			// ExtensionsOptionsPage
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.m_panel);
			this.Controls.Add(this.m_panelHeader);
			this.Font = null;
			this.Name = "LicensesOptionsPage";
			this.m_panelHeader.ResumeLayout(false);
			this.m_panelHeader.PerformLayout();
			this.m_panel.ResumeLayout(false);
			this.m_panel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel m_panelHeader;
		private System.Windows.Forms.Label m_labelExtensionName;
		private System.Windows.Forms.Label m_labelExtensionStatus;
		private System.Windows.Forms.Panel m_panel;
		private ExtensionsView m_extensionView;
	}
}
