/*
 * Lets the user define the capture zone of a multi-field job, either as a polygon of stage
 * positions or as a column-by-row grid set from an upper-left point. Picking a definition method
 * in the combo box calls UpdateControls, which shows the matching panel and writes the method to
 * the job. Point buttons append copies of the current stage position to the job's CapturePolygon,
 * while m_pointsNb and m_focusNb keep the tallies shown in the label. In grid mode the polygon
 * holds the upper-left point plus a computed bottom-right point, rebuilt when the counts or the
 * sampling offsets change. MultiFieldJob must be assigned before the button handlers run, because
 * they use it directly.
 */
using System;
using System.Windows.Forms;
using static Aphelion4.Activities.MultiFieldCapture;
using Jaltevio.Microscopy;
using Jaltevio;
using Jaltevio.System.Collections.Generic;
using Aphelion4.Settings;

namespace Aphelion4.Controls
{
    public partial class MultiFieldsZoneView : UserControl
    {
        /// <summary>
        /// Job whose polygon and grid settings this control edits; null until MultiFieldJob is
        /// assigned.
        /// </summary>
        private Aphelion4.Activities.MultiFieldCapture.Job m_multiFieldJob = null;
        private FocusMethodEnum m_focusmethod;

        private bool m_polygonModified;

        //Nb of points input
        private int m_pointsNb;
        /// <summary>
        /// m_pointsNb counts the added positions that are not FocusOnly, and m_focusNb counts those
        /// marked Focus or FocusOnly. Every handler that adds or removes polygon items adjusts them
        /// by hand so they stay in step with the polygon.
        /// </summary>
        private int m_focusNb;

        public MultiFieldsZoneView()
        {
            InitializeComponent();
            m_CBoxDefMethod.Type = typeof(DefinitionMethodEnum);
            // Gives an empty label to dmColRows while the job's focus method is fmTriangulation.
            // Every other item gets the localized string whose key is "<enum full type
            // name>.<member name>".
            m_CBoxDefMethod.GetItemString = (item) =>
                                            ((DefinitionMethodEnum)item) != DefinitionMethodEnum.dmColRows || m_multiFieldJob.FocusMethod != FocusMethodEnum.fmTriangulation
                                            ? Library.LocalizedString(string.Format("{0}.{1}", item.GetType().FullName, item.ToString()))
                                            : string.Empty;
            m_polygonModified = false;
            // Back and Reset stay disabled until the polygon has items; UpdateControls
            // re-evaluates both.
            m_BtnBack.Enabled = false;
            m_BtnReset.Enabled = false;
        }

        private void CBoxDefMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Set Point capture enable depending of the state of autofoucs method
        /// </summary>
        public FocusMethodEnum FocusMethod
        {
            get { return m_focusmethod; }
            // Both point buttons are disabled first and then re-enabled. The polygon-point button
            // ends up enabled for every focus method, but the focus-only button is enabled only
            // for fmTriangulation or fmAutoWTriangulation.
            set
            {
                m_focusmethod = value;
                m_BtnFocusOnlyPt.Enabled = false;
                m_BtnPolyPt.Enabled = false;
                if (m_focusmethod == FocusMethodEnum.fmTriangulation || m_focusmethod == FocusMethodEnum.fmAutoWTriangulation)
                {
                    m_BtnPolyPt.Enabled = true;
                    m_BtnFocusOnlyPt.Enabled = true;
                }else
                    m_BtnPolyPt.Enabled = true;

            }
        }

        internal Job MultiFieldJob
        {
            get { return m_multiFieldJob; }
            set
            {
                // Assigning the same job again returns early, so its handlers are not subscribed a
                // second time.
                if (m_multiFieldJob == value)
                {
                    return;
                }
                // Detaches the Enter and PropertyChanged handlers from the outgoing job before
                // switching.
                if (m_multiFieldJob != null)
                {
                    this.Enter -= MultiFieldsZoneView_Enter;
                    m_multiFieldJob.PropertyChanged -= MultiFieldJob_PropertyChanged;
                }

                m_multiFieldJob = value;
                UpdateControls();

                if(m_multiFieldJob != null){
                    this.Enter += MultiFieldsZoneView_Enter;
                    m_multiFieldJob.PropertyChanged += MultiFieldJob_PropertyChanged;

                    m_multiFieldJob.CapturePolygon.ItemAdded += CapturePolygonItemNbChanged;
                    m_multiFieldJob.CapturePolygon.ItemRemoved += CapturePolygonItemNbChanged;

                    // Maxima are set before the values because NumericUpDown throws when Value is
                    // outside Minimum..Maximum. Setting Value can raise ValueChanged, but those
                    // handlers only recompute once the polygon has two points.
                    m_NumUDRows.Maximum = Application.Settings.Get<MultiFieldCapture>().MaximumRowCount;
                    m_NumUDCols.Maximum = Application.Settings.Get<MultiFieldCapture>().MaximumColCount;

                    // The job's grid limits mirror the spin boxes' maxima.
                    m_multiFieldJob.MaximumRow = (int)m_NumUDRows.Maximum;
                    m_multiFieldJob.MaximumCol = (int)m_NumUDCols.Maximum;

                    m_NumUDRows.Value = Application.Settings.Get<MultiFieldCapture>().RowCount;
                    m_NumUDCols.Value = Application.Settings.Get<MultiFieldCapture>().ColCount;
                }
            }
        }

        /// <summary>
        /// Setting Type to null and then back rebuilds the items so their localized labels are read
        /// again, and the previous selection is then restored. If it cannot be reselected, the
        /// exception is swallowed and the rebuilt default is kept.
        /// </summary>
        private void MultiFieldsZoneView_Enter(object sender, EventArgs e)
        {
            // "Recompose" combo box to refresh translations
            DefinitionMethodEnum defMethod = (DefinitionMethodEnum)m_CBoxDefMethod.SelectedValue;
            m_CBoxDefMethod.Type = null;
            m_CBoxDefMethod.Type = typeof(DefinitionMethodEnum);
            try
            {
                m_CBoxDefMethod.SelectedValue = defMethod;
            }
            catch { }
            MultiFieldJob.PreviewVisible = true;
            MultiFieldJob.DrawFieldPos = true;
        }

        private void MultiFieldJob_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A focus method change can alter which combo label is blank and which point
                // buttons are enabled.
                case "FocusMethod":
                    UpdateControls();
                    break;
                // Sampling offsets change the grid spacing, so the bottom-right point is rebuilt
                // only in grid mode and only once an upper-left point exists.
                case "SamplingXOffset":
                case "SamplingYOffset":
                    if (MultiFieldJob.RectangleDefMethod == DefinitionMethodEnum.dmColRows && MultiFieldJob.CapturePolygon.Count > 0)
                        UpdateBottomRightPoint();
                    break;
                case "CaptureRectangle":
                    UpdatePreview();
                    break;
            }
        }

        /// <summary>
        /// Any add or remove refreshes the Back and Reset enabled states.
        /// </summary>
        private void CapturePolygonItemNbChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            UpdateControls();
        }

        private void UpdatePreview()
        {
            if ((DefinitionMethodEnum)m_CBoxDefMethod.SelectedValue == DefinitionMethodEnum.dmPolyPt)
            {
                // A polygon needs at least two positions before field positions are computed and
                // drawn; below that they are hidden.
                if (MultiFieldJob.CapturePolygon.Count > 1)
                {
                    MultiFieldJob.InitializeComputation();
                    MultiFieldJob.DrawFieldPos = true;
                }
                else
                {
                    MultiFieldJob.DrawFieldPos = false;
                }
            }
        }

        private void UpdateControls()
        {
            if (m_multiFieldJob != null)//Danger,Reference can be null 
            {
                // Going through the FocusMethod property rather than the field re-runs the button
                // enabling.
                FocusMethod = MultiFieldJob.FocusMethod;
                m_BtnBack.Enabled = MultiFieldJob.CapturePolygon.Count > 0;
                m_BtnReset.Enabled = MultiFieldJob.CapturePolygon.Count > 0;
                // Both panels are hidden first, so only the one matching the selected method is
                // shown. The job's RectangleDefMethod follows the combo.
                m_PnlColRows.Visible = false;
                m_PnlPolyPt.Visible = false;
                if ((DefinitionMethodEnum)m_CBoxDefMethod.SelectedValue == DefinitionMethodEnum.dmPolyPt)
                {
                    m_PnlPolyPt.Visible = true;
                    MultiFieldJob.RectangleDefMethod = DefinitionMethodEnum.dmPolyPt;
                }
                else if ((DefinitionMethodEnum)m_CBoxDefMethod.SelectedValue == DefinitionMethodEnum.dmColRows)
                {
                    m_PnlColRows.Visible = true;
                    MultiFieldJob.RectangleDefMethod = DefinitionMethodEnum.dmColRows;
                }
                m_LblPointsNb.Text = string.Format(Library.LocalizedString("Points: {0}, Focused: {1}"), m_pointsNb, m_focusNb);
            }
        }

        private void OnButtonPolygonClick(object sender, EventArgs e)
        {
            // Adds the current stage position as a polygon vertex. When the checkbox is ticked, it
            // is also marked Focus and counted in both tallies.
            RichPosition position = new RichPosition(Aphelion4.Activities.MultiFieldCapture.Stage.Position);
            if (m_CheckBoxIsFocus.Checked)
            {
                position.Focus = true;
                m_focusNb++;
            }
            MultiFieldJob.CapturePolygon.Add(position);
            m_pointsNb++;
            UpdateControls();
        }

        private void OnButtonPolygonFocusClick(object sender, EventArgs e)
        {
            // Always marks the new vertex Focus and counts it in both tallies.
            RichPosition position = new RichPosition(Aphelion4.Activities.MultiFieldCapture.Stage.Position);
            position.Focus = true;
            MultiFieldJob.CapturePolygon.Add(position);
            m_focusNb++;
            m_pointsNb++;
            UpdateControls();
        }

        private void OnButtonFocusOnlyClick(object sender, EventArgs e)
        {
            // A FocusOnly position is counted only in m_focusNb, not as a vertex.
            RichPosition position = new RichPosition(Aphelion4.Activities.MultiFieldCapture.Stage.Position);
            position.FocusOnly = true;
            MultiFieldJob.CapturePolygon.Add(position);
            m_focusNb++;
            UpdateControls();
        }

        private void OnButtonBackClick(object sender, EventArgs e)
        {
            if (MultiFieldJob.CapturePolygon.Count > 0)
            {
                // Undoes the last position and reverses the tally change the add handlers made.
                // FocusOnly lowers the focus count, Focus lowers both counts, and a plain point
                // lowers the point count.
                if (MultiFieldJob.CapturePolygon[MultiFieldJob.CapturePolygon.Count - 1].FocusOnly)
                {
                    m_focusNb--;
                }
                else if (MultiFieldJob.CapturePolygon[MultiFieldJob.CapturePolygon.Count - 1].Focus)
                {
                    m_focusNb--;
                    m_pointsNb--;
                }
                else
                {
                    m_pointsNb--;
                }


                MultiFieldJob.CapturePolygon.RemoveAt(MultiFieldJob.CapturePolygon.Count - 1);
                UpdateControls();

            }
        }

        private void OnButtonStartNewPolygonClick(object sender, EventArgs e)
        {
            // Records a new loop whose first member is the polygon index the next added position
            // will take.
            Pair<int, int> loop = new Pair<int, int>(MultiFieldJob.CapturePolygon.Count, 0);
            MultiFieldJob.CapturePolygonLoops.Add(loop);
            UpdateControls();
        }

        private void OnButtonSetUpperLeftClick(object sender, EventArgs e)
        {
            // Clears the polygon, makes the current stage position item 0, and resets the tallies
            // to one point and no focus points. The bottom-right point is then derived from it.
            RichPosition position = new RichPosition(Aphelion4.Activities.MultiFieldCapture.Stage.Position);
            MultiFieldJob.CapturePolygon.Clear();
            MultiFieldJob.CapturePolygon.Add(position);
            m_pointsNb = 1;
            m_focusNb = 0;
            UpdateBottomRightPoint();
            UpdateControls();
        } // OnButtonSetUpperLeftClick

        private void OnNumericUpDownColumnCountValueChanged(object sender, EventArgs e)
        {
            if (MultiFieldJob != null)
            {
                // Fewer than two items means no grid has been set yet; returning also keeps
                // UpdateBottomRightPoint from reading item 0 of an empty polygon.
                if (MultiFieldJob.CapturePolygon.Count < 2) return;

                UpdateBottomRightPoint();
            }
        }

        private void OnNumericUpDownRowCountValueChanged(object sender, EventArgs e)
        {
            if (MultiFieldJob != null)
            {
                if (MultiFieldJob.CapturePolygon.Count < 2) return;

                UpdateBottomRightPoint();
            }
        }

        /// <summary>
        /// Precondition: the polygon holds at least the upper-left point at index 0. Every later
        /// item is dropped, and one bottom-right point is added at the stage offset of the last
        /// grid field.
        /// </summary>
        private void UpdateBottomRightPoint()
        {
            RichPosition position = MultiFieldJob.CapturePolygon[0];
            int i;

            // Remove previous position
            if (MultiFieldJob.CapturePolygon.Count > 1)
            {
                // Removes items from the end down to index 1 so that RemoveAt never shifts an
                // index not yet visited. Each removal lowers the matching tally.
                for (i = MultiFieldJob.CapturePolygon.Count - 1; i > 0; i--)
                {
                    if (MultiFieldJob.CapturePolygon[i].Focus || MultiFieldJob.CapturePolygon[i].FocusOnly)
                    {
                        m_focusNb--;
                    }
                    else
                    {
                        m_pointsNb--;
                    }
                    MultiFieldJob.CapturePolygon.RemoveAt(i);
                }
            }
            
            double[] pntPoint;
            double[] position2;

            // The pixel span per axis is (field offset + sampling offset) × (count − 1), and the
            // third entry 1 makes the point homogeneous. For example, an X field offset of 1000
            // with a sampling offset of 50 and 4 columns gives 1050 × 3 = 3150; one column gives
            // 0, so bottom-right equals upper-left.
            pntPoint = new double[3] { (MultiFieldJob.FieldOffsetInPixels.X.Value + MultiFieldJob.SamplingXOffset) * ((int)m_NumUDCols.Value - 1),
                (MultiFieldJob.FieldOffsetInPixels.Y.Value + MultiFieldJob.SamplingYOffset) * ((int)m_NumUDRows.Value - 1),
                1 };
            // The first two entries of the transformed point are used as stage X and Y deltas from
            // the upper-left position.
            position2 = Jaltevio.Math.MatrixD.Multiply(MultiFieldJob.ImageToStageMatrix, pntPoint);

            RichPosition position2bis = new RichPosition((IReadOnlyPosition)position);
            position2bis.X += position2[0];
            position2bis.Y += position2[1];

            MultiFieldJob.CapturePolygon.Add(position2bis);
            m_pointsNb++;

            // Grid and zone sizes are written to the job before InitializeComputation, so the
            // computation uses the new counts.
            MultiFieldJob.ColCount = (int)m_NumUDCols.Value;
            MultiFieldJob.RowCount = (int)m_NumUDRows.Value;
            MultiFieldJob.ZoneRow = (int)m_NumUDRows.Value;
            MultiFieldJob.ZoneCol = (int)m_NumUDCols.Value;
            MultiFieldJob.InitializeComputation();
            MultiFieldJob.DrawFieldPos = true;
        }

        private void OnButtonTerminateClick(object sender, EventArgs e)
        {
        } // OnButtonTerminateClick

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            // Clears all positions and loop markers and zeroes both tallies, returning the control
            // to its empty state.
            MultiFieldJob.CapturePolygon.Clear();
            MultiFieldJob.CapturePolygonLoops.Clear();
            m_BtnBack.Enabled = false;
            m_pointsNb = 0;
            m_focusNb = 0;
            UpdateControls();
        } // OnButtonCancelClick
    }
}
