namespace Aphelion4.Controls.Importation.ThreeD
{
	partial class FileSelectionDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectionDialog));
			this.m_listBoxFile = new System.Windows.Forms.ListBox();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_toolStripFile = new System.Windows.Forms.ToolStrip();
			this.m_buttonAdd = new System.Windows.Forms.ToolStripButton();
			this.m_buttonUp = new System.Windows.Forms.ToolStripButton();
			this.m_buttonDown = new System.Windows.Forms.ToolStripButton();
			this.m_buttonRemove = new System.Windows.Forms.ToolStripButton();
			this.m_buttonClear = new System.Windows.Forms.Button();
			this.m_toolStripFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_listBoxFile
			// 
			resources.ApplyResources(this.m_listBoxFile, "m_listBoxFile");
			this.m_listBoxFile.FormattingEnabled = true;
			this.m_listBoxFile.Name = "m_listBoxFile";
			this.m_listBoxFile.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// m_buttonOk
			// 
			resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.UseVisualStyleBackColor = true;
			this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// m_openFileDialog
			// 
			this.m_openFileDialog.Multiselect = true;
			// 
			// m_toolStripFile
			// 
			resources.ApplyResources(this.m_toolStripFile, "m_toolStripFile");
			this.m_toolStripFile.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_toolStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.m_buttonAdd,
				this.m_buttonUp,
				this.m_buttonDown,
				this.m_buttonRemove});
			this.m_toolStripFile.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.m_toolStripFile.Name = "m_toolStripFile";
			// 
			// m_buttonAdd
			// 
			this.m_buttonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
			this.m_buttonAdd.Name = "m_buttonAdd";
			this.m_buttonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
			// 
			// m_buttonUp
			// 
			this.m_buttonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.m_buttonUp, "m_buttonUp");
			this.m_buttonUp.Name = "m_buttonUp";
			this.m_buttonUp.Click += new System.EventHandler(this.ButtonUp_Click);
			// 
			// m_buttonDown
			// 
			this.m_buttonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.m_buttonDown, "m_buttonDown");
			this.m_buttonDown.Name = "m_buttonDown";
			this.m_buttonDown.Click += new System.EventHandler(this.ButtonDown_Click);
			// 
			// m_buttonRemove
			// 
			this.m_buttonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
			this.m_buttonRemove.Name = "m_buttonRemove";
			this.m_buttonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
			// 
			// m_buttonClear
			// 
			resources.ApplyResources(this.m_buttonClear, "m_buttonClear");
			this.m_buttonClear.Name = "m_buttonClear";
			this.m_buttonClear.UseVisualStyleBackColor = true;
			this.m_buttonClear.Click += new System.EventHandler(this.ButtonClear_Click);
			// 
			// FileSelectionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_buttonClear);
			this.Controls.Add(this.m_toolStripFile);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_listBoxFile);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileSelectionDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.m_toolStripFile.ResumeLayout(false);
			this.m_toolStripFile.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListBox m_listBoxFile;
		private System.Windows.Forms.Button m_buttonOk;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.OpenFileDialog m_openFileDialog;
		private System.Windows.Forms.ToolStrip m_toolStripFile;
		private System.Windows.Forms.ToolStripButton m_buttonAdd;
		private System.Windows.Forms.ToolStripButton m_buttonUp;
		private System.Windows.Forms.ToolStripButton m_buttonDown;
		private System.Windows.Forms.ToolStripButton m_buttonRemove;
		private System.Windows.Forms.Button m_buttonClear;
	}
}
