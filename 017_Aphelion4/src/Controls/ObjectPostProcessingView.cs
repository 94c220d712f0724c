/*
 * A WinForms user control that shows and edits the post-processing settings of an assigned
 * FilteringSegmentationTool. Assigning a tool subscribes to its PropertyChanged event, and the
 * listed property names refresh every control through UpdateControls and ApplyToolState. Edits
 * flow back the other way: each check box and the combo box write the matching tool property, and
 * the min and max text boxes parse a double on each keystroke and again on validation. The error
 * provider marks text that does not parse, and the compute button follows those errors. While a
 * keystroke writes a bound, m_skipUpdateFilterMeasureMinMax is raised through a PropertyRestore
 * scope, and ApplyToolState then leaves both text boxes alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Aphelion4.Tools;

namespace Aphelion4.Controls
{
    public class ObjectPostProcessingView : UserControl
    {
        #region Properties

        /// <summary>
        /// Backing field for the tool being edited. It may be null, and then every handler below
        /// does nothing and ApplyToolState disables the whole control.
        /// </summary>
        FilteringSegmentationTool m_filteringSegmentationTool;
        public FilteringSegmentationTool FilteringSegmentationTool
        {
            get { return m_filteringSegmentationTool; }
            // The equality check avoids a needless refresh and a second subscription. The old tool
            // is unsubscribed so it no longer drives this view. The refresh runs before the new
            // subscription, and a null value disables the control.
            set
            {
                if (m_filteringSegmentationTool == value)
                    return;
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(m_filteringSegmentationTool_PropertyChanged);
                m_filteringSegmentationTool = value;
                UpdateControls();
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(m_filteringSegmentationTool_PropertyChanged);
            }
        }
        /// <summary>
        /// Only the listed property names trigger a refresh. Any other name, such as Inverse,
        /// ExcludeFilteredObjects or UseWholeMorphoPart, is ignored here.
        /// </summary>
        void m_filteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Data":
                case "SplitObjects":
                case "BandThreshold":
                case "KillBorders":
                case "CurrentStep":
                case "FillHoles":
                case "SplitFilledObjects":
                case "FilterObjects":
                case "FilterMeasurerName":
                case "FilterMeasureMin":
                case "FilterMeasureMax":
                    UpdateControls();
                    break;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Items are added to the combo box in this list's order, so a combo index is also an index
        /// into this list in both directions.
        /// </summary>
        private List<LIString> m_measurerNames = new List<LIString>();
        /// <summary>
        /// Read by ApplyToolState. While true, the min and max text boxes are not rewritten from
        /// the tool.
        /// </summary>
        private bool m_skipUpdateFilterMeasureMinMax = false;

        #endregion

        #region Construction

        public ObjectPostProcessingView()
        {
            InitializeComponent();

            // Ten measurer names. Index 0 is the fallback that ApplyToolState selects when the
            // tool's name is not in the list.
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

            foreach (LIString lis in m_measurerNames)
                measureComboBox.Items.Add(lis);

            // No tool is assigned yet, so this disables the control until
            // FilteringSegmentationTool is set.
            UpdateControls();
        }

        #endregion

        #region UI events

        /// <summary>
        /// Setting Checked from ApplyToolState also raises this event whenever the value actually
        /// changes, so refreshes pass through these handlers too.
        /// </summary>
        private void inverseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.Inverse = inverseCheckBox.Checked;
        }

        private void splitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.SplitObjects = splitCheckBox.Checked;
        }

        private void borderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.KillBorders = borderCheckBox.Checked;
        }

        private void fillHolesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FillHoles = fillHolesCheckBox.Checked;
        }

        private void split2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.SplitFilledObjects = split2CheckBox.Checked;
        }

        private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FilterObjects = filterCheckBox.Checked;
        }

        /// <summary>
        /// The selected index maps straight into m_measurerNames because of the shared order.
        /// </summary>
        private void measureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FilterMeasurerName = m_measurerNames[measureComboBox.SelectedIndex];
        }

        private void measureMinTextBox_TextChanged(object sender, EventArgs e)
        {
            // double.TryParse uses the current culture. For example, "12.5" pushes 12.5 to the
            // tool, while "abc" leaves the tool's value unchanged and shows the error instead.
            double d;
            // Allow values that have the potential of being valid.
            if (double.TryParse(measureMinTextBox.Text, out d))
            {
                // Set the value without updating the text box.
                using (new PropertyRestore(this, "m_skipUpdateFilterMeasureMinMax", true))
                {
                    if (m_filteringSegmentationTool != null)
                        m_filteringSegmentationTool.FilterMeasureMin = d;
                }
                // Clearing the error is what lets UpdateComputeButton see this box as valid again.
                errorProvider.SetError(measureMinTextBox, "");
                UpdateComputeButton();
            }
            else
            {
                // A non-empty error keeps the compute button disabled while filtering is checked.
                errorProvider.SetError(measureMinTextBox, Library.LocalizedString("ObjectPostProcessingView.Invalid value"));
                UpdateComputeButton();
            }
        }

        private void measureMaxTextBox_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the min handler for the upper bound, with its own error entry on
            // measureMaxTextBox.
            double d;
            // Allow values that have the potential of being valid.
            if (double.TryParse(measureMaxTextBox.Text, out d))
            {
                // Set the value without updating the text box.
                using (new PropertyRestore(this, "m_skipUpdateFilterMeasureMinMax", true))
                {
                    if (m_filteringSegmentationTool != null)
                        m_filteringSegmentationTool.FilterMeasureMax = d;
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

        /// <summary>
        /// Runs when focus leaves the box. This write has no skip scope, and UpdateControls then
        /// rewrites the text from the tool's value. For example, "3.50" is shown again as "3.5".
        /// Text that does not parse is left as is, and e.Cancel is not set, so focus still moves
        /// on.
        /// </summary>
        private void measureMinTextBox_Validating(object sender, CancelEventArgs e)
        {
            double d;
            if (double.TryParse(measureMinTextBox.Text, out d))
            {
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.FilterMeasureMin = d;
                errorProvider.SetError(measureMinTextBox, "");
                UpdateControls();
            }
        }

        /// <summary>
        /// Same as the min Validating handler, applied to the upper bound.
        /// </summary>
        private void measureMaxTextBox_Validating(object sender, CancelEventArgs e)
        {
            double d;
            if (double.TryParse(measureMaxTextBox.Text, out d))
            {
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.FilterMeasureMax = d;
                errorProvider.SetError(measureMaxTextBox, "");
                UpdateControls();
            }
        }

        private void excludeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.ExcludeFilteredObjects = excludeCheckBox.Checked;
        }

        /// <summary>
        /// Runs the tool's Compute command. The enabled state of the button is kept by
        /// UpdateComputeButton.
        /// </summary>
        private void computeButton_Click(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.Commands.Compute.Execute();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The control is enabled only when a tool with Data is given. Otherwise the child controls
        /// keep whatever values they last showed.
        /// </summary>
        public void ApplyToolState(FilteringSegmentationTool tool)
        {
            Enabled = tool != null && tool.Data != null;

            if (tool != null && tool.Data != null)
            {
                // When UseWholeMorphoPart is set, the five shape check boxes are disabled. The
                // filter and exclude controls stay usable.
                bool wmp = tool.UseWholeMorphoPart;

                inverseCheckBox.Enabled = !wmp;
                splitCheckBox.Enabled = !wmp;
                fillHolesCheckBox.Enabled = !wmp;
                split2CheckBox.Enabled = !wmp;
                borderCheckBox.Enabled = !wmp;

                inverseCheckBox.Checked = tool.Inverse;
                splitCheckBox.Checked = tool.SplitObjects;
                borderCheckBox.Checked = tool.KillBorders;
                fillHolesCheckBox.Checked = tool.FillHoles;
                split2CheckBox.Checked = tool.SplitFilledObjects;
                filterCheckBox.Checked = tool.FilterObjects;
                excludeCheckBox.Checked = tool.ExcludeFilteredObjects;
                // A name not found in the list falls back to index 0. If that changes the
                // selection, SelectedIndexChanged writes the first name to the assigned tool.
                if (m_measurerNames.Contains(tool.FilterMeasurerName))
                    measureComboBox.SelectedIndex = m_measurerNames.IndexOf(tool.FilterMeasurerName);
                else
                    measureComboBox.SelectedIndex = 0;
                // Skipped while a keystroke is being applied, so the text being typed is not
                // replaced by the tool's formatted value.
                if (!m_skipUpdateFilterMeasureMinMax)
                {
                    // ToString uses the current culture, the same as the TryParse calls that read
                    // the text back.
                    measureMinTextBox.Text = tool.FilterMeasureMin.ToString();
                    measureMaxTextBox.Text = tool.FilterMeasureMax.ToString();
                }
                // The measure choice and the bound fields are usable only while filtering is
                // checked.
                measureComboBox.Enabled = filterCheckBox.Checked;
                filterObjectsFlowLayoutPanel.Enabled = filterCheckBox.Checked;
            }
            // Runs even when there is no tool, so the button state always follows the current
            // errors.
            UpdateComputeButton();
        }

        #endregion

        #region Private methods

        private void UpdateControls()
        {
            ApplyToolState(m_filteringSegmentationTool);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. The button is enabled when filtering is unchecked, or
        /// when both text boxes have empty errors. For example, with filtering checked and min text
        /// "abc", it is disabled.
        /// </summary>
        private void UpdateComputeButton()
        {
            computeButton.Enabled = !filterCheckBox.Checked ||
                                    String.IsNullOrEmpty(errorProvider.GetError(measureMinTextBox)) &&
                                    String.IsNullOrEmpty(errorProvider.GetError(measureMaxTextBox));
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the error provider, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox splitCheckBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.CheckBox fillHolesCheckBox;
        private System.Windows.Forms.CheckBox filterCheckBox;
        private System.Windows.Forms.ComboBox measureComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox measureMinTextBox;
        private System.Windows.Forms.TextBox measureMaxTextBox;
        private System.Windows.Forms.CheckBox excludeCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox split2CheckBox;
        private System.Windows.Forms.Button computeButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.FlowLayoutPanel filterObjectsFlowLayoutPanel;
        private System.Windows.Forms.CheckBox inverseCheckBox;

        /// <summary>
        /// Disposing the container also disposes the error provider. The child controls are
        /// disposed by the base class through Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, applies their layout and text from resources, and wires every
        /// handler above. Both text boxes get TextChanged and Validating handlers.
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
    }
}
