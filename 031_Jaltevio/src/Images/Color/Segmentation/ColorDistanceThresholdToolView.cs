/*
 * Keeps one distance threshold in sync between a segmentation tool and two controls, a float
 * trackbar and a numeric up-down, in both directions. Assigning SegmentationTool pushes the view's
 * current distance into the tool, refreshes the controls, and subscribes to the tool, its "Clear"
 * command and its Output so later changes flow back. Tool changes reach ApplyToolState, which also
 * adopts a maximum distance stored in the output's extended properties. User edits in either
 * control write Distance straight back to the tool. The m_skipDistanceChangedUIEvent flag stops
 * those edit handlers from firing while ApplyToolState is setting control values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Images.Color;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Images;

namespace Jaltevio.Images.Color.Segmentation
{
    public partial class ColorDistanceThresholdToolView : global::System.Windows.Forms.UserControl, ISegmentationToolView
    {
        public ColorDistanceThresholdToolView()
        {
            InitializeComponent();
            // The numeric box starts with the same upper bound as the trackbar, 100 from the
            // designer, so both controls accept the same range until an output supplies a maximum.
            m_numericUpDownDistance.Maximum = (decimal)m_floatTrackbarDistance.Maximum;
        }

        public IColorDistanceThresholdTool SegmentationTool
        {
            get { return m_segmentationTool; }
            set
            {
                // Handlers on the previous tool and command are detached first so a replaced tool
                // no longer drives this view.
                if (m_segmentationTool != null)
                {
                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged -= OnSegmentationToolPropertyChanged;
                }

                if (m_clearCommand != null)
                {
                    (m_clearCommand as IPropertyChangeEvents).PropertyChanged -= OnClearCommandPropertyChanged;
                    m_clearCommand = null;
                }

                m_segmentationTool = value;
                if (m_segmentationTool != null)
                {
                    // The new tool takes the view's distance, 10 by default, rather than the view
                    // taking the tool's; this runs before the tool handler is attached, so the
                    // change does not come back through OnSegmentationToolPropertyChanged.
                    m_segmentationTool.Distance = m_floatTrackbarDistance.Value;
                    UpdateControls();

                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged += OnSegmentationToolPropertyChanged;

                    // The command is matched by its default localized name "Clear"; if none is
                    // found the field stays null and UpdateClearButton leaves the button disabled.
                    m_clearCommand = CommandHelper.GetCommand(m_segmentationTool as ICommandContainer, "Clear");
                    if (m_clearCommand != null)
                        (m_clearCommand as IPropertyChangeEvents).PropertyChanged += OnClearCommandPropertyChanged;

                    if (m_segmentationTool.Output != null)
                    {
                        (m_segmentationTool.Output as IPropertyChangeEvents).PropertyChanged += OnOutputPropertyChanged;
                    }
                }
                // Runs even when the tool is set to null, which disables the button because the
                // command was cleared above.
                UpdateClearButton();
            }
        }

        // Events
        private void OnSegmentationToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // When the tool swaps its Output, the handler moves from the old output
            // (PreviousValue) to the new one, so maximum-distance updates follow the current
            // output.
            if (e.PropertyName == "Output")
            {
                if (e.PreviousValue != null)
                    (e.PreviousValue as IPropertyChangeEvents).PropertyChanged -= OnOutputPropertyChanged;
                if (m_segmentationTool.Output != null)
                    (m_segmentationTool.Output as IPropertyChangeEvents).PropertyChanged += OnOutputPropertyChanged;
            }
            else if (e.PropertyName == "Distance")
            {
                UpdateControls();
            }
        }

        private void OnClearCommandPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                UpdateClearButton();
            }
        }

        // Helper methods
        private void UpdateControls()
        {
            ApplyToolState(m_segmentationTool);
        }

        private void UpdateClearButton()
        {
            // With no command the button is disabled; otherwise it mirrors the command's Enabled
            // state.
            clearButton.Enabled = m_clearCommand != null ? m_clearCommand.Enabled : false;
        }

        /// <summary>
        /// Does nothing to the distance controls unless the tool is an IColorDistanceThresholdTool,
        /// but refreshes the clear button in every case.
        /// </summary>
        public void ApplyToolState(ISegmentationTool tool)
        {
            if (tool is IColorDistanceThresholdTool)
            {
                IColorDistanceThresholdTool colorDistanceThresholdTool = tool as IColorDistanceThresholdTool;
                // The edit handlers return early while m_skipDistanceChangedUIEvent is true, the
                // flag this block names, so setting control values here does not write Distance
                // back into the tool.
                using (PropertyRestore pr = new PropertyRestore(this, "m_skipDistanceChangedUIEvent", true))
                {
                    if (colorDistanceThresholdTool.Output != null)
                    {
                        // Read maximum distance from output extended properties
                        object value = ExtendedPropertiesHelper.Value[colorDistanceThresholdTool.Output, m_maximumDistancePropertyName];
                        // A maximum is adopted only when it is present and above zero, so a
                        // missing or zero entry keeps the previous limits; the stored object must
                        // unbox as a double.
                        if (value != null && (double)value > 0.0)
                        {
                            m_floatTrackbarDistance.Maximum = (double)value;
                            m_numericUpDownDistance.Maximum = (decimal)(double)value;
                        }
                    }
                    // Both maxima are set before the values, so a distance above the old maximum
                    // is not rejected; one above the current maximum shows as that maximum.
                    m_floatTrackbarDistance.Value = colorDistanceThresholdTool.Distance;
                    m_numericUpDownDistance.Value = (decimal)global::System.Math.Min(colorDistanceThresholdTool.Distance, m_floatTrackbarDistance.Maximum);
                    m_numericUpDownDistance.Refresh();
                }
            }
            UpdateClearButton();
        }

        private void OnOutputPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Update maximum distance
                ApplyToolState(m_segmentationTool);
            }
        }

        void OnFloatTrackbarDistanceScroll(object sender, global::System.EventArgs e)
        {
            // Returns while ApplyToolState is updating the controls, so programmatic value changes
            // are not echoed back to the tool.
            if (m_skipDistanceChangedUIEvent)
                return;
            if (m_segmentationTool != null)
            {
                m_segmentationTool.Distance = m_floatTrackbarDistance.Value;
            }
        }

        private void OnNumericUpDownDistanceValueChanged(object sender, global::System.EventArgs e)
        {
            if (m_skipDistanceChangedUIEvent)
                return;
            if(m_segmentationTool != null)
            {
                // The decimal value is converted to double, the type of the tool's Distance.
                m_segmentationTool.Distance = (double)m_numericUpDownDistance.Value;
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            // A click does nothing if no "Clear" command was found on the tool.
            if (m_clearCommand != null)
                m_clearCommand.Execute();
        }

        // Member variables
        private IColorDistanceThresholdTool m_segmentationTool;
        private ICommand m_clearCommand = null;
        private bool m_skipDistanceChangedUIEvent = false;
        /// <summary>
        /// Key for the maximum distance that ApplyToolState looks up in the output's extended
        /// properties.
        /// </summary>
        private static LIString m_maximumDistancePropertyName = new LIString("Property.Image.ColorDistanceThreshold.MaximumDistance");
    }
}
