using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// Summary description for VideoCameraMonitorView.
	/// </summary>
	public partial class VideoCameraMonitorView
	{
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoCameraMonitorView));

			this.m_labelPresetStates = new global::System.Windows.Forms.Label();
			this.m_labelMode = new global::System.Windows.Forms.Label();
			this.m_panelPreset = new global::System.Windows.Forms.Panel();
			this.m_panelMode = new global::System.Windows.Forms.Panel();
			this.m_numericWidth = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_numericHeight = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_labelSize2 = new global::System.Windows.Forms.Label();
			this.m_labelSize = new global::System.Windows.Forms.Label();
			this.m_panelPreset.SuspendLayout();
			this.m_panelMode.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericWidth)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// m_labelPresetStates
			// 
			resources.ApplyResources(this.m_labelPresetStates, "m_labelPresetStates");
			this.m_labelPresetStates.Name = "m_labelPresetStates";
			// 
			// m_labelMode
			// 
			resources.ApplyResources(this.m_labelMode, "m_labelMode");
			this.m_labelMode.Name = "m_labelMode";
			// 
			// m_panelPreset
			// 
			resources.ApplyResources(this.m_panelPreset, "m_panelPreset");
			this.m_panelPreset.Controls.Add(this.m_labelPresetStates);
			this.m_panelPreset.Name = "m_panelPreset";
			// 
			// m_panelMode
			// 
			resources.ApplyResources(this.m_panelMode, "m_panelMode");
			this.m_panelMode.Controls.Add(this.m_numericWidth);
			this.m_panelMode.Controls.Add(this.m_numericHeight);
			this.m_panelMode.Controls.Add(this.m_labelSize2);
			this.m_panelMode.Controls.Add(this.m_labelSize);
			this.m_panelMode.Controls.Add(this.m_labelMode);
			this.m_panelMode.Name = "m_panelMode";
			// 
			// m_numericWidth
			// 
			resources.ApplyResources(this.m_numericWidth, "m_numericWidth");
			this.m_numericWidth.Maximum = new decimal(new int[] {
						10000,
						0,
						0,
						0});
			this.m_numericWidth.Name = "m_numericWidth";
			// 
			// m_numericHeight
			// 
			resources.ApplyResources(this.m_numericHeight, "m_numericHeight");
			this.m_numericHeight.Maximum = new decimal(new int[] {
						10000,
						0,
						0,
						0});
			this.m_numericHeight.Name = "m_numericHeight";
			// 
			// m_labelSize2
			// 
			resources.ApplyResources(this.m_labelSize2, "m_labelSize2");
			this.m_labelSize2.Name = "m_labelSize2";
			// 
			// m_labelSize
			// 
			resources.ApplyResources(this.m_labelSize, "m_labelSize");
			this.m_labelSize.Name = "m_labelSize";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_panelMode);
			this.Controls.Add(this.m_panelPreset);
			this.Name = "VideoCameraMonitorView";
			this.m_panelPreset.ResumeLayout(false);
			this.m_panelPreset.PerformLayout();
			this.m_panelMode.ResumeLayout(false);
			this.m_panelMode.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericWidth)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericHeight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private global::System.Windows.Forms.Label m_labelPresetStates;
		private global::System.Windows.Forms.Label m_labelMode;
		private Panel m_panelPreset;
		private Panel m_panelMode;
		private Label m_labelSize;
		private Label m_labelSize2;
		private NumericUpDownEx m_numericWidth;
		private NumericUpDownEx m_numericHeight;
		
		private global::System.ComponentModel.IContainer components = null;
	}
}
