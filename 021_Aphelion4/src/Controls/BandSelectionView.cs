/*
 * Keeps a panel of WinForms controls in step with a FilteringSegmentationTool: single-band or
 * multi-band thresholding, the colour space used in single-band mode, and which of up to three
 * bands is thresholded. Data flows both ways. The tool's PropertyChanged events for four property
 * names rerun ApplyToolState, which rewrites the controls from the tool. The control event
 * handlers write the user's choices back into the tool. The tool reference is the only shared
 * state; with no tool attached, the view disables itself and every handler does nothing.
 */
using Jaltevio.Images.Color;
using Aphelion4.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.UI.One.DocumentViews;

namespace Aphelion4.Controls
{
    /// <summary>
    /// Represents a panel of controls for selecting the band thresholded by a FilteringSegmentationTool.
    /// </summary>
    public partial class BandSelectionView : UserControl
    {
        /// <summary>
        /// The tool being edited. While it is null, ApplyToolState disables the whole view and all
        /// handlers skip their writes.
        /// </summary>
        private FilteringSegmentationTool m_filteringSegmentationTool;

        /// <summary>
        /// Gets or sets the filtering segmentation tool.
        /// </summary>
        public FilteringSegmentationTool FilteringSegmentationTool
        {
            get
            {
                return m_filteringSegmentationTool;
            }

            set
            {
                // Assigning the instance already held returns early, so the same handler is never
                // subscribed twice.
                if (m_filteringSegmentationTool == value)
                {
                    return;
                }

                // The old tool is unsubscribed before the swap, so it cannot keep refreshing this
                // view. Controls are refreshed before the new subscription is made.
                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;
                }

                m_filteringSegmentationTool = value;

                UpdateControls();

                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
                }
            }
        }

        private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only these four property names trigger a refresh; any other change on the tool is
            // ignored here.
            switch (e.PropertyName)
            {
                case "Data":

                case "MultiBandThreshold":

                case "SingleBandColorSpace":

                case "SelectedBand":
                    UpdateControls();
                    break;

            }
        }

        /// <summary>
        /// Apply the specified tool's state to this tool.
        /// </summary>
        /// <param name="tool"></param>
        public void ApplyToolState(FilteringSegmentationTool tool)
        {
            // The view is usable only when the tool holds an Image; for null tools or non-image
            // data, the controls keep their last values but are disabled.
            Enabled = (tool != null && tool.Data is Image);

            if ((tool != null) && (tool.Data is Image))
            {
                // Index 0 is single-band mode and index 1 is multi-band mode, matching the two
                // resource items loaded into the combo box.
                multiBandComboBox.SelectedIndex = tool.MultiBandThreshold ? 1 : 0;

                Image image = (Jaltevio.Images.Image)tool.Data;
                // A missing B dimension counts as one band: an image with B = 3 gives 3, and one
                // without B gives 1.
                int numBands = (int)(((image.Size.B.HasValue) ? image.Size.B.Value : 1));

                // Band choice only matters in single-band mode on an image with more than one
                // band, so a gray image or multi-band mode hides the panel.
                singleBandPanel.Visible = !tool.MultiBandThreshold && numBands > 1;

                // For uniform colour images, button captions come from the tool's chosen colour
                // space; otherwise the colour space choice is disabled and generic names are used.
                if (image.Format is UniformColorFormat)
                {
                    colorSpaceComboBox.Enabled = true;
                    colorSpaceComboBox.SelectedValue = tool.SingleBandColorSpace;

                    if (tool.SingleBandColorSpace != null)
                    {
                        band1RadioButton.Text = tool.SingleBandColorSpace.BandNames[0].LocalizedString;
                        band2RadioButton.Text = tool.SingleBandColorSpace.BandNames[1].LocalizedString;
                        band3RadioButton.Text = tool.SingleBandColorSpace.BandNames[2].LocalizedString;
                    }
                }
                else
                {
                    colorSpaceComboBox.Enabled = false;

                    if (numBands == 1)
                    {
                        band1RadioButton.Text = Jaltevio.Library.LocalizedString("Gray");
                    }
                    else
                    {
                        band1RadioButton.Text = Jaltevio.Library.LocalizedString("Band 1");
                        band2RadioButton.Text = Jaltevio.Library.LocalizedString("Band 2");
                        band3RadioButton.Text = Jaltevio.Library.LocalizedString("Band 3");
                    }
                }

                // Buttons beyond the band count are hidden; for example, a 2-band image shows Band
                // 1 and Band 2 only.
                band1RadioButton.Visible = numBands >= 1;
                band2RadioButton.Visible = numBands >= 2;
                band3RadioButton.Visible = numBands >= 3;

                // Any SelectedBand other than 1 or 2, including out-of-range values, checks the
                // first button. Setting Checked raises selectedBand_CheckedChanged, which writes
                // the shown band back into the tool.
                switch (tool.SelectedBand)
                {
                    case 1:
                        band2RadioButton.Checked = true;
                        break;
                    case 2:
                        band3RadioButton.Checked = true;
                        break;
                    default:
                        band1RadioButton.Checked = true;
                        break;
                }
            }
        }

        private void UpdateControls()
        {
            ApplyToolState(m_filteringSegmentationTool);
        }

        public BandSelectionView()
        {
            InitializeComponent();

            // Starts in single-band mode until a tool supplies its own setting.
            multiBandComboBox.SelectedIndex = 0;

            List<KeyValuePair<string, IColorSpace>> list = new List<KeyValuePair<string, IColorSpace>>();
            // Only three-band spaces are offered, keyed by their symbol, to match the three band
            // buttons; "BGR" is left out by symbol.
            foreach (IColorSpace cs in Jaltevio.Images.Color.Globals.ColorSpaces.Values)
            {
                if ((cs.BandCount == 3) && (cs.Symbol != "BGR"))
                {
                    list.Add(new KeyValuePair<string, IColorSpace>(cs.Symbol, cs));
                }
            }

            colorSpaceComboBox.DataSource = list;
            colorSpaceComboBox.ValueMember = "Value";
            colorSpaceComboBox.DisplayMember = "Key";

            colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];

            // No tool is attached yet, so this call only disables the view.
            UpdateControls();
        }

        private void selectedBand_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // CheckedChanged fires on both the button losing its check and the one gaining it;
            // only the newly checked button updates the tool.
            if (rb != null && rb.Checked)
            {
                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.SelectedBand = GetSelectedBandFromCheckedButton(rb);
                }
            }
        }

        /// <summary>
        /// Maps the three buttons to band indices 0, 1 and 2, with any other sender falling back to
        /// 0.
        /// </summary>
        private int GetSelectedBandFromCheckedButton(RadioButton checkedButton)
        {
            if (checkedButton == band1RadioButton)
            {
                return 0;
            }
            else if (checkedButton == band2RadioButton)
            {
                return 1;
            }
            else if (checkedButton == band3RadioButton)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// SelectionChangeCommitted is raised for user choices, not for SelectedIndex assignments
        /// in ApplyToolState, so refreshing the controls does not write back through this path.
        /// </summary>
        private void multiBandComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null)
            {
                m_filteringSegmentationTool.MultiBandThreshold = (multiBandComboBox.SelectedIndex == 1);
            }
        }

        /// <summary>
        /// SelectedValueChanged also fires for programmatic changes, such as data binding and
        /// ApplyToolState. The IColorSpace cast and null check skip values that are not colour
        /// spaces.
        /// </summary>
        private void colorSpaceComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            IColorSpace cs = colorSpaceComboBox.SelectedValue as IColorSpace;
            if (m_filteringSegmentationTool != null && cs != null)
            {
                m_filteringSegmentationTool.SingleBandColorSpace = cs;
            }
        }
    }
}
