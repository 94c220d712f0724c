/*
 * Hosts the settings panel for a filtering segmentation tool: the pre-filter switch, its kind and
 * size, the color space, the segmentation method with its options view, and the mask color and
 * opacity. The four method views are built once in the constructor. InitializeTools then stores
 * each task tool both as a view's SegmentationTool and as its Tag, and views and tools are matched
 * through that Tag from then on. Assigning FilteringSegmentationTool pushes the tool's state into
 * the controls through ApplyToolState and subscribes to PropertyChanged, while the control event
 * handlers write user edits straight back into the tool. InitializeTools has to run before a tool
 * is assigned, because the setter reads its default method from a view's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;
using Aphelion4.Tools;

namespace Aphelion4.Controls
{
    public partial class ColorSegmentationView : UserControl
    {
        /// <summary>
        /// Built in the constructor rather than by the designer and docked inside floatTBPanel; its
        /// 0..1 value is the mask color's alpha divided by 255.
        /// </summary>
        FloatTrackbar m_opacityFloatTrackbar;

        Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdToolView m_colorIntervalSegmentationToolView;
        Jaltevio.Images.Color.Segmentation.ColorDistanceThresholdToolView m_colorDistanceThresholdToolView;
        Jaltevio.Images.Color.Segmentation.RegionGrowingToolView m_regionGrowingToolView;
        Jaltevio.Images.Color.Segmentation.MorphologicalPartitionToolView m_morphologicalPartitionToolView;

        /// <summary>
        /// The method view now shown in segOptionsGroupBox, or null before any method has been
        /// shown or when FindMethodView found no match.
        /// </summary>
        Control m_currentMethodView;

        public Jaltevio.Images.Color.Segmentation.MorphologicalPartitionToolView MorphologicalPartitionToolView
        {
            get
            {
                return m_morphologicalPartitionToolView;
            }
        }

        public ColorSegmentationView()
        {

            InitializeComponent();

            //populate color space combo box
            List<KeyValuePair<string, Jaltevio.Images.Color.IColorSpace>> csList = new List<KeyValuePair<string, Jaltevio.Images.Color.IColorSpace>>();
            // Only three-band color spaces are offered, and BGR is left out even though it has
            // three bands.
            foreach (Jaltevio.Images.Color.IColorSpace cs in Jaltevio.Images.Color.Globals.ColorSpaces.Values)
            {
                if (cs.BandCount == 3 && cs.Symbol != "BGR")
                {
                    csList.Add(new KeyValuePair<string, Jaltevio.Images.Color.IColorSpace>(cs.Symbol, cs));
                }
            }
            
            colorSpaceComboBox.DataSource = csList;
            colorSpaceComboBox.ValueMember = "Value";
            colorSpaceComboBox.DisplayMember = "Key";

            // The tool is still null here, so the change handler raised by this selection writes
            // nothing back.
            colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];


            m_colorIntervalSegmentationToolView = new Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdToolView();
            m_colorIntervalSegmentationToolView.Dock = DockStyle.Fill;

            m_colorDistanceThresholdToolView = new Jaltevio.Images.Color.Segmentation.ColorDistanceThresholdToolView();
            m_colorDistanceThresholdToolView.Dock = DockStyle.Fill;
            
            m_regionGrowingToolView = new Jaltevio.Images.Color.Segmentation.RegionGrowingToolView();
            m_regionGrowingToolView.Dock = DockStyle.Fill;

            m_morphologicalPartitionToolView = new Jaltevio.Images.Color.Segmentation.MorphologicalPartitionToolView();
            m_morphologicalPartitionToolView.Dock = DockStyle.Fill;

            // Each entry pairs a localized display name with its view, so the combo's
            // SelectedValue is the view Control itself and not a tool.
            List<KeyValuePair<string, Control>> segMethodList = new List<KeyValuePair<string, Control>>();
            segMethodList.Add(new KeyValuePair<string, Control>(((string)(Jaltevio.Library.LocalizedString("ColorSegmentationView.Interval"))), m_colorIntervalSegmentationToolView));
            segMethodList.Add(new KeyValuePair<string, Control>(((string)(Jaltevio.Library.LocalizedString("ColorSegmentationView.Distance"))), m_colorDistanceThresholdToolView));
            segMethodList.Add(new KeyValuePair<string, Control>(((string)(Jaltevio.Library.LocalizedString("ColorSegmentationView.Region Growing"))), m_regionGrowingToolView));
            segMethodList.Add(new KeyValuePair<string, Control>(((string)(Jaltevio.Library.LocalizedString("ColorSegmentationView.Morphological Partition"))), m_morphologicalPartitionToolView));
            segMethodComboBox.DataSource = segMethodList;
            segMethodComboBox.ValueMember = "Value";
            segMethodComboBox.DisplayMember = "Key";
            // Tags are still null at this point, so the handler run by this selection neither
            // shows the message box nor changes any tool.
            segMethodComboBox.SelectedIndex = 0;

            m_opacityFloatTrackbar = new FloatTrackbar();
            m_opacityFloatTrackbar.Dock = DockStyle.Fill;
            m_opacityFloatTrackbar.IsInteger = false;
            m_opacityFloatTrackbar.Maximum = 1.0;
            m_opacityFloatTrackbar.Minimum = 0.0;
            m_opacityFloatTrackbar.Value = 0.7;
            m_opacityFloatTrackbar.Scroll += new EventHandler(OnOpacityFloatTrackbarScroll);
            floatTBPanel.Controls.Add(m_opacityFloatTrackbar);

            // With no tool assigned yet this call changes nothing; the trackbar keeps its 0.7
            // default.
            UpdateColorControls();
        }

        /// <summary>
        /// Stores the uncast tool in Tag, so a view's Tag can hold a DummyColorSegmentationTool
        /// even when the cast for SegmentationTool gives null.
        /// </summary>
        internal void InitializeTools(Aphelion4.Activities.ObjectExtraction task)
        {
            m_colorIntervalSegmentationToolView.SegmentationTool = task.ColorIntervalThresholdTool as Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool;
            m_colorIntervalSegmentationToolView.Tag = task.ColorIntervalThresholdTool;
            m_colorDistanceThresholdToolView.SegmentationTool = task.ColorDistanceThresholdTool as Jaltevio.Images.Color.Segmentation.ColorDistanceThresholdTool;
            m_colorDistanceThresholdToolView.Tag = task.ColorDistanceThresholdTool;
            m_regionGrowingToolView.SegmentationTool = task.RegionGrowingTool as Jaltevio.Images.Color.Segmentation.RegionGrowingTool;
            m_regionGrowingToolView.Tag = task.RegionGrowingTool;
            m_morphologicalPartitionToolView.SegmentationTool = task.MorphologicalPartitionTool as Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool;
            m_morphologicalPartitionToolView.Tag = task.MorphologicalPartitionTool;
        }

        FilteringSegmentationTool m_filteringSegmentationTool;
        public FilteringSegmentationTool FilteringSegmentationTool
        {
            get
            {
                return m_filteringSegmentationTool;
            }
            set
            {
                // Reassigning the same instance returns early, so the tool is never subscribed
                // twice.
                if (m_filteringSegmentationTool == value)
                {
                    return;
                }

                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;
                }
                m_filteringSegmentationTool = value;
                // A tool without a method gets the interval tool from the view's Tag; before
                // InitializeTools that Tag is null and the method stays null.
                if (m_filteringSegmentationTool != null && m_filteringSegmentationTool.ColorSegmentationMethod == null)
                {
                    m_filteringSegmentationTool.ColorSegmentationMethod = m_colorIntervalSegmentationToolView.Tag as Jaltevio.Images.Color.Segmentation.ISegmentationTool;
                }

                // The controls are refreshed before subscribing, so any PropertyChanged the tool
                // raises while the handlers write back during this refresh does not reach this
                // view.
                UpdateControls();
                UpdateSegmentationMethodControls();
                UpdateColorControls();
                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
                }
            }
        }

        public void ApplyToolState(FilteringSegmentationTool tool, bool globalControls, bool segmentationMethodControls)
        {
            if (globalControls)
            {
                // The whole control is disabled while there is no tool or no image data; nothing
                // else in the global block runs then.
                this.Enabled = tool != null && tool.Data != null;
                if (tool != null && tool.Data != null)
                {
                    filterComboBox.Enabled = tool.ColorFilterImage;
                    filterSizeNumericUpDown.Enabled = tool.ColorFilterImage;
                    filterCheckBox.Checked = tool.ColorFilterImage;
                    filterComboBox.DataSource = tool.ColorFilterNames;
                    filterComboBox.SelectedIndex = tool.ColorFilterNames.IndexOf(tool.ColorFilterType);
                    // The up-down shows the odd window width for a radius, e.g. radius 1 gives
                    // 2*1+1 = 3; filterSizeNumericUpDown_ValueChanged turns it back into a radius.
                    filterSizeNumericUpDown.Value = 2 * tool.ColorFilterRadius + 1;

                    // Only a UniformColorFormat image lets the user pick a color space; any other
                    // format pins the combo to RGB, and its change handler may then write RGB back
                    // into the tool.
                    if (tool.Data.Format is Jaltevio.Images.Color.UniformColorFormat)
                    {
                        colorSpaceComboBox.Enabled = true;
                        colorSpaceComboBox.SelectedValue = tool.ColorSegmentationColorSpace;
                    }
                    else
                    {
                        colorSpaceComboBox.Enabled = false;
                        colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
                    }

                }
            }

            if (segmentationMethodControls)
            {
                // Compares the tool instances by reference: when the shown view already holds the
                // tool's current method, nothing is swapped.
                if (m_currentMethodView != null && tool != null && m_currentMethodView.Tag == tool.ColorSegmentationMethod)
                {
                    return;
                }
                if (tool == null)
                {
                    return;
                }
                if (tool.ColorSegmentationMethod == null)
                {
                    return;
                }
                segOptionsGroupBox.SuspendLayout();
                if (m_currentMethodView != null)
                {
                    segOptionsGroupBox.Controls.Remove(m_currentMethodView);
                }
                // The match is made by the method's type, not by the instance; see FindMethodView.
                m_currentMethodView = FindMethodView(tool?.ColorSegmentationMethod);
                if (m_currentMethodView != null)
                {
                    segOptionsGroupBox.Controls.Add(m_currentMethodView);
                    // m_currentMethodView is assigned before this selection, so
                    // segMethodComboBox_SelectedValueChanged sees no change and does not write the
                    // method back into the tool.
                    segMethodComboBox.SelectedValue = m_currentMethodView;
                    // A view whose Tag is a DummyColorSegmentationTool is shown but disabled.
                    m_currentMethodView.Enabled = !(m_currentMethodView.Tag is DummyColorSegmentationTool);
                    (m_currentMethodView as Jaltevio.Images.Color.Segmentation.ISegmentationToolView).ApplyToolState(tool.ColorSegmentationMethod);
                }
                // Layout is suspended while the views are swapped and then run once.
                segOptionsGroupBox.ResumeLayout();
                segOptionsGroupBox.PerformLayout();
            }

        }

        /// <summary>
        /// Update global controls
        /// </summary>
        private void UpdateControls()
        {
            // Refreshes only the filter and color-space controls and leaves the method view alone.
            ApplyToolState(m_filteringSegmentationTool, true, false);
        }

        /// <summary>
        /// Update controls specific to the selected segmentation method
        /// </summary>
        private void UpdateSegmentationMethodControls()
        {
            // Swaps and refreshes only the method options view.
            ApplyToolState(m_filteringSegmentationTool, false, true);
        }

        private void UpdateColorControls()
        {
            if (m_filteringSegmentationTool != null)
            {
                colorButton.BackColor = Color.FromArgb(255, m_filteringSegmentationTool.ColorSegmentationMaskColor);
                // The flag that OnOpacityFloatTrackbarScroll checks is handed to PropertyRestore
                // with true around this assignment, which keeps setting the value from code apart
                // from the user dragging the trackbar.
                using (var rs = new Jaltevio.System.PropertyRestore(this, nameof(m_skipTrackbarScroll), true))
                {
                    // Converts alpha to the trackbar range, e.g. A = 178 gives 178 / 255 ≈ 0.698.
                    m_opacityFloatTrackbar.Value = m_filteringSegmentationTool.ColorSegmentationMaskColor.A / 255.0;
                }
            }
        }

        /// <summary>
        /// Returns the first of the four views, in a fixed order, whose Tag has the same runtime
        /// type as the given tool; it returns null for a null tool or when no Tag matches, as
        /// before InitializeTools.
        /// </summary>
        private Control FindMethodView(Jaltevio.Images.Color.Segmentation.ISegmentationTool segmentationTool)
        {
            if (segmentationTool == null)
            {
                return null;
            }
            foreach (Control cont in new Control[] { m_colorIntervalSegmentationToolView, m_colorDistanceThresholdToolView, m_regionGrowingToolView, m_morphologicalPartitionToolView })
            {
                if (cont.Tag is Jaltevio.Images.Color.Segmentation.ISegmentationTool && (cont.Tag as Jaltevio.Images.Color.Segmentation.ISegmentationTool).GetType() == segmentationTool.GetType())
                {
                    return cont;
                }
            }
            return null;
        }

        private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Routes each tool change to the smallest refresh it needs; property names not listed
            // are ignored.
            switch (e.PropertyName)
            {
                case nameof(FilteringSegmentationTool.Data):
                case nameof(FilteringSegmentationTool.ColorFilterImage):
                case nameof(FilteringSegmentationTool.ColorFilterType):
                case nameof(FilteringSegmentationTool.ColorFilterRadius):
                    UpdateControls();
                    break;

                // A method change refreshes everything, because the method view, the color space
                // and the mask color may all be shown differently.
                case nameof(FilteringSegmentationTool.ColorSegmentationMethod):
                    UpdateControls();
                    UpdateSegmentationMethodControls();
                    UpdateColorControls();
                    break;

                case nameof(FilteringSegmentationTool.ColorSegmentationMaskColor):
                    UpdateColorControls();
                    break;
            }
        }

        private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
            {
                m_filteringSegmentationTool.ColorFilterImage = filterCheckBox.Checked;
            }
        }

        private void filterComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
            {
                m_filteringSegmentationTool.ColorFilterType = filterComboBox.SelectedValue as string;
            }

        }

        private void filterSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
            {
                // Integer division after truncation maps the width back to a radius, e.g. 3 gives
                // 1 and 4 gives 2, so an even width becomes the next odd width once the tool
                // reports the new radius.
                m_filteringSegmentationTool.ColorFilterRadius = (int)(filterSizeNumericUpDown.Value / 2);
            }
        }

        private void colorSpaceComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Items come from the KeyValuePair list bound in the constructor; any other
            // SelectedItem, such as none selected, is ignored.
            if (colorSpaceComboBox.SelectedItem is KeyValuePair<string, Jaltevio.Images.Color.IColorSpace>)
            {
                KeyValuePair<string, Jaltevio.Images.Color.IColorSpace> csKey = (KeyValuePair<string, Jaltevio.Images.Color.IColorSpace>)colorSpaceComboBox.SelectedItem;
                if(m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.ColorSegmentationColorSpace = csKey.Value;
                }
            }
            
        }

        /// <summary>
        /// True while code sets the trackbar, so OnOpacityFloatTrackbarScroll does not treat the
        /// change as a user edit.
        /// </summary>
        bool m_skipTrackbarScroll = false;

        private void segMethodComboBox_SelectedValueChanged(object sender, EventArgs e)
        {

            if (segMethodComboBox.SelectedItem is KeyValuePair<string, Control>)
            {
                // Picking an entry whose view holds a DummyColorSegmentationTool shows the warning
                // each time, and the selection still goes on to the tool below.
                if (((KeyValuePair<string, Control>)segMethodComboBox.SelectedItem).Value.Tag is DummyColorSegmentationTool)
                {
                    segOptionsGroupBox.Text = Jaltevio.Library.LocalizedString("ColorSegmentationView.(not available)");
                    MessageBox.Show(Jaltevio.Library.LocalizedString("ds.This method is not enabled.\r\nIt is included in the Color Segmentation optional extension.\r\nPlease contact your local representative to add this extension to your license."), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    segOptionsGroupBox.Text = "";
                }
            }
            else
            {
                segOptionsGroupBox.Text = "";
            }

            Control newView = segMethodComboBox.SelectedValue as Control;

            // The group box text is set above even when the method is unchanged.
            if (m_currentMethodView == newView)
            {
                //No change.
                return;
            }

            if (m_filteringSegmentationTool != null)
            {
                // Only the tool is changed here; the views are swapped in ApplyToolState when the
                // tool reports the ColorSegmentationMethod change through PropertyChanged.
                m_filteringSegmentationTool.ColorSegmentationMethod = (newView != null) ? (newView.Tag as Jaltevio.Images.Color.Segmentation.ISegmentationTool) : null;
            }
        }

        private void OnOpacityFloatTrackbarScroll(object sender, EventArgs e)
        {
            if (m_skipTrackbarScroll || m_filteringSegmentationTool == null)
            {
                return;
            }
            // Sets only the alpha and keeps the RGB part; the product is truncated, e.g. 0.7 * 255
            // = 178.5 gives 178.
            m_filteringSegmentationTool.ColorSegmentationMaskColor = Color.FromArgb(
                (int)(m_opacityFloatTrackbar.Value * 255.0),
                m_filteringSegmentationTool.ColorSegmentationMaskColor);
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            colorDialog.Color = m_filteringSegmentationTool.ColorSegmentationMaskColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Takes RGB from the dialog but keeps the current alpha, so opacity stays under
                // the trackbar's control.
                m_filteringSegmentationTool.ColorSegmentationMaskColor = Color.FromArgb(m_filteringSegmentationTool.ColorSegmentationMaskColor.A, colorDialog.Color);
            }
        }
    }
}
