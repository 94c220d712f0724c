namespace Aphelion4.Editors
{
	partial class KernelEditorWindow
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KernelEditorWindow));
			this.m_splitContainerLow = new System.Windows.Forms.SplitContainer();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_splitContainerHigh = new System.Windows.Forms.SplitContainer();
			this.m_buttonDelete = new System.Windows.Forms.Button();
			this.m_labelName = new System.Windows.Forms.Label();
			this.m_comboBoxName = new System.Windows.Forms.ComboBox();
			this.m_labelOrigin = new System.Windows.Forms.Label();
			this.m_labelSize = new System.Windows.Forms.Label();
			this.m_labelMultiply = new System.Windows.Forms.Label();
			this.m_numericUpDownSizeY = new System.Windows.Forms.NumericUpDownEx();
			this.m_numericUpDownSizeX = new System.Windows.Forms.NumericUpDownEx();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.m_splitContainerLow.Panel2.SuspendLayout();
			this.m_splitContainerLow.SuspendLayout();
			this.m_splitContainerHigh.Panel1.SuspendLayout();
			this.m_splitContainerHigh.Panel2.SuspendLayout();
			this.m_splitContainerHigh.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSizeY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSizeX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// m_splitContainerLow
			// 
			resources.ApplyResources(this.m_splitContainerLow, "splitContainerLow");
			this.m_splitContainerLow.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.m_splitContainerLow.Name = "splitContainerLow";
			// 
			// m_splitContainerLow.Panel1
			// 
			resources.ApplyResources(this.m_splitContainerLow.Panel1, "splitContainerLow.Panel1");
			// 
			// m_splitContainerLow.Panel2
			// 
			this.m_splitContainerLow.Panel2.Controls.Add(this.m_buttonOK);
			this.m_splitContainerLow.Panel2.Controls.Add(this.m_buttonCancel);
			// 
			// m_buttonOK
			// 
			resources.ApplyResources(this.m_buttonOK, "buttonOK");
			this.m_buttonOK.Name = "buttonOK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.OnButtonOKClick);
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "buttonCancel");
			this.m_buttonCancel.Name = "buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// m_splitContainerHigh
			// 
			resources.ApplyResources(this.m_splitContainerHigh, "splitContainerHigh");
			this.m_splitContainerHigh.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.m_splitContainerHigh.Name = "splitContainerHigh";
			// 
			// m_splitContainerHigh.Panel1
			// 
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_buttonDelete);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_labelName);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_comboBoxName);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_labelOrigin);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_labelSize);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_labelMultiply);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_numericUpDownSizeY);
			this.m_splitContainerHigh.Panel1.Controls.Add(this.m_numericUpDownSizeX);
			// 
			// m_splitContainerHigh.Panel2
			// 
			this.m_splitContainerHigh.Panel2.Controls.Add(this.m_splitContainerLow);
			this.m_splitContainerHigh.TabStop = false;
			// 
			// m_buttonDelete
			// 
			this.m_buttonDelete.Image = ((System.Drawing.Image)(Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete") as System.Drawing.Bitmap));
			resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
			this.m_buttonDelete.Name = "m_buttonDelete";
			this.m_buttonDelete.UseVisualStyleBackColor = true;
			this.m_buttonDelete.Click += new System.EventHandler(this.OnButtonDeleteClick);
			// 
			// m_labelName
			// 
			resources.ApplyResources(this.m_labelName, "labelName");
			this.m_labelName.Name = "labelName";
			// 
			// m_comboBoxName
			// 
			this.m_comboBoxName.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxName, "m_comboBoxName");
			this.m_comboBoxName.Name = "m_comboBoxName";
			this.m_comboBoxName.TextChanged += new System.EventHandler(this.OnComboBoxNameTextChanged);
			// 
			// m_labelOrigin
			// 
			resources.ApplyResources(this.m_labelOrigin, "labelOrigin");
			this.m_labelOrigin.Name = "labelOrigin";
			// 
			// m_labelSize
			// 
			resources.ApplyResources(this.m_labelSize, "labelSize");
			this.m_labelSize.Name = "labelSize";
			// 
			// m_labelMultiply
			// 
			resources.ApplyResources(this.m_labelMultiply, "labelMultiply");
			this.m_labelMultiply.Name = "labelMultiply";
			// 
			// m_numericUpDownSizeY
			// 
			resources.ApplyResources(this.m_numericUpDownSizeY, "numericUpDownSizeY");
			this.m_numericUpDownSizeY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numericUpDownSizeY.Name = "numericUpDownSizeY";
			this.m_numericUpDownSizeY.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.m_numericUpDownSizeY.ValueChanged += new System.EventHandler(this.numericUpDownYSize_ValueChanged);
			// 
			// m_numericUpDownSizeX
			// 
			resources.ApplyResources(this.m_numericUpDownSizeX, "numericUpDownSizeX");
			this.m_numericUpDownSizeX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numericUpDownSizeX.Name = "numericUpDownSizeX";
			this.m_numericUpDownSizeX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.m_numericUpDownSizeX.ValueChanged += new System.EventHandler(this.numericUpDownXSize_ValueChanged);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			// 
			// KernelEditorWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainerHigh);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "KernelEditorWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.m_splitContainerLow.Panel2.ResumeLayout(false);
			this.m_splitContainerLow.ResumeLayout(false);
			this.m_splitContainerHigh.Panel1.ResumeLayout(false);
			this.m_splitContainerHigh.Panel1.PerformLayout();
			this.m_splitContainerHigh.Panel2.ResumeLayout(false);
			this.m_splitContainerHigh.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSizeY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSizeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion

		private System.Windows.Forms.SplitContainer m_splitContainerHigh;
		private System.Windows.Forms.Label m_labelOrigin;
		private System.Windows.Forms.Label m_labelSize;
		private System.Windows.Forms.Label m_labelMultiply;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownSizeY;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownSizeX;
		private System.Windows.Forms.SplitContainer m_splitContainerLow;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.ComboBox m_comboBoxName;
		private System.Windows.Forms.Button m_buttonOK;
		private System.Windows.Forms.Label m_labelName;
		private System.Windows.Forms.Button m_buttonDelete;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
	}
}
