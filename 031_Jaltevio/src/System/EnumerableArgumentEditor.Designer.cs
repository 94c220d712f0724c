namespace Jaltevio.System
{
	partial class EnumerableArgumentEditor
	{
		private global::System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.m_comboBox = new EnumerableComboBox();
			this.m_buttonImport = new global::System.Windows.Forms.Button();
			this.m_toolTip = new global::System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// m_comboBox
			// 
			this.m_comboBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.m_comboBox.AutoPopulate = false;
			this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.Enumerable = null;
			this.m_comboBox.FormattingEnabled = true;
			this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.Size = new global::System.Drawing.Size(121, 21);
			this.m_comboBox.TabIndex = 0;
			// 
			// m_buttonImport
			// 
			this.m_buttonImport.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.m_buttonImport.Image = global::Jaltevio.Properties.Resources.Object_ReadFromFile;
			this.m_buttonImport.Location = new global::System.Drawing.Point(122, -1);
			this.m_buttonImport.Name = "m_buttonImport";
			this.m_buttonImport.Size = new global::System.Drawing.Size(26, 23);
			this.m_buttonImport.TabIndex = 1;
			this.m_buttonImport.UseVisualStyleBackColor = true;
			this.m_buttonImport.Click += new global::System.EventHandler(this.OnButtonImportClick);
			// 
			// EnumerableArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_comboBox);
			this.Controls.Add(this.m_buttonImport);
			this.Name = "EnumerableArgumentEditor";
			this.Size = new global::System.Drawing.Size(149, 21);
			this.ResumeLayout(false);
		}

		#endregion

		private EnumerableComboBox m_comboBox;
		private global::System.Windows.Forms.Button m_buttonImport;
		private global::System.Windows.Forms.ToolTip m_toolTip;
	}
}
