namespace Jaltevio.System
{
	partial class ExtendedPropertiesView
	{
		private global::System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ExtendedPropertiesView));
			this.m_tableLayoutPanelParameters = new global::System.Windows.Forms.TableLayoutPanel();
			this.m_expandablePanel = new Jaltevio.ExpandablePanel();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelParameters
			// 
			resources.ApplyResources(this.m_tableLayoutPanelParameters, "m_tableLayoutPanelParameters");
			this.m_tableLayoutPanelParameters.Name = "m_tableLayoutPanelParameters";
			// 
			// m_expandablePanel
			// 
			resources.ApplyResources(this.m_expandablePanel, "m_expandablePanel");
			this.m_expandablePanel.Expanded = true;
			this.m_expandablePanel.Name = "m_expandablePanel";
			// 
			// ExtendedPropertiesView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_expandablePanel);
			this.Controls.Add(this.m_tableLayoutPanelParameters);
			this.Name = "ExtendedPropertiesView";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private global::System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelParameters;
		private Jaltevio.ExpandablePanel m_expandablePanel;
	}
}
