namespace Jaltevio.System
{
	partial class LIStringCollectionDualSelector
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
			this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_topSplitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_topLabel = new global::System.Windows.Forms.Label();
			this.m_topSelector = new LIStringCollectionSelector();
			this.m_bottomSplitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_bottomLabel = new global::System.Windows.Forms.Label();
			this.m_bottomSelector = new LIStringCollectionSelector();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.m_topSplitContainer.Panel1.SuspendLayout();
			this.m_topSplitContainer.Panel2.SuspendLayout();
			this.m_topSplitContainer.SuspendLayout();
			this.m_bottomSplitContainer.Panel1.SuspendLayout();
			this.m_bottomSplitContainer.Panel2.SuspendLayout();
			this.m_bottomSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_splitContainer.IsSplitterFixed = true;
			this.m_splitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_splitContainer.Name = "m_splitContainer";
			this.m_splitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			this.m_splitContainer.TabStop = false;
			this.m_splitContainer.Panel1.Controls.Add(this.m_topSplitContainer);
			this.m_splitContainer.Panel2.Controls.Add(this.m_bottomSplitContainer);
			this.m_splitContainer.Size = new global::System.Drawing.Size(300, 300);
			this.m_splitContainer.SplitterDistance = 148;
			this.m_splitContainer.TabIndex = 0;
			// 
			// m_topSplitContainer
			// 
			this.m_topSplitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_topSplitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
			this.m_topSplitContainer.IsSplitterFixed = true;
			this.m_topSplitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_topSplitContainer.Name = "m_topSplitContainer";
			this.m_topSplitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			this.m_topSplitContainer.TabStop = false;
			this.m_topSplitContainer.Panel1.Controls.Add(this.m_topLabel);
			this.m_topSplitContainer.Panel2.Controls.Add(this.m_topSelector);
			this.m_topSplitContainer.Size = new global::System.Drawing.Size(300, 148);
			this.m_topSplitContainer.SplitterDistance = 25;
			this.m_topSplitContainer.TabIndex = 0;
			// 
			// m_topLabel
			// 
			this.m_topLabel.AutoSize = true;
			this.m_topLabel.Location = new global::System.Drawing.Point(0, 9);
			this.m_topLabel.Name = "m_topLabel";
			this.m_topLabel.Size = new global::System.Drawing.Size(51, 13);
			this.m_topLabel.TabIndex = 0;
			this.m_topLabel.Text = "Top label";
			this.m_topLabel.TextAlign = global::System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_topSelector
			// 
			this.m_topSelector.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_topSelector.Location = new global::System.Drawing.Point(0, 0);
			this.m_topSelector.Name = "m_topSelector";
			this.m_topSelector.Size = new global::System.Drawing.Size(300, 119);
			this.m_topSelector.SortCollection = false;
			this.m_topSelector.SuspendUpdate = false;
			this.m_topSelector.TabIndex = 0;
			// 
			// m_bottomSplitContainer
			// 
			this.m_bottomSplitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_bottomSplitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
			this.m_bottomSplitContainer.IsSplitterFixed = true;
			this.m_bottomSplitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_bottomSplitContainer.Name = "m_bottomSplitContainer";
			this.m_bottomSplitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			this.m_bottomSplitContainer.TabStop = false;
			this.m_bottomSplitContainer.Panel1.Controls.Add(this.m_bottomLabel);
			this.m_bottomSplitContainer.Panel2.Controls.Add(this.m_bottomSelector);
			this.m_bottomSplitContainer.Size = new global::System.Drawing.Size(300, 148);
			this.m_bottomSplitContainer.SplitterDistance = 25;
			this.m_bottomSplitContainer.TabIndex = 1;
			// 
			// m_bottomLabel
			// 
			this.m_bottomLabel.AutoSize = true;
			this.m_bottomLabel.Location = new global::System.Drawing.Point(0, 9);
			this.m_bottomLabel.Name = "m_bottomLabel";
			this.m_bottomLabel.Size = new global::System.Drawing.Size(65, 13);
			this.m_bottomLabel.TabIndex = 0;
			this.m_bottomLabel.Text = "Bottom label";
			this.m_bottomLabel.TextAlign = global::System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_bottomSelector
			// 
			this.m_bottomSelector.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_bottomSelector.Location = new global::System.Drawing.Point(0, 0);
			this.m_bottomSelector.Name = "m_bottomSelector";
			this.m_bottomSelector.Size = new global::System.Drawing.Size(300, 119);
			this.m_bottomSelector.SortCollection = false;
			this.m_bottomSelector.SuspendUpdate = false;
			this.m_bottomSelector.TabIndex = 1;
			// 
			// LIStringCollectionDualSelector
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainer);
			this.Name = "LIStringCollectionDualSelectorView";
			this.Size = new global::System.Drawing.Size(300, 300);
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.Panel2.ResumeLayout(false);
			this.m_splitContainer.ResumeLayout(false);
			this.m_topSplitContainer.Panel1.ResumeLayout(false);
			this.m_topSplitContainer.Panel1.PerformLayout();
			this.m_topSplitContainer.Panel2.ResumeLayout(false);
			this.m_topSplitContainer.ResumeLayout(false);
			this.m_bottomSplitContainer.Panel1.ResumeLayout(false);
			this.m_bottomSplitContainer.Panel1.PerformLayout();
			this.m_bottomSplitContainer.Panel2.ResumeLayout(false);
			this.m_bottomSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private global::System.Windows.Forms.SplitContainer m_splitContainer;
		private global::System.Windows.Forms.SplitContainer m_topSplitContainer;
		private global::System.Windows.Forms.SplitContainer m_bottomSplitContainer;
		private global::System.Windows.Forms.Label m_topLabel;
		private global::System.Windows.Forms.Label m_bottomLabel;
		private LIStringCollectionSelector m_topSelector;
		private LIStringCollectionSelector m_bottomSelector;
	}
}
