/*
 * Keeps a small WinForms panel and a FilteringSegmentationTool in two-way sync over the tool's
 * band-selection settings. Changes on the tool flow in through the FilteringSegmentationTool
 * setter and PropertyChanged into ApplyToolState. That method rewrites the mode combo, the color
 * space combo and the three band radio buttons from the tool's image. User edits flow out through
 * three event handlers that write MultiBandThreshold, SingleBandColorSpace and SelectedBand back
 * to the tool. The constructor fills the color space list after InitializeComponent and leaves the
 * view disabled until a tool holding an Image is attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.System;
using Jaltevio.Scripting;


using Aphelion4.Tools;

namespace Aphelion4.Controls
{
    /// <summary>
    /// Control for selecting Single/ MultiBand Image Display filtering mode and selected band for
    /// single band display mode.
    /// </summary>
    public class BandSelectionView : UserControl
    {
		#region Members
		/// <summary>
		/// The tool being edited; null means no tool, and every write-back handler checks for null
		/// before touching it.
		/// </summary>
		Aphelion4.Tools.FilteringSegmentationTool m_filteringSegmentationTool = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton band1RadioButton;
        private System.Windows.Forms.RadioButton band2RadioButton;
        private System.Windows.Forms.RadioButton band3RadioButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel singleBandPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox colorSpaceComboBox;
        private System.Windows.Forms.ComboBox multiBandComboBox;
        private System.Windows.Forms.Label label3;

		public Aphelion4.Tools.FilteringSegmentationTool FilteringSegmentationTool
		{
			get { return m_filteringSegmentationTool; }
			set
			{
                // Reassigning the same instance returns here, so the handler is never subscribed
                // twice to one tool.
                if (m_filteringSegmentationTool == value) return;

                // The old tool is unsubscribed before the swap, so it can no longer refresh this
                // view.
                if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;
				m_filteringSegmentationTool = value;
                // The controls are refreshed before subscribing; assigning null runs
                // ApplyToolState(null), which disables the whole control.
                UpdateControls();
                if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
			}
		}

        private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only these four properties affect what the view shows; any other property name is
            // ignored.
            switch (e.PropertyName)
            {
                case "Data":
                case nameof(FilteringSegmentationTool.MultiBandThreshold):
                case nameof(FilteringSegmentationTool.SingleBandColorSpace):
                case nameof(FilteringSegmentationTool.SelectedBand):
                    UpdateControls();
                    break;
            }
        }

        public void ApplyToolState(FilteringSegmentationTool tool)
        {
            // Without a tool whose Data is an Image, the control is disabled and the branch below
            // is skipped, so the child controls keep whatever they last showed.
            this.Enabled = tool != null && tool.Data is Image;

            if (tool != null && tool.Data is Image)
            {
                // Index 0 is single-band mode and index 1 is multi-band. Setting SelectedIndex
                // from code does not raise SelectionChangeCommitted, so this line does not write
                // back to the tool.
                multiBandComboBox.SelectedIndex = tool.MultiBandThreshold ? 1 : 0;

                var img = (Image)tool.Data;
                // A null band count is treated as one band, so a plain gray image gives numBands =
                // 1.
                var numBands = (int)(img.Size.B.HasValue ? img.Size.B : 1);
                // Band choice only matters in single-band mode with more than one band; a 3-band
                // image in multi-band mode hides the panel.
                singleBandPanel.Visible = !tool.MultiBandThreshold && numBands > 1;

                var f = img.Format as UniformColorFormat;
                if (f != null)
                {
                    colorSpaceComboBox.Enabled = true;
                    // This raises SelectedValueChanged, whose handler writes the value back to the
                    // tool only when it is a non-null IColorSpace.
                    colorSpaceComboBox.SelectedValue = tool.SingleBandColorSpace;

                    if (tool.SingleBandColorSpace != null)
                    {
                        // Labels come from the chosen color space's first three band names, so the
                        // space must name at least three bands.
                        band1RadioButton.Text = tool.SingleBandColorSpace.BandNames[0].LocalizedString;
                        band2RadioButton.Text = tool.SingleBandColorSpace.BandNames[1].LocalizedString;
                        band3RadioButton.Text = tool.SingleBandColorSpace.BandNames[2].LocalizedString;
                    }
                }
                else
                {
                    colorSpaceComboBox.Enabled = false;

                    // Without a uniform color format, generic labels are used: one band reads
                    // "Gray", and more bands read "Band 1" to "Band 3".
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

                // Radio buttons past the image's band count are hidden; a 2-band image shows only
                // the first two.
                band1RadioButton.Visible = numBands >= 1;
                band2RadioButton.Visible = numBands >= 2;
                band3RadioButton.Visible = numBands >= 3;

                // Checking a button raises selectedBand_CheckedChanged, which writes the band
                // index back to the tool. Any value outside 0 to 2 falls to band 1, and if that
                // button was not already checked, SelectedBand then becomes 0.
                switch (tool.SelectedBand)
                {
                    case 0:
                        band1RadioButton.Checked = true;
                        break;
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
		#endregion


		#region Construction / Destruction

		/// <summary>
		/// Main constructor
		/// </summary>
        public BandSelectionView()
		{
			InitializeComponent();

            // By default, select single band mode.
            multiBandComboBox.SelectedIndex = 0;

            // Fill the colorSpaceComboBox with all the available color space's 3-bands symbols
            #region Color space combo box

            // Create the list of color space symbols, ommiting BGR since it is a subset of RGB
            var symbols = new List<KeyValuePair<string, IColorSpace>>();
            // Only 3-band color spaces are offered, matching the three radio buttons. Each entry
            // is keyed by its Symbol for display and holds the IColorSpace as its value.
            foreach (var cs in Jaltevio.Images.Color.Globals.ColorSpaces.Values)
            { if (cs.BandCount == 3 && cs.Symbol != "BGR") symbols.Add(new KeyValuePair<string, IColorSpace>(cs.Symbol, cs)); }

            // Bind it to the combo box's data source
            colorSpaceComboBox.DataSource = symbols;
            // ValueMember and DisplayMember name the Value and Key properties of KeyValuePair, so
            // SelectedValue is the IColorSpace itself.
            colorSpaceComboBox.ValueMember = "Value";
            colorSpaceComboBox.DisplayMember = "Key";

            // And select RGB for the color space as default
            colorSpaceComboBox.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];

            // Make sure things are initialized correctly.
            UpdateControls();

            #endregion

        }
        #endregion

        private void selectedBand_CheckedChanged(object sender, EventArgs e)
        {
            var b = sender as RadioButton;
            // CheckedChanged fires on the button being unchecked as well as the one being checked,
            // so only the checked one writes to the tool.
            if (b != null && b.Checked)
            {
                if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.SelectedBand = GetSelectedBandFromCheckedButton(b);
            }
        }

        /// <summary>
        /// Maps a band radio button to a band index from 0 to 2, using the same order that
        /// ApplyToolState uses to check buttons.
        /// </summary>
        private int GetSelectedBandFromCheckedButton(RadioButton checkedButton)
        {
            if (checkedButton == band1RadioButton) return 0;
            if (checkedButton == band2RadioButton) return 1;
            if (checkedButton == band3RadioButton) return 2;

            return 0; // Dummy
        }

        /// <summary>
        /// This handler is wired to SelectionChangeCommitted, so only a user's pick writes
        /// MultiBandThreshold, with index 1 meaning true.
        /// </summary>
        private void multiBandComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_filteringSegmentationTool != null) m_filteringSegmentationTool.MultiBandThreshold = multiBandComboBox.SelectedIndex == 1;
        }

        private void colorSpaceComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // While the data source is being bound in the constructor the tool is still null, so
            // nothing is written then.
            var l_colorSpace = colorSpaceComboBox.SelectedValue as IColorSpace;
            if (m_filteringSegmentationTool != null && l_colorSpace != null) m_filteringSegmentationTool.SingleBandColorSpace = l_colorSpace;
        }

        #region Dispose

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing flag.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the component container before the base control is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandSelectionView));
            this.label1 = new System.Windows.Forms.Label();
            this.band1RadioButton = new System.Windows.Forms.RadioButton();
            this.band2RadioButton = new System.Windows.Forms.RadioButton();
            this.band3RadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.multiBandComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.singleBandPanel = new System.Windows.Forms.Panel();
            this.colorSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.singleBandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // band1RadioButton
            // 
            resources.ApplyResources(this.band1RadioButton, "band1RadioButton");
            this.band1RadioButton.Name = "band1RadioButton";
            this.band1RadioButton.TabStop = true;
            this.band1RadioButton.Tag = "0";
            this.band1RadioButton.UseVisualStyleBackColor = true;
            this.band1RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // band2RadioButton
            // 
            resources.ApplyResources(this.band2RadioButton, "band2RadioButton");
            this.band2RadioButton.Name = "band2RadioButton";
            this.band2RadioButton.TabStop = true;
            this.band2RadioButton.Tag = "1";
            this.band2RadioButton.UseVisualStyleBackColor = true;
            this.band2RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // band3RadioButton
            // 
            resources.ApplyResources(this.band3RadioButton, "band3RadioButton");
            this.band3RadioButton.Name = "band3RadioButton";
            this.band3RadioButton.TabStop = true;
            this.band3RadioButton.Tag = "2";
            this.band3RadioButton.UseVisualStyleBackColor = true;
            this.band3RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.multiBandComboBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.singleBandPanel);
            this.panel1.Name = "panel1";
            // 
            // multiBandComboBox
            // 
            this.multiBandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.multiBandComboBox.FormattingEnabled = true;
            this.multiBandComboBox.Items.AddRange(new object[] {
            resources.GetString("multiBandComboBox.Items"),
            resources.GetString("multiBandComboBox.Items1")});
            resources.ApplyResources(this.multiBandComboBox, "multiBandComboBox");
            this.multiBandComboBox.Name = "multiBandComboBox";
            this.multiBandComboBox.SelectionChangeCommitted += new System.EventHandler(this.multiBandComboBox_SelectionChangeCommitted);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // singleBandPanel
            // 
            this.singleBandPanel.Controls.Add(this.colorSpaceComboBox);
            this.singleBandPanel.Controls.Add(this.label2);
            this.singleBandPanel.Controls.Add(this.label1);
            this.singleBandPanel.Controls.Add(this.band3RadioButton);
            this.singleBandPanel.Controls.Add(this.band1RadioButton);
            this.singleBandPanel.Controls.Add(this.band2RadioButton);
            resources.ApplyResources(this.singleBandPanel, "singleBandPanel");
            this.singleBandPanel.Name = "singleBandPanel";
            // 
            // colorSpaceComboBox
            // 
            this.colorSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorSpaceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.colorSpaceComboBox, "colorSpaceComboBox");
            this.colorSpaceComboBox.Name = "colorSpaceComboBox";
            this.colorSpaceComboBox.SelectedValueChanged += new System.EventHandler(this.colorSpaceComboBox_SelectedValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BandSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "BandSelectionView";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.singleBandPanel.ResumeLayout(false);
            this.singleBandPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
