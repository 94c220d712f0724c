/*
 * A WinForms panel that shows and edits the object post-processing settings of a
 * FilteringSegmentationTool, keeping the two in step in both directions. Control handlers write
 * each change into the tool, and the tool's PropertyChanged event calls UpdateControls, which runs
 * ApplyToolState to copy the tool's values back into the controls. The shared state is the current
 * tool, the measurer list (kept index-aligned with the combo box items) and a flag that stops the
 * min/max text boxes being rewritten while the user types. Assigning FilteringSegmentationTool
 * unhooks the old tool, refreshes the view, then hooks the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Aphelion4.Tools;
using Jaltevio.System;
using Jaltevio;

namespace Aphelion4.Controls
{
    public class ObjectPostProcessingView : UserControl
    {
        #region Constructor

        public ObjectPostProcessingView()
        {
            InitializeComponent();

            // The order of these names fixes the combo index mapping: the selection handler reads
            // m_measurerNames by SelectedIndex, and ApplyToolState maps a tool name back to an
            // index. The list and the combo items must therefore stay in the same order.
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.Area"));
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.Circularity"));
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.Elongation"));
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.EquivalentDiameter"));
            m_measurerNames.Add(new LIString("Measurement.Shape.MajorAxis"));
            m_measurerNames.Add(new LIString("Measurement.Shape.ds.MBR.Theta"));
            m_measurerNames.Add(new LIString("Measurement.Shape.ds.MBR.FillRatio"));
            m_measurerNames.Add(new LIString("Measurement.Shape.ds.Feret.Mean"));
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.PerimeterVariation"));
            m_measurerNames.Add(new LIString("Measurement.Shape.TwoD.SymmetryMeanDifference"));

            foreach(var measurerName in m_measurerNames) measureComboBox.Items.Add(measurerName);

            // No tool is set yet, so ApplyToolState only disables the whole control and updates
            // the compute button.
            UpdateControls();
        }

        #endregion
        #region Events

        protected override void Dispose(bool disposing)
        {
            // The components container owns errorProvider, so disposing it releases the error
            // icons as well.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void inverseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box handler pushes its state into the tool only when one is attached. The
            // tool then raises PropertyChanged, and for most of these properties that triggers a
            // refresh.
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.Inverse = inverseCheckBox.Checked;
        }

        private void splitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.SplitObjects = splitCheckBox.Checked;
        }

        private void borderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.KillBorders = borderCheckBox.Checked;
        }

        private void fillHolesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FillHoles = fillHolesCheckBox.Checked;
        }

        private void split2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.SplitFilledObjects = split2CheckBox.Checked;
        }

        private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterObjects = filterCheckBox.Checked;
        }

        private void measureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This relies on m_measurerNames and the combo items sharing one order.
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterMeasurerName = m_measurerNames[measureComboBox.SelectedIndex];
        }

        private void measureMinTextBox_TextChanged(object sender, EventArgs e)
        {
            double val;

            // Parsing runs on every keystroke. PropertyRestore is given the flag name and true,
            // and ApplyToolState skips rewriting the text boxes while that flag is set. So the
            // refresh caused by this assignment leaves the half-typed text alone.
            if (Double.TryParse(measureMinTextBox.Text, out val))
            {
                using (new PropertyRestore(this, "m_skipUpdateFilterMeasureMinMax", true))
                {
                    if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterMeasureMin = val;
                }

                errorProvider.SetError(measureMinTextBox, "");
                UpdateComputeButton();
            }
            else
            {
                // On unparsable text the tool keeps its previous bound, and the error text
                // disables Compute while filtering is on.
                errorProvider.SetError(measureMinTextBox, Library.LocalizedString("ObjectPostProcessingView.Invalid value"));
                UpdateComputeButton();
            }
        }

        private void measureMaxTextBox_TextChanged(object sender, EventArgs e)
        {
            double val;

            if (Double.TryParse(measureMaxTextBox.Text, out val))
            {
                using (new PropertyRestore(this, "m_skipUpdateFilterMeasureMinMax", true))
                {
                    if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterMeasureMax = val;
                }

                errorProvider.SetError(measureMaxTextBox, "");
                UpdateComputeButton();
            }
            else
            {
                errorProvider.SetError(measureMaxTextBox, Library.LocalizedString("ObjectPostProcessingView.Invalid value"));
                UpdateComputeButton();
            }
        }

        private void measureMinTextBox_Validating(object sender, CancelEventArgs e)
        {
            double val;

            // The value is assigned again without the skip flag, and UpdateControls then rewrites
            // the box from the tool's value. For example, typing "1.50" and leaving the box shows
            // "1.5". Unparsable text does not set e.Cancel, so focus can still leave and the error
            // icon stays.
            if (Double.TryParse(measureMinTextBox.Text, out val))
            {
                if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterMeasureMin = val;

                errorProvider.SetError(measureMinTextBox, "");
                UpdateControls();
            }
        }

        private void measureMaxTextBox_Validating(object sender, CancelEventArgs e)
        {
            double val;

            if (Double.TryParse(measureMaxTextBox.Text, out val))
            {
                if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.FilterMeasureMax = val;

                errorProvider.SetError(measureMaxTextBox, "");
                UpdateControls();
            }
        }

        private void excludeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.ExcludeFilteredObjects = excludeCheckBox.Checked;
        }

        private void computeButton_Click(object sender, EventArgs e)
        {
            // Whether this can be clicked is governed by UpdateComputeButton.
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.Commands.Compute.Execute();
        }

        #endregion
        #region Methods

        private void m_filteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only these names refresh the view. Others, such as Inverse or
            // ExcludeFilteredObjects, do not.
            switch (e.PropertyName)
            {
                case "Data":
                case "BandThreshold":
                case "FilterObjects":
                case "SplitObjects":
                case "FillHoles":
                case "SplitFilledObjects":
                case "FilterMeasurerName":
                case "KillBorders":
                case "CurrentStep":
                case "FilterMeasureMin":
                case "FilterMeasureMax": UpdateControls(); break;
            }
        }

        public void ApplyToolState(FilteringSegmentationTool tool)
        {
            // With no tool or no Data, the control is disabled and the child controls keep
            // whatever values they last showed.
            Enabled = tool != null && tool.Data != null;

            if (tool != null && tool.Data != null)
            {
                // Whole-part mode locks five of the check boxes, but their Checked states are
                // still copied from the tool.
                var useWholePart = tool.UseWholeMorphoPart;

                inverseCheckBox.Enabled = !useWholePart;
                splitCheckBox.Enabled = !useWholePart;
                fillHolesCheckBox.Enabled = !useWholePart;
                split2CheckBox.Enabled = !useWholePart;
                borderCheckBox.Enabled = !useWholePart;

                // Setting Checked to a new value raises CheckedChanged, which writes the same
                // value to m_filteringSegmentationTool. That field, not the tool passed in here,
                // is the one the handlers write to.
                inverseCheckBox.Checked = tool.Inverse;
                splitCheckBox.Checked = tool.SplitObjects;
                borderCheckBox.Checked = tool.KillBorders;
                fillHolesCheckBox.Checked = tool.FillHoles;
                split2CheckBox.Checked = tool.SplitFilledObjects;
                filterCheckBox.Checked = tool.FilterObjects;
                excludeCheckBox.Checked = tool.ExcludeFilteredObjects;

                // A name that is absent or unknown falls back to the first entry. If that changes
                // the index, the selection handler writes that first name into the tool.
                if (m_measurerNames.Contains(tool.FilterMeasurerName)) measureComboBox.SelectedIndex = m_measurerNames.IndexOf(tool.FilterMeasurerName);
                else measureComboBox.SelectedIndex = 0;

                if (!m_skipUpdateFilterMeasureMinMax)
                {
                    measureMinTextBox.Text = tool.FilterMeasureMin.ToString();
                    measureMaxTextBox.Text = tool.FilterMeasureMax.ToString();
                }

                // Filter options stay editable only while filtering is checked.
                measureComboBox.Enabled = filterCheckBox.Checked;
                filterObjectsFlowLayoutPanel.Enabled = filterCheckBox.Checked;
            }

            // This runs even with no tool, so the button state still reflects the filter box and
            // the error texts.
            UpdateComputeButton();
        }

        private void UpdateControls()
        {
            var tool = FilteringSegmentationTool;
            ApplyToolState(tool);
        }

        private void UpdateComputeButton()
        {
            // With filtering off the button is always enabled. With filtering on and the min box
            // holding "abc", the error text is non-empty, so the button is disabled.
            computeButton.Enabled = !filterCheckBox.Checked || (String.IsNullOrEmpty(errorProvider.GetError(measureMinTextBox)) && String.IsNullOrEmpty(errorProvider.GetError(measureMaxTextBox)));
        }

        #endregion
        #region Members

        /// <summary>
        /// Display names for the combo box, index-aligned with its items.
        /// </summary>
        private List<LIString> m_measurerNames = new List<LIString>();
        /// <summary>
        /// Assigning the same instance does nothing. The old tool is unhooked before the switch,
        /// and the view is refreshed before the new tool is hooked.
        /// </summary>
        public FilteringSegmentationTool FilteringSegmentationTool { get { return m_filteringSegmentationTool; } set { if (m_filteringSegmentationTool == value) return; if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged -= m_filteringSegmentationTool_PropertyChanged; m_filteringSegmentationTool = value; UpdateControls(); if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged += m_filteringSegmentationTool_PropertyChanged; } }
        private FilteringSegmentationTool m_filteringSegmentationTool;
        /// <summary>
        /// While true, ApplyToolState leaves the min/max text boxes unchanged.
        /// </summary>
        private bool m_skipUpdateFilterMeasureMinMax;

        #region Designer

        private System.ComponentModel.IContainer components;
        private CheckBox splitCheckBox;
        private CheckBox borderCheckBox;
        private CheckBox fillHolesCheckBox;
        private CheckBox filterCheckBox;
        private ComboBox measureComboBox;
        private Label label1;
        private TextBox measureMinTextBox;
        private TextBox measureMaxTextBox;
        private CheckBox excludeCheckBox;
        private Label label2;
        private CheckBox split2CheckBox;
        private Button computeButton;
        private ErrorProvider errorProvider;
        private FlowLayoutPanel filterObjectsFlowLayoutPanel;
        private CheckBox inverseCheckBox;

        /// <summary>
        /// Creates the child controls, applies their localized layout from resources, and attaches
        /// the event handlers above. The filter panel holds both bound boxes and the exclude box,
        /// so disabling the panel disables all of them together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPostProcessingView));
            this.splitCheckBox = new System.Windows.Forms.CheckBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.fillHolesCheckBox = new System.Windows.Forms.CheckBox();
            this.filterCheckBox = new System.Windows.Forms.CheckBox();
            this.measureComboBox = new System.Windows.Forms.ComboBox();
            this.filterObjectsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.measureMinTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.measureMaxTextBox = new System.Windows.Forms.TextBox();
            this.excludeCheckBox = new System.Windows.Forms.CheckBox();
            this.computeButton = new System.Windows.Forms.Button();
            this.split2CheckBox = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.inverseCheckBox = new System.Windows.Forms.CheckBox();
            this.filterObjectsFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // splitCheckBox
            // 
            this.splitCheckBox.AccessibleDescription = null;
            this.splitCheckBox.AccessibleName = null;
            resources.ApplyResources(this.splitCheckBox, "splitCheckBox");
            this.splitCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.splitCheckBox, resources.GetString("splitCheckBox.Error"));
            this.splitCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.splitCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitCheckBox, ((int)(resources.GetObject("splitCheckBox.IconPadding"))));
            this.splitCheckBox.Name = "splitCheckBox";
            this.splitCheckBox.UseVisualStyleBackColor = true;
            this.splitCheckBox.CheckedChanged += new System.EventHandler(this.splitCheckBox_CheckedChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AccessibleDescription = null;
            this.borderCheckBox.AccessibleName = null;
            resources.ApplyResources(this.borderCheckBox, "borderCheckBox");
            this.borderCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.borderCheckBox, resources.GetString("borderCheckBox.Error"));
            this.borderCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.borderCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("borderCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.borderCheckBox, ((int)(resources.GetObject("borderCheckBox.IconPadding"))));
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.borderCheckBox_CheckedChanged);
            // 
            // fillHolesCheckBox
            // 
            this.fillHolesCheckBox.AccessibleDescription = null;
            this.fillHolesCheckBox.AccessibleName = null;
            resources.ApplyResources(this.fillHolesCheckBox, "fillHolesCheckBox");
            this.fillHolesCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.fillHolesCheckBox, resources.GetString("fillHolesCheckBox.Error"));
            this.fillHolesCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.fillHolesCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fillHolesCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.fillHolesCheckBox, ((int)(resources.GetObject("fillHolesCheckBox.IconPadding"))));
            this.fillHolesCheckBox.Name = "fillHolesCheckBox";
            this.fillHolesCheckBox.UseVisualStyleBackColor = true;
            this.fillHolesCheckBox.CheckedChanged += new System.EventHandler(this.fillHolesCheckBox_CheckedChanged);
            // 
            // filterCheckBox
            // 
            this.filterCheckBox.AccessibleDescription = null;
            this.filterCheckBox.AccessibleName = null;
            resources.ApplyResources(this.filterCheckBox, "filterCheckBox");
            this.filterCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.filterCheckBox, resources.GetString("filterCheckBox.Error"));
            this.filterCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.filterCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("filterCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.filterCheckBox, ((int)(resources.GetObject("filterCheckBox.IconPadding"))));
            this.filterCheckBox.Name = "filterCheckBox";
            this.filterCheckBox.UseVisualStyleBackColor = true;
            this.filterCheckBox.CheckedChanged += new System.EventHandler(this.filterCheckBox_CheckedChanged);
            // 
            // measureComboBox
            // 
            this.measureComboBox.AccessibleDescription = null;
            this.measureComboBox.AccessibleName = null;
            resources.ApplyResources(this.measureComboBox, "measureComboBox");
            this.measureComboBox.BackgroundImage = null;
            this.measureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.measureComboBox, resources.GetString("measureComboBox.Error"));
            this.measureComboBox.Font = null;
            this.measureComboBox.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.measureComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("measureComboBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.measureComboBox, ((int)(resources.GetObject("measureComboBox.IconPadding"))));
            this.measureComboBox.Name = "measureComboBox";
            this.measureComboBox.SelectedIndexChanged += new System.EventHandler(this.measureComboBox_SelectedIndexChanged);
            // 
            // filterObjectsFlowLayoutPanel
            // 
            this.filterObjectsFlowLayoutPanel.AccessibleDescription = null;
            this.filterObjectsFlowLayoutPanel.AccessibleName = null;
            resources.ApplyResources(this.filterObjectsFlowLayoutPanel, "filterObjectsFlowLayoutPanel");
            this.filterObjectsFlowLayoutPanel.BackgroundImage = null;
            this.filterObjectsFlowLayoutPanel.Controls.Add(this.label1);
            this.filterObjectsFlowLayoutPanel.Controls.Add(this.measureMinTextBox);
            this.filterObjectsFlowLayoutPanel.Controls.Add(this.label2);
            this.filterObjectsFlowLayoutPanel.Controls.Add(this.measureMaxTextBox);
            this.filterObjectsFlowLayoutPanel.Controls.Add(this.excludeCheckBox);
            this.errorProvider.SetError(this.filterObjectsFlowLayoutPanel, resources.GetString("filterObjectsFlowLayoutPanel.Error"));
            this.filterObjectsFlowLayoutPanel.Font = null;
            this.errorProvider.SetIconAlignment(this.filterObjectsFlowLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("filterObjectsFlowLayoutPanel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.filterObjectsFlowLayoutPanel, ((int)(resources.GetObject("filterObjectsFlowLayoutPanel.IconPadding"))));
            this.filterObjectsFlowLayoutPanel.Name = "filterObjectsFlowLayoutPanel";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // measureMinTextBox
            // 
            this.measureMinTextBox.AccessibleDescription = null;
            this.measureMinTextBox.AccessibleName = null;
            resources.ApplyResources(this.measureMinTextBox, "measureMinTextBox");
            this.measureMinTextBox.BackgroundImage = null;
            this.errorProvider.SetError(this.measureMinTextBox, resources.GetString("measureMinTextBox.Error"));
            this.measureMinTextBox.Font = null;
            this.errorProvider.SetIconAlignment(this.measureMinTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("measureMinTextBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.measureMinTextBox, ((int)(resources.GetObject("measureMinTextBox.IconPadding"))));
            this.measureMinTextBox.Name = "measureMinTextBox";
            this.measureMinTextBox.TextChanged += new System.EventHandler(this.measureMinTextBox_TextChanged);
            this.measureMinTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.measureMinTextBox_Validating);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.label2.Font = null;
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // measureMaxTextBox
            // 
            this.measureMaxTextBox.AccessibleDescription = null;
            this.measureMaxTextBox.AccessibleName = null;
            resources.ApplyResources(this.measureMaxTextBox, "measureMaxTextBox");
            this.measureMaxTextBox.BackgroundImage = null;
            this.errorProvider.SetError(this.measureMaxTextBox, resources.GetString("measureMaxTextBox.Error"));
            this.measureMaxTextBox.Font = null;
            this.errorProvider.SetIconAlignment(this.measureMaxTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("measureMaxTextBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.measureMaxTextBox, ((int)(resources.GetObject("measureMaxTextBox.IconPadding"))));
            this.measureMaxTextBox.Name = "measureMaxTextBox";
            this.measureMaxTextBox.TextChanged += new System.EventHandler(this.measureMaxTextBox_TextChanged);
            this.measureMaxTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.measureMaxTextBox_Validating);
            // 
            // excludeCheckBox
            // 
            this.excludeCheckBox.AccessibleDescription = null;
            this.excludeCheckBox.AccessibleName = null;
            resources.ApplyResources(this.excludeCheckBox, "excludeCheckBox");
            this.excludeCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.excludeCheckBox, resources.GetString("excludeCheckBox.Error"));
            this.excludeCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.excludeCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("excludeCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.excludeCheckBox, ((int)(resources.GetObject("excludeCheckBox.IconPadding"))));
            this.excludeCheckBox.Name = "excludeCheckBox";
            this.excludeCheckBox.UseVisualStyleBackColor = true;
            this.excludeCheckBox.CheckedChanged += new System.EventHandler(this.excludeCheckBox_CheckedChanged);
            // 
            // computeButton
            // 
            this.computeButton.AccessibleDescription = null;
            this.computeButton.AccessibleName = null;
            resources.ApplyResources(this.computeButton, "computeButton");
            this.computeButton.BackgroundImage = null;
            this.errorProvider.SetError(this.computeButton, resources.GetString("computeButton.Error"));
            this.computeButton.Font = null;
            this.errorProvider.SetIconAlignment(this.computeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("computeButton.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.computeButton, ((int)(resources.GetObject("computeButton.IconPadding"))));
            this.computeButton.Image = global::Aphelion4.Properties.Resources.Run;
            this.computeButton.Name = "computeButton";
            this.computeButton.UseVisualStyleBackColor = true;
            this.computeButton.Click += new System.EventHandler(this.computeButton_Click);
            // 
            // split2CheckBox
            // 
            this.split2CheckBox.AccessibleDescription = null;
            this.split2CheckBox.AccessibleName = null;
            resources.ApplyResources(this.split2CheckBox, "split2CheckBox");
            this.split2CheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.split2CheckBox, resources.GetString("split2CheckBox.Error"));
            this.split2CheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.split2CheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("split2CheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.split2CheckBox, ((int)(resources.GetObject("split2CheckBox.IconPadding"))));
            this.split2CheckBox.Name = "split2CheckBox";
            this.split2CheckBox.UseVisualStyleBackColor = true;
            this.split2CheckBox.CheckedChanged += new System.EventHandler(this.split2CheckBox_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // inverseCheckBox
            // 
            this.inverseCheckBox.AccessibleDescription = null;
            this.inverseCheckBox.AccessibleName = null;
            resources.ApplyResources(this.inverseCheckBox, "inverseCheckBox");
            this.inverseCheckBox.BackgroundImage = null;
            this.errorProvider.SetError(this.inverseCheckBox, resources.GetString("inverseCheckBox.Error"));
            this.inverseCheckBox.Font = null;
            this.errorProvider.SetIconAlignment(this.inverseCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inverseCheckBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.inverseCheckBox, ((int)(resources.GetObject("inverseCheckBox.IconPadding"))));
            this.inverseCheckBox.Name = "inverseCheckBox";
            this.inverseCheckBox.UseVisualStyleBackColor = true;
            this.inverseCheckBox.CheckedChanged += new System.EventHandler(this.inverseCheckBox_CheckedChanged);
            // 
            // ObjectPostProcessingView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.inverseCheckBox);
            this.Controls.Add(this.filterObjectsFlowLayoutPanel);
            this.Controls.Add(this.computeButton);
            this.Controls.Add(this.split2CheckBox);
            this.Controls.Add(this.measureComboBox);
            this.Controls.Add(this.splitCheckBox);
            this.Controls.Add(this.filterCheckBox);
            this.Controls.Add(this.borderCheckBox);
            this.Controls.Add(this.fillHolesCheckBox);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ObjectPostProcessingView";
            this.filterObjectsFlowLayoutPanel.ResumeLayout(false);
            this.filterObjectsFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
