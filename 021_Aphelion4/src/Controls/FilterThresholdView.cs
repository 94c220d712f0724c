/*
 * Two-way binding between a FilteringSegmentationTool and the filter and band-threshold controls.
 * Assigning the tool subscribes to its PropertyChanged, and each listed property change reruns
 * ApplyToolState, which copies the tool's values into the controls. User edits flow back through
 * the control event handlers, which write to the tool when one is set and return early while
 * m_skipEvent is true.
 */
using System;
using System.Windows.Forms;
using Jaltevio.IP;
using Jaltevio.OP;
using Jaltevio.System;
using Aphelion4.Tools;
using Jaltevio.Miscellaneous;

namespace Aphelion4.Controls
{
	public class FilterThresholdView : UserControl
	{
		/// <summary>
		/// Checked first by every user-edit handler; the PropertyRestore scopes in ApplyToolState
		/// are given this field's name.
		/// </summary>
		private readonly bool m_skipEvent = false;
		private FilteringSegmentationTool m_filteringSegmentationTool;
		private RangeTrackbarWithText m_thresholdRangeTB = new RangeTrackbarWithText();
		public FilteringSegmentationTool FilteringSegmentationTool
		{
			get { return m_filteringSegmentationTool; }
			// The old tool is unsubscribed before the swap, the controls are refreshed from the
			// new one, and only then is it subscribed; null leaves the view disabled.
			set
			{
				if (m_filteringSegmentationTool == value) return;

				if (m_filteringSegmentationTool != null)
					m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;

				m_filteringSegmentationTool = value;
				UpdateControls();

				if (m_filteringSegmentationTool != null)
					m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
			}
		}

		private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Both groups only refresh the controls; any other property name is ignored.
			switch (e.PropertyName)
			{
				case "Data":
					UpdateControls();
					break;
				case "FilterImage":
				case "FilterType":
				case "FilterRadius":
				case "BandRangeMin":
				case "BandRangeMax":
				case "BandThreshold":
				case "OtsuAutoCompute":
				case "OtsuKeepDarkObjects":
				case "BandThresholdMin":
				case "BandThresholdMax":
				case "BandThresholdIsInteger":
					UpdateControls();
					break;
			}
		}

		internal void ApplyToolState(FilteringSegmentationTool tool)
		{
			// The whole view is disabled unless a tool with Data is present.
			Enabled = tool != null && tool.Data != null;
			if (tool != null && tool.Data != null)
			{
				filterCheckBox.Enabled = true;
				filterCheckBox.Checked = tool.FilterImage;
				filterTableLayoutPanel.Enabled = filterCheckBox.Checked;
				filterComboBox.Enabled = filterCheckBox.Checked;
				// The numeric box shows a window size derived from the radius: radius 2 gives 2 *
				// 2 + 1 = 5.
				sizeNumericUpDown.Value = 2 * tool.FilterRadius + 1;

				using (new PropertyRestore(this, "m_skipEvent", true))
					filterComboBox.DataSource = tool.FilterNames;
				// A FilterType absent from FilterNames falls back to index 0, set outside the skip
				// scope, so its handler can write FilterNames[0] back to the tool.
				if (tool.FilterNames.Contains(tool.FilterType))
					filterComboBox.SelectedIndex = tool.FilterNames.IndexOf(tool.FilterType);
				else
					filterComboBox.SelectedIndex = 0;

				thresholdCheckBox.Enabled = true;
				thresholdCheckBox.Checked = tool.BandThreshold;
				thresholdAutoPanel.Enabled = thresholdCheckBox.Checked;
				thresholdAutoCheckBox.Checked = tool.OtsuAutoCompute;
				selectDarkRadioButton.Enabled = thresholdAutoCheckBox.Checked;
				selectDarkRadioButton.Checked = tool.OtsuKeepDarkObjects;
				selectLightRadioButton.Enabled = thresholdAutoCheckBox.Checked;
				selectLightRadioButton.Checked = !tool.OtsuKeepDarkObjects;
				m_thresholdRangeTB.Enabled = thresholdCheckBox.Checked;
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					// The trackbar limits and integer mode are set before the selected Minimum and
					// Maximum, all within one PropertyRestore scope naming m_skipEvent.
					m_thresholdRangeTB.RangeTrackbar.Minimum = tool.BandRangeMin;
					m_thresholdRangeTB.RangeTrackbar.Maximum = tool.BandRangeMax;
					m_thresholdRangeTB.RangeTrackbar.IsInteger = tool.BandThresholdIsInteger;
					m_thresholdRangeTB.RangeTrackbar.Value.Minimum = tool.BandThresholdMin;
					m_thresholdRangeTB.RangeTrackbar.Value.Maximum = tool.BandThresholdMax;
				}
			}
			else
			{
				filterCheckBox.Enabled = false;
				filterTableLayoutPanel.Enabled = false;
				filterComboBox.Enabled = false;
				thresholdCheckBox.Enabled = false;
				thresholdAutoPanel.Enabled = false;
				m_thresholdRangeTB.Enabled = false;
			}
		}

		private void UpdateControls()
		{
			ApplyToolState(m_filteringSegmentationTool);
		}

		public FilterThresholdView()
		{
			InitializeComponent();

			// trackBarPanel exists only after InitializeComponent; the closing UpdateControls runs
			// with no tool yet, so the controls start disabled.
			trackBarPanel.Controls.Add(m_thresholdRangeTB);
			m_thresholdRangeTB.Dock = DockStyle.Fill;
			((IPropertyChangeEvents)m_thresholdRangeTB.RangeTrackbar.Value).PropertyChanged += OnTrackbarValueChanged;
			UpdateControls();
		}

		private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			if (m_filteringSegmentationTool != null)
				m_filteringSegmentationTool.FilterImage = filterCheckBox.Checked;
		}

		private void filterComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			if (m_filteringSegmentationTool != null)
				m_filteringSegmentationTool.FilterType = m_filteringSegmentationTool.FilterNames[filterComboBox.SelectedIndex];
		}

		private void sizeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			if (m_filteringSegmentationTool != null)
				m_filteringSegmentationTool.FilterRadius = (int)(sizeNumericUpDown.Value / 2);
		}

		private void thresholdCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			if (m_filteringSegmentationTool != null)
				m_filteringSegmentationTool.BandThreshold = thresholdCheckBox.Checked;
		}

		private void OnTrackbarValueChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (m_skipEvent)
				return;

			if (m_filteringSegmentationTool != null)
			{
				m_filteringSegmentationTool.BandThresholdMin = (float)m_thresholdRangeTB.RangeTrackbar.Value.Minimum;
				m_filteringSegmentationTool.BandThresholdMax = (float)m_thresholdRangeTB.RangeTrackbar.Value.Maximum;
			}
			// Any manual range edit turns off automatic computation; if the box was checked, its
			// handler then sets OtsuAutoCompute to false. This runs even with no tool set.
			thresholdAutoCheckBox.Checked = false;
		}

		private void thresholdAutoCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			if (m_filteringSegmentationTool != null)
				m_filteringSegmentationTool.OtsuAutoCompute = thresholdAutoCheckBox.Checked;
		}

		private void selectDarkOrLightRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;

			RadioButton radioButton = sender as RadioButton;
			// Both radio buttons share this handler, which fires for the button losing its check
			// too; only the newly checked one writes, giving true for dark and false for light.
			if (radioButton != null && radioButton.Checked)
			{
				if (m_filteringSegmentationTool != null)
					m_filteringSegmentationTool.OtsuKeepDarkObjects = (radioButton == selectDarkRadioButton);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox filterCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDownEx sizeNumericUpDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox thresholdCheckBox;
		private System.Windows.Forms.TableLayoutPanel filterTableLayoutPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox filterComboBox;
		private System.Windows.Forms.Panel trackBarPanel;
		private System.Windows.Forms.CheckBox thresholdAutoCheckBox;
		private System.Windows.Forms.RadioButton selectDarkRadioButton;
		private System.Windows.Forms.RadioButton selectLightRadioButton;
		private System.Windows.Forms.Panel thresholdAutoPanel;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterThresholdView));
			this.filterCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.sizeNumericUpDown = new System.Windows.Forms.NumericUpDownEx();
			this.label2 = new System.Windows.Forms.Label();
			this.thresholdCheckBox = new System.Windows.Forms.CheckBox();
			this.filterTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.thresholdAutoPanel = new System.Windows.Forms.Panel();
			this.thresholdAutoCheckBox = new System.Windows.Forms.CheckBox();
			this.selectLightRadioButton = new System.Windows.Forms.RadioButton();
			this.selectDarkRadioButton = new System.Windows.Forms.RadioButton();
			this.trackBarPanel = new System.Windows.Forms.Panel();
			this.filterComboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).BeginInit();
			this.filterTableLayoutPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.thresholdAutoPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// filterCheckBox
			// 
			resources.ApplyResources(this.filterCheckBox, "filterCheckBox");
			this.filterCheckBox.Name = "filterCheckBox";
			this.filterCheckBox.UseVisualStyleBackColor = true;
			this.filterCheckBox.CheckedChanged += new System.EventHandler(this.filterCheckBox_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// sizeNumericUpDown
			// 
			resources.ApplyResources(this.sizeNumericUpDown, "sizeNumericUpDown");
			this.sizeNumericUpDown.Increment = new decimal(new int[] { 2, 0, 0, 0 });
			this.sizeNumericUpDown.Maximum = new decimal(new int[] { 201, 0, 0, 0 });
			this.sizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.sizeNumericUpDown.Name = "sizeNumericUpDown";
			this.sizeNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.sizeNumericUpDown.ValueChanged += new System.EventHandler(this.sizeNumericUpDown_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// thresholdCheckBox
			// 
			resources.ApplyResources(this.thresholdCheckBox, "thresholdCheckBox");
			this.thresholdCheckBox.Checked = true;
			this.thresholdCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.thresholdCheckBox.Name = "thresholdCheckBox";
			this.thresholdCheckBox.UseVisualStyleBackColor = true;
			this.thresholdCheckBox.CheckedChanged += new System.EventHandler(this.thresholdCheckBox_CheckedChanged);
			// 
			// filterTableLayoutPanel
			// 
			resources.ApplyResources(this.filterTableLayoutPanel, "filterTableLayoutPanel");
			this.filterTableLayoutPanel.Controls.Add(this.label2, 2, 0);
			this.filterTableLayoutPanel.Controls.Add(this.label1, 0, 0);
			this.filterTableLayoutPanel.Controls.Add(this.sizeNumericUpDown, 1, 0);
			this.filterTableLayoutPanel.Name = "filterTableLayoutPanel";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.thresholdAutoPanel);
			this.panel1.Controls.Add(this.trackBarPanel);
			this.panel1.Controls.Add(this.filterComboBox);
			this.panel1.Controls.Add(this.thresholdCheckBox);
			this.panel1.Controls.Add(this.filterCheckBox);
			this.panel1.Controls.Add(this.filterTableLayoutPanel);
			this.panel1.Name = "panel1";
			// 
			// thresholdAutoPanel
			// 
			this.thresholdAutoPanel.Controls.Add(this.thresholdAutoCheckBox);
			this.thresholdAutoPanel.Controls.Add(this.selectLightRadioButton);
			this.thresholdAutoPanel.Controls.Add(this.selectDarkRadioButton);
			resources.ApplyResources(this.thresholdAutoPanel, "thresholdAutoPanel");
			this.thresholdAutoPanel.Name = "thresholdAutoPanel";
			// 
			// thresholdAutoCheckBox
			// 
			resources.ApplyResources(this.thresholdAutoCheckBox, "thresholdAutoCheckBox");
			this.thresholdAutoCheckBox.Name = "thresholdAutoCheckBox";
			this.thresholdAutoCheckBox.UseVisualStyleBackColor = true;
			this.thresholdAutoCheckBox.CheckedChanged += new System.EventHandler(this.thresholdAutoCheckBox_CheckedChanged);
			// 
			// selectLightRadioButton
			// 
			resources.ApplyResources(this.selectLightRadioButton, "selectLightRadioButton");
			this.selectLightRadioButton.Name = "selectLightRadioButton";
			this.selectLightRadioButton.UseVisualStyleBackColor = true;
			this.selectLightRadioButton.CheckedChanged += new System.EventHandler(this.selectDarkOrLightRadioButton_CheckedChanged);
			// 
			// selectDarkRadioButton
			// 
			resources.ApplyResources(this.selectDarkRadioButton, "selectDarkRadioButton");
			this.selectDarkRadioButton.Checked = true;
			this.selectDarkRadioButton.Name = "selectDarkRadioButton";
			this.selectDarkRadioButton.TabStop = true;
			this.selectDarkRadioButton.UseVisualStyleBackColor = true;
			this.selectDarkRadioButton.CheckedChanged += new System.EventHandler(this.selectDarkOrLightRadioButton_CheckedChanged);
			// 
			// trackBarPanel
			// 
			resources.ApplyResources(this.trackBarPanel, "trackBarPanel");
			this.trackBarPanel.Name = "trackBarPanel";
			// 
			// filterComboBox
			// 
			this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.filterComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.filterComboBox, "filterComboBox");
			this.filterComboBox.Name = "filterComboBox";
			this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.filterComboBox_SelectedIndexChanged);
			// 
			// FilterThresholdView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "FilterThresholdView";
			((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).EndInit();
			this.filterTableLayoutPanel.ResumeLayout(false);
			this.filterTableLayoutPanel.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.thresholdAutoPanel.ResumeLayout(false);
			this.thresholdAutoPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
