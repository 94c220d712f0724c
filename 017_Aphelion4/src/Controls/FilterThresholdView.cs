/*
 * Binds a FilteringSegmentationTool to a panel of filter and band-threshold controls, in both
 * directions. Tool values flow into the controls through ApplyToolState. That method is reached
 * via UpdateControls whenever the tool is replaced or raises PropertyChanged for one of the names
 * it displays. User edits flow back through the control event handlers, each of which copies its
 * control's value into the tool unless m_skipEvent is true. That flag is raised only inside the
 * PropertyRestore scopes of ApplyToolState, so loading the filter list and the trackbar range does
 * not echo back into the tool. With no tool, or a tool whose Data is null, the whole control is
 * disabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System;

namespace Aphelion4.Controls
{
    public partial class FilterThresholdView : UserControl
    {
        /// <summary>
        /// Backing field of FilteringSegmentationTool; it is null until a tool is assigned, and
        /// every handler checks it before writing.
        /// </summary>
        Aphelion4.Tools.FilteringSegmentationTool m_filteringSegmentationTool;
        /// <summary>
        /// Function Model from which to Get and set the parameters
        /// </summary>
        public Aphelion4.Tools.FilteringSegmentationTool FilteringSegmentationTool
        {
            get
            {
                return m_filteringSegmentationTool;
            }
            set
            {
                // Reassigning the current tool does nothing and does not reload the controls.
                if (m_filteringSegmentationTool == value) return;

                // Detach from the previous tool so its later changes no longer refresh this view.
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;
                m_filteringSegmentationTool = value;
                // Controls are loaded from the new tool before subscribing; assigning null
                // disables the panel.
                UpdateControls();
                if (m_filteringSegmentationTool != null)
                    m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
            }
        }

        void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only property names the view displays trigger a refresh; any other name falls to
            // default and is ignored.
            switch (e.PropertyName)
            { 
	            case "Data":
                    UpdateControls();
                    break;
                case "FilterImage":
                case "FilterType":
                case "FilterRadius":
                case "BandThreshold":
                case "BandRangeMin":
                case "BandRangeMax":
                case "BandThresholdMin":
                case "BandThresholdMax":
                case "BandThresholdIsInteger":
                case "OtsuAutoCompute":
                case "OtsuKeepDarkObjects":
                    UpdateControls();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Apply function state and update values in GUI.
        /// </summary>
        /// <param name="tool">Tool from which we take the values</param>
        internal void ApplyToolState(Aphelion4.Tools.FilteringSegmentationTool tool)
        {
            // The control is enabled only when a tool with Data is present; a tool whose Data is
            // null leaves it disabled and takes the else branch.
            Enabled = tool != null && tool.Data != null;
            
            if (tool != null && tool.Data != null)
            {
                filterCheckBox.Enabled = true;
                filterCheckBox.Checked = tool.FilterImage;

                // The filter settings follow the filter check box, so they are greyed out when
                // filtering is off.
                filterTableLayoutPanel.Enabled = filterCheckBox.Checked;
                filterComboBox.Enabled = filterCheckBox.Checked;
                // The size box shows the odd width 2r+1: a FilterRadius of 1 shows 3, and a radius
                // of 100 shows the designer maximum of 201.
                sizeNumericUpDown.Value = 2 * tool.FilterRadius + 1;
                // While m_skipEvent is true, rebinding the list and choosing the index make
                // filterComboBox_SelectedIndexChanged return without writing FilterType back.
                using (new PropertyRestore(this, "m_skipEvent", true))
                {
                    filterComboBox.DataSource = tool.FilterNames;
                    // A FilterType that is not among FilterNames falls back to the first entry of
                    // the list.
                    if (tool.FilterNames.Contains(tool.FilterType))
                        filterComboBox.SelectedIndex = tool.FilterNames.IndexOf(tool.FilterType);
                    else
                        filterComboBox.SelectedIndex = 0;
                }

                thresholdCheckBox.Enabled = true;
                thresholdCheckBox.Checked = tool.BandThreshold;

                // Auto-threshold options are usable only when band thresholding is checked, and
                // the dark or light choice only when automatic computation is checked.
                thresholdAutoPanel.Enabled = thresholdCheckBox.Checked;
                thresholdAutoCheckBox.Checked = tool.OtsuAutoCompute;
                selectDarkRadioButton.Enabled = thresholdAutoCheckBox.Checked;
                selectDarkRadioButton.Checked = tool.OtsuKeepDarkObjects;
                selectLightRadioButton.Enabled = thresholdAutoCheckBox.Checked;
                // The two radio buttons are set to opposite values of OtsuKeepDarkObjects.
                selectLightRadioButton.Checked = !tool.OtsuKeepDarkObjects;

                m_thresholdRangeTB.Enabled = thresholdCheckBox.Checked;

                // Range bounds are loaded before the selected minimum and maximum, all under
                // m_skipEvent, so OnTrackbarValueChanged neither copies them back nor clears the
                // auto check box.
                using (new PropertyRestore(this, "m_skipEvent", true))
                {
                    m_thresholdRangeTB.RangeTrackbar.Minimum = tool.BandRangeMin;
                    m_thresholdRangeTB.RangeTrackbar.Maximum = tool.BandRangeMax;
                    m_thresholdRangeTB.RangeTrackbar.IsInteger = tool.BandThresholdIsInteger;
                    m_thresholdRangeTB.RangeTrackbar.Value.Minimum = tool.BandThresholdMin;
                    m_thresholdRangeTB.RangeTrackbar.Value.Maximum = tool.BandThresholdMax;
                }
            }
            else 
            {
                // Force inactive panel
                filterCheckBox.Enabled = false;
                // Only enabled states change here; the values the controls held before are left as
                // they were.
                filterTableLayoutPanel.Enabled = false;
                filterComboBox.Enabled = false;
                thresholdCheckBox.Enabled = false;
                thresholdAutoPanel.Enabled = false;
                m_thresholdRangeTB.Enabled = false;
            }
        }

        /// <summary>
        /// Force updating controls with current filter or visu definition
        /// </summary>
        private void UpdateControls()
        {
            ApplyToolState(m_filteringSegmentationTool);
        }

        /// <summary>
        /// Range trackbar created here; the constructor hosts it in trackBarPanel, docked to fill
        /// it.
        /// </summary>
        RangeTrackbarWithText m_thresholdRangeTB = new RangeTrackbarWithText();

        /// <summary>
        /// Read only by the handlers below. It is changed only through PropertyRestore while the
        /// filter list or the trackbar is being loaded.
        /// </summary>
        readonly bool m_skipEvent = false; 

        public FilterThresholdView()
        {
            InitializeComponent();

            // The trackbar is added and its value subscribed before the first UpdateControls,
            // which, with no tool yet, disables every section.
            trackBarPanel.Controls.Add(m_thresholdRangeTB);
            m_thresholdRangeTB.Dock = DockStyle.Fill;
            (m_thresholdRangeTB.RangeTrackbar.Value as IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnTrackbarValueChanged);
            UpdateControls();
        }

        private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FilterImage = filterCheckBox.Checked;
        }

        /// <summary>
        /// Maps the selected index back to a name through FilterNames, relying on the combo box
        /// having been bound to that same list by ApplyToolState.
        /// </summary>
        private void filterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FilterType = m_filteringSegmentationTool.FilterNames[filterComboBox.SelectedIndex];
        }

        /// <summary>
        /// Converts the odd size back to a radius by halving with truncation: 5 gives 2.5, cast to
        /// 2; 3 gives 1.
        /// </summary>
        private void sizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.FilterRadius = (int)(sizeNumericUpDown.Value / 2);
        }

        private void thresholdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.BandThreshold = thresholdCheckBox.Checked;
        }

        /// <summary>
        /// Called whenever the trackbar's Value object raises PropertyChanged; copies both ends of
        /// the selected range into the tool as floats.
        /// </summary>
        private void OnTrackbarValueChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipEvent) return;

            // Track user changes through the change event of the trackbar value
            if (m_filteringSegmentationTool != null)
            {
                m_filteringSegmentationTool.BandThresholdMin = (float)m_thresholdRangeTB.RangeTrackbar.Value.Minimum;
                m_filteringSegmentationTool.BandThresholdMax = (float)m_thresholdRangeTB.RangeTrackbar.Value.Maximum;
            }
            // Any manual change of the range clears automatic computation, even with no tool; if
            // the box was checked, this raises thresholdAutoCheckBox_CheckedChanged, which sets
            // OtsuAutoCompute to false.
            thresholdAutoCheckBox.Checked = false;
        }

        private void thresholdAutoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;
            if (m_filteringSegmentationTool != null)
                m_filteringSegmentationTool.OtsuAutoCompute = thresholdAutoCheckBox.Checked;
        }

        /// <summary>
        /// Shared by both radio buttons; a switch fires once for the button being unchecked and
        /// once for the one being checked, and only the checked one writes to the tool.
        /// </summary>
        private void selectDarkOrLightRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent) return;

            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (m_filteringSegmentationTool != null)
                {
                    // True when the dark button is the checked one, false for the light one.
                    m_filteringSegmentationTool.OtsuKeepDarkObjects = radioButton == selectDarkRadioButton;
                }
            }
        }
    }
}
