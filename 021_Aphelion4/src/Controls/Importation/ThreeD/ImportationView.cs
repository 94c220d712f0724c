/*
 * Lets the user pick a list of equally sized 2D image files, browse them as Z slices, and choose a
 * sub-volume, subsampling factors and slice registration before Import stacks them into one 3D
 * image. fileBtn_Click takes the new list, and ScanAllSlices checks each readable file against the
 * first file's X and Y size and sets the range bars. DisplayCurrentSlice loads the shown slice on
 * demand and draws the overlays. The checkbox, combo and text handlers funnel into SetImgRegBox,
 * which recomputes ImportEnabled from the lock flags. Import reads the files in the chosen Z range
 * again, translates, crops and scales each one, copies it into the output, and can save the
 * translations as XML; ap reports registration progress and hands m_cancelled back as the cancel
 * request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Jaltevio.Commands.CommandCenter;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.Windows;
using Jaltevio.Images.IO;
using Jaltevio.Drawing;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Images.Geometry;
using Jaltevio.IO;

using Image = Jaltevio.Images.Image;

namespace Aphelion4.Controls.Importation.ThreeD
{
    /// <summary>
    /// Class to visualize multiple images and at the same time to select multiple parameters
    /// in the interface and create a new image that aggregates all the multiple images in one
    /// single large one. Also, this import tool allows to select a sub volume, subsample the
    /// result and register the slices.
    /// </summary>
    public class ImportationView : UserControl, IPropertyChangeEvents
    {
        #region Events
        /// <summary>
        /// The weak delegate store is created on the first subscription, and removing a handler
        /// before any subscription does nothing. PropertyChanged below follows the same pattern,
        /// and the ImportEnabled setter hands both stores to PropertyChangeEventsHelper.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// Whether the current settings allow an import. It is written only through the
        /// ImportEnabled property, so the change events are raised.
        /// </summary>
        private bool m_importEnabled;
        /// <summary>
        /// The three lock flags are true while an input that the chosen registration options need
        /// is missing: an empty save path, a load path with no file behind it, or a custom region
        /// with no drawn shape. SetImgRegBox reads them to clear ImportEnabled.
        /// </summary>
        private bool m_saveTransLocked;
        private bool m_loadTransLocked;
        private bool m_customshapeLocked;
        /// <summary>
        /// Cancel request for registration. Import clears it before calling Register, ap passes it
        /// on as the cancel flag, and Import returns with no image if it is set afterwards.
        /// </summary>
        private bool m_cancelled;
        /// <summary>
        /// Holds one weak reference per entry of m_files, at the same index. Target stays null
        /// until DisplayCurrentSlice loads that slice. If the image is collected it goes back to
        /// null, and the file is then read again.
        /// </summary>
        private List<System.WeakReference> m_slices;
        private List<string> m_files;
        /// <summary>
        /// Index into m_files of the slice shown; DisplayCurrentSlice clamps it to the track bar
        /// range.
        /// </summary>
        private int m_currentSliceIndex;
        /// <summary>
        /// Holds only the "Z = n" text overlay, which is rebuilt on every display.
        /// </summary>
        private ShapeSet m_zIndex;
        /// <summary>
        /// Holds one rectangle for the X and Y sub-volume range. The same set is drawn as an
        /// overlay, serves as the region of interest for sub-volume registration, and crops each
        /// slice in Import.
        /// </summary>
        private ShapeSet m_subVolumeShape;
        private FileSelectionDialog m_fileListForm;
        private ZoomingTool m_zoomTool;
        private Toolbar m_toolBar;
        private DrawingTool m_tool;
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        #endregion
        #region Properties
        public bool ImportEnabled
        {
            get { return m_importEnabled; }

            // The backing field is given by its name as a string, together with both event stores,
            // so the string must match the field name if the field is renamed.
            set { PropertyChangeEventsHelper.Assign(this, "ImportEnabled", "m_importEnabled", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// A plain field with no change events; see m_cancelled for how Import and ap use it.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return m_cancelled;
            }
            set
            {
                m_cancelled = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the controls, then wires the range bars, zoom and drawing tools. The option
        /// groups start disabled until DisplayCurrentSlice shows a first slice.
        /// </summary>
        public ImportationView()
        {
            InitializeComponent();

            m_slices = new List<System.WeakReference>();
            m_files = new List<string>();
            m_zIndex = new ShapeSet();
            m_subVolumeShape = new ShapeSet();
            m_currentSliceIndex = 0;

            //Initialize controls
            m_trackBar.Enabled = false;
            m_groupBoxSubSampling.Enabled = false;
            m_groupBoxSubVolume.Enabled = false;
            m_GroupBoxImgRegistration.Enabled = false;
            m_panelTool.Enabled = false;
            // These three calls bring each option group's inner controls in line with the checked
            // state its checkbox starts with.
            SetImgRegBox();
            SetSubSampleBox();
            SetSubVolumeBox();

            //Initialize Range Trackbars
            m_rangeBarX.IsInteger = true;
            m_rangeBarY.IsInteger = true;
            // IsInteger is turned on here over the designer's false. The Scroll handlers that
            // follow are attached to the RangeD objects the bars hold at this moment, so assigning
            // a new Value object later would not carry them along.
            m_rangeBarZ.IsInteger = true;
            (m_rangeBarX.Value as RangeD).PropertyChanged += new PropertyChangedEventHandler(xRangeBar_Scroll);
            (m_rangeBarY.Value as RangeD).PropertyChanged += new PropertyChangedEventHandler(yRangeBar_Scroll);
            (m_rangeBarZ.Value as RangeD).PropertyChanged += new PropertyChangedEventHandler(zRangeBar_Scroll);

            //Initialize file dialog box
            m_fileListForm = new FileSelectionDialog();

            //Initialize zoom tools
            m_zoomTool = new ZoomingTool();
            // Starts at actual size, then fits the first image to the window.
            m_zoomTool.ZoomingMode = ZoomingModeEnum.actualSize;
            m_zoomTool.Window = m_imageView;
            m_zoomTool.Commands.FitToWindow.Execute();

            //Initialize Drawing Tools
            m_tool = new DrawingTool();
            // Binds the input event named "Toolbar.DrawingTool.Rectangle" to the rectangle drawing
            // mode. The nested Toolbar's identifier plus its "Rectangle" item form that same name.
            m_tool.Commands.DrawingMode[DrawingModeEnum.Rectangle].InputEvents.Add(new InputEvent("Toolbar.DrawingTool.Rectangle"));
            m_tool.DrawingMode = DrawingModeEnum.Rectangle;
            m_tool.UseShadow = false;
            m_tool.Window = m_imageView;
            // Shapes drawn here form the custom registration region. They are drawn in green, and
            // each add, change or removal below updates m_customshapeLocked.
            m_tool.CurrentShapeSet = new ShapeSet();
            (m_tool.CurrentShapeSet as ShapeSet).StandardProperties.LineColor = Color.Green;

            // The toolbar shows the drawing tool's commands inside m_panelTool, which SetImgRegBox
            // enables only for a custom region.
            m_toolBar = new Toolbar();
            m_toolBar.Add(m_tool.Commands);
            m_toolBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            m_toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            m_panelTool.Controls.Add(m_toolBar);

            ((ShapeSet)m_tool.CurrentShapeSet).ItemAdded += toolShapeChanged;
            ((ShapeSet)m_tool.CurrentShapeSet).ItemChanged += toolShapeChanged;
            ((ShapeSet)m_tool.CurrentShapeSet).ItemRemoved += toolShapeChanged;

            //Initializing invalid values
            m_saveTransLocked = true;
            // All three locks start set, so a registration option that needs one of these inputs
            // blocks import until the input is supplied.
            m_loadTransLocked = true;
            m_customshapeLocked = true;

            // The combos list the values of the two enums declared at the end of this file, and
            // SelectedValue is cast back to them wherever a choice is read.
            m_CBoxRegMethod.Type = typeof(Aphelion4.Controls.Importation.ThreeD.RegistrationMethodEnum);
            m_CBoxRegRegion.Type = typeof(Aphelion4.Controls.Importation.ThreeD.RegistrationROIEnum);

            // Import stays disabled until a file list is accepted or an option handler runs
            // SetImgRegBox again.
            ImportEnabled = false;
        }

        #region Events
        /// <summary>
        /// Replaces the file list through the file selection dialog and shows the first slice of
        /// the new list.
        /// </summary>
        private void fileBtn_Click(object sender, EventArgs e)
        {
            // The dialog opens with a copy of the current list, and the list is replaced only when
            // the dialog returns OK and a scan of the chosen files succeeds.
            m_fileListForm.Files = new List<string>(m_files);
            if (m_fileListForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The old list, slices and index are kept so the catch below can put them back.
            List<string> files = m_files;
            List<System.WeakReference> slices = m_slices;
            int index = m_currentSliceIndex;
            m_files = m_fileListForm.Files;
            m_currentSliceIndex = 0;

            // ScanAllSlices throws if the sizes differ. The error is then reported, the earlier
            // files and slices are kept, and the steps below do not run.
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

            // Set directly rather than through SetImgRegBox, so the lock flags are not consulted
            // here. They apply again the next time an option handler runs.
            ImportEnabled = true;

            DisplayCurrentSlice();

            string shortList = "";
            // Builds a short summary of at most the first four file names, each followed by "; ".
            for (int i = 0; i < m_files.Count && i < 4; i++)
            {
                // Keeps the text after the last backslash; with no backslash, LastIndexOf gives -1
                // and the whole name is kept. For example dir\s01.tif becomes s01.tif.
                int index = m_files[i].LastIndexOf('\\');
                shortList += m_files[i].Substring(index + 1, m_files[i].Length - (index + 1)) + "; ";
            }

            m_txtBox.Text = shortList;
        }
        /// <summary>
        /// Only fills the save path text box; the translations are written at the end of Import.
        /// </summary>
        private void m_saveTransBrowseBtn_Click(object sender, EventArgs e)
        {
            m_savefileDialog.Filter = Jaltevio.Library.LocalizedString(@"ds.XML files (*.xml)|*.xml");
            if (m_savefileDialog.ShowDialog() == DialogResult.OK)
            {
                m_txtSaveTransName.Text = m_savefileDialog.FileName;
            }
        }
        /// <summary>
        /// Toggling the save option runs SetImgRegBox again, because a checked save with an empty
        /// path blocks import.
        /// </summary>
        private void m_saveTransCheck_CheckedChanged(object sender, EventArgs e)
        {
            m_txtSaveTransName.Enabled = m_checkBoxSaveTrans.Checked;
            m_buttonSaveTransBrowse.Enabled = m_checkBoxSaveTrans.Checked;
            SetImgRegBox();
        }
        /// <summary>
        /// Only an empty string locks. A path of spaces counts as set, and whether it can be
        /// written shows only when Import tries.
        /// </summary>
        private void m_saveTransNameTxt_TextChanged(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Only fills the load path text box, whose TextChanged handler checks the file.
        /// </summary>
        private void m_loadTransBtn_Click(object sender, EventArgs e)
        {
            m_openFileDialog.Filter = "XML files (*.xml) | *.xml";
            if (m_openFileDialog.ShowDialog() == DialogResult.OK)
            {
                m_txtBoxLoadTrans.Text = m_openFileDialog.FileName;
            }
        }
        /// <summary>
        /// Runs on every change of the text, so the lock follows whether a file exists at the path
        /// typed so far.
        /// </summary>
        private void m_loadTransTxt_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(m_txtBoxLoadTrans.Text))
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
        /// <summary>
        /// With symmetry on, X drives Y and Z, and setting their values also raises their own
        /// ValueChanged handlers.
        /// </summary>
        private void xSamplingUD_ValueChanged(object sender, EventArgs e)
        {
            if (m_checkBoxSymmetry.Checked == true)
            {
                m_upDownYSampling.Value = m_upDownXSampling.Value;
                m_upDownZSampling.Value = m_upDownXSampling.Value;
            }
            UpdateSubImageSize();
        }
        private void ySamplingUD_ValueChanged(object sender, EventArgs e)
        {
            UpdateSubImageSize();
        }
        private void zSamplingUD_ValueChanged(object sender, EventArgs e)
        {
            UpdateSubImageSize();
        }
        /// <summary>
        /// Rebuilds the sub-volume rectangle from the X and Y ranges, passing the minima and the
        /// inclusive maxima plus one; an X range 10..19 passes 10 and 20.
        /// </summary>
        private void xRangeBar_Scroll(object sender, IPropertyChangedEventArgs e)
        {
            SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
            UpdateSubImageSize();
        }
        private void yRangeBar_Scroll(object sender, IPropertyChangedEventArgs e)
        {
            SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
            UpdateSubImageSize();
        }
        /// <summary>
        /// Narrows the slice track bar to the Z range, so browsing stays inside the chosen slices.
        /// </summary>
        private void zRangeBar_Scroll(object sender, IPropertyChangedEventArgs e)
        {
            m_trackBar.Minimum = (int)m_rangeBarZ.Value.Minimum;
            m_trackBar.Maximum = (int)m_rangeBarZ.Value.Maximum;
            // The shown slice jumps to whichever end was moved, so dragging the minimum to 5 shows
            // slice 5.
            if (e.PropertyName == "Minimum")
                m_currentSliceIndex = m_trackBar.Minimum;
            if (e.PropertyName == "Maximum")
                m_currentSliceIndex = m_trackBar.Maximum;
            DisplayCurrentSlice();
            UpdateSubImageSize();
        }
        /// <summary>
        /// Shows the output size that the current ranges and sampling factors would give. Each size
        /// is an inclusive count divided by its factor and truncated.
        /// </summary>
        private void UpdateSubImageSize()
        {
            // For example, an X range 0..511 with factor 1.5 gives 512 / 1.5 = 341.3, shown as
            // 341.
            int xSubSize = (int)((m_rangeBarX.Value.Maximum - m_rangeBarX.Value.Minimum + 1) / (double)m_upDownXSampling.Value);
            int ySubSize = (int)((m_rangeBarY.Value.Maximum - m_rangeBarY.Value.Minimum + 1) / (double)m_upDownYSampling.Value);
            // A Z range 0..9 with factor 3 gives 10 / 3, shown as 3. The label uses the selected
            // ranges and factors whatever the checkboxes say.
            int zSubSize = (int)((m_rangeBarZ.Value.Maximum - m_rangeBarZ.Value.Minimum + 1) / (double)m_upDownZSampling.Value);
            m_labelImg.Text = string.Format(Jaltevio.Library.LocalizedString("Final Image Size: {0} x {1} x {2}"), xSubSize, ySubSize, zSubSize);
        }
        /// <summary>
        /// The tool tip shows the slice number while dragging.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            m_toolTip.SetToolTip(m_trackBar, m_trackBar.Value.ToString());
            m_currentSliceIndex = m_trackBar.Value;
            DisplayCurrentSlice();
        }
        /// <summary>
        /// Redisplays so the sub-volume rectangle is added to or removed from the view.
        /// </summary>
        private void subVolumeCheck_CheckedChanged(object sender, EventArgs e)
        {
            SetSubVolumeBox();

            DisplayCurrentSlice();
        }
        private void SubSamplingCheck_CheckedChanged(object sender, EventArgs e)
        {
            SetSubSampleBox();
        }
        private void imgRegCheck_CheckedChanged(object sender, EventArgs e)
        {
            SetImgRegBox();
        }
        /// <summary>
        /// With symmetry on, the Y and Z factors are locked and copied from X.
        /// </summary>
        private void symmetryCheck_CheckedChanged(object sender, EventArgs e)
        {
            m_upDownYSampling.Enabled = !m_checkBoxSymmetry.Checked;
            m_upDownZSampling.Enabled = !m_checkBoxSymmetry.Checked;
            if (m_checkBoxSymmetry.Checked == true)
            {
                m_upDownYSampling.Value = m_upDownXSampling.Value;
                m_upDownZSampling.Value = m_upDownXSampling.Value;
            }
        }
        /// <summary>
        /// Any add, change or removal of a drawn shape checks again whether the custom region has
        /// at least one shape.
        /// </summary>
        private void toolShapeChanged(object sender, ICollectionEventArgs e)
        {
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
        private void regMethodCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetImgRegBox();
        }
        /// <summary>
        /// A region change affects both the tool panel's state and whether the drawn shapes are
        /// overlaid.
        /// </summary>
        private void regRegionCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetImgRegBox();
            DisplayCurrentSlice();
        }
        #endregion
        /// <summary>
        /// Rebuilds m_slices with one empty weak reference per file, checks sizes, and sizes the
        /// range bars and track bar to the new stack. It throws on the first size mismatch, which
        /// fileBtn_Click relies on to restore the previous state.
        /// </summary>
        private void ScanAllSlices()
        {
            // A new list, so a scan that throws leaves the caller's list of slices whole.
            m_slices = new List<System.WeakReference>();
            if (m_files.Count == 0)
            {
                return;
            }

            //Read first file 
            long xSize = 0, ySize = 0;
            // The first file is fully loaded only to read its X and Y size, and is disposed
            // straight away.
            using (Image image = new Image(m_files[0]))
            {
                xSize = (long)image.Size.X;
                ySize = (long)image.Size.Y;
            }

            ICoordinates coords;
            IFormat format;
            ConversionOptionsEnum options;
            IException exception;
            for (int i = 0; i < m_files.Count; i++)
            {
                // The placeholder is added before the check so that indexes in m_slices match
                // those in m_files.
                m_slices.Add(new System.WeakReference(null));
                // Only the header format is queried here. A file for which GetFormat returns false
                // is neither checked nor rejected.
                if (Globals.BitmapReaders.GetFormat(m_files[i], out coords, out format, out options, out exception))
                {
                    if (xSize == coords.X && ySize == coords.Y)
                    {
                        continue;
                    }
                    throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Size mismatch for image '{0}'"), m_files[i]));
                }
            }
            // The bars use pixel and slice indexes: 20 files of 512 x 256 give a track bar and Z
            // bar of 0..19, an X bar of 0..511 and a Y bar of 0..255.
            m_trackBar.Maximum = m_files.Count - 1;
            m_rangeBarX.Maximum = xSize - 1;
            m_rangeBarY.Maximum = ySize - 1;
            m_rangeBarZ.Maximum = m_files.Count - 1;
            // Without a sub-volume, the selected ranges are widened to the new image extents; with
            // one, the user's selection is kept.
            if (!m_checkBoxSubVolume.Checked)
            {
                m_rangeBarX.Value.Maximum = xSize;
                m_rangeBarY.Value.Maximum = ySize;
                m_rangeBarZ.Value.Maximum = m_files.Count - 1;
            }
            // Keeps the overlay rectangle in step with the ranges just set.
            SetShapeSet((int)m_rangeBarX.Value.Minimum, (int)m_rangeBarY.Value.Minimum, (int)m_rangeBarX.Value.Maximum + 1, (int)m_rangeBarY.Value.Maximum + 1);
        }
        /// <summary>
        /// Replaces whatever m_subVolumeShape held with a single rectangle, so it never holds more
        /// than one shape.
        /// </summary>
        private void SetShapeSet(int xStart, int yStart, long xWidth, long yWidth)
        {
            m_subVolumeShape.Clear();
            m_subVolumeShape.Add(new Jaltevio.Geometry.TwoD.RectangleF(xStart, yStart, xWidth, yWidth, AxisEnum.X | AxisEnum.Y));
        }
        /// <summary>
        /// Shows the current slice with its overlays, and returns without any change when no files
        /// are loaded. A successful call enables the track bar and the three option groups.
        /// </summary>
        private void DisplayCurrentSlice()
        {
            if (m_files.Count <= 0)
            {
                return;
            }
            // SuspendUpdate is held true while the view's data list is cleared and refilled.
            using (new PropertyRestore(m_imageView, "SuspendUpdate", true))
            {
                m_imageView.Data.Clear();
                // Reuses the loaded image if it is still alive; otherwise the file is read again
                // and cached weakly.
                Image image = m_slices[m_currentSliceIndex].Target as Image;
                if (image == null)
                {
                    image = new Image(m_files[m_currentSliceIndex]);
                    m_slices[m_currentSliceIndex].Target = image;
                }
                m_imageView.Data.Add(image);
                // Layers go in this order: the slice, the sub-volume rectangle when that option is
                // on, the drawn shapes when the region is custom, then the Z label.
                if (m_checkBoxSubVolume.Checked)
                {
                    m_imageView.Data.Add(m_subVolumeShape);
                }
                if (m_CBoxRegRegion.SelectedIndex >= 0)
                {
                    if (((RegistrationROIEnum)m_CBoxRegRegion.SelectedValue) == RegistrationROIEnum.rrCustom && m_tool.CurrentShapeSet != null)
                    {
                        m_imageView.Data.Add(m_tool.CurrentShapeSet);
                    }
                }
                //Draw Z slice
                m_zIndex.Clear();
                // The label sits at 0,0 in 16-point text with AutoScale off.
                Text text = new Text("Z = " + m_currentSliceIndex.ToString(), 0, 0);
                m_zIndex.Add(text);
                ITextProperties textMode = m_zIndex.GraphicPropertiesCollection.Find<ITextProperties>();
                textMode.Font = new Font(textMode.Font.FontFamily, 16f);
                textMode.AutoScale = false;
                m_imageView.Data.Add(m_zIndex);

                m_trackBar.Enabled = true;
                // Clamps the index to the track bar range before writing it back, since
                // TrackBar.Value rejects values outside Minimum..Maximum.
                m_currentSliceIndex = Math.Max(m_currentSliceIndex, m_trackBar.Minimum);
                m_currentSliceIndex = Math.Min(m_currentSliceIndex, m_trackBar.Maximum);
                m_trackBar.Value = m_currentSliceIndex;

                // From here the options can be edited, and the size label is refreshed for the new
                // stack.
                m_groupBoxSubSampling.Enabled = true;
                m_groupBoxSubVolume.Enabled = true;
                m_GroupBoxImgRegistration.Enabled = true;
                UpdateSubImageSize();
            }
        }
        /// <summary>
        /// Enables the range labels and bars only while the sub-volume box is checked.
        /// </summary>
        private void SetSubVolumeBox()
        {
            bool value = m_checkBoxSubVolume.Checked;

            m_labelXRange.Enabled = value;
            m_labelYRange.Enabled = value;
            m_labelZRange.Enabled = value;

            m_rangeBarX.Enabled = value;
            m_rangeBarY.Enabled = value;
            m_rangeBarZ.Enabled = value;
        }
        /// <summary>
        /// Enables every sampling label, up-down and the symmetry box together with the subsampling
        /// checkbox.
        /// </summary>
        private void SetSubSampleBox()
        {
            bool value = m_checkBoxSubSampling.Checked;

            m_labelImg.Enabled = value;
            m_checkBoxSymmetry.Enabled = value;
            m_labelXSampling.Enabled = value;
            m_labelYSampling.Enabled = value;
            m_labelZSampling.Enabled = value;
            m_upDownXSampling.Enabled = value;
            m_upDownYSampling.Enabled = value;
            m_upDownZSampling.Enabled = value;
        }
        /// <summary>
        /// Recomputes the registration controls' state and ImportEnabled. Every handler that
        /// changes a registration input ends here, so ImportEnabled reflects the latest options. It
        /// does not look at whether files are loaded.
        /// </summary>
        private void SetImgRegBox()
        {
            // Starts permissive, then clears ImportEnabled below for each missing input. Each
            // assignment goes through the property and raises its events.
            ImportEnabled = true;
            bool value = m_CheckBoxImgReg.Checked;

            m_labelRegMethod.Enabled = value;
            m_CBoxRegMethod.Enabled = value;
            m_labelRegRegion.Enabled = value;
            m_CBoxRegRegion.Enabled = value;
            m_panelCorrelation.Visible = false;
            m_panelUseTrans.Visible = false;

            // The drawing panel is enabled only for a custom region with registration on. With no
            // region selected, its state is left as it was.
            if (m_CBoxRegRegion.SelectedIndex >= 0)
            {
                if (((RegistrationROIEnum)m_CBoxRegRegion.SelectedValue) == RegistrationROIEnum.rrCustom)
                {
                    m_panelTool.Enabled = value;
                }
                else
                {
                    m_panelTool.Enabled = false;
                }
            }

            // With nothing selected, the method is treated as correlation, as Import also does.
            int methodIndex = m_CBoxRegMethod.SelectedIndex;
            RegistrationMethodEnum method = RegistrationMethodEnum.rmCorrelation;
            if (methodIndex >= 0)
            {
                method = (RegistrationMethodEnum)m_CBoxRegMethod.SelectedValue;
            }
            if (method == RegistrationMethodEnum.rmCorrelation)
            {
                m_panelCorrelation.Visible = true;
                m_panelCorrelation.Enabled = value;
                if (value)
                {
                    // With correlation, import is blocked by a checked save with no path, or by an
                    // enabled drawing panel with no shape in it.
                    if (m_checkBoxSaveTrans.Checked && m_saveTransLocked)
                    {
                        ImportEnabled = false;
                    }
                    if (m_panelTool.Enabled && m_customshapeLocked)
                    {
                        ImportEnabled = false;
                    }
                }
            }
            else if (method == RegistrationMethodEnum.rmUseSavedTrans)
            {
                m_panelUseTrans.Visible = true;
                m_panelUseTrans.Enabled = value;
                // Using saved translations needs an existing file at the load path.
                if (value && m_loadTransLocked)
                {
                    ImportEnabled = false;
                }
            }
        }
        #region Import
        /// <summary>
        /// Builds the stacked image from the current settings. image is null on every early return:
        /// cancelled or failed registration, an unreadable or mismatched translation file, or a
        /// cancelled manual dialog.
        /// </summary>
        public void Import(out Image image)
        {
            // For the whole import, the cursor is the wait cursor and ImportEnabled is false; both
            // are put back when the block ends.
            using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
            using (new PropertyRestore(this, "ImportEnabled", false))
            {
                //Initializing output.
                image = null;

                //Registration
                ICoordinatesD[] positions = null;
                double[] psnr = null;
                // Registration yields one translation per file, indexed like m_files.
                if (m_CheckBoxImgReg.Checked)
                {
                    ShapeSet regionOfInterest = null;
                    int regionIndex = m_CBoxRegRegion.SelectedIndex;
                    RegistrationROIEnum regionMethod = RegistrationROIEnum.rrEntireImg;
                    if (regionIndex >= 0)
                    {
                        regionMethod = (RegistrationROIEnum)m_CBoxRegRegion.SelectedValue;
                    }
                    // The entire image passes a null region; sub-volume passes the rectangle set,
                    // and custom passes the drawn shapes.
                    if (regionMethod == RegistrationROIEnum.rrSubVolume)
                    {
                        regionOfInterest = m_subVolumeShape;
                    }
                    else if (regionMethod == RegistrationROIEnum.rrCustom)
                    {
                        regionOfInterest = m_tool.CurrentShapeSet as ShapeSet;
                    }

                    //Creating translations
                    int methodIndex = m_CBoxRegMethod.SelectedIndex;
                    RegistrationMethodEnum method = RegistrationMethodEnum.rmCorrelation;
                    if (methodIndex >= 0)
                    {
                        method = (RegistrationMethodEnum)m_CBoxRegMethod.SelectedValue;
                    }
                    if (method == RegistrationMethodEnum.rmCorrelation)
                    {
                        // The minimum and maximum translation up-downs are packed as the two
                        // components of one coordinate pair.
                        ICoordinatesD translationRange = new CoordinatesD((double) m_UpDownTransMin.Value, (double) m_upDownTransMax.Value, AxisEnum.X | AxisEnum.Y);
                        double minCorrelation = (double) m_upDownMinCorr.Value;
                        try
                        {
                            m_progressBar.Value = 0;
                            m_progressBar.Visible = true;
                            m_cancelled = false;
                            // ap is the progress callback; a cancel set during it makes Import
                            // return with image still null.
                            Jaltevio.Images.ZStacks.Functions.Register(m_files.ToArray(), out positions, out psnr, translationRange, minCorrelation, regionOfInterest, ap);
                            if (m_cancelled) return;
                        }
                        catch (Exception ex)
                        {
                            // Errors are reported, and the import stops with no image.
                            Jaltevio.Library.ExceptionHandler.HandleException(ex);
                            m_progressBar.Visible = false;
                            return;
                        }
                        m_progressBar.Visible = false;
                    }
                    else if (method == RegistrationMethodEnum.rmUseSavedTrans)
                    {
                        //Reading from file
                        CoordinatesDCollection iCollection = new CoordinatesDCollection();
                        iCollection.ItemsName = "Positions";
                        iCollection.ItemName = "Position";
                        try
                        {
                            // The file must hold the Positions/Position element layout that the
                            // save step at the end of this method writes.
                            using (XmlTextReader input = new XmlTextReader(m_txtBoxLoadTrans.Text))
                            {
                                // DTD processing is prohibited, so a document carrying a DTD fails
                                // to load and lands in the catch below.
                                input.DtdProcessing = DtdProcessing.Prohibit;
                                input.WhitespaceHandling = WhitespaceHandling.None;
                                input.MoveToContent();
                                iCollection.ReadXml(input);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(String.Format(Jaltevio.Library.LocalizedString("Could not load file {0}"), m_txtBoxLoadTrans.Text));
                            image = null;
                            return;
                        }
                        //Checking count
                        if (iCollection.Count != m_files.Count)
                        {
                            MessageBox.Show(String.Format(Jaltevio.Library.LocalizedString("The number of translations read does not correspond to the number of pictures selected")));
                            image = null;
                            return;
                        }
                        positions = new ICoordinatesD[iCollection.Count];
                        for (int i = 0; i < iCollection.Count; i++)
                        {
                            positions[i] = iCollection[i];
                        }
                    }

                    //Verify that translations where successfully obtained.
                    bool translationOK = true;
                    // A null entry is a slice whose translation could not be found.
                    foreach (var position in positions)
                    {
                        if (position == null)
                            translationOK = false;
                    }

                    //Show manual registration form if translations were not able to be calculated.
                    if (!translationOK && !m_checkBoxReview.Checked)
                    {
                        // The manual dialog opens only when some translation is missing and the
                        // review box is unchecked. It starts from the found translations and the
                        // region of interest. OK takes its edited translations and Cancel aborts;
                        // any other result keeps the list with its nulls, and those slices are
                        // then copied untranslated.
                        ManualRegistrationDialog dialog = new ManualRegistrationDialog();
                        dialog.ROI = regionOfInterest;
                        dialog.ShowAllFiles = false;
                        dialog.Translasions = positions;
                        dialog.SetFiles(m_files);
                        DialogResult result = dialog.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            //Reading results
                            positions = dialog.Translasions;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            //Canceling process
                            image = null;
                            return;
                        }
                    }
                }

                //Subvolume
                int xWidth = 0, yHeigth = 0, zSpan = 0;
                // Sizes are inclusive counts. A checked sub-volume uses the selected ranges;
                // otherwise the bars' full extents are used.
                if (m_checkBoxSubVolume.Checked)
                {
                    xWidth = (int)(m_rangeBarX.Value.Maximum - m_rangeBarX.Value.Minimum);
                    yHeigth = (int)(m_rangeBarY.Value.Maximum - m_rangeBarY.Value.Minimum);
                    zSpan = (int)(m_rangeBarZ.Value.Maximum - m_rangeBarZ.Value.Minimum);
                }
                else
                {
                    xWidth = (int)(m_rangeBarX.Maximum - m_rangeBarX.Minimum);
                    yHeigth = (int)(m_rangeBarY.Maximum - m_rangeBarY.Minimum);
                    zSpan = (int)(m_rangeBarZ.Maximum - m_rangeBarZ.Minimum);
                }
                // Inclusive: an X range 100..299 gives 200 columns, and a full 0..511 bar gives
                // 512.
                xWidth++;
                yHeigth++;
                zSpan++;

                //Subsampling
                if (m_checkBoxSubSampling.Checked)
                {
                    // X and Y divide by the decimal factor and truncate, so 512 / 1.5 gives 341.
                    xWidth = (int)(xWidth / (double)m_upDownXSampling.Value);
                    yHeigth = (int)(yHeigth / (double)m_upDownYSampling.Value);
                    // Z divides by the factor cast to an integer, so 20 slices with factor 3 give
                    // 6 output slices.
                    zSpan /= (int)m_upDownZSampling.Value;
                }

                // Opened only to copy the first file's numeric type into the output format.
                Image temporary = new Image(m_files[0]);
                UniformFormat format = new UniformFormat(new Jaltevio.Images.StorageOrder("XYZ"));
                format.NumericType = temporary.Format.NumericType;
                // The output is allocated at its final size, in XYZ order, before any slice is
                // read.
                image = new Image(new Coordinates(xWidth, yHeigth, zSpan, AxisEnum.X | AxisEnum.Y | AxisEnum.Z), format);

                // With a sub-volume, slices run from the Z minimum up to and including the Z
                // maximum.
                int initialSlice = m_checkBoxSubVolume.Checked ? (int)m_rangeBarZ.Value.Minimum : 0;
                // Without a sub-volume, every file is read, from 0 to Count - 1.
                int finalSlice = m_checkBoxSubVolume.Checked ? (int)m_rangeBarZ.Value.Maximum + 1 : m_files.Count;

                int zIncrease = 0;
                // zIncrease is the next output slot when subsampling.
                for (int i = initialSlice; i < finalSlice; i++)
                {
                    // Each slice is read from disk again; the weakly cached display images are not
                    // used here.
                    Image buffer = new Image(m_files[i]);
                    // positions is indexed by absolute file index, matching the per-file list from
                    // registration.
                    if (m_CheckBoxImgReg.Checked && positions[i] != null)
                    {
                        Jaltevio.Images.Geometry.Functions.Translate(buffer, buffer, positions[i], InterpolationTypeEnum.nearestNeighbor);
                    }
                    if (m_checkBoxSubVolume.Checked)
                    {
                        // A copy of the slice, with the sub-volume rectangle as its region of
                        // interest, is passed to SubCopy, which writes into buffer.
                        IImage coppy = new Image(buffer, true);
                        coppy.ROI = m_subVolumeShape;
                        Jaltevio.Images.Utility.Functions.SubCopy(coppy, buffer, true);
                    }
                    if (m_checkBoxSubSampling.Checked)
                    {
                        // Keeps slices whose absolute index is a multiple of the Z factor until
                        // zSpan slots are filled. With slices 2..11 and factor 3, zSpan is 10 / 3
                        // = 3, and slices 3, 6 and 9 go to slots 0, 1 and 2.
                        if (i % (int) m_upDownZSampling.Value == 0 && zIncrease < zSpan)
                        {
                            // Scales X and Y down by the reciprocal factors, so a factor of 2
                            // halves each side.
                            double xScale = 1.0/(double) m_upDownXSampling.Value;
                            double yScale = 1.0 / (double) m_upDownYSampling.Value;
                            Jaltevio.Images.Geometry.Functions.Scale(buffer, buffer, new CoordinatesD(xScale, yScale, AxisEnum.X | AxisEnum.Y),
                                InterpolationTypeEnum.nearestNeighbor);
                            Jaltevio.Images.Utility.Functions.CopySlice(buffer, image, AxisEnum.Z, zIncrease);
                            zIncrease++;
                        }
                    }
                    else
                    {
                        // Without subsampling, slice i lands in slot i - initialSlice, so the
                        // first selected slice is slot 0.
                        Jaltevio.Images.Utility.Functions.CopySlice(buffer, image, AxisEnum.Z, i - initialSlice);
                    }
                }
                // Translations are saved only when some were obtained, in the layout that the load
                // branch above reads. The image is still returned if saving fails.
                if (m_checkBoxSaveTrans.Checked && positions != null)
                {
                    //Writing to file
                    CoordinatesDCollection iCollection = new CoordinatesDCollection();
                    iCollection.ItemsName = "Positions";
                    iCollection.ItemName = "Position";
                    foreach (CoordinatesD position in positions)
                    {
                        iCollection.Add(position);
                    }
                    try
                    {
                        // Written as UTF-16 with indentation.
                        using (XmlTextWriter output = new XmlTextWriter(m_txtSaveTransName.Text, new System.Text.UnicodeEncoding()))
                        {
                            output.Formatting = Formatting.Indented;
                            output.WriteStartDocument();
                            iCollection.WriteXml(output);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(String.Format(Jaltevio.Library.LocalizedString("Could not save translations in file '{0}'"), m_txtSaveTransName.Text));
                    }
                }
            }
        }
        /// <summary>
        /// Progress callback for Register. A progress from 0 to 1 is shown as a percentage, so 0.25
        /// shows 25, and cancel receives m_cancelled.
        /// </summary>
        private void ap(float progress, ref bool cancel)
        {
            cancel = m_cancelled;
            m_progressBar.Value = (int)(100f * progress);
            // Pumps pending window messages while Register works, so the progress bar repaints and
            // other UI events can run, including any that set Cancelled.
            Application.DoEvents();
        }
        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which holds the tool tip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer code

        /// <summary>
        /// Designer-generated layout and event wiring. The constructor overrides some of these
        /// settings afterwards, such as IsInteger on the range bars and the combos' Type, so those
        /// values here do not hold at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportationView));
            RangeD rangeD1 = new RangeD();
            RangeD rangeD2 = new RangeD();
            RangeD rangeD3 = new RangeD();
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
            this.m_imageView.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.Center;
            // 
            // m_trackBar
            // 
            resources.ApplyResources(this.m_trackBar, "m_trackBar");
            this.m_trackBar.Name = "m_trackBar";
            this.m_trackBar.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // m_txtBox
            // 
            resources.ApplyResources(this.m_txtBox, "m_txtBox");
            this.m_txtBox.Name = "m_txtBox";
            this.m_txtBox.ReadOnly = true;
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
            rangeD1.Maximum = 1D;
            rangeD1.Minimum = 0D;
            this.m_rangeBarZ.Value = rangeD1;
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
            rangeD2.Maximum = 1D;
            rangeD2.Minimum = 0D;
            this.m_rangeBarY.Value = rangeD2;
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
            rangeD3.Maximum = 1D;
            rangeD3.Minimum = 0D;
            this.m_rangeBarX.Value = rangeD3;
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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox m_txtBox;
        private System.Windows.Forms.Button m_buttonFile;
        private System.Windows.Forms.Label m_labelFile;
        private System.Windows.Forms.GroupBox m_groupBoxSubVolume;
        private System.Windows.Forms.Label m_labelZRange;
        private System.Windows.Forms.Label m_labelYRange;
        private System.Windows.Forms.Label m_labelXRange;
        /// <summary>
        /// Each range bar's Minimum and Maximum give the full extent set by ScanAllSlices, while
        /// its Value range is the user's sub-volume selection.
        /// </summary>
        private RangeTrackbarWithText m_rangeBarZ;
        private RangeTrackbarWithText m_rangeBarY;
        private RangeTrackbarWithText m_rangeBarX;
        private System.Windows.Forms.GroupBox m_groupBoxSubSampling;
        private System.Windows.Forms.NumericUpDown m_upDownZSampling;
        private System.Windows.Forms.NumericUpDown m_upDownYSampling;
        private System.Windows.Forms.NumericUpDown m_upDownXSampling;
        private System.Windows.Forms.Label m_labelZSampling;
        private System.Windows.Forms.Label m_labelYSampling;
        private System.Windows.Forms.Label m_labelXSampling;
        private System.Windows.Forms.Label m_labelImg;
        private ImageView m_imageView;
        private System.Windows.Forms.GroupBox m_GroupBoxImgRegistration;
        private System.Windows.Forms.OpenFileDialog m_openFileDialog;
        private System.Windows.Forms.TrackBar m_trackBar;
        private System.Windows.Forms.CheckBox m_checkBoxSymmetry;
        private System.Windows.Forms.CheckBox m_checkBoxSubVolume;
        private System.Windows.Forms.CheckBox m_checkBoxSubSampling;
        private System.Windows.Forms.CheckBox m_CheckBoxImgReg;
        private EnumComboBox m_CBoxRegMethod;
        private System.Windows.Forms.Panel m_panelCorrelation;
        private System.Windows.Forms.NumericUpDown m_upDownMinCorr;
        private System.Windows.Forms.Label m_labelMinCorr;
        private System.Windows.Forms.Label m_labelTranslation;
        private System.Windows.Forms.NumericUpDown m_upDownTransMax;
        private System.Windows.Forms.NumericUpDown m_UpDownTransMin;
        private System.Windows.Forms.Label m_labelRegMethod;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Label m_labelRegRegion;
        private EnumComboBox m_CBoxRegRegion;
        private System.Windows.Forms.Panel m_panelTool;
        private System.Windows.Forms.CheckBox m_checkBoxReview;
        private System.Windows.Forms.Panel m_panelUseTrans;
        private System.Windows.Forms.TextBox m_txtBoxLoadTrans;
        private System.Windows.Forms.Button m_buttonLoadTrans;
        private System.Windows.Forms.CheckBox m_checkBoxSaveTrans;
        private System.Windows.Forms.TextBox m_txtSaveTransName;
        private System.Windows.Forms.Button m_buttonSaveTransBrowse;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private System.Windows.Forms.SaveFileDialog m_savefileDialog;
        private System.Windows.Forms.ProgressBar m_progressBar;
        /// <summary>
        /// Toolbar identified as "Toolbar.DrawingTool" and built from RegTemplate; the constructor
        /// adds the drawing tool's commands to it.
        /// </summary>
        public class Toolbar : Jaltevio.Windows.Toolbar
        {
            public Toolbar()
                : base(new LIString("Toolbar.DrawingTool"))
            {
                Add(new RegTemplate());
            }

            /// <summary>
            /// Lists the toolbar items by command name: select mode, rectangle, a separator and
            /// delete selection, each with an icon from the resource manager.
            /// </summary>
            public class RegTemplate : Jaltevio.Windows.ToolbarTemplate
            {
                public RegTemplate() :
                    base(new LIString("Toolbar.DrawingTool"),
                    new Template.Item[]{
                new Template.Item("DrawingModeSelect", Jaltevio.UI.One.Library.ResourceManager.GetObject("Select") as Bitmap),
                new Template.Item("Rectangle", Jaltevio.UI.One.Library.ResourceManager.GetObject("Shape_Rectangle") as Bitmap),
                new Template.Item("separator", "-"),
                new Template.Item("Delete_selection", Jaltevio.Library.LocalizedString("Delete selection"), Jaltevio.UI.One.Library.ResourceManager.GetObject("Selection_Delete") as Bitmap, Jaltevio.Library.LocalizedString("Delete selection")),
                      })
                { }
            }
        }
    }

    /// <summary>
    /// Registration method used by the ImportationView control.
    /// </summary>
    public enum RegistrationMethodEnum
    {
        /// <summary>
        /// Register computes one translation per slice by correlation, using the translation range
        /// and minimum correlation set in the correlation panel.
        /// </summary>
        rmCorrelation,
        /// <summary>
        /// Translations are read from an XML file, such as the one Import writes when saving is
        /// checked.
        /// </summary>
        rmUseSavedTrans,
    }

    /// <summary>
    /// Exclusive Type for ImportationView Control which indicates what area should the registration method take
    /// in consideration
    /// </summary>
    public enum RegistrationROIEnum
    {
        /// <summary>
        /// Indicates that the registration should take into account the entire Image
        /// </summary>
        rrEntireImg,
        /// <summary>
        /// Indicates that the registration should take into consideration the
        /// selected sub volume.
        /// </summary>
        rrSubVolume,
        /// <summary>
        /// Indicates that the registration should only account for the area
        /// in ShapeSet from the registration tool.
        /// </summary>
        rrCustom,
    }
}
