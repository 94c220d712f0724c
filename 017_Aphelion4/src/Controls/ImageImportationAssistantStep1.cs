/*
 * A WinForms user control that gathers the settings for importing raw image data: 2D or 3D mode,
 * width, height, band count, numeric pixel type, an optional color space, header size,
 * interleaving and byte swapping. InitializeComponent builds the controls, then the constructor
 * loads most of them from Application.Settings.Importation. Event handlers keep dependent controls
 * in step as the user edits. Band count decides whether the color option applies and which
 * color-space list is shown. The pixel type decides whether byte swapping can be chosen, and the
 * 2D radio enables the panel of 2D options. The public properties read the current control values
 * back.
 */
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Images.Color;
using Jaltevio.System;

namespace Aphelion4.Controls
{
	public class ImageImportationAssistantStep1 : UserControl
	{
		/// <summary>
		/// The color-space label and both color-space combos, enabled or disabled together by
		/// ColorEnabled.
		/// </summary>
		Control[] m_colorSpaceControls;

		#region Interop

		[System.Runtime.InteropServices.DllImport("Jaltevio.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		static extern int _Dummy(int i);

		#endregion

		public bool Is3D
		{
			get { return m_radioButton3D.Checked; }
			set { m_radioButton3D.Checked = value; }
		}

		public int ImageWidth
		{
			get { return (int)m_numericUpDownWidth.Value; }
		}

		public int ImageHeight
		{
			get { return (int)m_numericUpDownHeight.Value; }
		}

		public int ImageBandCount
		{
			get { return (int)m_numericUpDownBandCount.Value; }
		}

		public NumericTypeEnum PixelDataType
		{
			// Unboxing a null SelectedValue to the enum throws, so a pixel type must be selected
			// before this is read.
			get { return (NumericTypeEnum)m_comboBoxPixelDataType.SelectedValue; }
		}

		public bool IsColor
		{
			// Returns false while the check box is disabled, even if it is still checked.
			get { return m_checkBoxColorImage.Enabled && m_checkBoxColorImage.Checked; }
		}

		public IColorSpace ColorSpace
		{
			get
			{
				// Only a band count of 4 reads the 4-band combo. Any other count, such as 1 or 2,
				// returns the 3-band combo's selection, and IsColor is not consulted.
				return ImageBandCount == 4 ? (IColorSpace)m_comboBoxColorSpace4Bands.SelectedValue : (IColorSpace)m_comboBoxColorSpace3Bands.SelectedValue;
			}
		}

		public int HeaderSize
		{
			get { return (int)m_numericUpDownHeaderSize.Value; }
		}

		public bool Interleaved
		{
			get { return m_checkBoxInterleaved.Checked; }
		}

		public bool SwapBytes
		{
			get { return m_checkBoxSwapBytes.Checked; }
		}

		// GUI

		#region GUI

		public ImageImportationAssistantStep1()
		{
			InitializeComponent();

			// Built after InitializeComponent, because the controls are null before it runs.
			m_colorSpaceControls = new Control[] { m_labelColorSpace, m_comboBoxColorSpace3Bands, m_comboBoxColorSpace4Bands };

			// When the native call returns zero, the 3D radio is disabled and left unchecked
			// whatever the saved setting says.
			m_radioButton3D.Enabled = _Dummy(0) != 0;
			m_radioButton3D.Checked = m_radioButton3D.Enabled && Application.Settings.Importation.ThreeD;

			m_numericUpDownWidth.Value = Application.Settings.Importation.Width;
			m_numericUpDownHeight.Value = Application.Settings.Importation.Height;
			// A saved value other than the designer's initial 1 raises ValueChanged, which runs
			// the band-count handler here.
			m_numericUpDownBandCount.Value = Application.Settings.Importation.BandCount;

			m_comboBoxPixelDataType.Type = typeof(NumericTypeEnum);
			m_comboBoxPixelDataType.SelectedValue = Application.Settings.Importation.PixelDataType;

			// Both combos get the full color-space list. The lambdas return null for entries whose
			// BandCount does not match and return the text otherwise.
			m_comboBoxColorSpace3Bands.GetItemString = item => (((IColorSpace)item).BandCount == 3) ? item.ToString() : null;
			m_comboBoxColorSpace4Bands.GetItemString = item => (((IColorSpace)item).BandCount == 4) ? item.ToString() : null;
			m_comboBoxColorSpace3Bands.Enumerable = Jaltevio.Images.Color.Globals.ColorSpaces.Values;
			m_comboBoxColorSpace4Bands.Enumerable = Jaltevio.Images.Color.Globals.ColorSpaces.Values;
			// RGB and RGBA are the defaults until a saved color space replaces one of them below.
			m_comboBoxColorSpace3Bands.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			m_comboBoxColorSpace4Bands.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["RGBA"];

			// A change in Checked raises CheckedChanged, which recomputes ColorEnabled from the
			// band count loaded above.
			m_checkBoxColorImage.Checked = Application.Settings.Importation.Color;

			// An unknown saved name leaves the defaults as they are. Any saved space whose
			// BandCount is not 3 goes to the 4-band combo.
			if (Jaltevio.Images.Color.Globals.ColorSpaces.ContainsKey(Application.Settings.Importation.ColorSpace))
			{
				IColorSpace colorSpace = Jaltevio.Images.Color.Globals.ColorSpaces[Application.Settings.Importation.ColorSpace];
				if (colorSpace.BandCount == 3)
					m_comboBoxColorSpace3Bands.SelectedValue = colorSpace;
				else
					m_comboBoxColorSpace4Bands.SelectedValue = colorSpace;
			}

			m_numericUpDownHeaderSize.Value = Application.Settings.Importation.HeaderSize;
			m_checkBoxInterleaved.Checked = Application.Settings.Importation.Interleaved;
			m_checkBoxSwapBytes.Checked = Application.Settings.Importation.SwapBytes;
		}

		void OnRadioButton3DCheckedChanged(object sender, System.EventArgs e)
		{
			// Both radios run the same line, so the 2D panel is enabled only while 2D is selected,
			// whichever radio raised the event.
			m_panel2D.Enabled = m_radioButton2D.Checked;
		}

		void OnRadioButton2DCheckedChanged(object sender, System.EventArgs e)
		{
			m_panel2D.Enabled = m_radioButton2D.Checked;
		}

		void OnNumericUpDownBandCountValueChanged(object sender, System.EventArgs e)
		{
			ColorEnabled = ImageBandCount == 3 || ImageBandCount == 4;
			// For example, a count of 1 disables interleaving, and counts of 3 or 4 enable the
			// color check box.
			m_checkBoxInterleaved.Enabled = ImageBandCount > 1;
		}

		void OnComboBoxPixelDataTypeSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enabled only when the enum's underlying integer value is above 8.
			m_checkBoxSwapBytes.Enabled = (int)PixelDataType > 8;
		}

		void OnCheckBoxColorImageCheckedChanged(object sender, System.EventArgs e)
		{
			ColorEnabled = ImageBandCount == 3 || ImageBandCount == 4;
		}

		/// <summary>
		/// Write-only. True means the band count is 3 or 4. The color-space controls are enabled
		/// only if the color box is also checked. When false, the visibility of the combos keeps
		/// its last state.
		/// </summary>
		bool ColorEnabled
		{
			set
			{
				m_checkBoxColorImage.Enabled = value;
				Enable(m_colorSpaceControls, value && m_checkBoxColorImage.Checked);

				if (value)
				{
					m_comboBoxColorSpace3Bands.Visible = ImageBandCount == 3;
					m_comboBoxColorSpace4Bands.Visible = ImageBandCount == 4;
				}
			}
		}

		void Enable(Control[] controls, bool enable)
		{
			foreach (var control in controls)
			{
				control.Enabled = enable;
			}
		}

		System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ImageImportationAssistantStep1) );
			m_groupBoxDimension = new System.Windows.Forms.GroupBox();
			m_panel2D = new System.Windows.Forms.Panel();
			m_labelHeaderSize = new System.Windows.Forms.Label();
			m_comboBoxColorSpace3Bands = new Jaltevio.System.EnumerableComboBox();
			m_comboBoxColorSpace4Bands = new Jaltevio.System.EnumerableComboBox();
			m_labelImageSize = new System.Windows.Forms.Label();
			m_numericUpDownWidth = new System.Windows.Forms.NumericUpDownEx();
			m_labelColorSpace = new System.Windows.Forms.Label();
			m_numericUpDownHeight = new System.Windows.Forms.NumericUpDownEx();
			m_checkBoxColorImage = new System.Windows.Forms.CheckBox();
			m_labelTimes = new System.Windows.Forms.Label();
			m_checkBoxSwapBytes = new System.Windows.Forms.CheckBox();
			m_labelPixelDataType = new System.Windows.Forms.Label();
			m_numericUpDownBandCount = new System.Windows.Forms.NumericUpDownEx();
			m_comboBoxPixelDataType = new Jaltevio.System.EnumComboBox();
			m_labelBandCount = new System.Windows.Forms.Label();
			m_numericUpDownHeaderSize = new System.Windows.Forms.NumericUpDownEx();
			m_checkBoxInterleaved = new System.Windows.Forms.CheckBox();
			m_labelBytes = new System.Windows.Forms.Label();
			m_radioButton3D = new System.Windows.Forms.RadioButton();
			m_radioButton2D = new System.Windows.Forms.RadioButton();
			m_groupBoxRegion = new System.Windows.Forms.GroupBox();
			m_checkBoxSubRegion = new System.Windows.Forms.CheckBox();
			m_groupBoxDimension.SuspendLayout();
			m_panel2D.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownWidth) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownHeight) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownBandCount) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownHeaderSize) ).BeginInit();
			m_groupBoxRegion.SuspendLayout();
			this.SuspendLayout();
			//
			// m_GroupBox_Dimension
			//
			m_groupBoxDimension.AccessibleDescription = null;
			m_groupBoxDimension.AccessibleName = null;
			resources.ApplyResources(m_groupBoxDimension, "m_groupBoxDimension");
			m_groupBoxDimension.BackgroundImage = null;
			m_groupBoxDimension.Controls.Add(m_panel2D);
			m_groupBoxDimension.Controls.Add(m_radioButton3D);
			m_groupBoxDimension.Controls.Add(m_radioButton2D);
			m_groupBoxDimension.Font = null;
			m_groupBoxDimension.Name = "m_groupBoxDimension";
			m_groupBoxDimension.TabStop = false;
			//
			// m_Panel_2D
			//
			m_panel2D.AccessibleDescription = null;
			m_panel2D.AccessibleName = null;
			resources.ApplyResources(m_panel2D, "m_panel2D");
			m_panel2D.BackgroundImage = null;
			m_panel2D.Controls.Add(m_labelHeaderSize);
			m_panel2D.Controls.Add(m_comboBoxColorSpace3Bands);
			m_panel2D.Controls.Add(m_comboBoxColorSpace4Bands);
			m_panel2D.Controls.Add(m_labelImageSize);
			m_panel2D.Controls.Add(m_numericUpDownWidth);
			m_panel2D.Controls.Add(m_labelColorSpace);
			m_panel2D.Controls.Add(m_numericUpDownHeight);
			m_panel2D.Controls.Add(m_checkBoxColorImage);
			m_panel2D.Controls.Add(m_labelTimes);
			m_panel2D.Controls.Add(m_checkBoxSwapBytes);
			m_panel2D.Controls.Add(m_labelPixelDataType);
			m_panel2D.Controls.Add(m_numericUpDownBandCount);
			m_panel2D.Controls.Add(m_comboBoxPixelDataType);
			m_panel2D.Controls.Add(m_labelBandCount);
			m_panel2D.Controls.Add(m_numericUpDownHeaderSize);
			m_panel2D.Controls.Add(m_checkBoxInterleaved);
			m_panel2D.Controls.Add(m_labelBytes);
			m_panel2D.Font = null;
			m_panel2D.Name = "m_panel2D";
			//
			// m_Label_HeaderSize
			//
			m_labelHeaderSize.AccessibleDescription = null;
			m_labelHeaderSize.AccessibleName = null;
			resources.ApplyResources(m_labelHeaderSize, "m_labelHeaderSize");
			m_labelHeaderSize.Font = null;
			m_labelHeaderSize.Name = "m_labelHeaderSize";
			//
			// m_ComboBox_ColorSpace3Bands
			//
			m_comboBoxColorSpace3Bands.AccessibleDescription = null;
			m_comboBoxColorSpace3Bands.AccessibleName = null;
			resources.ApplyResources(m_comboBoxColorSpace3Bands, "m_comboBoxColorSpace3Bands");
			m_comboBoxColorSpace3Bands.AutoPopulate = false;
			m_comboBoxColorSpace3Bands.BackgroundImage = null;
			m_comboBoxColorSpace3Bands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_comboBoxColorSpace3Bands.Enumerable = null;
			m_comboBoxColorSpace3Bands.Font = null;
			m_comboBoxColorSpace3Bands.FormattingEnabled = true;
			m_comboBoxColorSpace3Bands.Name = "m_comboBoxColorSpace3Bands";
			//
			// m_ComboBox_ColorSpace4Bands
			//
			m_comboBoxColorSpace4Bands.AccessibleDescription = null;
			m_comboBoxColorSpace4Bands.AccessibleName = null;
			resources.ApplyResources(m_comboBoxColorSpace4Bands, "m_comboBoxColorSpace4Bands");
			m_comboBoxColorSpace4Bands.AutoPopulate = false;
			m_comboBoxColorSpace4Bands.BackgroundImage = null;
			m_comboBoxColorSpace4Bands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_comboBoxColorSpace4Bands.Enumerable = null;
			m_comboBoxColorSpace4Bands.Font = null;
			m_comboBoxColorSpace4Bands.FormattingEnabled = true;
			m_comboBoxColorSpace4Bands.Name = "m_comboBoxColorSpace4Bands";
			//
			// m_Label_ImageSize
			//
			m_labelImageSize.AccessibleDescription = null;
			m_labelImageSize.AccessibleName = null;
			resources.ApplyResources(m_labelImageSize, "m_labelImageSize");
			m_labelImageSize.Font = null;
			m_labelImageSize.Name = "m_labelImageSize";
			//
			// m_NumericUpDown_Width
			//
			m_numericUpDownWidth.AccessibleDescription = null;
			m_numericUpDownWidth.AccessibleName = null;
			resources.ApplyResources(m_numericUpDownWidth, "m_numericUpDownWidth");
			m_numericUpDownWidth.Font = null;
			m_numericUpDownWidth.Maximum = new decimal(new int[] { 1000000, 0, 0, 0});
			m_numericUpDownWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			m_numericUpDownWidth.Name = "m_numericUpDownWidth";
			m_numericUpDownWidth.Value = new decimal(new int[] { 1024, 0, 0, 0});
			//
			// m_Label_ColorSpace
			//
			m_labelColorSpace.AccessibleDescription = null;
			m_labelColorSpace.AccessibleName = null;
			resources.ApplyResources(m_labelColorSpace, "m_labelColorSpace");
			m_labelColorSpace.Font = null;
			m_labelColorSpace.Name = "m_labelColorSpace";
			//
			// m_NumericUpDown_Height
			//
			m_numericUpDownHeight.AccessibleDescription = null;
			m_numericUpDownHeight.AccessibleName = null;
			resources.ApplyResources(m_numericUpDownHeight, "m_numericUpDownHeight");
			m_numericUpDownHeight.Font = null;
			m_numericUpDownHeight.Maximum = new decimal(new int[] { 1000000, 0, 0, 0});
			m_numericUpDownHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			m_numericUpDownHeight.Name = "m_numericUpDownHeight";
			m_numericUpDownHeight.Value = new decimal(new int[] { 1024, 0, 0, 0});
			//
			// m_CheckBox_ColorImage
			//
			m_checkBoxColorImage.AccessibleDescription = null;
			m_checkBoxColorImage.AccessibleName = null;
			resources.ApplyResources(m_checkBoxColorImage, "m_checkBoxColorImage");
			m_checkBoxColorImage.BackgroundImage = null;
			m_checkBoxColorImage.Font = null;
			m_checkBoxColorImage.Name = "m_checkBoxColorImage";
			m_checkBoxColorImage.UseVisualStyleBackColor = true;
			m_checkBoxColorImage.CheckedChanged += new System.EventHandler(OnCheckBoxColorImageCheckedChanged);
			//
			// m_Label_Times
			//
			m_labelTimes.AccessibleDescription = null;
			m_labelTimes.AccessibleName = null;
			resources.ApplyResources(m_labelTimes, "m_labelTimes");
			m_labelTimes.Font = null;
			m_labelTimes.Name = "m_labelTimes";
			//
			// m_CheckBox_SwapBytes
			//
			m_checkBoxSwapBytes.AccessibleDescription = null;
			m_checkBoxSwapBytes.AccessibleName = null;
			resources.ApplyResources(m_checkBoxSwapBytes, "m_checkBoxSwapBytes");
			m_checkBoxSwapBytes.BackgroundImage = null;
			m_checkBoxSwapBytes.Font = null;
			m_checkBoxSwapBytes.Name = "m_checkBoxSwapBytes";
			m_checkBoxSwapBytes.UseVisualStyleBackColor = true;
			//
			// m_Label_PixelDataType
			//
			m_labelPixelDataType.AccessibleDescription = null;
			m_labelPixelDataType.AccessibleName = null;
			resources.ApplyResources(m_labelPixelDataType, "m_labelPixelDataType");
			m_labelPixelDataType.Font = null;
			m_labelPixelDataType.Name = "m_labelPixelDataType";
			//
			// m_NumericUpDown_BandCount
			//
			m_numericUpDownBandCount.AccessibleDescription = null;
			m_numericUpDownBandCount.AccessibleName = null;
			resources.ApplyResources(m_numericUpDownBandCount, "m_numericUpDownBandCount");
			m_numericUpDownBandCount.Font = null;
			m_numericUpDownBandCount.Minimum = new decimal(new int[] { 1, 0, 0, 0});
			m_numericUpDownBandCount.Name = "m_numericUpDownBandCount";
			m_numericUpDownBandCount.Value = new decimal(new int[] { 1, 0, 0, 0});
			m_numericUpDownBandCount.ValueChanged += new System.EventHandler(OnNumericUpDownBandCountValueChanged);
			//
			// m_ComboBox_PixelDataType
			//
			m_comboBoxPixelDataType.AccessibleDescription = null;
			m_comboBoxPixelDataType.AccessibleName = null;
			resources.ApplyResources(m_comboBoxPixelDataType, "m_comboBoxPixelDataType");
			m_comboBoxPixelDataType.BackgroundImage = null;
			m_comboBoxPixelDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_comboBoxPixelDataType.Font = null;
			m_comboBoxPixelDataType.FormattingEnabled = true;
			m_comboBoxPixelDataType.Name = "m_comboBoxPixelDataType";
			m_comboBoxPixelDataType.Type = null;
			m_comboBoxPixelDataType.SelectedIndexChanged += new System.EventHandler(OnComboBoxPixelDataTypeSelectedIndexChanged);
			//
			// m_Label_BandCount
			//
			m_labelBandCount.AccessibleDescription = null;
			m_labelBandCount.AccessibleName = null;
			resources.ApplyResources(m_labelBandCount, "m_labelBandCount");
			m_labelBandCount.Font = null;
			m_labelBandCount.Name = "m_labelBandCount";
			//
			// m_NumericUpDown_HeaderSize
			//
			m_numericUpDownHeaderSize.AccessibleDescription = null;
			m_numericUpDownHeaderSize.AccessibleName = null;
			resources.ApplyResources(m_numericUpDownHeaderSize, "m_numericUpDownHeaderSize");
			m_numericUpDownHeaderSize.Font = null;
			m_numericUpDownHeaderSize.Maximum = new decimal(new int[] { 100000000, 0, 0, 0});
			m_numericUpDownHeaderSize.Name = "m_numericUpDownHeaderSize";
			//
			// m_CheckBox_Interleaved
			//
			m_checkBoxInterleaved.AccessibleDescription = null;
			m_checkBoxInterleaved.AccessibleName = null;
			resources.ApplyResources(m_checkBoxInterleaved, "m_checkBoxInterleaved");
			m_checkBoxInterleaved.BackgroundImage = null;
			m_checkBoxInterleaved.Checked = true;
			m_checkBoxInterleaved.CheckState = System.Windows.Forms.CheckState.Checked;
			m_checkBoxInterleaved.Font = null;
			m_checkBoxInterleaved.Name = "m_checkBoxInterleaved";
			m_checkBoxInterleaved.UseVisualStyleBackColor = true;
			//
			// m_Label_Bytes
			//
			m_labelBytes.AccessibleDescription = null;
			m_labelBytes.AccessibleName = null;
			resources.ApplyResources(m_labelBytes, "m_labelBytes");
			m_labelBytes.Font = null;
			m_labelBytes.Name = "m_labelBytes";
			//
			// m_RadioButton_3D
			//
			m_radioButton3D.AccessibleDescription = null;
			m_radioButton3D.AccessibleName = null;
			resources.ApplyResources(m_radioButton3D, "m_radioButton3D");
			m_radioButton3D.BackgroundImage = null;
			m_radioButton3D.Font = null;
			m_radioButton3D.Name = "m_radioButton3D";
			m_radioButton3D.UseVisualStyleBackColor = true;
			m_radioButton3D.CheckedChanged += new System.EventHandler(OnRadioButton3DCheckedChanged);
			//
			// m_RadioButton_2D
			//
			m_radioButton2D.AccessibleDescription = null;
			m_radioButton2D.AccessibleName = null;
			resources.ApplyResources(m_radioButton2D, "m_radioButton2D");
			m_radioButton2D.BackgroundImage = null;
			m_radioButton2D.Checked = true;
			m_radioButton2D.Font = null;
			m_radioButton2D.Name = "m_radioButton2D";
			m_radioButton2D.TabStop = true;
			m_radioButton2D.UseVisualStyleBackColor = true;
			m_radioButton2D.CheckedChanged += new System.EventHandler(OnRadioButton2DCheckedChanged);
			//
			// m_GroupBox_Region
			//
			m_groupBoxRegion.AccessibleDescription = null;
			m_groupBoxRegion.AccessibleName = null;
			resources.ApplyResources(m_groupBoxRegion, "m_groupBoxRegion");
			m_groupBoxRegion.BackgroundImage = null;
			m_groupBoxRegion.Controls.Add(m_checkBoxSubRegion);
			m_groupBoxRegion.Font = null;
			m_groupBoxRegion.Name = "m_groupBoxRegion";
			m_groupBoxRegion.TabStop = false;
			//
			// m_CheckBox_SubRegion
			//
			m_checkBoxSubRegion.AccessibleDescription = null;
			m_checkBoxSubRegion.AccessibleName = null;
			resources.ApplyResources(m_checkBoxSubRegion, "m_checkBoxSubRegion");
			m_checkBoxSubRegion.BackgroundImage = null;
			m_checkBoxSubRegion.Font = null;
			m_checkBoxSubRegion.Name = "m_checkBoxSubRegion";
			m_checkBoxSubRegion.UseVisualStyleBackColor = true;
			//
			// ImageImportationAssistantStep1
			//
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(m_groupBoxRegion);
			this.Controls.Add(m_groupBoxDimension);
			this.Font = null;
			this.Name = "ImageImportationAssistantStep1";
			m_groupBoxDimension.ResumeLayout(false);
			m_groupBoxDimension.PerformLayout();
			m_panel2D.ResumeLayout(false);
			m_panel2D.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownWidth) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownHeight) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownBandCount) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)(m_numericUpDownHeaderSize) ).EndInit();
			m_groupBoxRegion.ResumeLayout(false);
			m_groupBoxRegion.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.GroupBox m_groupBoxDimension;
		private System.Windows.Forms.Label m_labelImageSize;
		private System.Windows.Forms.RadioButton m_radioButton2D;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownHeaderSize;
		private System.Windows.Forms.Label m_labelHeaderSize;
		private Jaltevio.System.EnumComboBox m_comboBoxPixelDataType;
		private System.Windows.Forms.Label m_labelPixelDataType;
		private System.Windows.Forms.Label m_labelTimes;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownHeight;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownWidth;
		private System.Windows.Forms.Label m_labelBytes;
		private System.Windows.Forms.CheckBox m_checkBoxSwapBytes;
		private System.Windows.Forms.NumericUpDownEx m_numericUpDownBandCount;
		private System.Windows.Forms.Label m_labelBandCount;
		private System.Windows.Forms.CheckBox m_checkBoxInterleaved;
		private Jaltevio.System.EnumerableComboBox m_comboBoxColorSpace4Bands;
		private Jaltevio.System.EnumerableComboBox m_comboBoxColorSpace3Bands;
		private System.Windows.Forms.Label m_labelColorSpace;
		private System.Windows.Forms.CheckBox m_checkBoxColorImage;
		private System.Windows.Forms.GroupBox m_groupBoxRegion;
		private System.Windows.Forms.RadioButton m_radioButton3D;
		private System.Windows.Forms.CheckBox m_checkBoxSubRegion;
		private System.Windows.Forms.Panel m_panel2D;
#endregion

		#endregion
	}
}
