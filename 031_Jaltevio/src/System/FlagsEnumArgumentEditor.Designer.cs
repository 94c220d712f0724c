namespace Jaltevio.System
{
	partial class FlagsEnumArgumentEditor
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
			this.m_comboBox = new FlagsEnumComboBox();
			this.SuspendLayout();
			// 
			// m_comboBox
			// 
			this.m_comboBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
			this.m_comboBox.Margin = new global::System.Windows.Forms.Padding(0);
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.Size = new global::System.Drawing.Size(150, 21);
			this.m_comboBox.TabIndex = 0;
			// 
			// FlagsEnumArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_comboBox);
			this.Name = "FlagsEnumArgumentEditor";
			this.Size = new global::System.Drawing.Size(150, 21);
			this.ResumeLayout(false);
		}

		#endregion

		private FlagsEnumComboBox m_comboBox;
	}
}
