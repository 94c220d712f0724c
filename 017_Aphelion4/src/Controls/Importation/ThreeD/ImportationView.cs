/*
 * A user control that gathers a list of same-sized 2D image files and builds one XYZ volume from
 * them in Import. Choosing files in the file dialog calls ScanAllSlices, which checks every size
 * against the first file and sets the slice and range limits. DisplayCurrentSlice then previews
 * one slice at a time, loading it on demand into a list of weak references. Check boxes turn on a
 * sub-volume box, sub-sampling factors, and registration either by correlation or by translations
 * read from XML. After each change SetImgRegBox decides which registration panel shows and whether
 * ImportEnabled is true. Import reads m_files[0] to size the volume, so files must be chosen
 * before it is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Images.ZStacks;
using Jaltevio.Images.Utility;
using Jaltevio.Images.Geometry;
using Jaltevio.Geometry;
using Jaltevio.Drawing;
using System.Xml.Serialization;
using Exception = System.Exception;

namespace Aphelion4.Controls.Importation.ThreeD
{
	/// <summary>
	/// ImportEnabled is the only property here that raises PropertyChanging and PropertyChanged.
	/// Cancelled is a plain field wrapper that the registration progress callback polls.
	/// </summary>
	public class ImportationView : System.Windows.Forms.UserControl, Jaltevio.System.IPropertyChangeEvents
	{
		#region property

		/// <summary>
		/// The delegate list is created on the first subscription, and removing a handler before
		/// anyone has subscribed does nothing. PropertyChanged below works the same way.
		/// </summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}

        bool m_importEnabled=false;

		public bool ImportEnabled
		{
			get { return m_importEnabled; }
			set
			{
				// Assign gets the backing field only as the name string "m_importEnabled", so that
				// string has to match the field's name.
				Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "ImportEnabled", "m_importEnabled", value, m_propertyChanging, m_propertyChanged);
			}
		}

        bool m_cancelled = false;
        /// <summary>
        /// Import sets this back to false before registration starts, and OnRegistrationProgress
        /// hands its value to the registration as the cancel flag on each progress report.
        /// </summary>
        public bool Cancelled
        {
            get { return m_cancelled; }
            set { m_cancelled = value; }
        }

		#endregion;

		/// <summary>
		/// Each lock is true while its input is missing: no save file name, no existing file to
		/// load translations from, or no rectangle drawn for a custom region. SetImgRegBox turns a
		/// lock into ImportEnabled = false only when the matching option is in use.
		/// </summary>
		private bool m_saveTransLocked;
		private bool m_loadTransLocked;
		private bool m_customshapeLocked;
		private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
		private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;
		/// <summary>
		/// Parallel to m_files, one entry per file. Images are held weakly, so the garbage
		/// collector may drop them and DisplayCurrentSlice reloads them from disk when needed.
		/// </summary>
		private List<WeakReference> m_slices;
		private List<string> m_files;
		private System.Windows.Forms.TextBox m_txtBox;
		private System.Windows.Forms.Button m_buttonFile;
		private System.Windows.Forms.Label m_labelFile;
		private System.Windows.Forms.GroupBox m_groupBoxSubVolume;
		private System.Windows.Forms.Label m_labelZRange;
		private System.Windows.Forms.Label m_labelYRange;
		private System.Windows.Forms.Label m_labelXRange;
		private Jaltevio.System.RangeTrackbarWithText m_rangeBarZ;
		private Jaltevio.System.RangeTrackbarWithText m_rangeBarY;
		private Jaltevio.System.RangeTrackbarWithText m_rangeBarX;
		private System.Windows.Forms.GroupBox m_groupBoxSubSampling;
		private System.Windows.Forms.NumericUpDown m_upDownZSampling;
		private System.Windows.Forms.NumericUpDown m_upDownYSampling;
		private System.Windows.Forms.NumericUpDown m_upDownXSampling;
		private System.Windows.Forms.Label m_labelZSampling;
		private System.Windows.Forms.Label m_labelYSampling;
		private System.Windows.Forms.Label m_labelXSampling;
		private System.Windows.Forms.Label m_labelImg;
		/// <summary>
		/// Indexes both m_files and m_slices, and is shown as the "Z = n" label on the preview.
		/// </summary>
		private int m_currentSliceIndex;
		/// <summary>
		/// Holds only the text shape for the slice label, rebuilt on each DisplayCurrentSlice.
		/// </summary>
		private Jaltevio.Geometry.ShapeSet m_zIndex;
		/// <summary>
		/// Holds one XY rectangle for the sub-volume. The preview draws it, Import passes it as the
		/// sub-volume registration region, and Import uses it as the ROI when cropping each slice.
		/// </summary>
		private Jaltevio.Geometry.ShapeSet m_subVolumeShape;
		private Jaltevio.Images.ImageView m_imageView;
		/// <summary>
		/// Kept for the life of the control and given a copy of the current list before each
		/// showing.
		/// </summary>
		private FileSelectionDialog m_fileListForm;
		private Jaltevio.Windows.ZoomingTool m_zoomTool;
		private System.Windows.Forms.GroupBox m_GroupBoxImgRegistration;
		private System.Windows.Forms.OpenFileDialog m_openFileDialog;
		private System.Windows.Forms.TrackBar m_trackBar;
		private System.Windows.Forms.CheckBox m_checkBoxSymmetry;
		private System.Windows.Forms.CheckBox m_checkBoxSubVolume;
		private System.Windows.Forms.CheckBox m_checkBoxSubSampling;
		private System.Windows.Forms.CheckBox m_CheckBoxImgReg;
		private Jaltevio.System.EnumComboBox m_CBoxRegMethod;
		private System.Windows.Forms.Panel m_panelCorrelation;
		private System.Windows.Forms.NumericUpDown m_upDownMinCorr;
		private System.Windows.Forms.Label m_labelMinCorr;
		private System.Windows.Forms.Label m_labelTranslation;
		private System.Windows.Forms.NumericUpDown m_upDownTransMax;
		private System.Windows.Forms.NumericUpDown m_UpDownTransMin;
		private System.Windows.Forms.Label m_labelRegMethod;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Label m_labelRegRegion;
		private Jaltevio.System.EnumComboBox m_CBoxRegRegion;


        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel m_panelTool;
		private Toolbar m_toolBar;
		private Jaltevio.Drawing.DrawingTool m_tool;
		private System.Windows.Forms.CheckBox m_checkBoxReview;
		private Panel m_panelUseTrans;
		private TextBox m_txtBoxLoadTrans;
		private Button m_buttonLoadTrans;
		private CheckBox m_checkBoxSaveTrans;
		private TextBox m_txtSaveTransName;
		private Button m_buttonSaveTransBrowse;
		private SplitContainer m_splitContainer;
        private SaveFileDialog m_savefileDialog;
        private ProgressBar m_progressBar;

		public ImportationView()
		{
			InitializeComponent();
			m_slices = new List<WeakReference>();
			m_files = new List<string>();
			m_zIndex = new ShapeSet();
			m_subVolumeShape = new ShapeSet();
			m_currentSliceIndex = 0;
			// Stays disabled until files are scanned. DisplayCurrentSlice enables the track bar
			// and the three group boxes once there is something to show.
			m_trackBar.Enabled = false;
			m_groupBoxSubSampling.Enabled = false;
			m_groupBoxSubVolume.Enabled = false;
			m_GroupBoxImgRegistration.Enabled = false;
			m_panelTool.Enabled = false;

			// These three calls bring the enabled state of the dependent controls into line with
			// the check boxes as the designer left them.
			SetImgRegBox();
			SetSubSampleBox();
			SetSubVolumeBox();
			// The designer creates the range bars with IsInteger false, and this overrides it. The
			// handlers added just below listen to each bar's Value object. Moving either end of X
			// or Y rebuilds the sub-volume rectangle, and moving Z moves the previewed slice.
			// Because they are attached to the Value object present now, assigning a new Value
			// later would leave them behind.
			m_rangeBarX.IsInteger = true;
			m_rangeBarY.IsInteger = true;
			m_rangeBarZ.IsInteger = true;
            (m_rangeBarX.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(xRangeBar_Scroll);
            (m_rangeBarY.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(yRangeBar_Scroll);
            (m_rangeBarZ.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(zRangeBar_Scroll);

			m_fileListForm = new FileSelectionDialog();

			// Zooms the preview window and starts with the image fitted to it.
			m_zoomTool = new Jaltevio.Windows.ZoomingTool();
            m_zoomTool.ZoomingMode = Jaltevio.Windows.ZoomingModeEnum.Cache;
			m_zoomTool.Window = m_imageView;
			m_zoomTool.Commands.FitToWindow.Execute();

			#region drawing tool

			// Rectangle drawing is the only drawing mode set up here. Its shapes are drawn in
			// green and become the custom registration region.
			m_tool = new Jaltevio.Drawing.DrawingTool();
			m_tool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].InputEvents.Add(new Jaltevio.Windows.InputEvent("Toolbar.DrawingTool.Rectangle"));
			m_tool.DrawingMode = DrawingModeEnum.dmRectangle;
			m_tool.UseShadow = false;
			m_tool.Window = m_imageView;
			m_tool.CurrentShapeSet = new Jaltevio.Geometry.ShapeSet();
			(m_tool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).StandardProperties.LineColor = System.Drawing.Color.Green;

			m_toolBar = new Toolbar();
			m_toolBar.Add(m_tool.Commands);
			m_toolBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			m_toolBar.GripStyle = ToolStripGripStyle.Hidden;

			// The three collection events added below all call toolShapeChanged, so adding,
			// changing or removing a rectangle updates the custom-shape lock.
			m_panelTool.Controls.Add(m_toolBar);
			(m_tool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(toolShapeChanged);
			(m_tool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).ItemChanged += new Jaltevio.System.Collections.CollectionEventHandler(toolShapeChanged);
			(m_tool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(toolShapeChanged);

			#endregion;

			// Nothing is chosen yet, so all three inputs start locked.
			m_saveTransLocked = true;
			m_loadTransLocked = true;
			m_customshapeLocked = true;

			// The combo boxes list the values of these two enums. Other code reads SelectedValue
			// back as the same enum.
			m_CBoxRegMethod.Type = typeof(RegistrationMethodEnum);
			m_CBoxRegRegion.Type = typeof(RegistrationROIEnum);

            // The SetImgRegBox call above set ImportEnabled to true, so it is set back to false
            // here until files are chosen.
            ImportEnabled = false;
		}


        #region Step 1

		private void fileBtn_Click(object sender, System.EventArgs e)
		{
			// The dialog edits a copy, so the files kept here stay as they were until a scan of
			// the chosen ones succeeds.
			m_fileListForm.Files = new List<string>(m_files);
            if (m_fileListForm.ShowDialog() == DialogResult.OK)
			{
				// Current state is kept so the catch below can put it back if the new list fails
				// the scan.
				List<string> files = m_files;
				List<WeakReference> slices = m_slices;
				int index = m_currentSliceIndex;
				m_files = m_fileListForm.Files;

				// A new list always opens on its first file.
				m_currentSliceIndex = 0;
				// Slice sizes that differ are reported, and the earlier files, slices, text box and
				// preview are kept.
				try
				{
					ScanAllSlices();
				}
				catch (Exception ex)
				{
					m_files = files;
					m_slices = slices;
					m_currentSliceIndex = index;
					Jaltevio.Library.ExceptionHandler.HandleException(ex);
					return;
				}

                // Set before DisplayCurrentSlice. SetImgRegBox can still set it back to false
                // later if a registration input is missing.
                ImportEnabled = true;

				DisplayCurrentSlice();

				// The box lists at most the first four names, each cut after the last backslash
				// and followed by "; ". For example, "C:\data\s01.tif" becomes "s01.tif; ".
				string text = "";
				for (int i = 0; i < m_files.Count && i < 4; i++)
				{
					int lastSlash = m_files[i].LastIndexOf('\\');
					text += m_files[i].Substring(lastSlash + 1, m_files[i].Length - lastSlash - 1) + "; ";
				}
				m_txtBox.Text = text;
			}
		}

		#endregion

		#region Step 2

        //----------------------------------------------------
		private void m_saveTransBrowseBtn_Click(object sender, System.EventArgs e)
		{
			// Sets the localized filter each time before showing. Choosing a file only fills the
			// text box, and the TextChanged handler updates the lock.
			m_savefileDialog.Filter = Jaltevio.Library.LocalizedString("ds.XML files (*.xml)|*.xml");
            if (m_savefileDialog.ShowDialog() == DialogResult.OK)
			{
				m_txtSaveTransName.Text = m_savefileDialog.FileName;
			}
		}
		/// <summary>
		/// Only the name box and browse button follow the check box. SetImgRegBox then rechecks
		/// whether an empty name now blocks import.
		/// </summary>
		private void m_saveTransCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			m_txtSaveTransName.Enabled = m_checkBoxSaveTrans.Checked;
			m_buttonSaveTransBrowse.Enabled = m_checkBoxSaveTrans.Checked;
			SetImgRegBox();
		}
		private void m_saveTransNameTxt_TextChanged(object sender, System.EventArgs e)
		{
			// Only an empty name locks. The path itself is not checked until Import writes to it,
			// and a failed write shows a message.
			if (m_txtSaveTransName.Text == "")
			{
				m_saveTransLocked = true;
			}
			else
			{
				m_saveTransLocked = false;
			}
			SetImgRegBox();
			m_txtSaveTransName.Focus();
		}
        //----------------------------------------------------
		private void m_loadTransBtn_Click(object sender, System.EventArgs e)
		{
			// Choosing a file fills the text box, and m_loadTransTxt_TextChanged then checks that
			// the file exists.
			m_openFileDialog.Filter = "XML files (*.xml) | *.xml";
			DialogResult res = m_openFileDialog.ShowDialog();
            if (res == DialogResult.OK)
			{
				m_txtBoxLoadTrans.Text = m_openFileDialog.FileName;
			}
		}
		private void m_loadTransTxt_TextChanged(object sender, System.EventArgs e)
		{
			// Existence is checked only when the text changes. If the file is removed afterward,
			// Import's read fails and it shows the "Could not load file" message.
			if (System.IO.File.Exists(m_txtBoxLoadTrans.Text))
			{
				m_loadTransLocked = false;
			}
			else
			{
				m_loadTransLocked = true;
			}
			SetImgRegBox();
			m_txtBoxLoadTrans.Focus();
		}
        //----------------------------------------------------
		private void xSamplingUD_ValueChanged(object sender, System.EventArgs e)
		{
            // With symmetry on, Y and Z copy X. Setting their values fires their own handlers, so
            // the size label is recomputed.
            if (m_checkBoxSymmetry.Checked)
            {
                m_upDownYSampling.Value = m_upDownXSampling.Value;
                m_upDownZSampling.Value = m_upDownXSampling.Value;
            }
			UpdateSubImageSize();
		}
		private void ySamplingUD_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateSubImageSize();
		}
		private void zSamplingUD_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateSubImageSize();
		}
		private void xRangeBar_Scroll(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// Range ends are inclusive pixel indices, so the rectangle's last two arguments are
			// Maximum + 1. For example, X 10..19 and Y 0..49 give SetShapeSet(10, 0, 20, 50).
			SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
			UpdateSubImageSize();
		}
		private void yRangeBar_Scroll(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
			UpdateSubImageSize();
		}
		private void zRangeBar_Scroll(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
            // The track bar's limits follow the Z range, so the slice slider can only reach slices
            // inside the sub-volume.
            m_trackBar.Minimum = (int)m_rangeBarZ.Value.Minimum;
            m_trackBar.Maximum = (int)m_rangeBarZ.Value.Maximum;

            // The preview jumps to the end of the range that moved. For example, raising the Z
            // minimum to 4 shows slice 4.
            if (e.PropertyName == "Minimum")
            {
                m_currentSliceIndex = m_trackBar.Minimum;
            }
            if (e.PropertyName == "Maximum")
            {
                m_currentSliceIndex = m_trackBar.Maximum;
            }

			DisplayCurrentSlice();
			UpdateSubImageSize();
		}

        //----------------------------------------------------
		private void UpdateSubImageSize()
		{
			//x rate
			int xWidth = (int)((m_rangeBarX.Value.Maximum - m_rangeBarX.Value.Minimum + 1) / (double)m_upDownXSampling.Value);
			//y rate
			int yWidth = (int)((m_rangeBarY.Value.Maximum - m_rangeBarY.Value.Minimum + 1) / (double)m_upDownYSampling.Value);
			//z rate
			int zWidth = (int)((m_rangeBarZ.Value.Maximum - m_rangeBarZ.Value.Minimum + 1) / (double)m_upDownZSampling.Value);
			m_labelImg.Text = string.Format(Jaltevio.Library.LocalizedString("Final Image Size: {0} x {1} x {2}"), xWidth, yWidth, zWidth);
		}
        //----------------------------------------------------
		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// The tool tip shows the slice number while dragging.
			m_toolTip.SetToolTip(m_trackBar, m_trackBar.Value.ToString());
			m_currentSliceIndex = m_trackBar.Value;
			DisplayCurrentSlice();
		}
        //----------------------------------------------------
		private void subVolumeCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The preview is redrawn because DisplayCurrentSlice adds the sub-volume rectangle
			// only while this box is checked.
			SetSubVolumeBox();
			DisplayCurrentSlice();
		}
		private void SubSamplingCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			SetSubSampleBox();
		}
		private void imgRegCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			SetImgRegBox();
		}
		private void symmetryCheck_CheckedChanged(object sender, System.EventArgs e)
		{
            // While symmetry is on, Y and Z can only follow X.
            m_upDownYSampling.Enabled = !m_checkBoxSymmetry.Checked;
            m_upDownZSampling.Enabled = !m_checkBoxSymmetry.Checked;
            if (m_checkBoxSymmetry.Checked)
            {
                m_upDownYSampling.Value = m_upDownXSampling.Value;
                m_upDownZSampling.Value = m_upDownXSampling.Value;
            }
		}
		//---------------------------------------------------
		private void toolShapeChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// An empty shape set locks import only when the custom region's drawing panel is
			// enabled (see SetImgRegBox).
			if (m_tool.CurrentShapeSet.Count == 0)
			{
				m_customshapeLocked = true;
			}
			else
			{
				m_customshapeLocked = false;
			}
			SetImgRegBox();
		}
		private void regMethodCBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetImgRegBox();
		}
		private void regRegionCBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The preview is redrawn because the drawn shapes are shown only while the custom
			// region is selected.
			SetImgRegBox();
            DisplayCurrentSlice();
		}

		#endregion

        /// <summary>
        /// Builds a fresh list of empty weak references, one per file. It then checks that every
        /// file whose format can be read has the size of the first file, and throws on the first
        /// mismatch before any limit changes. Files whose format cannot be read are not checked. On
        /// success it sets the track bar and range bar limits to the inclusive index ranges
        /// 0..width−1, 0..height−1 and 0..count−1.
        /// </summary>
        private void ScanAllSlices()
		{
			// A new list, so a scan that throws leaves the caller's list of slices whole.
			m_slices = new List<WeakReference>();
			if (m_files.Count == 0)
				return;

		    long width = 0;
    		long height = 0;

		    // The first file is opened in full only to read its X and Y size, and is disposed at
		    // once.
		    using( Image image = new Image(m_files[0]) )
		    {
		        width = image.Size.X.Value;
		        height = image.Size.Y.Value;
            }

		    for (int i = 0; i < m_files.Count; i++)
			{
				m_slices.Add(new WeakReference(null));

				ICoordinates size;
				IFormat format;
				Jaltevio.IO.ConversionOptionsEnum options;
				IException exception;

				if (Jaltevio.Images.IO.Globals.BitmapReaders.GetFormat(m_files[i], out size, out format, out options, out exception))
				{
					if (width != size.X || height != size.Y)
					{
						throw (new Exception(string.Format(Jaltevio.Library.LocalizedString("Size mismatch for image '{0}'"), m_files[i])));
					}
				}
			}

			m_trackBar.Maximum = m_files.Count - 1;
			m_rangeBarX.Maximum = (double)(width - 1);
			m_rangeBarY.Maximum = (double)(height - 1);
			m_rangeBarZ.Maximum = (double)(m_files.Count - 1);

            // With the sub-volume off, the selected ranges are stretched to cover the whole stack.
            // With it on, the user's upper ends are kept.
            if (!m_checkBoxSubVolume.Checked)
            {
                m_rangeBarX.Value.Maximum = (double)(width - 1);
                m_rangeBarY.Value.Maximum = (double)(height - 1);
                m_rangeBarZ.Value.Maximum = (double)(m_files.Count - 1);
            }

			// As in the scroll handlers, the rectangle runs to Maximum + 1, so a kept sub-volume
			// stays marked as selected.
			SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
		}

		/// <summary>
		/// The set is cleared first, so it always holds exactly one rectangle. The same object
		/// stays shared with the preview and Import.
		/// </summary>
		private void SetShapeSet(int xStart, int yStart, long xWidth, long yWidth)
		{
			m_subVolumeShape.Clear();
			m_subVolumeShape.Add(new Jaltevio.Geometry.TwoD.RectangleF(xStart, yStart, xWidth, yWidth, Jaltevio.Geometry.AxisEnum.XY));
		}

		/// <summary>
		/// Does nothing until files exist. It rebuilds the view's data list with the current slice
		/// image, then the sub-volume rectangle and drawn shapes if active, then the slice label.
		/// It also enables the track bar and group boxes and refreshes the size label.
		/// </summary>
		private void DisplayCurrentSlice()
		{
			if (m_files.Count > 0)
			{
                using (new PropertyRestore(m_imageView, "SuspendUpdate", true))
                {
                    (m_imageView.Data as System.Collections.Generic.ICollection<object>).Clear();

                    // A cleared or collected weak reference is refilled by reading the file again,
                    // so each slice is decoded only when shown and may be dropped later.
                    Jaltevio.Images.Image image = m_slices[m_currentSliceIndex].Target as Image;
                    if (image == null)
                    {
                        image = new Image(m_files[m_currentSliceIndex]);
                        m_slices[m_currentSliceIndex].Target = image;
                    }
                    (m_imageView.Data as System.Collections.Generic.ICollection<object>).Add(image);

                    if (m_checkBoxSubVolume.Checked)
                        (m_imageView.Data as System.Collections.Generic.ICollection<object>).Add(m_subVolumeShape);

                    // Drawn shapes appear only when a region is selected and it is the custom
                    // region.
                    int index = m_CBoxRegRegion.SelectedIndex;
                    if (index >= 0)
                    {
                        if ((RegistrationROIEnum)m_CBoxRegRegion.SelectedValue == RegistrationROIEnum.rrCustom)
                        {
                            if (m_tool.CurrentShapeSet != null)
                                (m_imageView.Data as System.Collections.Generic.ICollection<object>).Add(m_tool.CurrentShapeSet);
                        }
                    }

                    m_zIndex.Clear();
                    Jaltevio.Geometry.TwoD.Text sliceText = new Jaltevio.Geometry.TwoD.Text("Z = " + m_currentSliceIndex.ToString(), 0, 0);
                    m_zIndex.Add(sliceText);
                    Jaltevio.Drawing.ITextProperties properties = m_zIndex.GraphicPropertiesCollection.Find<Jaltevio.Drawing.ITextProperties>();
                    properties.Font = new System.Drawing.Font(properties.Font.FontFamily, 16);
                    properties.AutoScale = false;
                    (m_imageView.Data as System.Collections.Generic.ICollection<object>).Add(m_zIndex);

                    m_trackBar.Enabled = true;
                    // The index is clamped into the track bar's limits before being shown. For
                    // example, index 7 with limits 2..5 becomes 5.
                    m_currentSliceIndex = System.Math.Max(m_currentSliceIndex, m_trackBar.Minimum);
                    m_currentSliceIndex = System.Math.Min(m_currentSliceIndex, m_trackBar.Maximum);
                    m_trackBar.Value = m_currentSliceIndex;

                    m_groupBoxSubSampling.Enabled = true;
                    m_groupBoxSubVolume.Enabled = true;
                    m_GroupBoxImgRegistration.Enabled = true;

                    UpdateSubImageSize();
                }
			}
		}
		private void SetSubVolumeBox()
		{
			// Labels and range bars follow the check box. The group box itself is enabled by
			// DisplayCurrentSlice.
			bool enabled = m_checkBoxSubVolume.Checked;
			m_labelXRange.Enabled = enabled;
			m_labelYRange.Enabled = enabled;
			m_labelZRange.Enabled = enabled;
			m_rangeBarX.Enabled = enabled;
			m_rangeBarY.Enabled = enabled;
			m_rangeBarZ.Enabled = enabled;
		}
		private void SetSubSampleBox()
		{
			// Every control in the sub-sampling box except the check box itself follows it.
			bool enabled = m_checkBoxSubSampling.Checked;
			m_labelImg.Enabled = enabled;
			m_checkBoxSymmetry.Enabled = enabled;
			m_labelXSampling.Enabled = enabled;
			m_labelYSampling.Enabled = enabled;
			m_labelZSampling.Enabled = enabled;
			m_upDownXSampling.Enabled = enabled;
			m_upDownYSampling.Enabled = enabled;
			m_upDownZSampling.Enabled = enabled;
		}
		private void SetImgRegBox()
		{
            // Import starts as enabled and is switched off below when the chosen registration mode
            // lacks an input. With registration unchecked, none of the checks run and it stays
            // true.
            ImportEnabled = true;
			bool enabled = m_CheckBoxImgReg.Checked;
			m_labelRegMethod.Enabled = enabled;
			m_CBoxRegMethod.Enabled = enabled;
			m_labelRegRegion.Enabled = enabled;
			m_CBoxRegRegion.Enabled = enabled;

			// Both panels are hidden first so that only the one for the chosen method is shown.
			// The drawing panel is left as it was while no region is selected.
			m_panelCorrelation.Visible = false;
			m_panelUseTrans.Visible = false;
			int index = m_CBoxRegRegion.SelectedIndex;
			if (index >= 0)
			{
				if ((RegistrationROIEnum)m_CBoxRegRegion.SelectedValue == RegistrationROIEnum.rrCustom)
				{
					m_panelTool.Enabled = enabled;
				}
				else
				{
					m_panelTool.Enabled = false;
				}
			}
			int regMethodSelectedIndex = m_CBoxRegMethod.SelectedIndex;
			// With nothing selected, the method is treated as correlation, matching Import.
			RegistrationMethodEnum method = RegistrationMethodEnum.rmCorrelation;
			if (regMethodSelectedIndex >= 0)
				method = (RegistrationMethodEnum)m_CBoxRegMethod.SelectedValue;
			if (method == RegistrationMethodEnum.rmCorrelation)
			{
				m_panelCorrelation.Visible = true;
				m_panelCorrelation.Enabled = enabled;
				if(enabled)
				{
                    // Correlation blocks import if saving is on without a file name, or if the
                    // custom region is active with no rectangle drawn.
                    if (m_checkBoxSaveTrans.Checked && m_saveTransLocked)
                        ImportEnabled = false;
                    if (m_panelTool.Enabled && m_customshapeLocked)
                        ImportEnabled = false;
				}
			}
			else if (method == RegistrationMethodEnum.rmUseSavedTrans)
			{
				m_panelUseTrans.Visible = true;
                m_panelUseTrans.Enabled = enabled;
				if(enabled)
				{
					// Loading saved translations blocks import while the text box does not name an
					// existing file.
					if (m_loadTransLocked)
					{
                        ImportEnabled = false;
					}
				}
			}
		}

        /// <summary>
        /// The toolbar shown beside the preview. Its label and template both use the localized key
        /// "Toolbar.DrawingTool".
        /// </summary>
        public class Toolbar : Jaltevio.Windows.Toolbar
        {
            public Toolbar()
                : base(new Jaltevio.System.LIString("Toolbar.DrawingTool"))
            {
                Add(new RegTemplate());
            }

            /// <summary>
            /// The template holds four items: selection mode, rectangle, a separator, and "Delete
            /// selection", each with an icon from the resource manager.
            /// </summary>
            public class RegTemplate : Jaltevio.Windows.ToolbarTemplate
            {
                public RegTemplate()
                    : base(new Jaltevio.System.LIString("Toolbar.DrawingTool"), new Jaltevio.Commands.CommandCenter.Template.Item[]
                    {
						new Jaltevio.Commands.CommandCenter.Template.Item("DrawingModeSelect", Jaltevio.UI.One.Library.ResourceManager.GetObject("Select") as System.Drawing.Bitmap),
						new Jaltevio.Commands.CommandCenter.Template.Item("Rectangle", Jaltevio.UI.One.Library.ResourceManager.GetObject("Shape_Rectangle") as System.Drawing.Bitmap),
						new Jaltevio.Commands.CommandCenter.Template.Item("separator", "-"),
						new Jaltevio.Commands.CommandCenter.Template.Item("Delete_selection", Jaltevio.Library.LocalizedString("Delete selection"), Jaltevio.UI.One.Library.ResourceManager.GetObject("Selection_Delete") as System.Drawing.Bitmap, Jaltevio.Library.LocalizedString("Delete selection"))
                    })
                {
                }
            }
        }

		/// <summary>
		/// Returns the stacked volume in image, or null when registration fails, translations
		/// cannot be read or do not match, or the manual dialog is cancelled. The steps are: get
		/// translations, size the volume from the sub-volume and factors, then translate, crop,
		/// scale and copy each slice in Z order. Saving the translations comes last, and a failed
		/// save still returns the image.
		/// </summary>
		public void Import( out Jaltevio.Images.Image image)
		{
            using( new PropertyRestore( this, "Cursor", Cursors.WaitCursor ) )
            {

                using( new PropertyRestore( this, "ImportEnabled", false ) )
                {
                    image = null;
                    ICoordinatesD[] translation = null;
                    double[] weights = null;

                    // The region limits what registration compares. The entire-image choice, and
                    // no selection at all, leave it null. Sub-volume uses the preview rectangle,
                    // and custom uses the drawn rectangles.
                    if (m_CheckBoxImgReg.Checked)
                    {
                        Jaltevio.Geometry.ShapeSet roiShapeSet = null;
                        int roiIndex = m_CBoxRegRegion.SelectedIndex;
                        RegistrationROIEnum roiType = RegistrationROIEnum.rrEntireImg;
                        if (roiIndex >= 0)
                            roiType = (RegistrationROIEnum)m_CBoxRegRegion.SelectedValue;
                        if (roiType == RegistrationROIEnum.rrSubVolume)
                        {
                            roiShapeSet = m_subVolumeShape;
                        }
                        else if (roiType == RegistrationROIEnum.rrCustom)
                        {
                            roiShapeSet = m_tool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet;
                        }

                        int methodIndex = m_CBoxRegMethod.SelectedIndex;
                        RegistrationMethodEnum method = RegistrationMethodEnum.rmCorrelation;
                        if (methodIndex >= 0)
                            method = (RegistrationMethodEnum)m_CBoxRegMethod.SelectedValue;

                        if (method == RegistrationMethodEnum.rmCorrelation)
                        {
                            // The minimum and maximum translation are packed into one XY pair.
                            Jaltevio.Geometry.CoordinatesD translationRange = new Jaltevio.Geometry.CoordinatesD((double)m_UpDownTransMin.Value, (double)m_upDownTransMax.Value, Jaltevio.Geometry.AxisEnum.XY);
                            double minCorrelationToRegister = (double)m_upDownMinCorr.Value;

                            try
                            {
                                // The flag is cleared before each run, so a cancel from an earlier
                                // import does not stop this one.
                                m_progressBar.Value = 0;
                                m_progressBar.Visible = true;
                                m_cancelled = false;

                                Jaltevio.Images.ZStacks.Functions.Register(m_files.ToArray(), out translation, out weights,
                                    translationRange, minCorrelationToRegister,
                                    roiShapeSet, new Jaltevio.Images.ZStacks.Functions.ProgressDelegate(OnRegistrationProgress));

                                // A cancelled registration returns with image still null.
                                if (m_cancelled)
                                    return;
                            }
                            catch (Exception ex)
                            {
                                // Registration errors are reported and the import stops with
                                // no image.
                                Jaltevio.Library.ExceptionHandler.HandleException( ex );
                                m_progressBar.Visible = false;
                                return;
                            }

                            m_progressBar.Visible = false;

                        }
                        else if (method == RegistrationMethodEnum.rmUseSavedTrans)
                        {
                            // ItemsName and ItemName must match the element names the save step
                            // below writes, so a saved file can be read back.
                            Jaltevio.Geometry.CoordinatesDCollection translations = new Jaltevio.Geometry.CoordinatesDCollection();
                            translations.ItemsName = "Positions";
                            translations.ItemName = "Position";

                            try
                            {
                                using (System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(m_txtBoxLoadTrans.Text))
                                {
                                    // A null resolver keeps the reader from fetching external
                                    // resources. MoveToContent skips to the root element before
                                    // the collection reads itself.
                                    xmlReader.XmlResolver = null;
                                    xmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                                    xmlReader.MoveToContent();
                                    translations.ReadXml(xmlReader);
                                }
                            }
                            catch (System.Exception)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Jaltevio.Library.LocalizedString("Could not load file {0}"), m_txtBoxLoadTrans.Text));
                                image = null;
                                return;
                            }

                            // Translations are looked up by slice index, so there must be exactly
                            // one per file.
                            if (translations.Count != m_files.Count)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Jaltevio.Library.LocalizedString("The number of translations read does not correspond to the number of pictures selected")));
                                image = null;
                                return;
                            }
                            translation = new Jaltevio.Geometry.ICoordinatesD[translations.Count];
                            for (int i = 0; i < translations.Count; i++)
                            {
                                translation[i] = translations[i];
                            }
                        }

                        // A null entry marks a slice that has no translation.
                        bool allTranslationsWereFound = true;
                        foreach (Jaltevio.Geometry.ICoordinatesD trans in translation)
                        {
                            if (trans == null)
                            {
                                allTranslationsWereFound = false;
                            }
                        }
                        if (!allTranslationsWereFound)
                        {
                            // With the review box checked, missing translations are accepted, and
                            // those slices are copied unmoved because the translate step skips
                            // null entries.
                            if (m_checkBoxReview.Checked)
                            {
                                //ignore
                            }
                            else
                            {
                                //show for manual review
                                ManualRegistrationDialog form = new ManualRegistrationDialog();
                                // The dialog gets the region and current translations. OK replaces
                                // the array, Cancel aborts the import, and any other result keeps
                                // the array as it was.
                                form.ROI = roiShapeSet;
                                form.ShowAllFiles = false;
                                form.Translasions = translation;
                                form.SetFiles(m_files);
                                DialogResult formResult = form.ShowDialog();
                                if (formResult == DialogResult.OK)
                                {
                                    translation = form.Translasions;
                                }
                                else if (formResult == DialogResult.Cancel) //aborted
                                {
                                    image = null;
                                    return;
                                }
                            }
                        }
                    }

                    // Sizes are inclusive index spans plus one, then divided by the factors and
                    // truncated. For example, a sub-volume X 10..19 gives 9 + 1 = 10, and with
                    // factor 2.5 that is 4. Without the sub-volume the full range bar limits are
                    // used.
                    int width = 0, length = 0, height = 0;
                    if (m_checkBoxSubVolume.Checked)
                    {
                        width = (int)(m_rangeBarX.Value.Maximum - m_rangeBarX.Value.Minimum);
                        length = (int)(m_rangeBarY.Value.Maximum - m_rangeBarY.Value.Minimum);
                        height = (int)(m_rangeBarZ.Value.Maximum - m_rangeBarZ.Value.Minimum);
                    }
                    else
                    {
                        width = (int)(m_rangeBarX.Maximum - m_rangeBarX.Minimum);
                        length = (int)(m_rangeBarY.Maximum - m_rangeBarY.Minimum);
                        height = (int)(m_rangeBarZ.Maximum - m_rangeBarZ.Minimum);
                    }
                    width++; length++; height++;
                    if (m_checkBoxSubSampling.Checked)
                    {
                        width = (int)(width / (double)m_upDownXSampling.Value);
                        length = (int)(length / (double)m_upDownYSampling.Value);
                        // The Z factor control has no decimal places, so integer division is used
                        // here. For example, 10 slices with factor 3 give a depth of 3.
                        height /= (int)m_upDownZSampling.Value;
                    }

                    // The volume takes its pixel numeric type from the first file and is stored in
                    // XYZ order.
                    Image probeimg = new Image(m_files[0]);
                    IFormat format = new Jaltevio.Images.UniformFormat( new Jaltevio.Images.StorageOrder("XYZ") );
                    format.NumericType = probeimg.Format.NumericType;
                    image = new Image(new Coordinates(width, length, height, AxisEnum.XYZ), format);

                    // The Z bounds are inclusive for the sub-volume, hence Maximum + 1. Without it
                    // the loop covers every file.
                    int zStart = m_checkBoxSubVolume.Checked ? (int)m_rangeBarZ.Value.Minimum : 0;
                    int zEnd = m_checkBoxSubVolume.Checked ? (int)m_rangeBarZ.Value.Maximum + 1 : m_files.Count;
                    int copyIndex = 0;

                    for (int i = zStart; i < zEnd; i++)
                    {
                        // Each slice is read from disk again rather than taken from the preview
                        // cache, and is then changed in place.
                        Jaltevio.Images.Image imageSlice = new Image(m_files[i]);

                        // translate
                        if (m_CheckBoxImgReg.Checked)
                            if (translation[i] != null)
                                Jaltevio.Images.Geometry.Functions.Translate(imageSlice, imageSlice, translation[i], InterpolationTypeEnum.itBilinear);

                        // subvolume
                        if (m_checkBoxSubVolume.Checked)
                        {
                            // The copy made here gets the sub-volume rectangle as its ROI, and
                            // SubCopy writes the cropped region back into imageSlice.
                            Jaltevio.Images.Image subImage = new Image(imageSlice, true);
                            subImage.ROI = m_subVolumeShape;
                            Jaltevio.Images.Utility.Functions.SubCopy(subImage, imageSlice, true);
                        }

                        // sampling
                        if (m_checkBoxSubSampling.Checked)
                        {
                            // A slice is kept when its file index is a multiple of the Z factor
                            // and the volume still has room. For example, slices 0..9 with factor
                            // 3 keep 0, 3 and 6. Slice 9 also passes the modulus, but copyIndex
                            // has reached the depth of 3, so it is skipped.
                            if (i % (int)m_upDownZSampling.Value == 0 && copyIndex < height)
                            {
                                double factorX = 1.0 / (double)m_upDownXSampling.Value;
                                double factorY = 1.0 / (double)m_upDownYSampling.Value;

                                Jaltevio.Images.Geometry.Functions.Scale(imageSlice, imageSlice,
                                    new CoordinatesD(factorX, factorY, Jaltevio.Geometry.AxisEnum.XY),
                                    InterpolationTypeEnum.itBilinear);

                                // copyIndex numbers only the kept slices, so they are packed into
                                // consecutive Z planes.
                                Jaltevio.Images.Utility.Functions.CopySlice(imageSlice, image, AxisEnum.Z, copyIndex);
                                copyIndex++;
                            }
                        }
                        else
                        {
                            // Without sampling, file index i lands in plane i − zStart.
                            Jaltevio.Images.Utility.Functions.CopySlice(imageSlice, image, AxisEnum.Z, i - zStart);
                        }
                    }

                    //save the translations
                    if (m_checkBoxSaveTrans.Checked && translation != null)
                    {
                        // Uses the same element names as the reading code above, so the file can
                        // be loaded back with "use saved translations".
                        Jaltevio.Geometry.CoordinatesDCollection translations = new Jaltevio.Geometry.CoordinatesDCollection();
                        translations.ItemsName = "Positions";
                        translations.ItemName = "Position";
                        for (int i = 0; i < translation.Length; i++)
                            translations.Add(translation[i]);
                        try
                        {
                            // UnicodeEncoding writes the file as UTF-16.
                            using( System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter( m_txtSaveTransName.Text, new System.Text.UnicodeEncoding() ) )
                            {
                                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                                xmlWriter.WriteStartDocument();
                                translations.WriteXml(xmlWriter);
                            }
                        }
                        catch (System.Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(Jaltevio.Library.LocalizedString("Could not save translations in file '{0}'"), m_txtSaveTransName.Text));
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Called by the registration with progress from 0 to 1, shown as 0..100 on the bar.
		/// DoEvents lets the window process queued messages during the run, and the cancel flag is
		/// read from m_cancelled on every call.
		/// </summary>
		private void OnRegistrationProgress(float progress, ref bool cancel)
		{
			cancel = m_cancelled;
			m_progressBar.Value = (int)((100f) * progress);

			Application.DoEvents();
		}

		/// <summary>
		/// Disposes the designer container, which owns the tool tip, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

        /// <summary>
        /// Creates the child controls, applies their localized resources and wires their event
        /// handlers. Range bars start at 0..1, which ScanAllSlices widens. Every sampling factor
        /// control has a minimum and start value of 1. X and Y allow one decimal place, while Z
        /// allows none.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportationView));
			Jaltevio.Math.RangeD zRange = new Jaltevio.Math.RangeD();
			Jaltevio.Math.RangeD yRange = new Jaltevio.Math.RangeD();
			Jaltevio.Math.RangeD xRange = new Jaltevio.Math.RangeD();
			this.m_splitContainer = new System.Windows.Forms.SplitContainer();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_groupBoxSubSampling = new System.Windows.Forms.GroupBox();
			this.m_checkBoxSymmetry = new System.Windows.Forms.CheckBox();
			this.m_upDownZSampling = new System.Windows.Forms.NumericUpDown();
			this.m_upDownYSampling = new System.Windows.Forms.NumericUpDown();
			this.m_upDownXSampling = new System.Windows.Forms.NumericUpDown();
			this.m_labelImg = new System.Windows.Forms.Label();
			this.m_labelZSampling = new System.Windows.Forms.Label();
			this.m_labelYSampling = new System.Windows.Forms.Label();
			this.m_labelXSampling = new System.Windows.Forms.Label();
			this.m_checkBoxSubSampling = new System.Windows.Forms.CheckBox();
			this.m_labelFile = new System.Windows.Forms.Label();
			this.m_buttonFile = new System.Windows.Forms.Button();
			this.m_panelTool = new System.Windows.Forms.Panel();
			this.m_imageView = new Jaltevio.Images.ImageView();
			this.m_trackBar = new System.Windows.Forms.TrackBar();
			this.m_txtBox = new System.Windows.Forms.TextBox();
			this.m_groupBoxSubVolume = new System.Windows.Forms.GroupBox();
			this.m_rangeBarZ = new Jaltevio.System.RangeTrackbarWithText();
			this.m_rangeBarY = new Jaltevio.System.RangeTrackbarWithText();
			this.m_rangeBarX = new Jaltevio.System.RangeTrackbarWithText();
			this.m_labelZRange = new System.Windows.Forms.Label();
			this.m_labelYRange = new System.Windows.Forms.Label();
			this.m_labelXRange = new System.Windows.Forms.Label();
			this.m_checkBoxSubVolume = new System.Windows.Forms.CheckBox();
			this.m_GroupBoxImgRegistration = new System.Windows.Forms.GroupBox();
			this.m_panelCorrelation = new System.Windows.Forms.Panel();
			this.m_buttonSaveTransBrowse = new System.Windows.Forms.Button();
			this.m_txtSaveTransName = new System.Windows.Forms.TextBox();
			this.m_checkBoxSaveTrans = new System.Windows.Forms.CheckBox();
			this.m_upDownTransMax = new System.Windows.Forms.NumericUpDown();
			this.m_labelRegRegion = new System.Windows.Forms.Label();
			this.m_UpDownTransMin = new System.Windows.Forms.NumericUpDown();
			this.m_labelTranslation = new System.Windows.Forms.Label();
			this.m_labelMinCorr = new System.Windows.Forms.Label();
			this.m_CBoxRegRegion = new Jaltevio.System.EnumComboBox();
			this.m_upDownMinCorr = new System.Windows.Forms.NumericUpDown();
			this.m_checkBoxReview = new System.Windows.Forms.CheckBox();
			this.m_labelRegMethod = new System.Windows.Forms.Label();
			this.m_CBoxRegMethod = new Jaltevio.System.EnumComboBox();
			this.m_CheckBoxImgReg = new System.Windows.Forms.CheckBox();
			this.m_panelUseTrans = new System.Windows.Forms.Panel();
			this.m_buttonLoadTrans = new System.Windows.Forms.Button();
			this.m_txtBoxLoadTrans = new System.Windows.Forms.TextBox();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_savefileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.m_groupBoxSubSampling.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownZSampling)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownYSampling)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownXSampling)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_trackBar)).BeginInit();
			this.m_groupBoxSubVolume.SuspendLayout();
			this.m_GroupBoxImgRegistration.SuspendLayout();
			this.m_panelCorrelation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownTransMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_UpDownTransMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownMinCorr)).BeginInit();
			this.m_panelUseTrans.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
			this.m_splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.m_splitContainer.Name = "m_splitContainer";
			// 
			// m_splitContainer.Panel1
			// 
			this.m_splitContainer.Panel1.Controls.Add(this.m_progressBar);
			this.m_splitContainer.Panel1.Controls.Add(this.m_GroupBoxImgRegistration);
			this.m_splitContainer.Panel1.Controls.Add(this.m_groupBoxSubSampling);
			this.m_splitContainer.Panel1.Controls.Add(this.m_groupBoxSubVolume);
			this.m_splitContainer.Panel1.Controls.Add(this.m_labelFile);
			this.m_splitContainer.Panel1.Controls.Add(this.m_buttonFile);
			this.m_splitContainer.Panel1.Controls.Add(this.m_txtBox);
			// 
			// m_splitContainer.Panel2
			// 
			this.m_splitContainer.Panel2.Controls.Add(this.m_panelTool);
			this.m_splitContainer.Panel2.Controls.Add(this.m_imageView);
			this.m_splitContainer.Panel2.Controls.Add(this.m_trackBar);
			// 
			// m_progressBar
			// 
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.Name = "m_progressBar";
			// 
			// m_groupBoxSubSampling
			// 
			resources.ApplyResources(this.m_groupBoxSubSampling, "m_groupBoxSubSampling");
			this.m_groupBoxSubSampling.Controls.Add(this.m_checkBoxSymmetry);
			this.m_groupBoxSubSampling.Controls.Add(this.m_upDownZSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_upDownYSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_upDownXSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_labelImg);
			this.m_groupBoxSubSampling.Controls.Add(this.m_labelZSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_labelYSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_labelXSampling);
			this.m_groupBoxSubSampling.Controls.Add(this.m_checkBoxSubSampling);
			this.m_groupBoxSubSampling.Name = "m_groupBoxSubSampling";
			this.m_groupBoxSubSampling.TabStop = false;
			// 
			// m_checkBoxSymmetry
			// 
			resources.ApplyResources(this.m_checkBoxSymmetry, "m_checkBoxSymmetry");
			this.m_checkBoxSymmetry.Name = "m_checkBoxSymmetry";
			this.m_checkBoxSymmetry.UseVisualStyleBackColor = true;
			this.m_checkBoxSymmetry.CheckedChanged += new System.EventHandler(this.symmetryCheck_CheckedChanged);
			// 
			// m_upDownZSampling
			// 
			resources.ApplyResources(this.m_upDownZSampling, "m_upDownZSampling");
			this.m_upDownZSampling.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownZSampling.Name = "m_upDownZSampling";
			this.m_upDownZSampling.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownZSampling.ValueChanged += new System.EventHandler(this.zSamplingUD_ValueChanged);
			// 
			// m_upDownYSampling
			// 
			this.m_upDownYSampling.DecimalPlaces = 1;
			resources.ApplyResources(this.m_upDownYSampling, "m_upDownYSampling");
			this.m_upDownYSampling.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownYSampling.Name = "m_upDownYSampling";
			this.m_upDownYSampling.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownYSampling.ValueChanged += new System.EventHandler(this.ySamplingUD_ValueChanged);
			// 
			// m_upDownXSampling
			// 
			this.m_upDownXSampling.DecimalPlaces = 1;
			resources.ApplyResources(this.m_upDownXSampling, "m_upDownXSampling");
			this.m_upDownXSampling.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownXSampling.Name = "m_upDownXSampling";
			this.m_upDownXSampling.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_upDownXSampling.ValueChanged += new System.EventHandler(this.xSamplingUD_ValueChanged);
			// 
			// m_labelImg
			// 
			resources.ApplyResources(this.m_labelImg, "m_labelImg");
			this.m_labelImg.Name = "m_labelImg";
			// 
			// m_labelZSampling
			// 
			resources.ApplyResources(this.m_labelZSampling, "m_labelZSampling");
			this.m_labelZSampling.Name = "m_labelZSampling";
			// 
			// m_labelYSampling
			// 
			resources.ApplyResources(this.m_labelYSampling, "m_labelYSampling");
			this.m_labelYSampling.Name = "m_labelYSampling";
			// 
			// m_labelXSampling
			// 
			resources.ApplyResources(this.m_labelXSampling, "m_labelXSampling");
			this.m_labelXSampling.Name = "m_labelXSampling";
			// 
			// m_checkBoxSubSampling
			// 
			resources.ApplyResources(this.m_checkBoxSubSampling, "m_checkBoxSubSampling");
			this.m_checkBoxSubSampling.Name = "m_checkBoxSubSampling";
			this.m_checkBoxSubSampling.UseVisualStyleBackColor = true;
			this.m_checkBoxSubSampling.CheckedChanged += new System.EventHandler(this.SubSamplingCheck_CheckedChanged);
			// 
			// m_labelFile
			// 
			resources.ApplyResources(this.m_labelFile, "m_labelFile");
			this.m_labelFile.Name = "m_labelFile";
			// 
			// m_txtBox
			// 
			resources.ApplyResources(this.m_txtBox, "m_txtBox");
			this.m_txtBox.Name = "m_txtBox";
			this.m_txtBox.ReadOnly = true;
			// 
			// m_buttonFile
			// 
			resources.ApplyResources(this.m_buttonFile, "m_buttonFile");
			this.m_buttonFile.Name = "m_buttonFile";
			this.m_buttonFile.UseVisualStyleBackColor = true;
			this.m_buttonFile.Click += new System.EventHandler(this.fileBtn_Click);
			// 
			// m_panelTool
			// 
			resources.ApplyResources(this.m_panelTool, "m_panelTool");
			this.m_panelTool.Name = "m_panelTool";
			// 
			// m_imageView
			// 
			resources.ApplyResources(this.m_imageView, "m_imageView");
			this.m_imageView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.m_imageView.Clip = false;
			this.m_imageView.ImageToScreenMap = null;
			this.m_imageView.Name = "m_imageView";
			this.m_imageView.Palette = null;
			this.m_imageView.RangeEstimator = null;
			this.m_imageView.UseImageBoundsOnly = true;
			this.m_imageView.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.aCenterX | Jaltevio.Drawing.AlignmentEnum.aCenterY;
			// 
			// m_trackBar
			// 
			resources.ApplyResources(this.m_trackBar, "m_trackBar");
			this.m_trackBar.Name = "m_trackBar";
			this.m_trackBar.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// m_groupBoxSubVolume
			// 
			resources.ApplyResources(this.m_groupBoxSubVolume, "m_groupBoxSubVolume");
			this.m_groupBoxSubVolume.Controls.Add(this.m_rangeBarZ);
			this.m_groupBoxSubVolume.Controls.Add(this.m_rangeBarY);
			this.m_groupBoxSubVolume.Controls.Add(this.m_rangeBarX);
			this.m_groupBoxSubVolume.Controls.Add(this.m_labelZRange);
			this.m_groupBoxSubVolume.Controls.Add(this.m_labelYRange);
			this.m_groupBoxSubVolume.Controls.Add(this.m_labelXRange);
			this.m_groupBoxSubVolume.Controls.Add(this.m_checkBoxSubVolume);
			this.m_groupBoxSubVolume.Name = "m_groupBoxSubVolume";
			this.m_groupBoxSubVolume.TabStop = false;
			// 
			// m_rangeBarZ
			// 
			this.m_rangeBarZ.Align = false;
			this.m_rangeBarZ.IsInteger = false;
			resources.ApplyResources(this.m_rangeBarZ, "m_rangeBarZ");
			this.m_rangeBarZ.Maximum = 1D;
			this.m_rangeBarZ.Minimum = 0D;
			this.m_rangeBarZ.MinimumTrackbarWidth = 80;
			this.m_rangeBarZ.Name = "m_rangeBarZ";
			this.m_rangeBarZ.ValidateOnTextChanged = false;
			zRange.Maximum = 1D;
			zRange.Minimum = 0D;
			this.m_rangeBarZ.Value = zRange;
			// 
			// m_rangeBarY
			// 
			this.m_rangeBarY.Align = false;
			this.m_rangeBarY.IsInteger = false;
			resources.ApplyResources(this.m_rangeBarY, "m_rangeBarY");
			this.m_rangeBarY.Maximum = 1D;
			this.m_rangeBarY.Minimum = 0D;
			this.m_rangeBarY.MinimumTrackbarWidth = 80;
			this.m_rangeBarY.Name = "m_rangeBarY";
			this.m_rangeBarY.ValidateOnTextChanged = false;
			yRange.Maximum = 1D;
			yRange.Minimum = 0D;
			this.m_rangeBarY.Value = yRange;
			// 
			// m_rangeBarX
			// 
			this.m_rangeBarX.Align = false;
			this.m_rangeBarX.IsInteger = false;
			resources.ApplyResources(this.m_rangeBarX, "m_rangeBarX");
			this.m_rangeBarX.Maximum = 1D;
			this.m_rangeBarX.Minimum = 0D;
			this.m_rangeBarX.MinimumTrackbarWidth = 80;
			this.m_rangeBarX.Name = "m_rangeBarX";
			this.m_rangeBarX.ValidateOnTextChanged = false;
			xRange.Maximum = 1D;
			xRange.Minimum = 0D;
			this.m_rangeBarX.Value = xRange;
			// 
			// m_labelZRange
			// 
			resources.ApplyResources(this.m_labelZRange, "m_labelZRange");
			this.m_labelZRange.Name = "m_labelZRange";
			// 
			// m_labelYRange
			// 
			resources.ApplyResources(this.m_labelYRange, "m_labelYRange");
			this.m_labelYRange.Name = "m_labelYRange";
			// 
			// m_labelXRange
			// 
			resources.ApplyResources(this.m_labelXRange, "m_labelXRange");
			this.m_labelXRange.Name = "m_labelXRange";
			// 
			// m_checkBoxSubVolume
			// 
			resources.ApplyResources(this.m_checkBoxSubVolume, "m_checkBoxSubVolume");
			this.m_checkBoxSubVolume.Name = "m_checkBoxSubVolume";
			this.m_checkBoxSubVolume.UseVisualStyleBackColor = true;
			this.m_checkBoxSubVolume.CheckedChanged += new System.EventHandler(this.subVolumeCheck_CheckedChanged);
			// 
			// m_GroupBoxImgRegistration
			// 
			resources.ApplyResources(this.m_GroupBoxImgRegistration, "m_GroupBoxImgRegistration");
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_panelCorrelation);
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_checkBoxReview);
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_labelRegMethod);
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_CBoxRegMethod);
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_CheckBoxImgReg);
			this.m_GroupBoxImgRegistration.Controls.Add(this.m_panelUseTrans);
			this.m_GroupBoxImgRegistration.Name = "m_GroupBoxImgRegistration";
			this.m_GroupBoxImgRegistration.TabStop = false;
			// 
			// m_panelCorrelation
			// 
			this.m_panelCorrelation.Controls.Add(this.m_buttonSaveTransBrowse);
			this.m_panelCorrelation.Controls.Add(this.m_txtSaveTransName);
			this.m_panelCorrelation.Controls.Add(this.m_checkBoxSaveTrans);
			this.m_panelCorrelation.Controls.Add(this.m_upDownTransMax);
			this.m_panelCorrelation.Controls.Add(this.m_labelRegRegion);
			this.m_panelCorrelation.Controls.Add(this.m_UpDownTransMin);
			this.m_panelCorrelation.Controls.Add(this.m_labelTranslation);
			this.m_panelCorrelation.Controls.Add(this.m_labelMinCorr);
			this.m_panelCorrelation.Controls.Add(this.m_CBoxRegRegion);
			this.m_panelCorrelation.Controls.Add(this.m_upDownMinCorr);
			resources.ApplyResources(this.m_panelCorrelation, "m_panelCorrelation");
			this.m_panelCorrelation.Name = "m_panelCorrelation";
			// 
			// m_buttonSaveTransBrowse
			// 
			resources.ApplyResources(this.m_buttonSaveTransBrowse, "m_buttonSaveTransBrowse");
			this.m_buttonSaveTransBrowse.Name = "m_buttonSaveTransBrowse";
			this.m_buttonSaveTransBrowse.UseVisualStyleBackColor = true;
			this.m_buttonSaveTransBrowse.Click += new System.EventHandler(this.m_saveTransBrowseBtn_Click);
			// 
			// m_txtSaveTransName
			// 
			this.m_txtSaveTransName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.m_txtSaveTransName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			resources.ApplyResources(this.m_txtSaveTransName, "m_txtSaveTransName");
			this.m_txtSaveTransName.Name = "m_txtSaveTransName";
			this.m_txtSaveTransName.TextChanged += new System.EventHandler(this.m_saveTransNameTxt_TextChanged);
			// 
			// m_checkBoxSaveTrans
			// 
			resources.ApplyResources(this.m_checkBoxSaveTrans, "m_checkBoxSaveTrans");
			this.m_checkBoxSaveTrans.Name = "m_checkBoxSaveTrans";
			this.m_checkBoxSaveTrans.UseVisualStyleBackColor = true;
			this.m_checkBoxSaveTrans.CheckedChanged += new System.EventHandler(this.m_saveTransCheck_CheckedChanged);
			// 
			// m_upDownTransMax
			// 
			resources.ApplyResources(this.m_upDownTransMax, "m_upDownTransMax");
			this.m_upDownTransMax.Name = "m_upDownTransMax";
			// 
			// m_labelRegRegion
			// 
			resources.ApplyResources(this.m_labelRegRegion, "m_labelRegRegion");
			this.m_labelRegRegion.Name = "m_labelRegRegion";
			// 
			// m_UpDownTransMin
			// 
			resources.ApplyResources(this.m_UpDownTransMin, "m_UpDownTransMin");
			this.m_UpDownTransMin.Name = "m_UpDownTransMin";
			// 
			// m_labelTranslation
			// 
			resources.ApplyResources(this.m_labelTranslation, "m_labelTranslation");
			this.m_labelTranslation.Name = "m_labelTranslation";
			// 
			// m_labelMinCorr
			// 
			resources.ApplyResources(this.m_labelMinCorr, "m_labelMinCorr");
			this.m_labelMinCorr.Name = "m_labelMinCorr";
			// 
			// m_CBoxRegRegion
			// 
			this.m_CBoxRegRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_CBoxRegRegion.FormattingEnabled = true;
			resources.ApplyResources(this.m_CBoxRegRegion, "m_CBoxRegRegion");
			this.m_CBoxRegRegion.Name = "m_CBoxRegRegion";
			this.m_CBoxRegRegion.Type = null;
			this.m_CBoxRegRegion.SelectedIndexChanged += new System.EventHandler(this.regRegionCBox_SelectedIndexChanged);
			// 
			// m_upDownMinCorr
			// 
			this.m_upDownMinCorr.DecimalPlaces = 2;
			resources.ApplyResources(this.m_upDownMinCorr, "m_upDownMinCorr");
			this.m_upDownMinCorr.Name = "m_upDownMinCorr";
			// 
			// m_checkBoxReview
			// 
			resources.ApplyResources(this.m_checkBoxReview, "m_checkBoxReview");
			this.m_checkBoxReview.Name = "m_checkBoxReview";
			this.m_checkBoxReview.UseVisualStyleBackColor = true;
			// 
			// m_labelRegMethod
			// 
			resources.ApplyResources(this.m_labelRegMethod, "m_labelRegMethod");
			this.m_labelRegMethod.Name = "m_labelRegMethod";
			// 
			// m_CBoxRegMethod
			// 
			this.m_CBoxRegMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_CBoxRegMethod.FormattingEnabled = true;
			resources.ApplyResources(this.m_CBoxRegMethod, "m_CBoxRegMethod");
			this.m_CBoxRegMethod.Name = "m_CBoxRegMethod";
			this.m_CBoxRegMethod.Type = null;
			this.m_CBoxRegMethod.SelectedIndexChanged += new System.EventHandler(this.regMethodCBox_SelectedIndexChanged);
			// 
			// m_CheckBoxImgReg
			// 
			resources.ApplyResources(this.m_CheckBoxImgReg, "m_CheckBoxImgReg");
			this.m_CheckBoxImgReg.Name = "m_CheckBoxImgReg";
			this.m_CheckBoxImgReg.UseVisualStyleBackColor = true;
			this.m_CheckBoxImgReg.CheckedChanged += new System.EventHandler(this.imgRegCheck_CheckedChanged);
			// 
			// m_panelUseTrans
			// 
			this.m_panelUseTrans.Controls.Add(this.m_buttonLoadTrans);
			this.m_panelUseTrans.Controls.Add(this.m_txtBoxLoadTrans);
			resources.ApplyResources(this.m_panelUseTrans, "m_panelUseTrans");
			this.m_panelUseTrans.Name = "m_panelUseTrans";
			// 
			// m_buttonLoadTrans
			// 
			resources.ApplyResources(this.m_buttonLoadTrans, "m_buttonLoadTrans");
			this.m_buttonLoadTrans.Name = "m_buttonLoadTrans";
			this.m_buttonLoadTrans.UseVisualStyleBackColor = true;
			this.m_buttonLoadTrans.Click += new System.EventHandler(this.m_loadTransBtn_Click);
			// 
			// m_txtBoxLoadTrans
			// 
			this.m_txtBoxLoadTrans.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.m_txtBoxLoadTrans.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			resources.ApplyResources(this.m_txtBoxLoadTrans, "m_txtBoxLoadTrans");
			this.m_txtBoxLoadTrans.Name = "m_txtBoxLoadTrans";
			this.m_txtBoxLoadTrans.TextChanged += new System.EventHandler(this.m_loadTransTxt_TextChanged);
			// 
			// ImportationView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainer);
			this.Name = "ImportationView";
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.Panel1.PerformLayout();
			this.m_splitContainer.Panel2.ResumeLayout(false);
			this.m_splitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
			this.m_splitContainer.ResumeLayout(false);
			this.m_groupBoxSubSampling.ResumeLayout(false);
			this.m_groupBoxSubSampling.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownZSampling)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownYSampling)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownXSampling)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_trackBar)).EndInit();
			this.m_groupBoxSubVolume.ResumeLayout(false);
			this.m_groupBoxSubVolume.PerformLayout();
			this.m_GroupBoxImgRegistration.ResumeLayout(false);
			this.m_GroupBoxImgRegistration.PerformLayout();
			this.m_panelCorrelation.ResumeLayout(false);
			this.m_panelCorrelation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownTransMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_UpDownTransMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_upDownMinCorr)).EndInit();
			this.m_panelUseTrans.ResumeLayout(false);
			this.m_panelUseTrans.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
