namespace Aphelion4.Settings
{
	partial class OptionsDialog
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_toolStrip = new System.Windows.Forms.ToolStrip();
			this.m_dummyButton = new System.Windows.Forms.ToolStripButton();
			this.m_panel = new System.Windows.Forms.Panel();
			this.m_toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_buttonOK
			// 
			resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.OnButtonOKClick);
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// m_toolStrip
			// 
			this.m_toolStrip.BackColor = System.Drawing.SystemColors.Info;
			this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_toolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
			this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_dummyButton});
			resources.ApplyResources(this.m_toolStrip, "m_toolStrip");
			this.m_toolStrip.Name = "m_toolStrip";
			// 
			// m_dummyButton
			// 
			resources.ApplyResources(this.m_dummyButton, "m_dummyButton");
			this.m_dummyButton.Name = "m_dummyButton";
			// 
			// m_panel
			// 
			resources.ApplyResources(this.m_panel, "m_panel");
			this.m_panel.Name = "m_panel";
			// 
			// OptionsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_panel);
			this.Controls.Add(this.m_toolStrip);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOK);
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.m_toolStrip.ResumeLayout(false);
			this.m_toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button m_buttonOK;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.ToolStrip m_toolStrip;
		private System.Windows.Forms.ToolStripButton m_dummyButton;
		private System.Windows.Forms.Panel m_panel;
	}
}
