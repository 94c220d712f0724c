/*
 * Lets the user draw, move and resize rectangular regions on a C1Chart plot, and recolours the
 * points that lie inside them. An idle mouse move hit-tests the stored regions with a pixel
 * tolerance and records which region, which edge or corner, and which cursor apply. The next
 * left-button press then either starts resizing that region or starts a new rubber-band zone,
 * later moves reshape it, and the release stores the new region or raises SelectedRegionResized. A
 * custom PointStyle's Select callback reads the same regions and rubber-band bounds to choose each
 * point's symbol. Chart must be set before ChartStyle, and both before selection is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Charts;

namespace Jaltevio.Charts.Interactor
{
    using Math = global::System.Math;
    public class ScatterDataInteractor : IChartInteractor
    {
        #region Fields
        private C1Chart m_c1Chart = null;
        private IChartStyle m_chartStyle = null;
        /// <summary>
        /// Flags this interactor can handle; ActiveInteractions accepts only subsets of it.
        /// </summary>
        private InteractionTypeEnum m_supportedInteractions;
        /// <summary>
        /// Flags currently enabled; it starts as itNone, so the selection code stays inert until a
        /// caller enables itSelection.
        /// </summary>
        private InteractionTypeEnum m_activeInteractions;
        /// <summary>
        /// Only stSingleRegion and stMultiRegion change behaviour below: a single-region press
        /// discards all stored regions, and every type except stMultiRegion removes the previous
        /// rubber-band zone from the chart.
        /// </summary>
        private SelectionTypeEnum m_selectionType;
        /// <summary>
        /// Zone drawn by the current or most recent rubber-band drag; after release the same object
        /// is also held in m_regionZones.
        /// </summary>
        private C1.Win.C1Chart.AlarmZone m_selectZone;
        /// <summary>
        /// Alarm zones drawn for the stored regions, kept index-parallel with m_selectedRegions:
        /// entry i shows region i, so both are added to and cleared together.
        /// </summary>
        private ICollection<C1.Win.C1Chart.AlarmZone> m_regionZones;
        /// <summary>
        /// Stored regions in data coordinates: P1 holds the left X and upper Y, P2 the right X and
        /// lower Y, so P1.X &lt;= P2.X and P2.Y &lt;= P1.Y, which the resize clamps preserve.
        /// </summary>
        private IBoxDCollection m_selectedRegions;
        /// <summary>
        /// Symbol shape for points outside every region, also used when the select style is
        /// created.
        /// </summary>
        private C1.Win.C1Chart.SymbolShapeEnum m_pointShape;
        /// <summary>
        /// Custom-selection style whose Select callback decides per point whether it is drawn
        /// highlighted; it is replaced on each mouse press and on ChartStyle changes.
        /// </summary>
        private C1.Win.C1Chart.PointStyle m_selectPointStyle;
        /// <summary>
        /// DataIndex style that marks a single series/point pair; indices of -1 match no point.
        /// </summary>
        private C1.Win.C1Chart.PointStyle m_hoverPointStyle;
        private AlarmZoneStyle m_selectedZoneStyle;
        /// <summary>
        /// Edge, corner or interior the cursor was over at the last idle move; it stays fixed
        /// during a resize drag because only idle moves reassign it.
        /// </summary>
        private ScatterResizingTypeEnum m_scatterResizingType;
        /// <summary>
        /// Drag anchor in data coordinates. For a middle drag it moves to the latest mouse position
        /// after each step, so the deltas are incremental.
        /// </summary>
        private double m_firstXValue;
        private double m_firstYValue;
        /// <summary>
        /// Latest mouse position in data coordinates during a drag.
        /// </summary>
        private double m_lastXValue;
        private double m_lastYValue;
        /// <summary>
        /// Normalised rubber-band bounds (min &lt;= max on both axes), also read by
        /// PointStyleSelect_Select while m_duringSelection is set.
        /// </summary>
        private double m_selectMinX;
        private double m_selectMinY;
        private double m_selectMaxX;
        private double m_selectMaxY;
        /// <summary>
        /// Box built from the resized region's corners at press time and passed to
        /// SelectedRegionResized as formerValue; null outside a resize.
        /// </summary>
        protected BoxD m_initialRegion;
        /// <summary>
        /// A left press in the plot area sets one of these two: resizing if the idle hover found a
        /// region, selecting otherwise.
        /// </summary>
        private bool m_duringSelection;
        private bool m_duringResizing;
        /// <summary>
        /// Result of the last idle hit test; m_mouseOverRegionIndex is -1 whenever this is false.
        /// </summary>
        private bool m_mouseOverRegion;
        private int m_mouseOverRegionIndex;
        /// <summary>
        /// Series and point last passed to HighlightPoint; UnHighlightPoint sets them back to -1.
        /// </summary>
        private int m_lastHoverPoint;
        private int m_lastHoverSeries;
        /// <summary>
        /// Indices of the data points nearest each edge of the region being resized, refreshed on
        /// the press and on every resize move; -1 when no resize is running.
        /// </summary>
        private int m_lastIndexLeft;
        private int m_lastIndexRight;
        private int m_lastIndexTop;
        private int m_lastIndexBottom;
        /// <summary>
        /// Cursor chosen by the last idle move and exposed through Cursor.
        /// </summary>
        private Cursor m_cursor;
        /// <summary>
        /// Hover tolerance in screen pixels, converted to data units on each idle move; defaults to
        /// 2.
        /// </summary>
        private int m_hitDistancePx;

        /// <summary>
        /// Each member is a distinct bit, but the code stores exactly one member at a time, and
        /// corners have their own values rather than combining edge bits.
        /// </summary>
        private enum ScatterResizingTypeEnum : short
        {
            srtTop = 0x0001,
            srtRight = 0x0002,
            srtBottom = 0x0004,
            srtLeft = 0x0008,
            srtMiddle = 0x0010,
            srtUpperLeft = 0x0020,
            srtUpperRight = 0x0040,
            srtLowerRight = 0x0080,
            srtLowerLeft = 0x0100,
        }
        #endregion

        #region Events

        /// <summary>
        /// regionIndex indexes SelectedRegions, formerValue is the box saved at the press, and
        /// region is the live, edited entry.
        /// </summary>
        public delegate void SelectedRegionResizedHandler(int regionIndex, BoxD formerValue, IBoxD region);

        /// <summary>
        /// Created on the first subscription and null until then, which OnMouseUp checks before
        /// invoking.
        /// </summary>
        private WeakMulticastDelegate m_selectedRegionResized;
        public event SelectedRegionResizedHandler SelectedRegionResized
        {
            add
            {
                if (m_selectedRegionResized == null)
                    m_selectedRegionResized = new WeakMulticastDelegate();
                m_selectedRegionResized.Add(value);
            }
            // Removing a handler before any has been added is ignored.
            remove
            {
                if (m_selectedRegionResized != null)
                    m_selectedRegionResized.Remove(value);
            }
        }
        #endregion
        #region Method definitions

        /// <summary>
        /// Drag-and-drop input is not handled; these interface members return at once.
        /// </summary>
        void IChartInteractor.OnDragDrop(object sender, DragEventArgs e)
        {
            return;
        }

        void IChartInteractor.OnDragEnter(object sender, DragEventArgs e)
        {
            return;
        }

        void IChartInteractor.OnDragLeave(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Acts only on a left-button press inside the plot area with selection active; any other
        /// button, chart region or interaction state leaves every field unchanged. Whether it
        /// resizes depends on m_mouseOverRegion from the preceding idle OnMouseMove.
        /// </summary>
        void IChartInteractor.OnMouseDown(object sender, MouseEventArgs e)
        {
            ChartRegionEnum eChartRegion = m_c1Chart.ChartRegionFromCoord(e.X, e.Y);
            if (eChartRegion == ChartRegionEnum.PlotArea)
            {
                if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The hover flag and index come from the last idle move, so the region and
                        // resize type used by this drag are the ones computed there.
                        if (m_mouseOverRegion)
                        {
                            m_duringResizing = true;
                        }
                        else
                        {
                            m_duringSelection = true;
                            // In single-region mode a fresh press discards every stored region,
                            // clears all alarm zones on the plot area, not only this interactor's,
                            // and empties m_regionZones, keeping the two lists in step; other
                            // types keep existing regions.
                            switch (m_selectionType)
                            {
                                case SelectionTypeEnum.stSingleRegion:
                                    // if not in selected Zone then clear selected Zones
                                    m_selectedRegions.Clear();
                                    m_c1Chart.ChartArea.PlotArea.AlarmZones.Clear();
                                    m_regionZones.Clear();
                                    break;
                                case SelectionTypeEnum.stMultiRegion:
                                case SelectionTypeEnum.stNone:
                                case SelectionTypeEnum.stSingleRange:
                                case SelectionTypeEnum.stMultiRange:
                                case SelectionTypeEnum.stSingleRangeInverse:
                                    break;
                            }
                        }

                        // get datacoords of mouse-XPosition on start
                        m_c1Chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref m_firstXValue, ref m_firstYValue);
                        // set selection end to point on start
                        m_lastXValue = m_firstXValue;
                        m_lastYValue = m_firstYValue;
                        // determine rectangle bounds
                        m_selectMinX = Math.Min(m_firstXValue, m_lastXValue);
                        // With first and last equal, the bounds collapse to the press point: a
                        // press at data (4, 7) gives min and max X of 4 and min and max Y of 7.
                        m_selectMinY = Math.Min(m_firstYValue, m_lastYValue);
                        m_selectMaxX = Math.Max(m_firstXValue, m_lastXValue);
                        m_selectMaxY = Math.Max(m_firstYValue, m_lastYValue);

                        // The select style is rebuilt on every press, so its symbol starts from
                        // the series colour and its Select handler is attached to one live style;
                        // this reads both Chart and ChartStyle.
                        DeleteSelectPointStyle();
                        CreateNewSelectPointStyle();
                        
                        if (m_duringResizing)
                        {
                            // Copies the region's current extents into its zone so the two agree
                            // before moves start editing the region; Upper comes from P1.Y and
                            // Lower from P2.Y.
                            m_regionZones[m_mouseOverRegionIndex].NearExtent = m_selectedRegions[m_mouseOverRegionIndex].P1.X.Value;
                            m_regionZones[m_mouseOverRegionIndex].FarExtent = m_selectedRegions[m_mouseOverRegionIndex].P2.X.Value;
                            m_regionZones[m_mouseOverRegionIndex].LowerExtent = m_selectedRegions[m_mouseOverRegionIndex].P2.Y.Value;
                            m_regionZones[m_mouseOverRegionIndex].UpperExtent = m_selectedRegions[m_mouseOverRegionIndex].P1.Y.Value;
                            // Saved for the formerValue argument of SelectedRegionResized on
                            // release.
                            m_initialRegion = new BoxD(m_selectedRegions[m_mouseOverRegionIndex].P1, m_selectedRegions[m_mouseOverRegionIndex].P2);

                            // Each edge is mapped from data to pixels and then to a data index;
                            // CoordToDataIndex writes the series and NaN-counting indices into
                            // dummyIndex, which is discarded, and the point index into the
                            // matching m_lastIndex field.
                            int dummyIndex = 0;
                            int pixelValueX = 0;
                            int pixelValueY = 0;
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRegions[m_mouseOverRegionIndex].P1.X.Value, 0, ref pixelValueX, ref pixelValueY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.X, ref dummyIndex, ref m_lastIndexLeft, ref dummyIndex);
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRegions[m_mouseOverRegionIndex].P2.X.Value, 0, ref pixelValueX, ref pixelValueY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.X, ref dummyIndex, ref m_lastIndexRight, ref dummyIndex);
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRegions[m_mouseOverRegionIndex].P1.Y.Value, 0, ref pixelValueX, ref pixelValueY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.Y, ref dummyIndex, ref m_lastIndexTop, ref dummyIndex);
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRegions[m_mouseOverRegionIndex].P2.Y.Value, 0, ref pixelValueX, ref pixelValueY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.Y, ref dummyIndex, ref m_lastIndexBottom, ref dummyIndex);
                        }
                        else
                        {
                            // Outside multi-region mode the previous rubber-band zone is taken off
                            // the chart and hidden, so only one drawn band remains; in
                            // multi-region mode earlier zones stay visible as the zones of stored
                            // regions.
                            if (m_selectZone != null && m_selectionType != SelectionTypeEnum.stMultiRegion)
                            {
                                Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_selectZone);
                                m_selectZone.Visible = false;
                                m_selectZone = null;
                            }

                            // The new zone takes its colours from SelectedZoneStyle and starts as
                            // the zero-size rectangle at the press point.
                            m_selectZone = m_selectedZoneStyle.CreateNewAlarmZone();
                            
                            m_selectZone.FarExtent = m_selectMaxX;
                            m_selectZone.NearExtent = m_selectMinX;
                            m_selectZone.LowerExtent = m_selectMinY;
                            m_selectZone.UpperExtent = m_selectMaxY;

                            m_c1Chart.ChartArea.PlotArea.AlarmZones.Add(m_selectZone);
                            m_selectZone.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ending a selection stores the zone extents as a region. Ending a resize notifies
        /// subscribers and resets the per-drag state. m_mouseOverRegion is cleared with the index;
        /// the next plain mouse move recomputes both.
        /// </summary>
        void IChartInteractor.OnMouseUp(object sender, MouseEventArgs e)
        {
            // Neither the button nor the chart region is checked here, so any release ends a drag
            // in progress.
            if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
            {
                if (m_duringSelection)
                {
                    // The region is rebuilt from the zone's final extents as P1 = (NearExtent,
                    // UpperExtent) and P2 = (FarExtent, LowerExtent); adding the region and the
                    // zone together keeps index i of both collections on the same rectangle.
                    m_selectedRegions.Add(new BoxD(m_selectZone.NearExtent, m_selectZone.UpperExtent, m_selectZone.FarExtent, m_selectZone.LowerExtent, AxisEnum.Z));
                    m_regionZones.Add(m_selectZone);
                    m_duringSelection = false;
                }

                if (m_duringResizing)
                {
                    // Arguments are passed in handler order: the index, the saved box, then the
                    // edited entry of m_selectedRegions.
                    if (m_selectedRegionResized != null)
                        m_selectedRegionResized.Invoke(new object[] { m_mouseOverRegionIndex, m_initialRegion, m_selectedRegions[m_mouseOverRegionIndex] });

                    m_mouseOverRegionIndex = -1;
                    m_mouseOverRegion = false;
                    m_duringResizing = false;
                    m_initialRegion = null;
                    // Edge indices return to -1, their value outside a resize.
                    m_lastIndexLeft = -1;
                    m_lastIndexRight = -1;
                    m_lastIndexTop = -1;
                    m_lastIndexBottom = -1;
                }
            }
        }

        /// <summary>
        /// Handles three phases: during a rubber-band drag it resizes the zone, during a resize
        /// drag it edits the stored region and its zone, and otherwise it hit-tests regions to
        /// choose the resize mode and cursor for the next press.
        /// </summary>
        void IChartInteractor.OnMouseMove(object sender, MouseEventArgs e)
        {
            if ((m_activeInteractions & InteractionTypeEnum.itHighlight) == InteractionTypeEnum.itHighlight)
            {
                int SeriesIndex = 0;
                int PointIndex = 0;
                int PointIndexWithNaNs = 0;

                m_c1Chart.ChartGroups.Group0.CoordToDataIndex(e.X, e.Y, CoordinateFocusEnum.XY, ref SeriesIndex, ref PointIndex, ref PointIndexWithNaNs);
            }

            if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
            {
                if (m_duringSelection || m_duringResizing)
                {
                    // get datacoords of mouse-position on mouseMove
                    m_c1Chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref m_lastXValue, ref m_lastYValue);

                    if (m_duringResizing)
                    {
                        switch (m_scatterResizingType)
                        {
                            // Each edge is clamped against the opposite one so the box never
                            // inverts: with Y from 2 to 8, dragging the top to 1 gives P1.Y =
                            // Max(2, 1) = 2, a zero-height box. Corner cases apply the same clamps
                            // to one X edge and one Y edge.
                            case ScatterResizingTypeEnum.srtTop:
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.Y = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P2.Y, m_lastYValue);
                                break;
                            case ScatterResizingTypeEnum.srtBottom:
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.Y = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P1.Y, m_lastYValue);
                                break;
                            case ScatterResizingTypeEnum.srtLeft:
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.X = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P2.X, m_lastXValue);
                                break;
                            case ScatterResizingTypeEnum.srtRight:
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.X = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P1.X, m_lastXValue);
                                break;
                            case ScatterResizingTypeEnum.srtMiddle:
                                    // A middle drag moves the whole box by the step since the last
                                    // event and then moves the anchor: with anchor X 5 and mouse X
                                    // 7 both corners shift by 2, and a following event at X 8
                                    // shifts them by only 1 more.
                                    double deltaX = m_lastXValue - m_firstXValue;
                                    double deltaY = m_lastYValue - m_firstYValue;
                                    m_firstXValue = m_lastXValue;
                                    m_firstYValue = m_lastYValue;
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.X += deltaX;
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.Y += deltaY;
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.X += deltaX;
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.Y += deltaY;
                                break;
                            case ScatterResizingTypeEnum.srtUpperLeft:
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.X = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P2.X, m_lastXValue);
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.Y = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P2.Y, m_lastYValue);
                                break;
                            case ScatterResizingTypeEnum.srtUpperRight:
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.X = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P1.X, m_lastXValue);
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.Y = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P2.Y, m_lastYValue);
                                break;
                            case ScatterResizingTypeEnum.srtLowerRight:
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.X = Math.Max((double)m_selectedRegions[m_mouseOverRegionIndex].P1.X, m_lastXValue);
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.Y = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P1.Y, m_lastYValue);
                                break;
                            case ScatterResizingTypeEnum.srtLowerLeft:
                                    m_selectedRegions[m_mouseOverRegionIndex].P1.X = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P2.X, m_lastXValue);
                                    m_selectedRegions[m_mouseOverRegionIndex].P2.Y = Math.Min((double)m_selectedRegions[m_mouseOverRegionIndex].P1.Y, m_lastYValue);
                                break;
                        }

                        // Pushes the edited region back into its zone, whose index equals the
                        // region's.
                        m_regionZones[m_mouseOverRegionIndex].NearExtent = (double)m_selectedRegions[m_mouseOverRegionIndex].P1.X;
                        m_regionZones[m_mouseOverRegionIndex].FarExtent = (double)m_selectedRegions[m_mouseOverRegionIndex].P2.X;
                        m_regionZones[m_mouseOverRegionIndex].LowerExtent = (double)m_selectedRegions[m_mouseOverRegionIndex].P2.Y;
                        m_regionZones[m_mouseOverRegionIndex].UpperExtent = (double)m_selectedRegions[m_mouseOverRegionIndex].P1.Y;

                        // Edge indices are recomputed as at the press, so they follow the box
                        // while it changes.
                        int dummyIndex = 0;
                        int pixelValueX = 0;
                        int pixelValueY = 0;
                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord((double)m_selectedRegions[m_mouseOverRegionIndex].P1.X, 0, ref pixelValueX, ref pixelValueY);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.X, ref dummyIndex, ref m_lastIndexLeft, ref dummyIndex);
                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord((double)m_selectedRegions[m_mouseOverRegionIndex].P2.X, 0, ref pixelValueX, ref pixelValueY);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.X, ref dummyIndex, ref m_lastIndexRight, ref dummyIndex);
                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord((double)m_selectedRegions[m_mouseOverRegionIndex].P1.Y, 0, ref pixelValueX, ref pixelValueY);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.Y, ref dummyIndex, ref m_lastIndexTop, ref dummyIndex);
                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord((double)m_selectedRegions[m_mouseOverRegionIndex].P2.Y, 0, ref pixelValueX, ref pixelValueY);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(pixelValueX, pixelValueY, CoordinateFocusEnum.Y, ref dummyIndex, ref m_lastIndexBottom, ref dummyIndex);
                    }
                    else
                    {
                        // min values to set the PointStlye's used to color inside the selected xy-square
                        m_selectMinX = Math.Min(m_firstXValue, m_lastXValue);
                        // Min and Max normalise the band whatever the drag direction: anchor (5,
                        // 5) with mouse (3, 7) gives X from 3 to 5 and Y from 5 to 7.
                        m_selectMinY = Math.Min(m_firstYValue, m_lastYValue);
                        // max values to set the PointStlye's used to color inside the selected xy-square
                        m_selectMaxX = Math.Max(m_firstXValue, m_lastXValue);
                        m_selectMaxY = Math.Max(m_firstYValue, m_lastYValue);

                        // change size of selected section
                        m_selectZone.FarExtent = m_selectMaxX;
                        // Only the drawn zone changes here; the region itself is stored on
                        // release.
                        m_selectZone.NearExtent = m_selectMinX;
                        m_selectZone.LowerExtent = m_selectMinY;
                        m_selectZone.UpperExtent = m_selectMaxY;
                    }
                }
                else
                {
                    //Get coordinates in data
                    double xCoord = 0;
                    double yCoord = 0;

                    m_c1Chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref xCoord, ref yCoord);

                    // Add Tolerance
                    double xToleranceScreen = 0;
                    // The tolerance comes from converting the pointer and a point HitDistance
                    // pixels right and down, then taking absolute differences per axis, so it is
                    // positive whichever way an axis runs and follows the current scale. If 2 px
                    // span 0.1 data units in X, the pointer counts as over a box up to 0.1 outside
                    // its left or right edge.
                    double yToleranceScreen = 0;
                    m_c1Chart.ChartGroups.Group0.CoordToDataCoord((e.X + m_hitDistancePx), (e.Y + m_hitDistancePx), ref xToleranceScreen, ref yToleranceScreen);
                    double xTolerance = Math.Abs(xToleranceScreen - xCoord);
                    double yTolerance = Math.Abs(yToleranceScreen - yCoord);

                    // The scan has no break, so where boxes overlap after tolerance, the highest
                    // index wins.
                    if (m_selectedRegions.Count != 0)
                    {
                        m_mouseOverRegion = false;
                        m_mouseOverRegionIndex = -1;
                        for (int i = 0; i < m_selectedRegions.Count; i++)
                        {
                            if (xCoord > (m_selectedRegions[i].P1.X - xTolerance) && xCoord < (m_selectedRegions[i].P2.X + xTolerance) &&
                                yCoord > (m_selectedRegions[i].P2.Y - yTolerance) && yCoord < (m_selectedRegions[i].P1.Y + yTolerance))
                            {
                                m_mouseOverRegion = true;
                                m_mouseOverRegionIndex = i;
                            }
                        }
                    }
                    else
                    {
                        m_mouseOverRegion = false;
                        m_mouseOverRegionIndex = -1;
                    }

                    // The left edge band is checked first, then the right, then neither, and
                    // within each the top band before the bottom; a box narrower or lower than
                    // twice the tolerance therefore resolves to its left or top side.
                    if (m_mouseOverRegion)
                    {
                        if (xCoord > (m_selectedRegions[m_mouseOverRegionIndex].P1.X - xTolerance) && xCoord < (m_selectedRegions[m_mouseOverRegionIndex].P1.X + xTolerance))
                        {
                            if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P1.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P1.Y + yTolerance) //oben links
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtUpperLeft;
                            }
                            else if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P2.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P2.Y + yTolerance) //unten links
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtLowerLeft;
                            }
                            else
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtLeft;
                            }
                        }
                        else if (xCoord > (m_selectedRegions[m_mouseOverRegionIndex].P2.X - xTolerance) && xCoord < (m_selectedRegions[m_mouseOverRegionIndex].P2.X + xTolerance))
                        {
                            if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P1.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P1.Y + yTolerance) //oben rechts
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtUpperRight;
                            }
                            else if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P2.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P2.Y + yTolerance) //unten rechts
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtLowerRight;
                            }
                            else
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtRight;
                            }
                        }
                        else
                        {
                            if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P1.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P1.Y + yTolerance) //oben mitte
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtTop;
                            }
                            else if (yCoord > m_selectedRegions[m_mouseOverRegionIndex].P2.Y - yTolerance && yCoord < m_selectedRegions[m_mouseOverRegionIndex].P2.Y + yTolerance) //unten mitte
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtBottom;
                            }
                            else
                            {
                                m_scatterResizingType = ScatterResizingTypeEnum.srtMiddle;
                            }
                        }
                        // Vertical edges get east-west arrows, horizontal edges north-south
                        // arrows, each corner the diagonal running through it, and the interior
                        // the four-way move cursor.
                        switch (m_scatterResizingType)
                        {
                            case ScatterResizingTypeEnum.srtTop:
                            case ScatterResizingTypeEnum.srtBottom:
                                    m_cursor = Cursors.SizeNS;
                                break;
                            case ScatterResizingTypeEnum.srtRight:
                            case ScatterResizingTypeEnum.srtLeft:
                                m_cursor = Cursors.SizeWE;
                                break;
                            case ScatterResizingTypeEnum.srtUpperRight:
                            case ScatterResizingTypeEnum.srtLowerLeft:
                                m_cursor = Cursors.SizeNESW;
                                break;
                            case ScatterResizingTypeEnum.srtUpperLeft:
                            case ScatterResizingTypeEnum.srtLowerRight:
                                m_cursor = Cursors.SizeNWSE;
                                break;
                            case ScatterResizingTypeEnum.srtMiddle:
                                m_cursor = Cursors.SizeAll;
                                break;
                        }
                    }
                    else
                    {
                        m_cursor = Cursors.Default;
                    }

                    // The chart cursor is set on every idle move, so leaving all regions restores
                    // the default cursor.
                    m_c1Chart.Cursor = m_cursor;
                }
            }
        }

        /// <summary>
        /// Keyboard input is ignored as well, so key presses do not affect a drag.
        /// </summary>
        void IChartInteractor.OnKeyDown(object sender, KeyEventArgs e)
        {
            return;
        }

        void IChartInteractor.OnKeyUp(object sender, KeyEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Switching charts removes both point styles from the old chart's list, unhooks the select
        /// handler and forgets all regions; the new chart receives only the hover style, and the
        /// select style is added later by ChartStyle or by a mouse press.
        /// </summary>
        public C1.Win.C1Chart.C1Chart Chart
        {
            get { return m_c1Chart; }
            set
            {
                if (m_c1Chart == value)
                    return;

                if (m_c1Chart != null)
                {
                    if (m_hoverPointStyle != null)
                    {
                        m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_hoverPointStyle);
                    }

                    if (m_selectPointStyle != null)
                    {
                        m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_selectPointStyle);
                        m_selectPointStyle.Select -= PointStyleSelect_Select;
                        m_selectPointStyle = null;
                    }

                    // Clearing the lists does not touch the old chart's alarm-zone collection.
                    if (m_selectedRegions.Count != 0)
                    {
                        m_selectedRegions.Clear();
                        m_regionZones.Clear();
                    }
                }

                m_c1Chart = value;

                if (m_c1Chart != null)
                {
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Add(m_hoverPointStyle);
                }
            }
        }

        /// <summary>
        /// Changing the style rebuilds the select point style so it picks up the new first series
        /// colour; because CreateNewSelectPointStyle adds to the chart's style list, Chart must be
        /// assigned before a non-null style.
        /// </summary>
        public IChartStyle ChartStyle
        {
            get { return m_chartStyle; }
            set
            {
                if (m_chartStyle == value)
                    return;

                if (m_chartStyle != null)
                {
                    DeleteSelectPointStyle();
                }

                m_chartStyle = value;

                if (m_chartStyle != null)
                {
                    CreateNewSelectPointStyle();
                }
            }
        }

        /// <summary>
        /// Leaves the interactor idle: no active interactions, no regions, no hover target,
        /// single-region selection and a 2-pixel hit distance. The select point style is not
        /// created here because it needs both Chart and ChartStyle.
        /// </summary>
        public ScatterDataInteractor()
        {
            /*
             * create hover point style
             */
            m_hoverPointStyle = new C1.Win.C1Chart.PointStyle();

            //change shapestyle from standard to the other way
            m_hoverPointStyle.SymbolStyle.Shape = SymbolShapeEnum.Box;
            m_hoverPointStyle.SymbolStyle.Size = 5;
            m_hoverPointStyle.SymbolStyle.Color = Color.Yellow;
            m_hoverPointStyle.SymbolStyle.OutlineColor = Color.Black;
            m_hoverPointStyle.SymbolStyle.OutlineWidth = 1;
            // Series and point of -1 mean the hover style marks nothing until HighlightPoint sets
            // a target.
            m_hoverPointStyle.SeriesIndex = -1;
            m_hoverPointStyle.PointIndex = -1;

            //selection style to 0 so when changed there is no selection at all and the hoverstyle will show if mouseover
            m_hoverPointStyle.Selection = PointStyleSelectionEnum.DataIndex;

            // ForeColor is built from the packed ARGB value 0, whose alpha is zero, and the fill
            // uses the system dark control colour.
            m_selectedZoneStyle = new AlarmZoneStyle();
            m_selectedZoneStyle.ForeColor = Color.FromArgb(0);
            m_selectedZoneStyle.BackColor = SystemColors.ControlDark;

            m_selectionType = SelectionTypeEnum.stSingleRegion;

            m_regionZones = new StrongCollection<AlarmZone>();
            m_selectedRegions = new BoxDCollection();

            m_cursor = Cursors.Default;

            m_hitDistancePx = 2;
            m_duringSelection = false;
            m_duringResizing = false;
            m_mouseOverRegion = false;
            m_lastIndexLeft = -1;
            m_lastIndexRight = -1;
            m_lastIndexTop = -1;
            m_lastIndexBottom = -1;

            // We need these two elements to initiate PointStlyes for inside Selected Square
            m_pointShape = SymbolShapeEnum.Circle;

            // Highlight and selection are supported, but both start disabled.
            m_supportedInteractions = InteractionTypeEnum.itHighlight | InteractionTypeEnum.itSelection;
            m_activeInteractions = InteractionTypeEnum.itNone;
        }

        public IBoxDCollection SelectedRegions { get { return m_selectedRegions; } }

        /// <summary>
        /// Takes effect at the next press; stored regions are not adjusted when the type changes.
        /// </summary>
        public SelectionTypeEnum SelectionType { get { return m_selectionType; } set { m_selectionType = value; } }

        /// <summary>
        /// Read on every idle move; a larger value widens the band around each edge that acts as a
        /// grab handle.
        /// </summary>
        public int HitDistance { get { return m_hitDistancePx; } set { m_hitDistancePx = value; } }

        /// <summary>
        /// Reflects the last idle move; the same object is also assigned to the chart.
        /// </summary>
        public Cursor Cursor { get { return m_cursor; } }

        /// <summary>
        /// Read when a new rubber-band zone is created, so a new style affects only zones drawn
        /// afterwards.
        /// </summary>
        public AlarmZoneStyle SelectedZoneStyle { get { return m_selectedZoneStyle; } set { m_selectedZoneStyle = value; } }

        public InteractionTypeEnum SupportedInteractions { get { return m_supportedInteractions; } }

        public InteractionTypeEnum ActiveInteractions
        {
            get { return m_activeInteractions; }
            set
            {
                // Only subsets of SupportedInteractions are stored: itSelection is accepted, while
                // a value with any flag outside itHighlight | itSelection leaves the old value
                // without error.
                if ((m_supportedInteractions & value) == value)
                {
                    m_activeInteractions = value;
                }
            }
        }

        /// <summary>
        /// this method removes the selected point style
        /// </summary>
        private void DeleteSelectPointStyle()
        {
            // Removes the style only if the chart still lists it, then detaches the handler and
            // drops the reference; with no style present the call does nothing.
            if (m_selectPointStyle != null)
            {
                if (m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Contains(m_selectPointStyle))
                {
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_selectPointStyle);
                }

                m_selectPointStyle.Select -= PointStyleSelect_Select;
                m_selectPointStyle = null;
            }
        }

        /// <summary>
        /// this method does recreate the PointStyle and adds the style to the list of PointStyles
        /// </summary>
        private void CreateNewSelectPointStyle()
        {
            // With Selection set to Custom, the Select handler attached below decides which points
            // the style applies to.
            m_selectPointStyle = new C1.Win.C1Chart.PointStyle();
            m_selectPointStyle.SymbolStyle.Shape = m_pointShape;
            m_selectPointStyle.SymbolStyle.Size = 5;
            // Reads SeriesColor[0] from ChartStyle, so ChartStyle must be non-null here.
            m_selectPointStyle.SymbolStyle.Color = m_chartStyle.SeriesColor[0].Value;
            m_selectPointStyle.SymbolStyle.OutlineColor = Color.Black;
            m_selectPointStyle.SymbolStyle.OutlineWidth = 0;

            //selection must be set always "to on"
            m_selectPointStyle.Selection = PointStyleSelectionEnum.Custom;
            m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Add(m_selectPointStyle);

            // Add last select event  
            m_selectPointStyle.Select += PointStyleSelect_Select;
        }

        /// <summary>
        /// unhighlights the former highlighted points
        /// </summary>
        private void UnHighlightPoint()
        {
            // Clears only when both a point and a series were recorded; otherwise the hover style
            // is left as it is.
            if (m_lastHoverPoint > -1 && m_lastHoverSeries > -1)
            {
                m_hoverPointStyle.PointIndex = -1;
                m_hoverPointStyle.SeriesIndex = -1;

                m_lastHoverPoint = -1;
                m_lastHoverSeries = -1;
            }
        }

        /// <summary>
        /// set hover style to the actual values and memorize old values
        /// </summary>
        /// <param name="SeriesIndex"></param>
        /// <param name="PointIndex"></param>
        private void HighlightPoint(int SeriesIndex, int PointIndex)
        {
            // Records the target before applying it, so UnHighlightPoint can tell whether anything
            // is highlighted.
            m_lastHoverPoint = PointIndex;
            m_lastHoverSeries = SeriesIndex;
            m_hoverPointStyle.PointIndex = m_lastHoverPoint;
            m_hoverPointStyle.SeriesIndex = m_lastHoverSeries;
        }

        /// <summary>
        /// this method highlights points in SelectionStyle If they are inside the last rectangle selected,
        /// otherwise it highlights point in PointStyle "Hover" if Point is inside the last rectangle selected
        /// </summary>
        /// <param name="sender">No right hand</param>
        /// <param name="e">e.PointIndex the index of the point already hightlighted</param>
        void PointStyleSelect_Select(object sender, C1.Win.C1Chart.PointStyleSelectEventArgs e)
        {
            // A point is highlighted if it lies strictly inside any stored region or, during a
            // rubber-band drag, inside the current band; points exactly on an edge are not.
            ChartDataSeries ChartDataSeriesForIndex = m_c1Chart.ChartGroups.Group0.ChartData[e.SeriesIndex];

            // gets coordinates to Point [e.SeriesIndex, e.PointIndex]
            double X = Convert.ToDouble(ChartDataSeriesForIndex.X[e.PointIndex]);
            double Y = Convert.ToDouble(ChartDataSeriesForIndex.Y[e.PointIndex]);
            bool changeToHighlight = false;

            if (m_selectedRegions.Count != 0)
            {
                for (int i = 0; i < m_selectedRegions.Count; i++)
                {
                    // Uses the region convention of P1.X left, P2.X right, P2.Y bottom and P1.Y
                    // top: for a box with X from 1 to 3 and Y from 2 to 6, point (2, 4) matches
                    // and (3, 4) does not.
                    if (X > m_selectedRegions[i].P1.X && X < m_selectedRegions[i].P2.X && Y > m_selectedRegions[i].P2.Y && Y < m_selectedRegions[i].P1.Y)
                    {
                        changeToHighlight = true;
                        break;
                    }
                }
            }

            // Rubber-band bounds count only while a selection drag runs; after release the band is
            // covered by the stored region.
            if (X > m_selectMinX && X < m_selectMaxX && Y > m_selectMinY && Y < m_selectMaxY && m_duringSelection)
            {
                changeToHighlight = true;
            }

            // The single style object is reconfigured on every call, so its symbol settings match
            // the point being decided: yellow with an outline inside, series colour without an
            // outline outside.
            if (changeToHighlight)
            {
                m_selectPointStyle.SymbolStyle.Shape = SymbolShapeEnum.Circle;
                m_selectPointStyle.SymbolStyle.Size = 5;
                m_selectPointStyle.SymbolStyle.Color = Color.Yellow;
                m_selectPointStyle.SymbolStyle.OutlineColor = Color.Black;
                m_selectPointStyle.SymbolStyle.OutlineWidth = 1;
            }
            else
            {
                m_selectPointStyle.SymbolStyle.Shape = m_pointShape;
                m_selectPointStyle.SymbolStyle.Color = m_chartStyle.SeriesColor[0].Value;
                m_selectPointStyle.SymbolStyle.OutlineColor = Color.Black;
                m_selectPointStyle.SymbolStyle.OutlineWidth = 0;
            }

            //
            // Alle Punkte des Hover-Symbolstyle werden ausgewählt
            //
            e.Selected = true;
        }
        #endregion
    }
}
