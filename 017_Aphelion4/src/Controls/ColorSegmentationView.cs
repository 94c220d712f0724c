/*
 * A WinForms control that edits the colour-segmentation settings of a FilteringSegmentationTool:
 * the smoothing filter, the colour space, the segmentation method and the mask colour. The
 * constructor fills the combo boxes and builds one options view per method. InitializeTools must
 * then bind each view to a task tool, which is stored in the view's Tag. Setting
 * FilteringSegmentationTool subscribes to the tool's PropertyChanged, and tool changes flow
 * through ApplyToolState into the controls. Control events write back into the tool, which raises
 * PropertyChanged again, so guards stop the two directions from looping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.System;
using Aphelion4.Tools;

namespace Aphelion4.Controls
{
	public class ColorSegmentationView : UserControl
	{
		/// <summary>
		/// Built in code rather than by the designer; its 0–1 value is the mask colour's alpha
		/// divided by 255.
		/// </summary>
		private FloatTrackbar m_opacityFloatTrackbar;
		public MorphologicalPartitionToolView MorphologicalPartitionToolView
		{
			get { return m_morphologicalPartitionToolView; }
		}

		private ColorIntervalThresholdToolView m_colorIntervalSegmentationToolView;
		private ColorDistanceThresholdToolView m_colorDistanceThresholdToolView;
		private RegionGrowingToolView m_regionGrowingToolView;
		private MorphologicalPartitionToolView m_morphologicalPartitionToolView;
		/// <summary>
		/// The options view currently hosted in segOptionsGroupBox. It stays null until a method is
		/// first applied, and it is matched to the tool's method through its Tag.
		/// </summary>
		private Control m_currentMethodView = null;
		private FilteringSegmentationTool m_filteringSegmentationTool = null;
		/// <summary>
		/// Read by OnOpacityFloatTrackbarScroll so that a trackbar move made by UpdateColorControls
		/// is not written back to the tool.
		/// </summary>
		private bool m_skipTrackbarScroll = false;

		public ColorSegmentationView()
		{
			InitializeComponent();

			List<KeyValuePair<string, IColorSpace>> cInstances = new List<KeyValuePair<string, IColorSpace>>();
			// Only three-band spaces are offered, BGR excluded, each shown by its Symbol.
			foreach (IColorSpace instance in Jaltevio.Images.Color.Globals.ColorSpaces.Values)
				if (instance.BandCount == 3 && instance.Symbol != "BGR") 
					cInstances.Add(new KeyValuePair<string, IColorSpace>(instance.Symbol, instance));

			colorSpaceComboBox.DataSource = cInstances;
			colorSpaceComboBox.ValueMember = "Value";
			colorSpaceComboBox.DisplayMember = "Key";
			// Selecting by IColorSpace instance works because ValueMember is "Value", the instance
			// half of each pair.
			colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];

			m_colorIntervalSegmentationToolView = new ColorIntervalThresholdToolView();
			m_colorIntervalSegmentationToolView.Dock = DockStyle.Fill;
			m_colorDistanceThresholdToolView = new ColorDistanceThresholdToolView();
			m_colorDistanceThresholdToolView.Dock = DockStyle.Fill;
			m_regionGrowingToolView = new RegionGrowingToolView();
			m_regionGrowingToolView.Dock = DockStyle.Fill;
			m_morphologicalPartitionToolView = new MorphologicalPartitionToolView();
			m_morphologicalPartitionToolView.Dock = DockStyle.Fill;

			// The list order is the combo order, so index 0 and the default method are the
			// interval view.
			List<KeyValuePair<string, Control>> cMethods = new List<KeyValuePair<string, Control>>();
			cMethods.Add(new KeyValuePair<string, Control>(Jaltevio.Library.LocalizedString("ColorSegmentationView.Interval"), m_colorIntervalSegmentationToolView));
			cMethods.Add(new KeyValuePair<string, Control>(Jaltevio.Library.LocalizedString("ColorSegmentationView.Distance"), m_colorDistanceThresholdToolView));
			cMethods.Add(new KeyValuePair<string, Control>(Jaltevio.Library.LocalizedString("ColorSegmentationView.Region Growing"), m_regionGrowingToolView));
			cMethods.Add(new KeyValuePair<string, Control>(Jaltevio.Library.LocalizedString("ColorSegmentationView.Morphological Partition"), m_morphologicalPartitionToolView));
			
			segMethodComboBox.DataSource = cMethods;
			segMethodComboBox.ValueMember = "Value";
			segMethodComboBox.DisplayMember = "Key";
			// The selection event this raises writes nothing, since no tool is assigned yet.
			segMethodComboBox.SelectedIndex = 0;

			m_opacityFloatTrackbar = new FloatTrackbar();
			m_opacityFloatTrackbar.Dock = DockStyle.Fill;
			m_opacityFloatTrackbar.IsInteger = false;
			m_opacityFloatTrackbar.Maximum = 1;
			m_opacityFloatTrackbar.Minimum = 0;
			// Only a default; UpdateColorControls replaces it with the tool's mask alpha once a
			// tool is set.
			m_opacityFloatTrackbar.Value = 0.7;
			m_opacityFloatTrackbar.Scroll += OnOpacityFloatTrackbarScroll;
			floatTBPanel.Controls.Add(m_opacityFloatTrackbar);

			UpdateColorControls();
		}

		/// <summary>
		/// The as-casts give a view a null SegmentationTool when the task's tool has another type.
		/// Tag still holds the raw tool, and that is what FindMethodView and the
		/// DummyColorSegmentationTool checks read.
		/// </summary>
		internal void InitializeTools(Aphelion4.Activities.ObjectExtraction task)
		{
			m_colorIntervalSegmentationToolView.SegmentationTool = task.ColorIntervalThresholdTool as ColorIntervalThresholdTool;
			m_colorIntervalSegmentationToolView.Tag = task.ColorIntervalThresholdTool;
			m_colorDistanceThresholdToolView.SegmentationTool = task.ColorDistanceThresholdTool as ColorDistanceThresholdTool;
			m_colorDistanceThresholdToolView.Tag = task.ColorDistanceThresholdTool;
			m_regionGrowingToolView.SegmentationTool = task.RegionGrowingTool as RegionGrowingTool;
			m_regionGrowingToolView.Tag = task.RegionGrowingTool;
			m_morphologicalPartitionToolView.SegmentationTool = task.MorphologicalPartitionTool as MorphologicalPartitionTool;
			m_morphologicalPartitionToolView.Tag = task.MorphologicalPartitionTool;
		}

		public FilteringSegmentationTool FilteringSegmentationTool
		{
			get { return m_filteringSegmentationTool; }
			// A null method defaults to the interval view's Tag, so InitializeTools must run
			// first. Subscribing after the refresh keeps the handler from reacting to writes that
			// the refresh's control events send back into the tool.
			set
			{
				if (m_filteringSegmentationTool == value) return;
				if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;
				m_filteringSegmentationTool = value;
				if (m_filteringSegmentationTool != null && m_filteringSegmentationTool.ColorSegmentationMethod == null) 
					m_filteringSegmentationTool.ColorSegmentationMethod = m_colorIntervalSegmentationToolView.Tag as ISegmentationTool;
				UpdateControls();
				UpdateSegmentationMethodControls();
				UpdateColorControls();
				if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
			}
		}

		/// <summary>
		/// The two flags select independent parts: the filter and colour-space controls, and the
		/// hosted method view.
		/// </summary>
		public void ApplyToolState(FilteringSegmentationTool tool, bool globalControls, bool segmentationMethodControls)
		{
			if (globalControls)
			{
				// The whole control is disabled when there is no tool or no data.
				this.Enabled = tool != null && tool.Data != null;
				if (tool != null && tool.Data != null)
				{
					filterComboBox.Enabled = tool.ColorFilterImage;
					filterSizeNumericUpDown.Enabled = tool.ColorFilterImage;
					filterCheckBox.Checked = tool.ColorFilterImage;
					filterComboBox.DataSource = tool.ColorFilterNames;
					// IndexOf yields -1 for a filter name not in the list, which clears the
					// selection.
					filterComboBox.SelectedIndex = tool.ColorFilterNames.IndexOf(tool.ColorFilterType);
					// The radius becomes an odd window width, for example radius 2 gives 5.
					filterSizeNumericUpDown.Value = (2 * tool.ColorFilterRadius) + 1;
					if (tool.Data.Format is UniformColorFormat)
					{
						colorSpaceComboBox.Enabled = true;
						colorSpaceComboBox.SelectedValue = tool.ColorSegmentationColorSpace;
					}
					else
					{
						// Formats other than UniformColorFormat are shown as fixed RGB.
						colorSpaceComboBox.Enabled = false;
						colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
					}
				}
			}
			if(segmentationMethodControls) // This needs to run after updating the DataSource
			{
				// If the hosted view already carries the tool's method by reference, the swap is
				// skipped.
				if (m_currentMethodView != null && 
					tool != null && 
					m_currentMethodView.Tag == tool.ColorSegmentationMethod)
					return;
				if (tool == null)
					return;
				if (tool.ColorSegmentationMethod == null)
					return;
				segOptionsGroupBox.SuspendLayout();
				if (m_currentMethodView != null)
				{
					segOptionsGroupBox.Controls.Remove(m_currentMethodView);
				}
				m_currentMethodView = FindMethodView(tool != null ? tool.ColorSegmentationMethod : null);
				if (m_currentMethodView != null)
				{
					segOptionsGroupBox.Controls.Add(m_currentMethodView);
					// m_currentMethodView is assigned before this line, so the selection event it
					// raises sees an unchanged view and returns without writing the method back.
					segMethodComboBox.SelectedValue = m_currentMethodView;
					// A DummyColorSegmentationTool view is shown but disabled.
					m_currentMethodView.Enabled = !(m_currentMethodView.Tag is DummyColorSegmentationTool);
					(m_currentMethodView as ISegmentationToolView).ApplyToolState(tool.ColorSegmentationMethod);
				}
				segOptionsGroupBox.ResumeLayout();
				segOptionsGroupBox.PerformLayout();
			}
		}

		private void UpdateControls()
		{
			ApplyToolState(m_filteringSegmentationTool, true, false);
		}

		private void UpdateSegmentationMethodControls()
		{
			ApplyToolState(m_filteringSegmentationTool, false, true);
		}

		private void UpdateColorControls()
		{
			if (m_filteringSegmentationTool != null)
			{
				// The button shows the mask colour fully opaque; the trackbar carries the alpha
				// separately.
				colorButton.BackColor = System.Drawing.Color.FromArgb(255, m_filteringSegmentationTool.ColorSegmentationMaskColor);
				using (new PropertyRestore(this, "m_skipTrackbarScroll", true))
				{
					// An alpha of 178 gives about 0.698.
					m_opacityFloatTrackbar.Value = m_filteringSegmentationTool.ColorSegmentationMaskColor.A / 255.0;
				}
			}
		}

		/// <summary>
		/// Matches by the runtime type of the tool, not by reference, and returns the first of the
		/// four views that fits. It returns null for null input or when nothing matches.
		/// </summary>
		private Control FindMethodView(ISegmentationTool segmentationTool)
		{
			if (segmentationTool == null) return null;
			foreach (Control control in new Control[] { m_colorIntervalSegmentationToolView, m_colorDistanceThresholdToolView, m_regionGrowingToolView, m_morphologicalPartitionToolView })
			{
				if (control.Tag is ISegmentationTool && 
					(control.Tag as ISegmentationTool).GetType() == segmentationTool.GetType())
					return control;
			}
			return null;
		}

		/// <summary>
		/// Property names not listed are ignored.
		/// </summary>
		private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Data":
				case "ColorFilterImage":
				case "ColorFilterType":
				case "ColorFilterRadius":
					UpdateControls();
					break;
				// A method change can change the filter state, the hosted view and the colours, so
				// all three refreshes run.
				case "ColorSegmentationMethod":
					UpdateControls();
					UpdateSegmentationMethodControls();
					UpdateColorControls();
					break;
				case "ColorSegmentationMaskColor":
					UpdateColorControls();
					break;
			}
		}

		private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ColorFilterImage = filterCheckBox.Checked;
		}

		private void filterComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ColorFilterType = filterComboBox.SelectedValue as string;
		}

		private void filterSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The width is turned back into a radius by truncation: 7/2 = 3.5 gives 3.
			if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ColorFilterRadius = (int)(filterSizeNumericUpDown.Value / 2);
		}

		private void colorSpaceComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			if (colorSpaceComboBox.SelectedItem is KeyValuePair<string, IColorSpace>)
			{
				KeyValuePair<string, IColorSpace> keyValuePair = (KeyValuePair<string, IColorSpace>)colorSpaceComboBox.SelectedItem;
				if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ColorSegmentationColorSpace = keyValuePair.Value;
			}
		}

		private void segMethodComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			if (segMethodComboBox.SelectedItem is KeyValuePair<string, Control>)
			{
				// The dummy method still reaches the tool below; the only extra steps are the
				// warning and the group title.
				if (((KeyValuePair<string, Control>)segMethodComboBox.SelectedItem).Value.Tag is DummyColorSegmentationTool)
				{
					segOptionsGroupBox.Text = Jaltevio.Library.LocalizedString("ColorSegmentationView.(not available)");
					MessageBox.Show(Jaltevio.Library.LocalizedString("ds.This method is not enabled.\r\nIt is included in the Color Segmentation optional extension.\r\nPlease contact your local representative to add this extension to your license."), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
					segOptionsGroupBox.Text = "";
			}
			else 
				segOptionsGroupBox.Text = "";
			Control view = segMethodComboBox.SelectedValue as Control;
			// This guard breaks the loop with ApplyToolState, which sets SelectedValue after
			// swapping views.
			if (m_currentMethodView == view) return;
			// The tool's PropertyChanged for "ColorSegmentationMethod" then brings ApplyToolState
			// to swap the hosted view.
			if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ColorSegmentationMethod = view != null ? view.Tag as ISegmentationTool : null;
		}

		private void OnOpacityFloatTrackbarScroll(object sender, EventArgs e)
		{
			// Only the alpha changes: 0.7 × 255 = 178.5 truncates to 178, and the RGB channels are
			// kept.
			if (m_skipTrackbarScroll || m_filteringSegmentationTool == null) return;
			m_filteringSegmentationTool.ColorSegmentationMaskColor = System.Drawing.Color.FromArgb(
				(int)(m_opacityFloatTrackbar.Value * 255),
				m_filteringSegmentationTool.ColorSegmentationMaskColor);
		}

		private void colorButton_Click(object sender, EventArgs e)
		{
			// On OK only the RGB channels are taken from the dialog and the current alpha is kept;
			// Cancel leaves the colour unchanged.
			colorDialog.Color = m_filteringSegmentationTool.ColorSegmentationMaskColor;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				m_filteringSegmentationTool.ColorSegmentationMaskColor = System.Drawing.Color.FromArgb(
					m_filteringSegmentationTool.ColorSegmentationMaskColor.A,
					colorDialog.Color);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the filter size spins from 1 to 200 in steps of 2, starting at 3, which
		/// is radius 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorSegmentationView));
			this.filterComboBox = new ComboBox();
			this.filterCheckBox = new CheckBox();
			this.filterPixelLabel = new Label();
			this.filterSizeLabel = new Label();
			this.filterSizeNumericUpDown = new NumericUpDownEx();
			this.colorSpaceComboBox = new ComboBox();
			this.colorSpaceLabel = new Label();
			this.segMethodLabel = new Label();
			this.segMethodComboBox = new ComboBox();
			this.label1 = new Label();
			this.floatTBPanel = new Panel();
			this.colorButton = new Button();
			this.colorDialog = new ColorDialog();
			this.segOptionsGroupBox = new GroupBox();
			this.panel1 = new Panel();
			((ISupportInitialize)(this.filterSizeNumericUpDown)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// filterComboBox
			// 
			this.filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.filterComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.filterComboBox, "filterComboBox");
			this.filterComboBox.Name = "filterComboBox";
			this.filterComboBox.SelectedValueChanged += new EventHandler(this.filterComboBox_SelectedValueChanged);
			// 
			// filterCheckBox
			// 
			resources.ApplyResources(this.filterCheckBox, "filterCheckBox");
			this.filterCheckBox.Name = "filterCheckBox";
			this.filterCheckBox.UseVisualStyleBackColor = true;
			this.filterCheckBox.CheckedChanged += new EventHandler(this.filterCheckBox_CheckedChanged);
			// 
			// filterPixelLabel
			// 
			resources.ApplyResources(this.filterPixelLabel, "filterPixelLabel");
			this.filterPixelLabel.Name = "filterPixelLabel";
			// 
			// filterSizeLabel
			// 
			resources.ApplyResources(this.filterSizeLabel, "filterSizeLabel");
			this.filterSizeLabel.Name = "filterSizeLabel";
			// 
			// filterSizeNumericUpDown
			// 
			this.filterSizeNumericUpDown.Increment = new decimal(new int[] { 2, 0, 0, 0 });
			resources.ApplyResources(this.filterSizeNumericUpDown, "filterSizeNumericUpDown");
			this.filterSizeNumericUpDown.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.filterSizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.filterSizeNumericUpDown.Name = "filterSizeNumericUpDown";
			this.filterSizeNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.filterSizeNumericUpDown.ValueChanged += new EventHandler(this.filterSizeNumericUpDown_ValueChanged);
			// 
			// colorSpaceComboBox
			// 
			this.colorSpaceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorSpaceComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.colorSpaceComboBox, "colorSpaceComboBox");
			this.colorSpaceComboBox.Name = "colorSpaceComboBox";
			this.colorSpaceComboBox.SelectedValueChanged += new EventHandler(this.colorSpaceComboBox_SelectedValueChanged);
			// 
			// colorSpaceLabel
			// 
			resources.ApplyResources(this.colorSpaceLabel, "colorSpaceLabel");
			this.colorSpaceLabel.Name = "colorSpaceLabel";
			// 
			// segMethodLabel
			// 
			resources.ApplyResources(this.segMethodLabel, "segMethodLabel");
			this.segMethodLabel.Name = "segMethodLabel";
			// 
			// segMethodComboBox
			// 
			resources.ApplyResources(this.segMethodComboBox, "segMethodComboBox");
			this.segMethodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.segMethodComboBox.FormattingEnabled = true;
			this.segMethodComboBox.Name = "segMethodComboBox";
			this.segMethodComboBox.SelectedValueChanged += new EventHandler(this.segMethodComboBox_SelectedValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// floatTBPanel
			// 
			resources.ApplyResources(this.floatTBPanel, "floatTBPanel");
			this.floatTBPanel.Name = "floatTBPanel";
			// 
			// colorButton
			// 
			resources.ApplyResources(this.colorButton, "colorButton");
			this.colorButton.Name = "colorButton";
			this.colorButton.UseVisualStyleBackColor = true;
			this.colorButton.Click += new EventHandler(this.colorButton_Click);
			// 
			// segOptionsGroupBox
			// 
			resources.ApplyResources(this.segOptionsGroupBox, "segOptionsGroupBox");
			this.segOptionsGroupBox.Name = "segOptionsGroupBox";
			this.segOptionsGroupBox.TabStop = false;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.filterCheckBox);
			this.panel1.Controls.Add(this.segOptionsGroupBox);
			this.panel1.Controls.Add(this.colorButton);
			this.panel1.Controls.Add(this.filterSizeLabel);
			this.panel1.Controls.Add(this.floatTBPanel);
			this.panel1.Controls.Add(this.filterSizeNumericUpDown);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.filterPixelLabel);
			this.panel1.Controls.Add(this.segMethodComboBox);
			this.panel1.Controls.Add(this.colorSpaceLabel);
			this.panel1.Controls.Add(this.segMethodLabel);
			this.panel1.Controls.Add(this.colorSpaceComboBox);
			this.panel1.Controls.Add(this.filterComboBox);
			this.panel1.Name = "panel1";
			// 
			// ColorSegmentationView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "ColorSegmentationView";
			((ISupportInitialize)(this.filterSizeNumericUpDown)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stays null unless the designer adds components, which is why Dispose checks it.
		/// </summary>
		private IContainer components = null;
		private ComboBox filterComboBox;
		private CheckBox filterCheckBox;
		private Label filterPixelLabel;
		private Label filterSizeLabel;
		private NumericUpDownEx filterSizeNumericUpDown;
		private ComboBox colorSpaceComboBox;
		private Label colorSpaceLabel;
		private Label segMethodLabel;
		private ComboBox segMethodComboBox;
		private Label label1;
		private Panel floatTBPanel;
		private Button colorButton;
		private ColorDialog colorDialog;
		private GroupBox segOptionsGroupBox;
		private Panel panel1;
	}
}
