/*
 * Lets a user register a stack of image files by hand. Each step shows two neighbouring slices
 * side by side, the user clicks a matching point in each, and the difference between the points
 * becomes the offset of the second slice, chained onto the previous slice's entry in the
 * Translasions array. With ShowAllFiles every consecutive pair is visited; otherwise only slices
 * whose translation is null are visited, and OK turns the chained values into absolute ones
 * through setTrans2Abs. In that partial mode Translasions must be set before SetFiles, which reads
 * it to find the null entries, loads the first pair, builds a padded cross-correlation image and
 * shows both views.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;

using Image = Jaltevio.Images.Image;

namespace Aphelion4.Controls.Importation.ThreeD
{
	/// <summary>
	/// Summary description for ManualRegistrationDialog.
	/// </summary>
	public partial class ManualRegistrationDialog : System.Windows.Forms.Form
	{
		#region Attributes & Constructor
		/// <summary>
		/// One entry per file; addCurrTrans writes entry i as entry i-1 plus the clicked offset,
		/// and a null entry marks a slice the partial mode must visit.
		/// </summary>
		private ICoordinatesD[] m_translations;
		/// <summary>
		/// Clicked point in the first and second view for each visited pair, indexed by
		/// m_currIndex.
		/// </summary>
		private ICoordinatesD[] m_firstPicPos;
		private ICoordinatesD[] m_secondPicPos;
		private List<string> m_files;
		/// <summary>
		/// File indices whose translation was null when SetFiles ran, in ascending order;
		/// m_currIndex indexes this list when ShowAllFiles is false.
		/// </summary>
		private List<int> m_nullTransFilesIndex;
		private ImageView m_firstImgView;
		private ImageView m_secondImgView;
		private Image m_firstPic;
		private Image m_secondPic;
		/// <summary>
		/// Correlation of the padded pair; dispToolTip reads it at the clicked offset shifted by
		/// the image size.
		/// </summary>
		private Image m_crossCorr;
		private ShapeSet m_imgROI;
		/// <summary>
		/// Localized combo box entry that SetCurrPics compares against to decide whether to skip
		/// ROI cropping.
		/// </summary>
		private string m_entireImgRoiTxt;
		private Jaltevio.Windows.MouseEventArgs m_mouseEventArgs;

		/// <summary>
		/// Zoom tool and view of the partner image, picked on mouse enter and replayed onto by the
		/// zoom handlers.
		/// </summary>
		private Jaltevio.Windows.ZoomingTool OtherZoomingTool;
		private ImageView OtherImageView;
		/// <summary>
		/// Set while a zoom is being replayed onto the partner tool, so the partner's own Executed
		/// event does not replay it back.
		/// </summary>
		private bool m_skipEvent;

		private Jaltevio.Windows.ZoomingTool m_firstZoomTool;
		private Jaltevio.Windows.ZoomingTool m_secondZoomTool;
		
		private DrawingTool m_firstTool;
		private DrawingTool m_secondTool;

		/// <summary>
		/// In ShowAllFiles mode the pair shown is files m_currIndex and m_currIndex+1; otherwise it
		/// is the null slice m_nullTransFilesIndex[m_currIndex] and the file before it.
		/// </summary>
		private int m_currIndex;
		/// <summary>
		/// True once both views hold a point; addCurrTrans only records a translation while it is
		/// set.
		/// </summary>
		private bool m_isTransInitialized;
		/// <summary>
		/// Cleared when the cross-correlation fails, which turns off tooltips and auto-adjust for
		/// the rest of the dialog.
		/// </summary>
		private bool m_adjustEnabled;
		private bool m_showAll;
		/// <summary>
		/// Text overlays that print the slice number in each view.
		/// </summary>
		private ShapeSet m_firstSliceIndex;
		private ShapeSet m_secondSliceIndex;

		public ManualRegistrationDialog()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			// The views are created here and docked into the designer panels so they fill each
			// half of the split container.
			m_firstImgView = new ImageView();
			m_firstImgView.Dock = DockStyle.Fill;
			m_secondImgView = new ImageView();
			m_secondImgView.Dock = DockStyle.Fill;

			m_firstImgView.MouseEnter += new EventHandler(OnImageViewMouseEnter);
			m_secondImgView.MouseEnter += new EventHandler(OnImageViewMouseEnter);

			m_panelfirstPic.Controls.Add(m_firstImgView);
			m_panelSecondPic.Controls.Add(m_secondImgView);

			m_firstPic = new Image();
			m_secondPic = new Image();
			m_crossCorr = new Image();

			m_nullTransFilesIndex = new List<int>();

			// Navigation stays disabled until SetFiles loads a pair and a point is placed in each
			// view.
			m_buttonOk.Enabled = false;
			m_buttonPrevious.Enabled = false;
			m_buttonNext.Enabled = false;

			// Both zoom tools feed the same three handlers, which tell the tools apart only
			// through the partner chosen on mouse enter.
			m_firstZoomTool = new Jaltevio.Windows.ZoomingTool();
			m_firstZoomTool.ZoomingMode = Jaltevio.Windows.ZoomingModeEnum.Area;
			m_firstZoomTool.Window = m_firstImgView;
			m_firstZoomTool.Commands.SetCenter.Executed += new ExecutionEventHandler(OnSetCenterExecuted);
			m_firstZoomTool.Commands.IncreaseFactor.Executed += new ExecutionEventHandler(OnIncreaseFactorExecuted);
			m_firstZoomTool.Commands.DecreaseFactor.Executed += new ExecutionEventHandler(OnDecreaseFactorExecuted);

			m_secondZoomTool = new Jaltevio.Windows.ZoomingTool();
			m_secondZoomTool.ZoomingMode = Jaltevio.Windows.ZoomingModeEnum.Area;
			m_secondZoomTool.Window = m_secondImgView;
			m_secondZoomTool.Commands.SetCenter.Executed += new ExecutionEventHandler(OnSetCenterExecuted);
			m_secondZoomTool.Commands.IncreaseFactor.Executed += new ExecutionEventHandler(OnIncreaseFactorExecuted);
			m_secondZoomTool.Commands.DecreaseFactor.Executed += new ExecutionEventHandler(OnDecreaseFactorExecuted);

			m_currIndex = 0;
			m_isTransInitialized = false;
			m_adjustEnabled = true;
			m_showAll = true;
			m_skipEvent = false;

			// Point-drawing tools whose shape sets hold the clicked cross; ItemAdded drives the
			// translation label, tooltip and button state.
			m_firstTool = new DrawingTool();
			m_firstTool.DrawingMode = DrawingModeEnum.Point;
			m_firstTool.Window = m_firstImgView;
			m_firstTool.CurrentShapeSet = new ShapeSet();
			(m_firstTool.CurrentShapeSet as ShapeSet).StandardProperties.LineColor = Color.Red;
			(m_firstTool.CurrentShapeSet as ShapeSet).GraphicPropertiesCollection.Find<IPointProperties>().Symbol = PointSymbolEnum.Cross;
			(m_firstTool.CurrentShapeSet as ShapeSet).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnFirstShapeChanged);
			m_firstTool.CoordinatesAlignment = CoordinatesAlignmentEnum.AbsoluteLeft;

			m_secondTool = new DrawingTool();
			m_secondTool.DrawingMode = DrawingModeEnum.Point;
			m_secondTool.Window = m_secondImgView;
			m_secondTool.CurrentShapeSet = new ShapeSet();
			(m_secondTool.CurrentShapeSet as ShapeSet).StandardProperties.LineColor = Color.Red;
			(m_secondTool.CurrentShapeSet as ShapeSet).GraphicPropertiesCollection.Find<IPointProperties>().Symbol = PointSymbolEnum.Cross;
			(m_secondTool.CurrentShapeSet as ShapeSet).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnSecondShapeChanged);
			m_secondTool.CoordinatesAlignment = CoordinatesAlignmentEnum.AbsoluteLeft;
			
			// Each view's Tag holds the other view's zoom tool, so OnImageViewMouseEnter can find
			// the partner to mirror zooms onto.
			m_firstImgView.Tag = m_secondZoomTool;
			m_secondImgView.Tag = m_firstZoomTool;

			//info label and SplitContainer
			m_richTxtBoxInfo.BackColor = System.Drawing.Color.LightYellow;

			m_firstSliceIndex = new ShapeSet();
			m_secondSliceIndex = new ShapeSet();

			this.m_entireImgRoiTxt = Jaltevio.Library.LocalizedString("Entire Image");
		}

		private void OnImageViewMouseEnter(object sender, EventArgs e)
		{
			// Focusing the view under the mouse lets it receive input without a prior click.
			this.ActiveControl = sender as Control;

			if (m_CheckBoxSynchZoom.Checked)
			{
				OtherZoomingTool = (Jaltevio.Windows.ZoomingTool)((sender as ImageView).Tag);
				OtherImageView = (ImageView)OtherZoomingTool.Window;
			}
		}
		#endregion Attributes & Constructor

		/// <summary>
		/// Loads the file list, sizes the point arrays to the number of pairs to visit and shows
		/// the first pair.
		/// </summary>
		public void SetFiles(List<string> files)
		{
			m_files = files;
			m_currIndex = 0;

			if (ShowAllFiles)
			{
				// N files give N-1 consecutive pairs, so 5 files give 4 entries and a slice
				// counter starting at 4.
				m_firstPicPos = new CoordinatesD[m_files.Count - 1];
				m_secondPicPos = new CoordinatesD[m_files.Count - 1];
				this.SetCurrPics(m_currIndex);
				m_sliceCountLbl.Text = (m_files.Count - 1).ToString();
			}
			else
			{
				//We will now build another array of same size that will contain
				//the position of the file having null offset with respect to file 0:
				//if we have 5 files and file 2 and 3 have nulltranslation with respect to
				//file 0, m_nullTransFilesIndex{2, 3} (File 0: OFFSET(0,0) = NULL)
				for (int index = 0; index < m_translations.Length; index++)
				{
					// Entry 0 is normally the reference, so only later null entries yield pairs;
					// pair k compares file index-1 with file index.
					if (m_translations[index] == null)
					{
						m_nullTransFilesIndex.Add(index);
					}
				}

				m_firstPicPos = new CoordinatesD[m_nullTransFilesIndex.Count];
				m_secondPicPos = new CoordinatesD[m_nullTransFilesIndex.Count];
				this.SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
				m_sliceCountLbl.Text = (m_nullTransFilesIndex.Count - 1).ToString();
			}

			// The correlation image is built here whatever m_adjustEnabled holds, since this is
			// the first pair.
			this.computeCorrImg();
			this.DisplayImg();
		}

		#region Get/Set and utility methods
		public ICoordinatesD[] Translasions
		{
			get { return m_translations; }
			set { m_translations = value; }
		}
		public bool ShowAllFiles
		{
			get { return m_showAll; }
			set { m_showAll = value; }
		}

		/// <summary>
		/// Setting the ROI fills the combo box; its selection change reloads the current pair once
		/// files are set.
		/// </summary>
		public ShapeSet ROI
		{
			get { return this.m_imgROI; }
			set
			{
				this.m_imgROI = value;
				this.SetRoiCBox();
			}
		}

		/// <summary>
		/// Adds one "ROI n" entry per shape, numbered from 1, then the entire-image entry, which is
		/// selected so the whole image is used by default.
		/// </summary>
		private void SetRoiCBox()
		{
			if (m_imgROI != null)
			{
				for (int i = 0; i < m_imgROI.Count; i++)
				{
					m_CBoxROI.Items.Add("ROI " + (i + 1).ToString());
				}
			}
			m_CBoxROI.Items.Add(m_entireImgRoiTxt);
			m_CBoxROI.SelectedIndex = m_CBoxROI.Items.Count - 1;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Stores the clicked points and chains the offset onto the previous file: first point
		/// (10,20) and second point (7,25) give offset (3,-5), so with translations[0]=(0,0),
		/// translations[1] becomes (3,-5).
		/// </summary>
		private void addCurrTrans()
		{
			if (m_isTransInitialized)
			{
				m_firstPicPos[m_currIndex] = (m_firstTool.CurrentShapeSet[0] as IShapeND).BoundingBoxND.P1;
				m_secondPicPos[m_currIndex] = (m_secondTool.CurrentShapeSet[0] as IShapeND).BoundingBoxND.P1;

				CoordinatesD tempoffset = CoordinatesD.Subtract(m_firstPicPos[m_currIndex], m_secondPicPos[m_currIndex]) as CoordinatesD;

				int index = 0;
				if (m_showAll)
				{
					// The translation belongs to the second file of the pair, hence m_currIndex+1
					// or the null slice index itself.
					index = m_currIndex + 1;
				}
				else
				{
					index = m_nullTransFilesIndex[m_currIndex];
				}

				m_translations[index] = CoordinatesD.Add(m_translations[index - 1], tempoffset) as CoordinatesD;
			}
		}

		/// <summary>
		/// Runs on OK in the partial mode. Visited slices were chained on their neighbour's stored
		/// value, and unvisited slices after the first null slice are shifted here by the latest
		/// visited slice's value.
		/// </summary>
		private void setTrans2Abs()
		{
			ICoordinatesD tempOffset = m_translations[m_nullTransFilesIndex[0]];
			ICoordinatesD prevAdded = null;
			int index = 1;

			// Entries up to the first null slice stay as they are. With nulls {2,4,5}: j=3 adds
			// t2; j=4 adds t2 and t4 becomes the base; j=5 follows 4 directly and adds t2 again;
			// j=6 adds the new t5.
			for (int j = m_nullTransFilesIndex[0] + 1; j < m_translations.Length; j++)
			{
				bool isNullSlice = (index < m_nullTransFilesIndex.Count) && (m_nullTransFilesIndex[index] == j);
				// A null slice right after another null slice was chained on that slice's stored
				// value, so it needs the same amount that slice received.
				ICoordinatesD added = (isNullSlice && m_nullTransFilesIndex[index - 1] == j - 1) ? prevAdded : tempOffset;
				if (added != null)
				{
					m_translations[j] = CoordinatesD.Add(m_translations[j], added);
				}
				prevAdded = added;

				if (isNullSlice)
				{
					// Later non-null slices are measured from this visited slice, whose value is
					// now final.
					tempOffset = m_translations[j];
					index++;
				}
			}
		}

		/// <summary>
		/// Loads files index and index+1 as the first and second image, then crops both to the ROI
		/// chosen in the combo box unless the whole image is selected.
		/// </summary>
		private void SetCurrPics(int index)
		{
			int roiCboxIndex = this.m_CBoxROI.SelectedIndex;
			string roiCboxSelection = "";
			// With an empty combo box the selection stays "" and matches neither branch below, so
			// the whole images are used.
			if (roiCboxIndex >= 0)
			{
				roiCboxSelection = this.m_CBoxROI.Items[roiCboxIndex] as string;
			}

			m_firstPic = new Image(m_files[index]);
			m_secondPic = new Image(m_files[index + 1]);

			//No need to do this since we take the whole image
			if (roiCboxSelection == m_entireImgRoiTxt)
			{
				return;
			}

			//By now we always have a ROI selected in the combobox.
			//Three cases:
			// 1) Combo box is empty: Nothing should be done
			// 2) Index selected is below zero: no ROI is selected
			// 3) Index selected is above zero: selection is made from the box
			if (roiCboxSelection.StartsWith("ROI"))
			{
				roiCboxSelection = roiCboxSelection.Replace("ROI ", "");
				// Entries are named "ROI 1", "ROI 2", and so on, so subtracting 1 gives the
				// position in m_imgROI.
				int ROIindex = int.Parse(roiCboxSelection) - 1;
				ShapeSet tempshpst = new ShapeSet();
				tempshpst.Add(m_imgROI[ROIindex] as IShapeND);
				this.m_firstPic.ROI = tempshpst;
				this.m_secondPic.ROI = tempshpst;
				// SubCopy is passed each image as both source and destination, after the ROI was
				// assigned.
				Jaltevio.Images.Utility.Functions.SubCopy(this.m_firstPic, this.m_firstPic, true);
				Jaltevio.Images.Utility.Functions.SubCopy(this.m_secondPic, this.m_secondPic, true);
			}
		}
		#endregion
		
		#region Event handlers
		/// <summary>
		/// Adds the current translation to the current translation array then moves to the next volume
		/// </summary>
		private void nextBtn_Click(object sender, EventArgs e)
		{
			m_buttonPrevious.Enabled = true;
			addCurrTrans();
			if (m_showAll)
			{
				// Pairs run from 0 to Count-2, so with 4 files the step from pair 2 fails this
				// test and enables OK instead.
				if (m_currIndex + 2 < m_files.Count)
				{
					m_currIndex++;
					this.SetCurrPics(m_currIndex);
					if (m_adjustEnabled)
					{
						this.computeCorrImg();
					}
				}
				else
				{
					m_buttonOk.Enabled = true;
				}
			}
			else
			{
				if (m_currIndex < m_nullTransFilesIndex.Count - 1)
				{
					m_currIndex++;
					this.SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
					if (m_adjustEnabled)
					{
						this.computeCorrImg();
					}
				}
				else
				{
					m_buttonOk.Enabled = true;
				}
			}

			// Points are cleared on every move, so a pair visited again needs new clicks; its
			// earlier translation stays in the arrays until it is overwritten.
			m_firstTool.CurrentShapeSet.Clear();
			m_secondTool.CurrentShapeSet.Clear();
			DisplayImg();
			m_isTransInitialized = false;
			m_buttonNext.Enabled = false;
			m_labelCurrTrans.Text = Jaltevio.Library.LocalizedString("Current translation") + ":";
			// The counter shows how many pairs remain and is updated by parsing its own text.
			m_sliceCountLbl.Text = (int.Parse(m_sliceCountLbl.Text) - 1).ToString();
		}

		/// <summary>
		/// Adds the current translation to the current translation array to 
		/// keep it in memory then returns to the previous volume
		/// </summary>
		private void previousBtn_Click(object sender, EventArgs e)
		{
			// The current translation is committed before moving back so it is not lost.
			addCurrTrans();
			if (m_currIndex > 0)
			{
				m_currIndex--;
				if (this.ShowAllFiles)
				{
					this.SetCurrPics(m_currIndex);
				}
				else
				{
					this.SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
				}
				if (m_adjustEnabled)
				{
					this.computeCorrImg();
				}
				m_buttonOk.Enabled = false;
			}
			if (m_currIndex == 0)
			{
				m_buttonPrevious.Enabled = false;
			}
			m_firstTool.CurrentShapeSet.Clear();
			m_secondTool.CurrentShapeSet.Clear();
			DisplayImg();
			m_isTransInitialized = false;
			m_buttonNext.Enabled = false;
			m_labelCurrTrans.Text = Jaltevio.Library.LocalizedString("Current translation") + ":";
			m_sliceCountLbl.Text = (int.Parse(m_sliceCountLbl.Text) + 1).ToString();
		}

		/// <summary>
		/// Adds the current translation to the translation array, then closes the dialog and returns DialogResult.OK
		/// </summary>
		private void okBtn_Click(object sender, EventArgs e)
		{
			// The last pair has no Next click, so its translation is committed here before the
			// partial mode converts values to absolute ones.
			this.addCurrTrans();
			if (!this.ShowAllFiles)
			{
				this.setTrans2Abs();
			}
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Closes the dialog and returns DialogResult.Cancel
		/// </summary>
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region 2D imageview display
		/// <summary>
		/// Rebuilds both views: image, clicked point and a "Z =" label that shows the file index of
		/// each image, then fits both zooms to the window.
		/// </summary>
		private void DisplayImg()
		{
			m_firstSliceIndex.Clear();
			m_secondSliceIndex.Clear();
			if (ShowAllFiles)
			{
				m_firstSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + m_currIndex.ToString(), 0, 0));
				m_secondSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + (m_currIndex + 1).ToString(), 0, 0));
			}
			else
			{
				m_firstSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + (m_nullTransFilesIndex[m_currIndex] - 1).ToString(), 0, 0));
				m_secondSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + m_nullTransFilesIndex[m_currIndex].ToString(), 0, 0));
			}
			ITextProperties t = m_firstSliceIndex.GraphicPropertiesCollection.Find<ITextProperties>();
			// Both labels use a 16-point font in their current family with AutoScale off.
			t.Font = new Font(t.Font.FontFamily, 16);
			t.AutoScale = false;
			ITextProperties t2 = m_secondSliceIndex.GraphicPropertiesCollection.Find<ITextProperties>();
			t2.Font = new Font(t2.Font.FontFamily, 16);
			t2.AutoScale = false;

			m_firstImgView.Data.Clear();
			m_firstImgView.Data.Add(m_firstPic);
			m_firstImgView.Data.Add(m_firstTool.CurrentShapeSet);
			m_firstImgView.Data.Add(m_firstSliceIndex);
			m_secondImgView.Data.Clear();
			m_secondImgView.Data.Add(m_secondPic);
			m_secondImgView.Data.Add(m_secondTool.CurrentShapeSet);
			m_secondImgView.Data.Add(m_secondSliceIndex);
			m_firstZoomTool.FitToWindow();
			m_secondZoomTool.FitToWindow();
		}
		#endregion

		#region Zoom tools
		/// <summary>
		/// Keeps at most one point per view by removing the older one. The first time both views
		/// hold a point it enables OK or Next and shows the correlation tooltip; later moves
		/// refresh the label and tooltip.
		/// </summary>
		private void OnFirstShapeChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if ((m_firstTool.CurrentShapeSet as ShapeSet).Count > 1)
			{
				m_firstTool.CurrentShapeSet.RemoveAt(0);
			}
			if (!m_isTransInitialized)
			{
				if (m_secondTool.CurrentShapeSet.Count > 0
					&& m_firstTool.CurrentShapeSet.Count > 0)
				{
					m_isTransInitialized = true;
					if (m_showAll && (m_currIndex == m_files.Count - 1) ||
						 !m_showAll && (m_currIndex == m_nullTransFilesIndex.Count - 1))
					{
						m_buttonOk.Enabled = true;
					}
					else
					{
						m_buttonNext.Enabled = true;
					}
					if (m_adjustEnabled)
					{
						dispToolTip(m_firstImgView);
					}
					DispCurrTrans();
				}
			}
			else
			{
				DispCurrTrans();
				if (m_adjustEnabled)
				{
					dispToolTip(m_firstImgView); //Tooltip just displays the crossCorrelation value at the dot position
				}
			}
		}

		/// <summary>
		/// Same as OnFirstShapeChanged, except that with auto-adjust checked AdjustClick runs
		/// before the tooltip and label are refreshed.
		/// </summary>
		private void OnSecondShapeChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if ((m_secondTool.CurrentShapeSet as ShapeSet).Count > 1)
			{
				m_secondTool.CurrentShapeSet.RemoveAt(0);
			}

			if (!m_isTransInitialized)
			{
				if (m_secondTool.CurrentShapeSet.Count > 0
					&& m_firstTool.CurrentShapeSet.Count > 0)
				{
					m_isTransInitialized = true;
					if (m_showAll && (m_currIndex == m_files.Count - 1)
						|| !m_showAll && (m_currIndex == m_nullTransFilesIndex.Count - 1))
					{
						m_buttonOk.Enabled = true;
					}
					else
					{
						m_buttonNext.Enabled = true;
					}
					if (m_adjustEnabled)
					{
						if (m_checkBoxAutoAdjust.Checked)
						{
							AdjustClick();
						}
						dispToolTip(m_secondImgView);
					}
					DispCurrTrans();
				}
			}
			else
			{
				if (m_adjustEnabled && m_checkBoxAutoAdjust.Checked)
				{
					AdjustClick();
				}
				DispCurrTrans();
				if (m_adjustEnabled)
				{
					dispToolTip(m_secondImgView);
				}
			}
		}

		private void DispCurrTrans()
		{
			// Same first-minus-second difference that addCurrTrans stores, so the label previews
			// the value Next or OK will keep.
			CoordinatesD tempVer = CoordinatesD.Subtract((m_firstTool.CurrentShapeSet[0] as IShapeND).BoundingBoxND.P1
				, (m_secondTool.CurrentShapeSet[0] as IShapeND).BoundingBoxND.P1) as CoordinatesD;
			m_labelCurrTrans.Text = Jaltevio.Library.LocalizedString("Current translation") + ": (" + tempVer.X.ToString() + ", " + tempVer.Y.ToString() + ")";
		}

		/// <summary>
		/// Pads both images into canvases twice their size, filled with the first image's mean from
		/// its first moments entry. The first image goes at offset (width,height) and the second at
		/// the origin: a 100x80 pair gives 200x160 canvases with the first pasted at (100,80).
		/// </summary>
		private void computeCorrImg()
		{
			m_crossCorr = new Image();
			int imgX = (int)m_firstPic.Size.X;
			int imgY = (int)m_firstPic.Size.Y;

			Jaltevio.Math.Moments [] firstPicHist;
			Jaltevio.Images.Measurements.Functions.Moments(m_firstPic, out firstPicHist);

			Image _larger1 = new Image(new Coordinates(imgX * 2, imgY * 2));
			Image _larger2 = new Image(new Coordinates(imgX * 2, imgY * 2));

			Jaltevio.Images.Utility.Functions.Fill(_larger1, firstPicHist[0].Mean);
			Jaltevio.Images.Utility.Functions.Fill(_larger2, firstPicHist[0].Mean);

			Jaltevio.Images.Utility.Functions.Paste(m_firstPic, _larger1, new Coordinates(imgX, imgY));
			Jaltevio.Images.Utility.Functions.Paste(m_secondPic, _larger2, new Coordinates(0, 0));

			try
			{
				Jaltevio.Images.Matching.Functions.CrossCorrelate(_larger1, _larger2, m_crossCorr, true);
			}
			catch (Exception)
			{
				// On failure the dialog keeps working for manual clicks, but tooltips and
				// auto-adjust are switched off.
				MessageBox.Show(Jaltevio.Library.LocalizedString("There was an issue while computing the crosscorrelation between images. Auto-adjust will not be available."));
				m_adjustEnabled = false;
				m_checkBoxAutoAdjust.Enabled = false;
			}
		}

		/// <summary>
		/// Maps the clicked offset to a pixel of the correlation image: a 100x80 image with points
		/// (30,40) and (25,42) gives offset (5,-2), read at (105,78). The (long) casts truncate
		/// fractional coordinates toward zero.
		/// </summary>
		private void dispToolTip(Control control)
		{
			Jaltevio.Geometry.Coordinates centerOffset = new Coordinates(m_firstPic.Size.X.Value, m_firstPic.Size.Y.Value) as Coordinates;

			CoordinatesD v1 = m_firstTool.CurrentShapeSet[0].BoundingBoxND.P1 as CoordinatesD;
			CoordinatesD v2 = m_secondTool.CurrentShapeSet[0].BoundingBoxND.P1 as CoordinatesD;

			Coordinates acutalOffset = new Coordinates((long)(v1.X - v2.X), (long)(v1.Y - v2.Y));
			acutalOffset = (Coordinates)Coordinates.Add(acutalOffset, centerOffset);
			string text = ((double)m_crossCorr[acutalOffset]).ToString();
			m_toolTipCorr.SetToolTip(control, text);
		}
		#endregion

		#region Others events

		/// <summary>
		/// Changing the ROI reloads and crops the current pair, rebuilds the correlation if still
		/// enabled and clears both points, since earlier clicks referred to the other crop.
		/// </summary>
		private void roiCBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_files != null)
			{
				if (ShowAllFiles)
				{
					this.SetCurrPics(m_currIndex);
				}
				else
				{
					this.SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
				}
				if (m_adjustEnabled)
				{
					this.computeCorrImg();
				}
				m_firstTool.CurrentShapeSet.Clear();
				m_secondTool.CurrentShapeSet.Clear();
				DisplayImg();
				m_isTransInitialized = false;
				m_buttonNext.Enabled = false;
			}
		}

		private void zoomSymChecked_CheckedChanged(object sender, EventArgs e)
		{
			this.DisplayImg();
		}

		/// <summary>
		/// Keeps a copy of the mouse arguments of the last recentre, so the zoom handlers can
		/// recentre the partner view at the same position.
		/// </summary>
		private void OnSetCenterExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_CheckBoxSynchZoom.Checked)
			{
				m_mouseEventArgs = e.Args as Jaltevio.Windows.MouseEventArgs;
				m_mouseEventArgs = new Jaltevio.Windows.MouseEventArgs(
					m_mouseEventArgs.EventType,
					m_mouseEventArgs.Button,
					m_mouseEventArgs.ModifierKeys,
					m_mouseEventArgs.Clicks,
					m_mouseEventArgs.X,
					m_mouseEventArgs.Y,
					m_mouseEventArgs.Delta);
			}

		}
		/// <summary>
		/// Replays the zoom-out on the partner tool. Its Executed event re-enters this handler, and
		/// m_skipEvent, set to true for the using block, stops that call from replaying again.
		/// </summary>
		private void OnDecreaseFactorExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_CheckBoxSynchZoom.Checked)
			{
				if (m_skipEvent)
				{
					return;
				}

				using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent", true))
				{
					OtherZoomingTool.Commands.SetCenter.Execute(m_mouseEventArgs, OtherImageView);
					OtherZoomingTool.Commands.DecreaseFactor.Execute();
				}
			}

		}
		/// <summary>
		/// Zoom-in counterpart of OnDecreaseFactorExecuted, with the same partner replay and
		/// m_skipEvent guard.
		/// </summary>
		private void OnIncreaseFactorExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_CheckBoxSynchZoom.Checked)
			{
				if (m_skipEvent)
				{
					return;
				}

				using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent", true))
				{
					OtherZoomingTool.Commands.SetCenter.Execute(m_mouseEventArgs, OtherImageView);
					OtherZoomingTool.Commands.IncreaseFactor.Execute();
				}
			}

		}
		#endregion
	}
}
