/*
 * Marks the start and end of a profile selection on a C1Chart with cross symbols, drawn through
 * per-series point styles. UpdateStyles builds one start style and one end style for each series
 * and registers them in the chart's PointStylesList with PointIndex -1. The mouse handlers then
 * move those styles by setting their point indices. A left press in the data area during selection
 * clears both crosses and places the start at the point under the mouse. The release places the
 * end, or after a resize places both from the stored range bounds. CoordToNearestDataBoundCoord
 * snaps the cross-hair X to the nearest data point.
 */
using Jaltevio.System.Collections.Generic;
using C1.Win.C1Chart;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Charts.Interactor
{
    public class ProfileInteractor : OneAxisInteractor
    {
        /// <summary>
        /// One start-cross style per series, indexed by series number; it stays the same length as
        /// m_endingCrossStyle because UpdateStyles fills and clears both together.
        /// </summary>
        private Jaltevio.System.Collections.Generic.ICollection<PointStyle> m_startingCrossStyle;
        private Jaltevio.System.Collections.Generic.ICollection<PointStyle> m_endingCrossStyle;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ProfileInteractor()
            : base()
        {
            // Both lists start empty, so the highlight methods have nothing to index until
            // UpdateStyles has built a style for each series.
            m_startingCrossStyle = new Jaltevio.System.Collections.Generic.StrongCollection<PointStyle>();
            m_endingCrossStyle = new Jaltevio.System.Collections.Generic.StrongCollection<PointStyle>();
        }


        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            // Only presses inside the plotted data area start a profile; presses on other chart
            // regions leave the crosses as they are.
            if (m_c1Chart.ChartRegionFromCoord(e.X, e.Y) == ChartRegionEnum.DataArea)
            {
                if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The start cross is placed only while a selection is in progress, and the
                        // old crosses are cleared first so a new press does not leave a previous
                        // end cross showing.
                        if (m_duringSelection)
                        {
                            UnHighlightProfile();

                            int series = 0;
                            int pointIndex = 0;
                            int iX = 0;
                            // Only pointIndex is used, and the same index is applied to every
                            // series, so the cross appears at that position on each line.
                            m_c1Chart.ChartGroups.Group0.CoordToDataIndex(e.X, e.Y, CoordinateFocusEnum.XandYCoord, ref series, ref pointIndex, ref iX);

                            HighlightProfileStart(pointIndex);
                        }
                    }
                }
            }
        }


        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
        }


        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection)
            {
                if (m_duringSelection)
                {
                    int series = 0;
                    int pointIndex = 0;
                    int iX = 0;
                    m_c1Chart.ChartGroups.Group0.CoordToDataIndex(e.X, e.Y, CoordinateFocusEnum.XandYCoord, ref series, ref pointIndex, ref iX);


                    // The release point gives the end cross, and together with the start from
                    // OnMouseDown the two crosses bound the profile.
                    HighlightProfileEnd(pointIndex);
                }

                if (m_duringResizing)
                {
                    UnHighlightProfile();

                    // After a resize the crosses are placed from the stored range bounds rather
                    // than the mouse point: the point indices that the drag found for them.
                    HighlightProfileStart(m_lastIndexLow);
                    HighlightProfileEnd(m_lastIndexHigh);
                }
            }

            // The base handler runs last, after m_duringSelection and m_duringResizing have been
            // read here.
            base.OnMouseUp(sender, e);
        }


        /// <summary>
        /// Updates the style of highlighted data points
        /// </summary>
        protected override void UpdateStyles()
        {
            if ((m_c1Chart != null) && (m_chartStyle != null))
            {
                // Old styles are removed from the chart before the lists are cleared, so repeated
                // calls do not pile up stale crosses; both lists share one count, so one loop
                // serves both.
                for (int i = 0; i < m_startingCrossStyle.Count; i++)
                {
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_startingCrossStyle[i]);
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_endingCrossStyle[i]);
                }
                m_startingCrossStyle.Clear();
                m_endingCrossStyle.Clear();

                // One start style and one end style per series, each bound to its series by
                // SeriesIndex.
                for (int i = 0; i < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; i++)
                {
                    //Starting cross style
                    m_startingCrossStyle.Add(new PointStyle());
                    m_startingCrossStyle[i].Selection = PointStyleSelectionEnum.SeriesPointIndex;
                    m_startingCrossStyle[i].SymbolStyle.Color = m_selectionColors[0];
                    m_startingCrossStyle[i].SymbolStyle.OutlineColor = Color.Black;
                    m_startingCrossStyle[i].SymbolStyle.OutlineWidth = 1;
                    m_startingCrossStyle[i].SymbolStyle.Shape = SymbolShapeEnum.Cross;
                    m_startingCrossStyle[i].SymbolStyle.Size = 5;
                    m_startingCrossStyle[i].SeriesIndex = i;
                    // PointIndex -1 matches no point, so the cross stays hidden until a highlight
                    // method sets a real index.
                    m_startingCrossStyle[i].PointIndex = -1;
                    // Each style added here replaces the previous ones, which were removed from
                    // the chart's PointStylesList above.
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Add(m_startingCrossStyle[i]);

                    //Ending of cross style
                    m_endingCrossStyle.Add(new PointStyle());
                    m_endingCrossStyle[i].Selection = PointStyleSelectionEnum.SeriesPointIndex;
                    // The end cross uses the same first selection colour as the start cross, so
                    // the two look alike.
                    m_endingCrossStyle[i].SymbolStyle.Color = m_selectionColors[0];
                    m_endingCrossStyle[i].SymbolStyle.OutlineColor = Color.Black;
                    m_endingCrossStyle[i].SymbolStyle.OutlineWidth = 1;
                    m_endingCrossStyle[i].SymbolStyle.Shape = SymbolShapeEnum.Cross;
                    m_endingCrossStyle[i].SymbolStyle.Size = 5;
                    m_endingCrossStyle[i].SeriesIndex = i;
                    m_endingCrossStyle[i].PointIndex = -1;
                    m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Add(m_endingCrossStyle[i]);
                }
            }
        }


        /// <summary>
        /// Highlights the starting point on profile
        /// </summary>
        /// <param name="pointIndex">Index of profile point</param>
        private void HighlightProfileStart(int pointIndex)
        {
            // Relies on the style lists holding one entry per current series, as built by
            // UpdateStyles.
            for (int i = 0; i < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; i++)
            {
                m_startingCrossStyle[i].PointIndex = pointIndex;
                // SeriesIndex is set again here because UnHighlightProfile sets it to -1.
                m_startingCrossStyle[i].SeriesIndex = i;
            }
        }


        /// <summary>
        /// Highlights the ending point on profile
        /// </summary>
        private void HighlightProfileEnd(int pointIndex)
        {
            for (int i = 0; i < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; i++)
            {
                m_endingCrossStyle[i].PointIndex = pointIndex;
                m_endingCrossStyle[i].SeriesIndex = i;
            }
        }


        /// <summary>
        /// Unhighlights the selection on profile
        /// </summary>
        private void UnHighlightProfile()
        {
            for (int i = 0; i < m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count; i++)
            {
                // Both indices go to -1 so that each style matches no point at all; the highlight
                // methods restore the series index.
                m_startingCrossStyle[i].PointIndex = -1;
                m_startingCrossStyle[i].SeriesIndex = -1;

                m_endingCrossStyle[i].PointIndex = -1;
                m_endingCrossStyle[i].SeriesIndex = -1;
            }
        }


        /// <summary>
        /// Calculates values for cross hair
        /// </summary>
        /// <param name="mouseX">X coordinate</param>
        /// <param name="mouseY">Y coordinate</param>
        /// <param name="xPos">Output x coordinate</param>
        /// <param name="yPos">Output y coordinate</param>
        protected override void CoordToNearestDataBoundCoord(int mouseX, int mouseY, ref double xPos, ref double yPos)
        {
            var group = m_c1Chart.ChartGroups.Group0;
            // xPos and yPos start as the mouse position in data units, and they are returned
            // unchanged if no data point is found.
            group.CoordToDataCoord(mouseX, mouseY, ref xPos, ref yPos);
            int series = -1;
            int pointIndex = -1;
            int iX = -1;

            if (group.CoordToDataIndex(mouseX, mouseY, CoordinateFocusEnum.XandYCoord, ref series, ref pointIndex, ref iX))
            {
                var chartDataSeries = m_c1Chart.ChartGroups.Group0.ChartData[series];

                // Only X snaps to the point found, while Y keeps the mouse's data value. For
                // example, a mouse nearest point 7 of series 2 gives xPos equal to series 2's
                // X[7], and yPos stays where the pointer is.
                xPos = Convert.ToDouble(chartDataSeries.X[pointIndex]);
            }
        }
    }
}
