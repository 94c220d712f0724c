/*
 * Shows two slice images side by side so the user can mark one matching point in each, turning
 * each pair of marks into a translation chained onto the previous file's entry in Translasions.
 * SetFiles loads the first pair. Next and Previous move through pairs, and each first calls
 * addCurrTrans to store the current marks. Ok stores the last marks and, when only null entries
 * were shown, rebases the later entries with setTrans2Abs. For each pair, computeCorrImg builds a
 * cross-correlation image that drives the tooltip value and the optional AdjustClick snap of the
 * second mark. While the synchronisation box is checked, zoom commands in one view are repeated on
 * the other, found through each view's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aphelion4.Controls.Importation.ThreeD
{
    public partial class ManualRegistrationDialog : Form
    {
        #region Properties

        /// <summary>
        /// One entry per file, and entry i belongs to file i. The dialog writes an entry by adding
        /// the local shift between marks to entry i-1. When ShowAllFiles is false, the null entries
        /// choose which pairs are shown, so this must be set before SetFiles.
        /// </summary>
        private Jaltevio.Geometry.ICoordinatesD[] m_translations;
        public Jaltevio.Geometry.ICoordinatesD[] Translasions
        {
            get { return m_translations; }
            set { m_translations = value; }
        }

        /// <summary>
        /// Mark positions per step, indexed by m_currIndex and sized in SetFiles to the number of
        /// steps.
        /// </summary>
        private Jaltevio.Geometry.ICoordinatesD[] m_firstPicPos;

        private Jaltevio.Geometry.ICoordinatesD[] m_secondPicPos;

        private List<string> m_files;

        /// <summary>
        /// True shows every consecutive file pair. False shows only pairs whose second file has a
        /// null entry in m_translations.
        /// </summary>
        private bool m_showAll;
        public bool ShowAllFiles
        {
            get { return m_showAll; }
            set { m_showAll = value; }
        }

        /// <summary>
        /// Indexes of files whose translation was null when SetFiles ran, in ascending order. In
        /// the false ShowAllFiles mode, m_currIndex indexes this list.
        /// </summary>
        private List<int> m_nullTransFilesIndex;

        private Jaltevio.Images.ImageView m_firstImgView;

        private Jaltevio.Images.ImageView m_secondImgView;

        private Jaltevio.Images.Image m_firstPic;

        private Jaltevio.Images.Image m_secondPic;

        /// <summary>
        /// Correlation of the padded first and second pictures, rebuilt by computeCorrImg. A shift
        /// (sx, sy) between marks is read at (sx + width, sy + height).
        /// </summary>
        private Jaltevio.Images.Image m_crossCorr;
        private Jaltevio.Geometry.ShapeSet m_imgROI;
        public Jaltevio.Geometry.ShapeSet ROI
        {
            get { return m_imgROI; }
            // Appends one combo item per shape plus the whole-image item and selects that last
            // item. The selection raises roiCBox_SelectedIndexChanged, which reloads the pair only
            // once files are set.
            set
            {
                m_imgROI = value;
                SetRoiCBox();
            }
        }

        /// <summary>
        /// Localized combo text that SetCurrPics compares against to mean no ROI restriction.
        /// </summary>
        string m_entireImgRoiTxt;
        /// <summary>
        /// Copy of the last SetCenter arguments, replayed on the other view when zoom is
        /// synchronised.
        /// </summary>
        Jaltevio.Windows.MouseEventArgs m_mouseEventArgs;
        /// <summary>
        /// Zoom tool and view that receive mirrored zoom commands, chosen on mouse enter from the
        /// entered view's Tag.
        /// </summary>
        Jaltevio.Windows.ZoomingTool OtherZoomingTool;
        Jaltevio.Images.ImageView OtherImageView;
        /// <summary>
        /// Set while a zoom command is being mirrored, so the echoed events from the other tool are
        /// ignored.
        /// </summary>
        bool m_skipEvent = false;

        private Jaltevio.Windows.ZoomingTool m_firstZoomTool;
        private Jaltevio.Windows.ZoomingTool m_secondZoomTool;

        private Jaltevio.Drawing.DrawingTool m_firstTool, m_secondTool;
        /// <summary>
        /// Current step: the first file of the pair when all files are shown, otherwise an index
        /// into m_nullTransFilesIndex.
        /// </summary>
        private int m_currIndex;
        /// <summary>
        /// True once both views hold a mark for the current step. Only then does addCurrTrans store
        /// anything.
        /// </summary>
        private bool m_isTransInitialized;
        
        /// <summary>
        /// Cleared if the cross-correlation fails and never set again. Gates the tooltip,
        /// AdjustClick and computeCorrImg on navigation and ROI changes.
        /// </summary>
        private bool m_adjustEnabled;

        /// <summary>
        /// Overlay text sets holding each view's "Z = n" label, rebuilt by DisplayImg.
        /// </summary>
        private Jaltevio.Geometry.ShapeSet m_firstSliceIndex;
        private Jaltevio.Geometry.ShapeSet m_secondSliceIndex;

        #endregion

        #region Constructors

        public ManualRegistrationDialog()
        {
            InitializeComponent();

            //initialize image view and this as event handler
            m_firstImgView = new Jaltevio.Images.ImageView { Dock = DockStyle.Fill };
            m_secondImgView = new Jaltevio.Images.ImageView { Dock = DockStyle.Fill };
            // Entering a view makes it active and, when zoom is synchronised, selects the other
            // view as the mirror target.
            m_firstImgView.MouseEnter += new EventHandler(OnImageViewMouseEnter);
            m_secondImgView.MouseEnter += new EventHandler(OnImageViewMouseEnter);

            //add image views to panels
            m_panelfirstPic.Controls.Add(m_firstImgView);
            m_panelSecondPic.Controls.Add(m_secondImgView);

            //initialize images and files
            m_firstPic = new Jaltevio.Images.Image();
            m_secondPic = new Jaltevio.Images.Image();
            m_crossCorr = new Jaltevio.Images.Image();
            m_nullTransFilesIndex = new List<int>();

            //initialize zoom tools
            m_firstZoomTool = new Jaltevio.Windows.ZoomingTool
            {
                ZoomingMode = Jaltevio.Windows.ZoomingModeEnum.ZoomIn,
                Window = m_firstImgView
            };
            // Both zoom tools share the same handlers, which mirror to whichever tool
            // OnImageViewMouseEnter last selected rather than to the sender.
            m_firstZoomTool.Commands.SetCenter.Executed += OnSetCenterExecuted;
            m_firstZoomTool.Commands.IncreaseFactor.Executed += OnIncreaseFactorExecuted;
            m_firstZoomTool.Commands.DecreaseFactor.Executed += OnDecreaseFactorExecuted;

            m_secondZoomTool = new Jaltevio.Windows.ZoomingTool
            {
                ZoomingMode = Jaltevio.Windows.ZoomingModeEnum.ZoomIn,
                Window = m_secondImgView
            };
            m_secondZoomTool.Commands.SetCenter.Executed += OnSetCenterExecuted;
            m_secondZoomTool.Commands.IncreaseFactor.Executed += OnIncreaseFactorExecuted;
            m_secondZoomTool.Commands.DecreaseFactor.Executed += OnDecreaseFactorExecuted; ;

            //initialize flags
            m_currIndex = 0;
            // Starting defaults: all files shown, and auto-adjust allowed until a correlation
            // fails.
            m_isTransInitialized = false;
            m_adjustEnabled = true;
            m_showAll = true;

            //Initialize drawing tools & link zoom tool
            m_firstTool = new Jaltevio.Drawing.DrawingTool
            {
                DrawingMode = Jaltevio.Drawing.DrawingModeEnum.dmPoint,
                Window = m_firstImgView,
                
                CurrentShapeSet = new Jaltevio.Geometry.ShapeSet()
            };
            (m_firstTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).StandardProperties.LineColor = System.Drawing.Color.Red;
            (m_firstTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).GraphicPropertiesCollection.Find<Jaltevio.Drawing.IPointProperties>().Symbol = Jaltevio.Drawing.PointSymbolEnum.UpTriangle;
            (m_firstTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).ItemAdded += OnFirstShapeChanged;
            m_firstTool.CoordinatesAlignment = Jaltevio.Drawing.CoordinatesAlignmentEnum.Center;

            // Set up like the first tool, except that its ItemAdded handler is the one that can
            // run AdjustClick.
            m_secondTool = new Jaltevio.Drawing.DrawingTool
            {
                DrawingMode = Jaltevio.Drawing.DrawingModeEnum.dmPoint,
                Window = m_secondImgView,
                CurrentShapeSet = new Jaltevio.Geometry.ShapeSet()
            };
            (m_secondTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).StandardProperties.LineColor = System.Drawing.Color.Red;
            (m_secondTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).GraphicPropertiesCollection.Find<Jaltevio.Drawing.IPointProperties>().Symbol = Jaltevio.Drawing.PointSymbolEnum.UpTriangle;
            (m_secondTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).ItemAdded += OnSecondShapeChanged;
            m_secondTool.CoordinatesAlignment = Jaltevio.Drawing.CoordinatesAlignmentEnum.Center;

            // Cross-wiring: each view's Tag holds the other view's zoom tool, read in
            // OnImageViewMouseEnter.
            m_firstImgView.Tag = m_secondZoomTool;
            m_secondImgView.Tag = m_firstZoomTool;

            m_skipEvent = false;
            // Ok, Previous and Next stay disabled until marks are placed and steps are taken.
            m_buttonOk.Enabled = false;
            m_buttonPrevious.Enabled = false;
            m_buttonNext.Enabled = false;
            m_richTxtBoxInfo.BackColor = System.Drawing.Color.LightYellow;

            m_firstSliceIndex = new Jaltevio.Geometry.ShapeSet();
            m_secondSliceIndex = new Jaltevio.Geometry.ShapeSet();
            m_entireImgRoiTxt = Jaltevio.Library.LocalizedString("Entire Image");
        }

        #endregion

        #region Methods

        private void OnImageViewMouseEnter(object sender, EventArgs e)
        {
            ActiveControl = sender as Control;
            if (m_CheckBoxSynchZoom.Checked)
            {
                // The Tag cast assumes sender is one of the two views set up in the constructor.
                OtherZoomingTool = (Jaltevio.Windows.ZoomingTool)(sender as Jaltevio.Images.ImageView).Tag;
                OtherImageView = (Jaltevio.Images.ImageView)OtherZoomingTool.Window;
            }
            
        }

        /// <summary>
        /// With ShowAllFiles, n files give n-1 steps. Otherwise there is one step per null
        /// translation, and for null index k the pair shown is files k-1 and k. Example: five files
        /// with entries [t0, null, t2, null, t4] give null indexes [1,3], two steps, first pair
        /// files 0 and 1, and counter "1". The correlation is computed here regardless of
        /// m_adjustEnabled.
        /// </summary>
        public void SetFiles(List<string> files)
        {
            m_files = files;
            m_currIndex = 0;

            if (m_showAll)
            {
                m_firstPicPos = new Jaltevio.Geometry.CoordinatesD[m_files.Count  - 1];
                m_secondPicPos = new Jaltevio.Geometry.CoordinatesD[m_files.Count - 1];
                SetCurrPics(m_currIndex);

                m_sliceCountLbl.Text = (m_files.Count - 1).ToString();
            }
            else
            {
                for (int i = 0; i < m_translations.Length; i++)
                {
                    if (m_translations[i] == null)
                    {
                        m_nullTransFilesIndex.Add(i);
                    }
                }

                m_firstPicPos = new Jaltevio.Geometry.CoordinatesD[m_nullTransFilesIndex.Count];
                m_secondPicPos = new Jaltevio.Geometry.CoordinatesD[m_nullTransFilesIndex.Count];
                SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);

                m_sliceCountLbl.Text = (m_nullTransFilesIndex.Count - 1).ToString();
            }
            computeCorrImg();
            DisplayImg();
        }

        /// <summary>
        /// Items are named "ROI 1" to "ROI n" in shape order, which SetCurrPics parses back to a
        /// zero-based index. The whole-image item comes last and is selected.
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

        /// <summary>
        /// Stores the current marks and sets the target entry to entry i-1 plus (first mark minus
        /// second mark). Example: marks (10,10) and (7,12) give (3,-2), so with entry 0 at (0,0),
        /// show-all step 0 writes entry 1 = (3,-2). Entry i-1 is read as stored, so entries follow
        /// unadjusted neighbours until setTrans2Abs runs.
        /// </summary>
        private void addCurrTrans()
        {
            if (m_isTransInitialized)
            {
                m_firstPicPos[m_currIndex] = m_firstTool.CurrentShapeSet[0].BoundingBoxND.P1;
                m_secondPicPos[m_currIndex] = m_secondTool.CurrentShapeSet[0].BoundingBoxND.P1;
                var TempTrans = Jaltevio.Geometry.CoordinatesD.Subtract(m_firstPicPos[m_currIndex], m_secondPicPos[m_currIndex]);

                // Target entry is the second file of the pair shown.
                int i = 0;
                if (m_showAll)
                {
                    i = m_currIndex + 1;
                }
                else
                {
                    i = m_nullTransFilesIndex[m_currIndex];
                }
                m_translations[i] = Jaltevio.Geometry.CoordinatesD.Add(m_translations[i - 1], TempTrans);
            }
        }
        
        /// <summary>
        /// Walks the entries after the first null index, which itself stays unchanged. Uncorrected
        /// entries, and a corrected entry after an uncorrected one, get the latest corrected
        /// entry's value added. Example: with null indexes [1,3] over five entries, entries 2 and 3
        /// get entry 1 added; adjusted entry 3 then becomes the base, and entry 4 gets it added.
        /// </summary>
        private void setTrans2Abs()
        {
            var lastCorrectTranslationVectors = m_translations[m_nullTransFilesIndex[0]];
            Jaltevio.Geometry.ICoordinatesD previousAdded = null;

            int j = 1;
            for (int i = m_nullTransFilesIndex[0] + 1; i < m_translations.Length; i++)
            {
                bool isCorrected = j < m_nullTransFilesIndex.Count && m_nullTransFilesIndex[j] == i;
                // A corrected entry right after another corrected entry was chained on that entry's
                // stored value, so it needs the same amount that entry received.
                var added = (isCorrected && m_nullTransFilesIndex[j - 1] == i - 1) ? previousAdded : lastCorrectTranslationVectors;
                // previousAdded is null when the first two corrected entries are adjacent, so the
                // second gets nothing, having been chained on the unmoved first one.
                if (added != null)
                    m_translations[i] = Jaltevio.Geometry.CoordinatesD.Add(m_translations[i], added);
                previousAdded = added;

                // On reaching the next corrected entry, its adjusted value becomes the base for
                // the entries that follow.
                if (j < m_nullTransFilesIndex.Count)
                {
                    if (m_nullTransFilesIndex[j] == i)
                    {
                        lastCorrectTranslationVectors = m_translations[i];
                        j += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Loads files index and index+1 as the first and second pictures, so index must be at most
        /// Count-2. A selected "ROI n" item restricts both pictures to shape n-1 of ROI and runs
        /// SubCopy on each in place. The whole-image item, or no selection, leaves them full.
        /// </summary>
        private void SetCurrPics(int index)
        {
            //get ROI
            int selectedRoiIndex = m_CBoxROI.SelectedIndex;
            string selectedRoiText = "";
            if(selectedRoiIndex >= 0) selectedRoiText = (string)m_CBoxROI.Items[selectedRoiIndex];
            m_firstPic = new Jaltevio.Images.Image(m_files[index]);
            m_secondPic = new Jaltevio.Images.Image(m_files[index + 1]);

            //adjust ROI
            if(selectedRoiText == m_entireImgRoiTxt) { }
            else if(selectedRoiText.StartsWith("ROI"))
            {
                selectedRoiText = selectedRoiText.Replace("ROI ", "");
                // Example: "ROI 3" becomes "3" and then shape index 2.
                int roiIndex = int.Parse(selectedRoiText) - 1;
                Jaltevio.Geometry.ShapeSet localROI = new Jaltevio.Geometry.ShapeSet();
                localROI.Add(m_imgROI[roiIndex]);
                m_firstPic.ROI = localROI;
                m_secondPic.ROI = localROI;
                Jaltevio.Images.Utility.Functions.SubCopy(m_firstPic, m_firstPic, true);
                Jaltevio.Images.Utility.Functions.SubCopy(m_secondPic, m_secondPic, true);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Stores the current marks, then advances if a further pair exists; otherwise it only
        /// enables Ok. Example: four files in show-all mode give steps 0 to 2, and at step 2 the
        /// test 2+2&lt;4 fails. Either way, marks are cleared, Next waits for both views to be
        /// marked again, and the counter label drops by one.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            m_buttonPrevious.Enabled = true;
            addCurrTrans();

            if (m_showAll)
            {
                if (m_currIndex + 2 < m_files.Count)
                {
                    m_currIndex += 1;
                    SetCurrPics(m_currIndex);
                    if (m_adjustEnabled)
                        computeCorrImg();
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
                    m_currIndex += 1;
                    SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
                    if (m_adjustEnabled)
                        computeCorrImg();
                }
                else
                {
                    m_buttonOk.Enabled = true;
                }
            }

            // Clearing must follow addCurrTrans, which reads these marks.
            m_firstTool.CurrentShapeSet.Clear();
            m_secondTool.CurrentShapeSet.Clear();
            DisplayImg();
            
            m_isTransInitialized = false;
            m_buttonNext.Enabled = false;

            m_labelCurrTrans.Text = Jaltevio.Library.LocalizedString("Current translation") + ":";
            m_sliceCountLbl.Text = (int.Parse(m_sliceCountLbl.Text) - 1).ToString();
        }

        /// <summary>
        /// Steps back one pair after storing the current marks. The earlier entry keeps its stored
        /// value. Its marks are not restored, and placing new ones overwrites that entry when
        /// leaving the step. Ok is disabled again, and Previous is disabled at step 0.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            addCurrTrans();

            if (m_currIndex > 0)
            {
                m_currIndex -= 1;
                if (m_showAll)
                {
                    SetCurrPics(m_currIndex);
                }
                else
                {
                    SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
                }
                if (m_adjustEnabled)
                    computeCorrImg();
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
        /// Stores the last step's marks. In the null-entries mode, setTrans2Abs then rebases later
        /// entries before the dialog closes with OK.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            addCurrTrans();

            if (!ShowAllFiles)
            {
                setTrans2Abs();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Rebuilds each view's content in the order picture, marks, Z label, then fits both views
        /// to their windows, which resets any zoom. The labels show the pair's file indexes:
        /// m_currIndex and m_currIndex+1, or k-1 and k for null index k.
        /// </summary>
        private void DisplayImg()
        {
            m_firstSliceIndex.Clear();
            m_secondSliceIndex.Clear();
            if(m_showAll)
            {
                m_firstSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + m_currIndex.ToString(), 0,0));
                m_secondSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + (m_currIndex + 1).ToString(), 0, 0));
            }
            else
            {
                m_firstSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + (m_nullTransFilesIndex[m_currIndex] - 1).ToString(), 0, 0));
                m_secondSliceIndex.Add(new Jaltevio.Geometry.TwoD.Text("Z = " + m_nullTransFilesIndex[m_currIndex].ToString(), 0, 0));
            }

            Jaltevio.Drawing.ITextProperties imgTxtProps = m_firstSliceIndex.GraphicPropertiesCollection.Find<Jaltevio.Drawing.ITextProperties>();
            imgTxtProps.Font = new System.Drawing.Font(imgTxtProps.Font.FontFamily, 16);
            imgTxtProps.AutoScale = false;

            imgTxtProps = m_secondSliceIndex.GraphicPropertiesCollection.Find<Jaltevio.Drawing.ITextProperties>();
            imgTxtProps.Font = new System.Drawing.Font(imgTxtProps.Font.FontFamily, 16);
            imgTxtProps.AutoScale = false;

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
        
        /// <summary>
        /// Keeps only the newest mark in the first view. The first time both views hold a mark in a
        /// step, it sets m_isTransInitialized and enables Ok or Next by comparing m_currIndex with
        /// the mode's last index. Later marks only refresh the translation label and tooltip.
        /// </summary>
        private void OnFirstShapeChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if ((m_firstTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).Count > 1)
            {
                m_firstTool.CurrentShapeSet.RemoveAt(0);
            }
            
            if (!m_isTransInitialized)
            {
                if (m_secondTool.CurrentShapeSet.Count > 0 && m_firstTool.CurrentShapeSet.Count > 0)
                {
                    m_isTransInitialized = true;
                    if ((m_showAll && m_currIndex == m_files.Count - 1) || (!m_showAll && m_currIndex == m_nullTransFilesIndex.Count - 1))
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
                    dispToolTip(m_firstImgView);
            }
        }

        /// <summary>
        /// Works like OnFirstShapeChanged for the second view. When auto-adjust is allowed and
        /// checked, AdjustClick first moves the new mark, so the label and tooltip show the
        /// adjusted shift.
        /// </summary>
        private void OnSecondShapeChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if ((m_secondTool.CurrentShapeSet as Jaltevio.Geometry.ShapeSet).Count > 1)
            {
                m_secondTool.CurrentShapeSet.RemoveAt(0);
            }

            if (!m_isTransInitialized)
            {
                if (m_secondTool.CurrentShapeSet.Count > 0 && m_firstTool.CurrentShapeSet.Count > 0)
                {
                    m_isTransInitialized = true;
                    if ((m_showAll && m_currIndex == m_files.Count - 1) || (!m_showAll && m_currIndex == m_nullTransFilesIndex.Count - 1))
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
                    dispToolTip(m_secondImgView);
            }
        }

        /// <summary>
        /// Moves the point picked in the second view so that the shift between the two picks is
        /// the one of highest cross-correlation within AdjustRadius pixels of the picked shift,
        /// read in m_crossCorr at shift + (w,h) as dispToolTip reads it.
        /// </summary>
        private void AdjustClick()
        {
            // The cast assumes the second view's mark is a point shape.
            Jaltevio.Geometry.TwoD.IPointF point = (Jaltevio.Geometry.TwoD.IPointF)m_secondTool.CurrentShapeSet[0];
            Jaltevio.Geometry.ICoordinatesD first = m_firstTool.CurrentShapeSet[0].BoundingBoxND.P1;
            long width = m_firstPic.Size.X.Value;
            long height = m_firstPic.Size.Y.Value;
            // Shifts truncate toward zero, as in dispToolTip. Example: first mark (40,30) and
            // second (37.6,31) give shift (2,-1), so dx runs -3 to 7 and dy runs -6 to 4, for 121
            // candidates.
            long shiftX = (long)(first.X.Value - point.X);
            long shiftY = (long)(first.Y.Value - point.Y);
            long bestX = shiftX, bestY = shiftY;
            double best = double.MinValue;
            for (long dy = shiftY - AdjustRadius; dy <= shiftY + AdjustRadius; dy++)
            {
                for (long dx = shiftX - AdjustRadius; dx <= shiftX + AdjustRadius; dx++)
                {
                    // Skips candidates outside the 2w by 2h correlation image. If all are skipped,
                    // the mark is only snapped to the truncated shift.
                    if (dx + width < 0 || dy + height < 0 || dx + width >= 2 * width || dy + height >= 2 * height)
                        continue;
                    double value = Convert.ToDouble(m_crossCorr[new Jaltevio.Geometry.Coordinates(dx + width, dy + height, Jaltevio.Geometry.AxisEnum.XY)]);
                    // The strict comparison keeps the first maximum found, scanning row by row,
                    // when values tie.
                    if (value > best)
                    {
                        best = value;
                        bestX = dx;
                        bestY = dy;
                    }
                }
            }
            // Places the second mark so that first minus second equals the best shift, then
            // invalidates the view to repaint it.
            point.X = (float)(first.X.Value - bestX);
            point.Y = (float)(first.Y.Value - bestY);
            m_secondImgView.Invalidate();
        }

        /// <summary>
        /// How far, in pixels along each axis, AdjustClick looks from the picked shift.
        /// </summary>
        private const int AdjustRadius = 5;

        /// <summary>
        /// Shows first mark minus second mark, the same shift addCurrTrans adds to the previous
        /// entry.
        /// </summary>
        private void DispCurrTrans()
        {
            Jaltevio.Geometry.CoordinatesD tempP = (Jaltevio.Geometry.CoordinatesD)Jaltevio.Geometry.CoordinatesD.Subtract(m_firstTool.CurrentShapeSet[0].BoundingBoxND.P1, m_secondTool.CurrentShapeSet[0].BoundingBoxND.P1);
            m_labelCurrTrans.Text = Jaltevio.Library.LocalizedString("Current translation") + ": (" + tempP.X.ToString() + ", " + tempP.Y.ToString() + ")";
        }

        /// <summary>
        /// Pastes the first picture at (w,h) of one 2w by 2h canvas and the second at (0,0) of
        /// another, both filled with the first picture's mean. It then cross-correlates them into a
        /// new m_crossCorr, read at shift plus (w,h). A failure shows a message and switches off
        /// auto-adjust and its check box for the rest of the dialog's life.
        /// </summary>
        private void computeCorrImg()
        {
            m_crossCorr = new Jaltevio.Images.Image();

            int width = (int)m_firstPic.Size.X.Value;
            int height = (int)m_firstPic.Size.Y.Value;

            // meanInfo[0] gives the fill level, so the padding carries the first picture's mean
            // instead of zero.
            Jaltevio.Math.Moments[] meanInfo = null;
            Jaltevio.Images.Measurements.Functions.Moments(m_firstPic, out meanInfo);

            Jaltevio.Images.Image superImageRef = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(width * 2, height * 2, Jaltevio.Geometry.AxisEnum.XY));
            Jaltevio.Images.Image superImageCur = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(width * 2, height * 2, Jaltevio.Geometry.AxisEnum.XY));
            Jaltevio.Images.Utility.Functions.Fill(superImageRef, meanInfo[0].Mean);
            Jaltevio.Images.Utility.Functions.Fill(superImageCur, meanInfo[0].Mean);
            Jaltevio.Images.Utility.Functions.Paste(m_firstPic, superImageRef, new Jaltevio.Geometry.Coordinates(width, height, Jaltevio.Geometry.AxisEnum.XY));
            Jaltevio.Images.Utility.Functions.Paste(m_secondPic, superImageCur, new Jaltevio.Geometry.Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY));
            try
            {
                Jaltevio.Images.Matching.Functions.CrossCorrelate(superImageRef, superImageCur, m_crossCorr, true);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(Jaltevio.Library.LocalizedString("There was an issue while computing the crosscorrelation between images. Auto-adjust will not be available."));
                m_adjustEnabled = false;
                m_checkBoxAutoAdjust.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the correlation at the current truncated shift as the view's tooltip. Example:
        /// shift (3,-1) on 100 by 80 pictures reads m_crossCorr at (103,79).
        /// </summary>
        private void dispToolTip(Control control)
        {
            Jaltevio.Geometry.Coordinates imgCenter = new Jaltevio.Geometry.Coordinates(m_firstPic.Size.X.Value, m_firstPic.Size.Y.Value, Jaltevio.Geometry.AxisEnum.XY);

            Jaltevio.Geometry.CoordinatesD P1, P2;
            P1 = (Jaltevio.Geometry.CoordinatesD)m_firstTool.CurrentShapeSet[0].BoundingBoxND.P1;
            P2 = (Jaltevio.Geometry.CoordinatesD)m_secondTool.CurrentShapeSet[0].BoundingBoxND.P1;

            Jaltevio.Geometry.Coordinates tempCoordinates = new Jaltevio.Geometry.Coordinates((long)(P1.X - P2.X), (long)(P1.Y - P2.Y), Jaltevio.Geometry.AxisEnum.XY);
            tempCoordinates = (Jaltevio.Geometry.Coordinates)Jaltevio.Geometry.Coordinates.Add(tempCoordinates, imgCenter);

            string toolTipText = m_crossCorr[tempCoordinates].ToString();
            m_toolTipCorr.SetToolTip(control, toolTipText);
        }

        /// <summary>
        /// Before SetFiles, m_files is null and only the selection changes. Afterwards, the current
        /// pair is reloaded with the new ROI, marks are dropped, and the step must be marked again.
        /// </summary>
        private void roiCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(m_files != null)
            {
                if (m_showAll)
                {
                    SetCurrPics(m_currIndex);
                }
                else
                {
                    SetCurrPics(m_nullTransFilesIndex[m_currIndex] - 1);
                }
                if (m_adjustEnabled)
                    computeCorrImg();
                m_firstTool.CurrentShapeSet.Clear();
                m_secondTool.CurrentShapeSet.Clear();
                DisplayImg();

                m_isTransInitialized = false;
                m_buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Toggling synchronisation redraws and refits both views, so they restart from a fitted
        /// zoom.
        /// </summary>
        private void zoomSymChecked_CheckedChanged(object sender, EventArgs e)
        {
            DisplayImg();
        }

        /// <summary>
        /// Keeps a copy of the last SetCenter arguments from either view for replay on the other.
        /// SetCenter calls made while unsynchronised are not recorded.
        /// </summary>
        void OnSetCenterExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_CheckBoxSynchZoom.Checked)
            {
                m_mouseEventArgs = e.Args as Jaltevio.Windows.MouseEventArgs;
                m_mouseEventArgs = new Jaltevio.Windows.MouseEventArgs(m_mouseEventArgs.EventType, m_mouseEventArgs.Button, m_mouseEventArgs.ModifierKeys, m_mouseEventArgs.Clicks, m_mouseEventArgs.X, m_mouseEventArgs.Y, m_mouseEventArgs.Delta);
            }
        }

        /// <summary>
        /// Repeats a zoom-out on the other view at the recorded centre, so it relies on an earlier
        /// SetCenter. The PropertyRestore scope is given m_skipEvent and true, so events raised by
        /// the mirrored commands return at the check above.
        /// </summary>
        void OnDecreaseFactorExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_CheckBoxSynchZoom.Checked)
            {
                if (m_skipEvent)
                    return;

                using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent",true))
                {
                    OtherZoomingTool.Commands.SetCenter.Execute(m_mouseEventArgs, OtherImageView);
                    OtherZoomingTool.Commands.DecreaseFactor.Execute();
                }
            }
        }

        /// <summary>
        /// Zoom-in counterpart of OnDecreaseFactorExecuted, with the same re-entrancy guard and
        /// reliance on an earlier SetCenter.
        /// </summary>
        void OnIncreaseFactorExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_CheckBoxSynchZoom.Checked)
            {
                if (m_skipEvent)
                    return;

                using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent",true))
                {
                    OtherZoomingTool.Commands.SetCenter.Execute(m_mouseEventArgs, OtherImageView);
                    OtherZoomingTool.Commands.IncreaseFactor.Execute();
                }
            }
        }

        #endregion
    }
}
