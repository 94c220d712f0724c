/*
 * Turns mouse input on a C1Chart into highlighting, legend-driven series isolation, and selection
 * of X ranges on the first chart group. A mouse move places a narrow highlight zone at the pointer
 * and works out whether the pointer sits on an edge or inside an existing selected range. A mouse
 * down then either starts a new range or starts resizing or moving the hovered one, and each later
 * move updates an alarm zone that shows the range. A mouse up stores the new range or raises
 * SelectedRangeResized with the range's earlier bounds. The handlers share their state through
 * fields, so they rely on the order move, down, move, up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.Math;
using C1.Win.C1Chart;
using Jaltevio.Drawing;
using Jaltevio.System;
namespace Jaltevio.Charts.Interactor
{
    /// <summary>
    ///  Chart interactor working on only one axis.
    /// </summary>
    public class OneAxisInteractor : IChartInteractor
    {
        #region Members
        /// <summary>
        /// Chart being driven. Most handlers read it without a null check, so it must be set before
        /// they run.
        /// </summary>
        protected C1Chart m_c1Chart = null;
        protected IChartStyle m_chartStyle = null;
        /// <summary>
        /// Bit flags of the interactions now enabled. The ActiveInteractions setter only accepts
        /// values that fit inside m_supportedInteractions.
        /// </summary>
        protected InteractionTypeEnum m_activeInteractions;
        protected InteractionTypeEnum m_supportedInteractions;

        protected SelectionTypeEnum m_selectionType;
        /// <summary>
        /// Selected X ranges in data units. In single-range mode a new selection clears them first;
        /// in multi-range mode new ones are appended.
        /// </summary>
        protected IRangeDCollection m_selectedRanges;
        /// <summary>
        /// One color per selected range: OnMouseUp adds a random color whenever this list is no
        /// longer than the range list.
        /// </summary>
        protected IColorCollection m_selectionColors;
        protected AlarmZoneStyle m_selectedZoneStyle;
        /// <summary>
        /// Cursor during selection.
        /// </summary>
        protected Cursor m_cursor;
        /// <summary>
        /// Narrow zone that follows the pointer. It is created in the constructor and moved from
        /// chart to chart by the Chart setter.
        /// </summary>
        protected AlarmZone m_highlightAlarmZone;
        /// <summary>
        /// Alarm zone drawn while a range is being created or resized. In multi-range mode earlier
        /// zones stay on the chart after this field moves on to a new one.
        /// </summary>
        protected AlarmZone m_selectZone;
        /// <summary>
        /// Series index picked by the last legend click, the one left visible.
        /// </summary>
        private long m_activeSeries;
        /// <summary>
        /// Distance from data point within which selected range resize is enabled.
        /// </summary>
        protected int m_hitDistancePx = 2;
        /// <summary>
        /// State of mouse-active range.
        /// </summary>
        protected bool m_mouseOverRange;
        /// <summary>
        /// Set on mouse down when the pointer is not over a range and cleared on mouse up; it is
        /// never set together with m_duringResizing.
        /// </summary>
        protected bool m_duringSelection;
        /// <summary>
        /// Set on mouse down when the last mouse move found the pointer over a range; cleared on
        /// mouse up.
        /// </summary>
        protected bool m_duringResizing;
        /// <summary>
        /// Initial range of resized selection.
        /// </summary>
        protected RangeD m_initialRange;

        /// <summary>
        /// X data value at mouse down. During a middle drag it is moved forward to the pointer on
        /// every move, so each shift is measured from the previous move.
        /// </summary>
        protected double m_firstXValue;
        protected double m_firstYValue;
        /// <summary>
        /// Last X value during selection made with mouse. 
        /// </summary>
        protected double m_lastXValue;
        /// <summary>
        /// Y values are tracked next to X but nothing here uses them to build ranges; only X bounds
        /// are stored.
        /// </summary>
        protected double m_lastYValue;
        /// <summary>
        /// Ordered bounds of the press point and the current pointer, so a drag toward smaller X
        /// still gives a zone with Near below Far.
        /// </summary>
        protected double m_selectMinX;
        protected double m_selectMinY;
        protected double m_selectMaxX;
        protected double m_selectMaxY;
        /// <summary>
        /// Index of currently hovered selected range.
        /// </summary>
        protected int m_mouseOverRangeIndex;
        /// <summary>
        /// Lower boundary data index of resized selected range.
        /// </summary>
        protected int m_lastIndexLow;
        /// <summary>
        /// Upper boundary data index of resized selected range.
        /// </summary>
        protected int m_lastIndexHigh;
        /// <summary>
        /// For colors.
        /// </summary>
        protected Random m_random;
        /// <summary>
        /// Part of the hovered range that a drag will change, chosen in OnMouseMove and used while
        /// resizing.
        /// </summary>
        protected ResizingBoundTypeEnum m_resizingBoundType;
        /// <summary>
        /// Event sender of selected range resized handler. 
        /// </summary>
        private WeakMulticastDelegate m_selectedRangeResized;
        #endregion

        #region Enums
        /// <summary>
        /// Part of a selected range under the pointer: its lower edge, its upper edge, or its
        /// interior, which moves the whole range.
        /// </summary>
        protected enum ResizingBoundTypeEnum
        {
            rbtLow = 0,
            rbtHigh = 1,
            rbtMiddle = 2,
        }
        #endregion

        #region Events
        #region Selected range is resized
        /// <summary>
        /// Arguments are the range's index, a copy of its bounds taken at mouse down, and the live
        /// range object after resizing.
        /// </summary>
        public delegate void SelectedRangeResizedHandler(int rangeIndex, RangeD formerValue, IRangeD range);

        public event SelectedRangeResizedHandler SelectedRangeResized
        {
            add
            {
                // The delegate list is created on first subscription, so an interactor with no
                // listeners never allocates it.
                if (m_selectedRangeResized == null)
                    m_selectedRangeResized = new WeakMulticastDelegate();
                m_selectedRangeResized.Add(value);
            }

            remove
            {
                // Removing a handler before any was added does nothing.
                if (m_selectedRangeResized != null)
                    m_selectedRangeResized.Remove(value);
            }
        }
        #endregion
        #endregion

        #region Interaction handlers
        public virtual void OnDragDrop(object sender, DragEventArgs e)
        {
           
        }

        public virtual void OnDragEnter(object sender, DragEventArgs e)
        {
            
        }

        public virtual void OnDragLeave(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// The left button only. A legend click isolates one series, a plot-area press starts a
        /// selection or a resize, and a press anywhere else shows all series again.
        /// </summary>
        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
           
            ChartRegionEnum region = m_c1Chart.ChartRegionFromCoord(e.X, e.Y);

            Int32 seriesIndex = 0;
            switch(region)
            {
                case ChartRegionEnum.Legend:
                    Int32 row = 0;
                    // Gets the series under the pointer in the legend into seriesIndex, which then
                    // picks the one series left visible.
                    m_c1Chart.Legend.SeriesFromCoord(e.X, e.Y, ref row, ref seriesIndex);

                    // For bar charts, overlap and width both go to 100 while one series is shown;
                    // the default branch below sets them back to 50 and 75.
                    if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctBar)
                    {
                        m_c1Chart.ChartGroups.Group0.Bar.ClusterOverlap = 100;
                        m_c1Chart.ChartGroups.Group0.Bar.ClusterWidth = 100;
                    }

                    // Every series in group 0 is hidden first, then only the clicked one is shown
                    // again.
                    for (Int32 index = 0; index < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; ++index)
                    {
                        m_c1Chart.ChartGroups.Group0.ChartData[index].Display = SeriesDisplayEnum.Hidden;
                    }

                    m_c1Chart.ChartGroups.Group0.ChartData[seriesIndex].Display = SeriesDisplayEnum.Normal;

                    m_activeSeries = seriesIndex;
                    break;
                case ChartRegionEnum.PlotArea:
                    // The button test repeats the guard at the top of the method, so this branch
                    // depends only on the selection flag.
                    if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection
                        && e.Button == MouseButtons.Left)
                    {
                        // m_mouseOverRange comes from the last OnMouseMove, so a press without a
                        // prior move uses whatever hover state was stored last.
                        if (m_mouseOverRange)
                        {
                            m_duringResizing = true;
                            // Looks for an existing zone whose extents match the range exactly.
                            // When none matches, for example after the range was changed
                            // elsewhere, a new zone is made from the style and added to the chart.
                            m_selectZone = GetAlarmZone(m_mouseOverRangeIndex); //auxiliary AlarmZone for resizing visualization
                            if (m_selectZone == null)
                            {
                                m_selectZone = m_selectedZoneStyle.CreateNewAlarmZone();
                                m_c1Chart.ChartArea.PlotArea.AlarmZones.Add(m_selectZone);
                            }
                            // A separate copy, because the range object itself is changed in place
                            // during the drag and the event needs the old bounds.
                            m_initialRange = new RangeD(m_selectedRanges[m_mouseOverRangeIndex].Minimum, m_selectedRanges[m_mouseOverRangeIndex].Maximum);
                        }
                        else
                        {
                            m_duringSelection = true;
                            // Single-range mode drops earlier ranges here, before the new one is
                            // drawn.
                            if (m_selectionType != SelectionTypeEnum.stMultiRange)
                            {
                                m_selectedRanges.Clear();
                            }
                        }

                        CoordToNearestDataBoundCoord(e.X, e.Y, ref m_firstXValue, ref m_firstYValue);
                        // Last equals first at the press, so the bounds computed below start with
                        // zero width.
                        m_lastXValue = m_firstXValue;
                        m_lastYValue = m_firstYValue;

                        m_selectMinX = global::System.Math.Min(m_firstXValue, m_lastXValue);
                        m_selectMinY = global::System.Math.Min(m_firstYValue, m_lastYValue);
                        m_selectMaxX = global::System.Math.Max(m_firstXValue, m_lastXValue);
                        m_selectMaxY = global::System.Math.Max(m_firstYValue, m_lastYValue);

                        // Resizing starts with the zone covering the range as it is, then records
                        // the data indices of both range bounds.
                        if (m_duringResizing)
                        {
                            m_selectZone.NearExtent = m_selectedRanges[m_mouseOverRangeIndex].Minimum;
                            m_selectZone.FarExtent = m_selectedRanges[m_mouseOverRangeIndex].Maximum;

                            Int32 coordX = 0, coordY = 0;
                            // Each bound is turned into a pixel and back into a data index along X
                            // only; the middle out-parameter receives the point index, stored in
                            // m_lastIndexLow or m_lastIndexHigh.
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRanges[m_mouseOverRangeIndex].Minimum, 0, ref coordX, ref coordY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(coordX, coordY, CoordinateFocusEnum.XCoord, ref seriesIndex, ref m_lastIndexLow, ref coordX);
                            m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRanges[m_mouseOverRangeIndex].Maximum, 0, ref coordX, ref coordY);
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(coordX, coordY, CoordinateFocusEnum.XCoord, ref seriesIndex, ref m_lastIndexHigh, ref coordX);                            
                        }
                        else
                        {
                            // In single-range mode the zone of the previous selection is taken off
                            // the chart and hidden before a new one is made.
                            if (m_selectZone != null && m_selectionType != SelectionTypeEnum.stMultiRange)
                            {
                                Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_selectZone);
                                m_selectZone.Visible = false;
                                m_selectZone = null;
                            } 
                            
                            m_selectZone = m_selectedZoneStyle.CreateNewAlarmZone();
                            // A zone of zero width at the press point; OnMouseMove widens it as
                            // the pointer moves.
                            m_selectZone.FarExtent = m_selectMinX;
                            m_selectZone.NearExtent = m_selectMinX;
                            m_c1Chart.ChartArea.PlotArea.AlarmZones.Add(m_selectZone);
                        }
                        m_selectZone.Visible = true;
                    }
                    break;
                default : 
                    if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctBar)
                    {
                        m_c1Chart.ChartGroups.Group0.ChartType = Chart2DTypeEnum.Bar;
                        m_c1Chart.ChartGroups.Group0.Bar.ClusterOverlap = 50;
                        m_c1Chart.ChartGroups.Group0.Bar.ClusterWidth = 75;
                    }

                    for (Int32 index = 0; index < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; ++index)
                    {
                        m_c1Chart.ChartGroups.Group0.ChartData.SeriesList[index].Display = SeriesDisplayEnum.Normal;
                    }
                    break;
            }
        }

        /// <summary>
        /// Ends whichever drag OnMouseDown started. It does nothing unless selection is active.
        /// </summary>
        public virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
            if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
            {
                if (m_duringSelection)//adding new selected range
                {
                    // The range takes the zone's extents, which OnMouseMove keeps ordered. A click
                    // without any move gives a zero-width range at the press point.
                    IRangeD rangeToAdd = new RangeD();
                    rangeToAdd.Minimum = m_selectZone.NearExtent;
                    rangeToAdd.Maximum = m_selectZone.FarExtent;

                    // Example: two colors and two ranges before this add, so a third color is
                    // made; Next(255) gives each channel a value from 0 to 254.
                    if (m_selectionColors.Count <= m_selectedRanges.Count)
                    {
                        m_selectionColors.Add(Color.FromArgb(m_random.Next(255), m_random.Next(255), m_random.Next(255)));
                    }
                    m_selectedRanges.Add(rangeToAdd);

                    m_duringSelection = false;
                }

                if(m_duringResizing)
                {
                    // Arguments follow the delegate signature order: index, bounds at mouse down,
                    // current range.
                    if (m_selectedRangeResized != null) m_selectedRangeResized.Invoke(new object[] { m_mouseOverRangeIndex, m_initialRange, m_selectedRanges[m_mouseOverRangeIndex] });

                    // Hover state is reset so the next move has to find the range under the
                    // pointer again before another resize can start.
                    m_mouseOverRangeIndex = -1;
                    m_mouseOverRange = false;
                    m_duringResizing = false;
                    m_initialRange = null;

                    m_lastIndexLow = -1;
                    m_lastIndexHigh = -1;
                }
            }
        }

        /// <summary>
        /// Moves the highlight zone, updates a range being drawn or resized, or, when no drag is
        /// under way, finds the range part under the pointer and sets the cursor to match.
        /// </summary>
        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            
            ChartGroup group = m_c1Chart.ChartGroups.Group0;
            int seriesIndex = 0;
            int pointIndex = 0;
            int dataIndex = 0;
            bool hit = group.CoordToDataIndex(e.X, e.Y, CoordinateFocusEnum.XandYCoord, ref seriesIndex, ref pointIndex, ref dataIndex);
           

            #region Highlight
            if ((m_activeInteractions & InteractionTypeEnum.itHighlight) == InteractionTypeEnum.itHighlight)
            {
                double xPos = 0;
                double yPos = 0;

                // This conversion gives the pointer position in data units, and the highlight zone
                // spans from it to a point half a pixel away.
                CoordToNearestDataBoundCoord(e.X, e.Y, ref xPos, ref yPos);

                if (m_highlightAlarmZone != null)
                {
                    double xToDraw = FindHalfPixelNeighbor(xPos);
                    m_highlightAlarmZone.NearExtent = xPos;
                    m_highlightAlarmZone.FarExtent = xToDraw;
                }
            }
            #endregion

            #region Selection
            if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
            {
                // A drag is under way. Unless the case below changes it, the highlight stays at
                // its current position.
                if (m_duringSelection || m_duringResizing)
                {                
                    double xToDraw = m_highlightAlarmZone.NearExtent;
                    CoordToNearestDataBoundCoord(e.X, e.Y, ref m_lastXValue, ref m_lastYValue);

                    m_selectMinX = global::System.Math.Min(m_firstXValue, m_lastXValue);
                    m_selectMinY = global::System.Math.Min(m_firstYValue, m_lastYValue);
                    m_selectMaxX = global::System.Math.Max(m_firstXValue, m_lastXValue);
                    m_selectMaxY = global::System.Math.Max(m_firstYValue, m_lastYValue);

                    if (m_duringResizing)
                    {
                        // Each case changes the range object in place and moves the zone the same
                        // way, so the drawing and the stored range stay equal.
                        switch (m_resizingBoundType)
                        {
                            case ResizingBoundTypeEnum.rbtLow:
                                // The lower bound may not pass the upper one. Example: range [10,
                                // 20] with the pointer at 25 becomes [20, 20].
                                double minXLow = global::System.Math.Min(m_selectedRanges[m_mouseOverRangeIndex].Maximum, m_lastXValue);
                                m_selectedRanges[m_mouseOverRangeIndex].Minimum = minXLow;
                                m_selectZone.NearExtent = minXLow;
                                xToDraw = minXLow;
                                break;
                            case ResizingBoundTypeEnum.rbtHigh:
                                // Mirror of the lower case: with range [10, 20] and the pointer at
                                // 5 the range becomes [10, 10].
                                double maxXHigh = global::System.Math.Max(m_selectedRanges[m_mouseOverRangeIndex].Minimum, m_lastXValue);
                                m_selectedRanges[m_mouseOverRangeIndex].Maximum = maxXHigh;
                                m_selectZone.FarExtent = maxXHigh;
                                xToDraw = maxXHigh;
                                break;
                            case ResizingBoundTypeEnum.rbtMiddle:
                                // Example: previous position 12, pointer now 14, so the shift is 2
                                // and range [10, 20] becomes [12, 22]; the previous position
                                // becomes 14 for the next move.
                                double xDifference = m_lastXValue - m_firstXValue;
                                m_firstXValue = m_lastXValue;
                                m_selectedRanges[m_mouseOverRangeIndex].Minimum += xDifference;
                                m_selectedRanges[m_mouseOverRangeIndex].Maximum += xDifference;
                                m_selectZone.NearExtent += xDifference;
                                m_selectZone.FarExtent += xDifference;
                                xToDraw = m_lastXValue;
                                break;
                        }
                        
                        
                        #region var = .Min
                        // Data indices of both new bounds are found in the same way as at mouse
                        // down. The variable min_X is reused for the upper bound.
                        int min_X = 0,
                            v_Y = 0;

                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRanges[m_mouseOverRangeIndex].Minimum, 0, ref min_X, ref v_Y);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(min_X, v_Y, CoordinateFocusEnum.XCoord, ref seriesIndex, ref m_lastIndexLow, ref dataIndex);
                        #endregion

                        #region var = .Max
                        m_c1Chart.ChartGroups.Group0.DataCoordToCoord(m_selectedRanges[m_mouseOverRangeIndex].Maximum, 0, ref min_X, ref v_Y);
                        m_c1Chart.ChartGroups.Group0.CoordToDataIndex(min_X, v_Y, CoordinateFocusEnum.XCoord, ref seriesIndex, ref m_lastIndexHigh, ref dataIndex);
                        #endregion

                    }
                    else
                    {                        
                        // A new range spans press point and pointer in order. Example: press at 8
                        // and pointer at 3 give the zone [3, 8].
                        m_selectZone.NearExtent = m_selectMinX;
                        m_selectZone.FarExtent = m_selectMaxX;
                        xToDraw = m_lastXValue;
                    }

                    // With highlighting on, the highlight follows the edge being dragged, or the
                    // pointer when a new range is drawn or the range is moved.
                    if ((m_activeInteractions & InteractionTypeEnum.itHighlight) == InteractionTypeEnum.itHighlight)
                    {
                        Int32 coordX = 0;
                        Int32 coordY = 0;

                        group.DataCoordToCoord(xToDraw, 0, ref coordX, ref coordY);

                        double xToHighlight = FindHalfPixelNeighbor(xToDraw);

                        m_highlightAlarmZone.NearExtent = xToDraw;
                        m_highlightAlarmZone.FarExtent = xToHighlight;
                    }
                }            

                else
                {
                    // No drag: the data values of the pointer and of the point m_hitDistancePx
                    // pixels to its right give the hit tolerance in data units. Example: 2 pixels
                    // at 0.25 units per pixel gives 0.5.
                    double xValueMinimal = 0;
                    double yValueMinimal = 0; 
                    group.CoordToDataCoord(e.X, e.Y, ref xValueMinimal, ref yValueMinimal);
                    
                    double xValueMaximal = 0;
                    group.CoordToDataCoord(e.X + m_hitDistancePx, e.Y, ref xValueMaximal, ref yValueMinimal);

                    double dataSizeX = global::System.Math.Abs(xValueMaximal - xValueMinimal);

                    // Hover is only looked for inside the plot area and when at least one range
                    // exists; otherwise it is cleared.
                    if (m_selectedRanges.Count != 0
                        && m_c1Chart.ChartRegionFromCoord(e.X, e.Y) == ChartRegionEnum.PlotArea)
                    {                        
                        m_mouseOverRange = false;
                        m_mouseOverRangeIndex = -1;

                        // Later matches overwrite earlier ones, both across ranges and within one
                        // range. For a range narrower than twice the tolerance the upper-edge test
                        // wins. Example with tolerance 0.5 and range [10, 20]: pointer at 10.3 is
                        // the lower edge, 19.8 the upper edge, 15 the interior.
                        for (Int32 rangeIndex = 0; rangeIndex < m_selectedRanges.Count; rangeIndex++)
                        {
                            if (xValueMinimal >= m_selectedRanges[rangeIndex].Minimum - dataSizeX && xValueMinimal <= m_selectedRanges[rangeIndex].Minimum + dataSizeX)
                            {
                                m_mouseOverRange = true;
                                m_mouseOverRangeIndex = rangeIndex;
                                m_resizingBoundType = ResizingBoundTypeEnum.rbtLow;
                            }
                            if (xValueMinimal >= m_selectedRanges[rangeIndex].Maximum - dataSizeX && xValueMinimal <= m_selectedRanges[rangeIndex].Maximum + dataSizeX)
                            {
                                m_mouseOverRange = true;
                                m_mouseOverRangeIndex = rangeIndex;
                                m_resizingBoundType = ResizingBoundTypeEnum.rbtHigh;
                            }
                            // The interior test leaves out the bands around each edge, so an edge
                            // match is not overwritten by the interior case.
                            if (xValueMinimal >= m_selectedRanges[rangeIndex].Minimum + dataSizeX && xValueMinimal < m_selectedRanges[rangeIndex].Maximum - dataSizeX)
                            {
                                m_mouseOverRange = true;
                                m_mouseOverRangeIndex = rangeIndex;
                                m_resizingBoundType = ResizingBoundTypeEnum.rbtMiddle;
                            }

                        }
                    }
                    else
                    {
                        m_mouseOverRange = false;
                        m_mouseOverRangeIndex = -1;
                    }
                }

                // The cursor follows the hover result, and a hand over the legend takes
                // precedence. All of this runs only while selection is active.
                if (m_mouseOverRange)
                {
                    if (m_resizingBoundType == ResizingBoundTypeEnum.rbtMiddle)
                    {
                        m_cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        m_cursor = Cursors.SizeWE;
                    }
                }
                else
                {
                    m_cursor = Cursors.Default;
                }

                if(m_c1Chart.ChartRegionFromCoord(e.X, e.Y) == ChartRegionEnum.Legend)
                {
                    m_cursor = Cursors.Hand;
                }

                m_c1Chart.Cursor = m_cursor;
            }
            #endregion
        
        }

        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {

        }

        public virtual void OnKeyUp(object sender, KeyEventArgs e)
        {

        }
        #endregion

        #region Properties
        
        /// <summary>
        ///  Chart this interactor works with.
        /// </summary>
        public C1Chart Chart
        {
            // Changing the chart takes the highlight zone off the old chart, clears all ranges and
            // every alarm zone there, then calls UpdateStyles and puts the highlight zone on the
            // new chart.
            get { return m_c1Chart; }
            set
            {
                // Assigning the same chart again does nothing, so its zones and ranges are kept.
                if (m_c1Chart == value) return;

                if (m_c1Chart != null) //clear changes of previous chart
                {
                    if (m_highlightAlarmZone != null)
                    {
                        Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_highlightAlarmZone);
                        // Setting -1 extents resets the highlight before it is added to the next
                        // chart.
                        m_highlightAlarmZone.NearExtent = -1;
                        m_highlightAlarmZone.FarExtent = -1;
                    }
                    if (m_selectedRanges.Count != 0)
                    {
                        m_selectedRanges.Clear();
                    }
                    // Clears every alarm zone on the old chart, including zones not made by this
                    // interactor.
                    m_c1Chart.ChartArea.PlotArea.AlarmZones.Clear();
                    m_selectZone = null;
                }

                m_c1Chart = value;
                UpdateStyles();

                if (m_c1Chart != null)
                {
                    m_c1Chart.ChartArea.PlotArea.AlarmZones.Add(m_highlightAlarmZone);
                }
                
            }
        }

        /// <summary>
        /// Style of the chart this interactor works with.
        /// </summary>
        public IChartStyle ChartStyle
        {
            get { return m_chartStyle; }
            set
            {
                // Assigning the same style again skips UpdateStyles.
                if (m_chartStyle == value) return;

                m_chartStyle = value;
                UpdateStyles();
            }
        }

        
        public InteractionTypeEnum SupportedInteractions
        {
            get { return m_supportedInteractions; }
        }

        public InteractionTypeEnum ActiveInteractions
        {
            get { return m_activeInteractions; }
            set
            {
                // A value with any flag outside the supported set is silently ignored. Example:
                // with Edition, Selection and Highlight supported, Selection|Highlight is
                // accepted.
                if ((SupportedInteractions & value) == value)
                {
                    m_activeInteractions = value;
                }
            }
        }
         public IRangeDCollection SelectedRanges
        {
            get { return m_selectedRanges; }
        }
         /// <summary>
         /// Colors of selected ranges during selection.
         /// </summary>
         public IColorCollection SelectionColors
         {
             get { return m_selectionColors; }
             // A null value becomes an empty collection, so OnMouseUp can always count and add
             // colors.
             set
             {
                 if (value != null)
                 {
                     m_selectionColors = value;
                 }
                 else
                 {
                     m_selectionColors = new ColorCollection();
                 }

             }
         }

         public Jaltevio.Charts.Interactor.SelectionTypeEnum SelectionType
         {
             get { return m_selectionType; }
             set
             {
                 m_selectionType = value;
             }
         }

         /// <summary>
         /// Style used to create every selection zone made from here on; zones already on the chart
         /// keep their look.
         /// </summary>
         public AlarmZoneStyle SelectedZoneStyle
         {
             get
             {
                 return m_selectedZoneStyle;
             }
             set
             {
                 m_selectedZoneStyle = value;
             }
         }
        /// <summary>
         /// Distance from data point within which selected range resize is enabled.
         /// </summary>
        public int HitDistance
        {
            get { return m_hitDistancePx; }
            // Pixel width used by OnMouseMove to find range edges. It is not checked for range or
            // sign.
            set { m_hitDistancePx = value; }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public OneAxisInteractor()
            : base()
        {
            // The highlight zone starts at -1 on both extents and is only added to a chart by the
            // Chart setter.
            m_highlightAlarmZone = new AlarmZone();
            m_highlightAlarmZone.ForeColor = Color.Yellow;
            m_highlightAlarmZone.Name = "Highlight AlarmZone";
            m_highlightAlarmZone.NearExtent = -1;
            m_highlightAlarmZone.FarExtent = -1;
            m_highlightAlarmZone.Visible = true;

            m_selectedZoneStyle = new AlarmZoneStyle();
            m_selectedZoneStyle.ForeColor = Color.FromArgb(0);
            m_selectedZoneStyle.BackColor = SystemColors.ControlDark;

            m_selectedRanges = new RangeDCollection();
            m_selectionType = SelectionTypeEnum.stSingleRange;

            m_selectionColors = new ColorCollection();
            // One color to start with, so the first range gets yellow and later ones get random
            // colors.
            m_selectionColors.Add(Color.Yellow);
            m_random = new Random();
            
            m_cursor = Cursors.Default;
            m_duringResizing = false;
            m_duringSelection = false;
            m_mouseOverRange = false;
            m_mouseOverRangeIndex = -1;
            m_lastIndexLow = -1;
            m_lastIndexHigh = -1;
            m_supportedInteractions = InteractionTypeEnum.itEdition | InteractionTypeEnum.itSelection | InteractionTypeEnum.itHighlight;
            // Nothing starts active: the highlight and selection sections do nothing until
            // ActiveInteractions is set. The legend and default branches of OnMouseDown do not
            // check this flag.
            m_activeInteractions = InteractionTypeEnum.itNone;
        }

        /// <summary>
        /// Empty hook, called after the chart or the chart style changes.
        /// </summary>
        protected virtual void UpdateStyles()
        {
        }

        /// <summary>
        /// Finds the chart zone whose extents equal the range's bounds exactly. It returns null for
        /// an index outside the list or when no zone matches; the first match wins.
        /// </summary>
        private AlarmZone GetAlarmZone(int rangeIndex)
        {
            if (rangeIndex > -1 && rangeIndex < m_selectedRanges.Count)
            {
                IRangeD range = m_selectedRanges[rangeIndex];
                foreach (AlarmZone zone in m_c1Chart.ChartArea.PlotArea.AlarmZones)
                {
                    if (zone.NearExtent == range.Minimum && zone.FarExtent == range.Maximum) return zone;
                }
            }

            return null;
        }

        /// <summary>
        /// This implementation converts the pixel to data coordinates in group 0 and makes no other
        /// change; derived classes may override it.
        /// </summary>
        protected virtual void CoordToNearestDataBoundCoord(Int32 mouseX, Int32 mouseY, ref double xPos, ref double yPos)
        {
            ChartGroup group = m_c1Chart.ChartGroups.Group0;
            group.CoordToDataCoord(mouseX, mouseY, ref xPos, ref yPos); 
        }
        /// <summary>
        /// Finds and returns boundary next to datapoint within 1/2 pixel maximal distance.
        /// </summary>
        private double FindHalfPixelNeighbor(double xPos)
        {
            // The value is turned into a pixel and back. If the round trip moves it, the pixel's
            // own value is returned. If not, the result is halfway to the next pixel's value.
            // Example: 5.0 maps to a pixel whose value is 5.0 and the next pixel is 5.2, so 5.1 is
            // returned.
            ChartGroup group = m_c1Chart.ChartGroups.Group0;
            Int32 coordX = 0;
            Int32 coordY = 0;
            group.DataCoordToCoord(xPos, 0, ref coordX, ref coordY);

            double tmpReturn = 0;
            double tmpPix = 0;
            group.CoordToDataCoord(coordX, coordY, ref tmpReturn, ref tmpPix);

            if (tmpReturn != xPos)
            {
                return tmpReturn;
            }
            else
            {
                group.CoordToDataCoord(coordX + 1, coordY, ref tmpReturn, ref tmpPix);
                return (xPos + tmpReturn) / 2;
            }


        }
    }
}
