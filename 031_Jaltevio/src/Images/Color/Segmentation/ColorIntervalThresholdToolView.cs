/*
 * Edits three per-band tolerances of an interval threshold tool with three trackbars and a lock
 * check box that ties them to band 0. Every trackbar shares one scroll handler and finds its band
 * from its Tag. Tool property changes call ApplyToolState with flags choosing which parts to
 * refresh: the lock box, the band labels, or the trackbar values. m_skipApplyToolState blocks
 * nested refreshes, since setting the check box can itself write tolerances that raise further
 * change events. A "Clear" command found on the tool drives the clear button's enabled state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Images.Color;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Commands;
using Jaltevio.Images;

namespace Jaltevio.Images.Color.Segmentation {
    public partial class ColorIntervalThresholdToolView : global::System.Windows.Forms.UserControl, ISegmentationToolView {
        public ColorIntervalThresholdToolView() {
            InitializeComponent();
            // Going from the designer's unchecked state to checked raises CheckedChanged, which
            // disables the band 1 and 2 trackbars and labels; no tool is attached yet, so no
            // tolerances are copied.
            m_checkBoxLockTolerances.Checked = true;
            // The Tag holds the band index as a boxed int, which OnFloatTrackbarToleranceScroll
            // unboxes to choose the tolerance entry.
            m_floatTrackbarTolerance0.Tag = 0;
            m_floatTrackbarTolerance1.Tag = 1;
            m_floatTrackbarTolerance2.Tag = 2;
        }

        public IColorIntervalThresholdTool SegmentationTool {
            get { return m_segmentationTool; }
            set {
                if (m_segmentationTool != null) {
                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged -= OnSegmentationToolPropertyChanged;
                }

                if (m_clearCommand != null) {
                    (m_clearCommand as IPropertyChangeEvents).PropertyChanged -= OnClearCommandPropertyChanged;
                    m_clearCommand = null;
                }

                m_segmentationTool = value;
                if (m_segmentationTool != null) {
                    // The new tool takes the view's three trackbar values before the handler is
                    // attached, so these writes do not call back into this view.
                    m_segmentationTool.Tolerance[0] = m_floatTrackbarTolerance0.Value;
                    m_segmentationTool.Tolerance[1] = m_floatTrackbarTolerance1.Value;
                    m_segmentationTool.Tolerance[2] = m_floatTrackbarTolerance2.Value;

                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged += OnSegmentationToolPropertyChanged;

                    m_clearCommand = CommandHelper.GetCommand(m_segmentationTool as ICommandContainer, "Clear");
                    if (m_clearCommand != null)
                        (m_clearCommand as IPropertyChangeEvents).PropertyChanged += OnClearCommandPropertyChanged;

                    // After pushing values, a full refresh fixes the lock box, labels and
                    // trackbars to match the tool's image and color space.
                    ApplyToolState(m_segmentationTool, true, true, true);
                    UpdateClearButton();
                }
            }
        }

        // Events
        private void OnSegmentationToolPropertyChanged(object sender, IPropertyChangedEventArgs e) {
            // A new image may change format and band count, so every part is refreshed along with
            // the clear button.
            if (e.PropertyName == "Image") {
                // Image changed
                ApplyToolState(m_segmentationTool, true, true, true);
                UpdateClearButton();
            }
            else if (e.PropertyName == "ColorSpace") {
                // A color space change only relabels the bands, and only when an image exists.
                if (m_segmentationTool.Image != null) {
                    ApplyToolState(m_segmentationTool, false, true, false);
                }
            }
            else if (e.PropertyName == "Tolerance") {
                ApplyToolState(m_segmentationTool, false, false, true);
            }
        }

        private void OnClearCommandPropertyChanged(object sender, IPropertyChangedEventArgs e) {
            if (e.PropertyName == "Enabled") {
                UpdateClearButton();
            }
        }

        void OnCheckBoxLockTolerancesCheckedChanged(object sender, global::System.EventArgs e) {
            m_floatTrackbarTolerance1.Enabled = !m_checkBoxLockTolerances.Checked;
            m_floatTrackbarTolerance2.Enabled = !m_checkBoxLockTolerances.Checked;
            m_labelTolerance1.Enabled = !m_checkBoxLockTolerances.Checked;
            m_labelTolerance2.Enabled = !m_checkBoxLockTolerances.Checked;

            // Locking copies band 0's tolerance to bands 1 through B-1; with B = 3, Tolerance[1]
            // and Tolerance[2] take Tolerance[0]. An image with no known band count is left
            // unchanged.
            if (m_checkBoxLockTolerances.Checked && m_segmentationTool != null && m_segmentationTool.Image != null && m_segmentationTool.Image.Size.B.HasValue) {
                // Set all tolerances to value of band 0
                for (int i = 1; i < m_segmentationTool.Image.Size.B.Value; i++)
                    m_segmentationTool.Tolerance[i] = m_segmentationTool.Tolerance[0];
            }
        }

        void OnFloatTrackbarToleranceScroll(object sender, global::System.EventArgs e) {
            FloatTrackbar floatTrackbar = sender as FloatTrackbar;
            int index = (int)floatTrackbar.Tag;
            if (m_segmentationTool != null) {
                if (!m_checkBoxLockTolerances.Checked) {
                    m_segmentationTool.Tolerance[index] = floatTrackbar.Value;
                }
                else {
                    // While locked, only band 0's trackbar drives the tolerances; it writes the
                    // same value to all three bands.
                    if (index != 0)
                        return;
                    m_segmentationTool.Tolerance[0] = floatTrackbar.Value;
                    m_segmentationTool.Tolerance[1] = floatTrackbar.Value;
                    m_segmentationTool.Tolerance[2] = floatTrackbar.Value;
                }
            }
        }

        private void clearButton_Click(object sender, EventArgs e) {
            if (m_clearCommand != null)
                m_clearCommand.Execute();
        }

        // Helper methods
        private void UpdateClearButton() {
            clearButton.Enabled = m_clearCommand != null ? m_clearCommand.Enabled : false;
        }

        /// <summary>
        /// The three flags select the lock box, the band labels and the trackbar values; callers
        /// pass only the parts a given change affects.
        /// </summary>
        private void ApplyToolState(IColorIntervalThresholdTool tool, bool checkBox, bool bandNames, bool tolerances) {
            if (tool == null)
                return;
            // Setting the check box below can raise CheckedChanged and tolerance change events
            // that call back here; this guard skips those nested calls.
            if (m_skipApplyToolState)
                return;
            using (PropertyRestore pr = new PropertyRestore(this, "m_skipApplyToolState", true)) {
                if (checkBox) {
                    if (tool.Image != null) {
                        // For a uniform format the lock is optional and is checked only when every
                        // band equals band 0, so tolerances 10, 10, 20 leave it unchecked;
                        // otherwise the lock is forced on and cannot be changed.
                        bool uniform = tool.Image.Format is UniformColorFormat;
                        if (uniform) {
                            m_checkBoxLockTolerances.Enabled = true;
                            bool allEqual = true;
                            for (int i = 1; i < tool.Image.Size.B.Value; i++) {
                                if (tool.Tolerance[i] != tool.Tolerance[0]) {
                                    allEqual = false;
                                    break;
                                }
                            }
                            m_checkBoxLockTolerances.Checked = allEqual;
                        }
                        else {
                            m_checkBoxLockTolerances.Enabled = false;
                            m_checkBoxLockTolerances.Checked = true;
                        }
                    }
                }
                if (bandNames) {
                    // Labels come from the resolved color space's first three band names.
                    IColorSpace colorSpace = GetColorSpace(tool);
                    m_labelTolerance0.Text = colorSpace.BandNames[0].LocalizedString;
                    m_labelTolerance1.Text = colorSpace.BandNames[1].LocalizedString;
                    m_labelTolerance2.Text = colorSpace.BandNames[2].LocalizedString;
                }
                if (tolerances) {
                    m_floatTrackbarTolerance0.Value = tool.Tolerance[0];
                    m_floatTrackbarTolerance1.Value = tool.Tolerance[1];
                    m_floatTrackbarTolerance2.Value = tool.Tolerance[2];
                }
            }
        }

        // Helper methods
        internal static IColorSpace GetColorSpace(ISegmentationTool tool) {
            if (tool.ColorSpace != null)
                return tool.ColorSpace;
            if (tool.Image != null && tool.Image.Format is IColorFormat)
                return (tool.Image.Format as IColorFormat).ColorSpace;
            return ((IDictionary<string, IColorSpace>)Globals.ColorSpaces)["RGB"];
        }

        #region ISegmentationToolView Members

        /// <summary>
        /// A tool of another type becomes null through the cast, so the refresh returns without
        /// changing anything.
        /// </summary>
        public void ApplyToolState(ISegmentationTool tool) {
            ApplyToolState(tool as IColorIntervalThresholdTool, true, true, true);
        }

        #endregion

        // Member variables
        private IColorIntervalThresholdTool m_segmentationTool;
        private ICommand m_clearCommand = null;
        private bool m_skipApplyToolState = false;
    }
}
