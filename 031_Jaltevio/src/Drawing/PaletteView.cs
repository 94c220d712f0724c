/*
 * Shows a colour palette as an editable chart with one line per band (alpha, red, green, blue)
 * over palette indices, plus a horizontal 256-step ramp drawn through the palette below it.
 * Setting Palette subscribes to its change event and rebuilds the chart series from either its
 * interpolation control points or every palette entry. Mouse-down hit-tests a control point,
 * mouse-move drags it within bounds, and a 500 ms timer plus mouse-up write it back to the palette
 * while palette change events are suppressed. The context menu adds, removes or shows and hides
 * band points at the last cursor position. When the view is disabled, a half-opaque bitmap
 * snapshot of the chart covers the live chart.
 */
#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.System;
using C1.Win.C1Chart;

#pragma warning restore 0108

namespace Jaltevio.Drawing
{
    using Math = global::System.Math;
    using Exception = global::System.Exception;
    using Bitmap = global::System.Drawing.Bitmap;

    /// <summary>
    /// Implements the view for a palette.
    /// </summary>
    public class PaletteView : UserControl
    {
        #region Construction - Finalization
        public PaletteView()
        {
            this.InitializeComponent();

            // Initialize chart
            m_chart.Dock = DockStyle.Fill;
            // Fixing the X maximum at 255 keeps the axis from rescaling to the data while points
            // are dragged.
            m_chart.ChartArea.AxisX.AutoMax = false;
            m_chart.ChartArea.AxisX.Max = 255;
            m_chart.Legend.Visible = true;
            m_chart.Legend.Compass = CompassEnum.South;

            // The shadow view copies the chart's geometry, colour and docking so it covers exactly
            // the same area when brought to the front.
            m_shadowChart.Location = m_chart.Location;
            m_shadowChart.Size = m_chart.Size;
            m_shadowChart.BackColor = m_chart.BackColor;
            m_shadowChart.Dock = m_chart.Dock;
            m_shadowChart.HScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
            m_shadowChart.VScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;

            // Both views share the first panel; which one is visible is decided by z-order in the
            // Enabled setter, not by Visible.
            m_splitContainer.Panel1.Controls.Add(m_shadowChart);
            m_splitContainer.Panel1.Controls.Add(m_chart);

            // Initialize menu items
            m_showHideItems = new ToolStripMenuItem[4]
            {
                m_showHideAlphaToolStripMenuItem, m_showHideRedToolStripMenuItem,
                m_showHideGreenToolStripMenuItem, m_showHideBlueToolStripMenuItem
            };
            // In all three arrays, element i is the item for band bit 1 << i, matching the item
            // Tag values set in InitializeComponent (alpha Tag 0, red 1, green 2, blue 3).
            m_addItems = new ToolStripMenuItem[4]
            {
                m_addAlphaToolStripMenuItem, m_addRedToolStripMenuItem,
                m_addGreenToolStripMenuItem, m_addBlueToolStripMenuItem
            };
            m_removeItems = new ToolStripMenuItem[4]
            {
                m_removeAlphaToolStripMenuItem, m_removeRedToolStripMenuItem,
                m_removeGreenToolStripMenuItem, m_removeBlueToolStripMenuItem
            };
            // The add-all item is not in these arrays and has no Tag, so it keeps its resource
            // text.
            LocalizeMenuItems(m_showHideItems);
            LocalizeMenuItems(m_addItems);
            LocalizeMenuItems(m_removeItems);

            this.ContextMenuStrip = m_contextMenuStrip;

            // Initialize series
            for (int i = 0; i < 4; ++i)
            {
                // The bit for index i: i = 0 gives 1, the band that alpha menu items (Tag 0) also
                // map to.
                ColorBandEnum c = (ColorBandEnum)(1 << i);

                ChartDataSeries series = new ChartDataSeries(m_chart.ChartGroups.Group0.ChartData);
                series.SymbolStyle.Shape = SymbolShapeEnum.Dot;

                series.LineStyle.Color = BandColor(c);
                series.SymbolStyle.Color = series.LineStyle.Color;
                series.Label = BandName(c);
                series.Tag = c;

                // Series are appended in bit order, so alpha starts at index 0 of the series list,
                // which matches m_alphaIsOnTop starting as false.
                m_chart.ChartGroups.Group0.ChartData.SeriesList.Add(series);
                m_series.Add(c, series);
            }

            // This must follow series and menu-array setup, because the VisibleBands setter
            // indexes m_series and m_showHideItems for all four bits.
            VisibleBands = ColorBandEnum.All;
            m_refreshTimer.Interval = 500;
            m_refreshTimer.Enabled = true;

            // Initialize image
            Jaltevio.Images.Image image = new Jaltevio.Images.Image(new Coordinates(256, 1, AxisEnum.XY));
            Coordinates coordinates = new Coordinates(0, 0, AxisEnum.XY);
            for (int i = 0; i < 256; ++i)
            {
                coordinates.X = i;
                image[coordinates] = (byte)i;
            }
            m_imageView.Data.Add(image);
            m_imageView.ZoomRectangle = new RectangleD(0, 0, 256, 1);

            // Setup events
            m_refreshTimer.Tick += new EventHandler(OnRefreshTimerTick);
            // m_seriesIndex stays -1 until a mouse-down hits a point, so the move, up and timer
            // handlers do nothing outside a drag.
            m_chart.MouseDown += new MouseEventHandler(OnChartMouseDown);
            m_chart.MouseMove += new MouseEventHandler(OnChartMouseMove);
            m_chart.MouseUp += new MouseEventHandler(OnChartMouseUp);
            m_contextMenuStrip.Opening += new CancelEventHandler(OnContextMenuStripOpening);
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets the palette.
        /// </summary>
        public IPalette Palette
        {
            get { return m_palette; }
            set
            {
                // Returning early on the same palette stops the handler from being subscribed
                // twice.
                if (value == m_palette)
                    return;

                if (m_palette != null)
                {
                    ((IPropertyChangeEvents)m_palette).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnPalettePropertyChanged);
                }

                m_palette = value;

                if (m_palette != null)
                {
                    ((IPropertyChangeEvents)m_palette).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnPalettePropertyChanged);
                }

                // true.Equals means a missing or non-boolean ReadOnly extended property counts as
                // writable; only a boxed true makes the palette read-only.
                m_isReadOnly = m_palette != null && true.Equals(ExtendedPropertiesHelper.Value[m_palette, m_readOnlyPropertyName]);

                // Runs after m_isReadOnly is set, because UpdateChart picks symbol shapes from it.
                UpdateChart();

                // Only interpolated palettes, or palettes whose extended name is the label palette
                // key, can be edited; this goes through the overriding Enabled setter, which
                // applies the same test.
                this.Enabled = m_palette is IInterpolatedPalette || ExtendedPropertiesHelper.Name[m_palette] == new LIString("Palette.Label");

                // Passing the palette to the ramp view recolours the 0..255 ramp image with it.
                m_imageView.Palette = m_palette;
            }
        }

        /// <summary>
        /// Gets or sets the displayed color bands.
        /// </summary>
        public ColorBandEnum Bands
        {
            get { return m_bands; }
            set
            {
                m_bands = value;
                // Reassigning through the setter hides series for bands just removed from Bands
                // and unchecks their menu items.
                VisibleBands &= Bands;
            }
        }

        /// <summary>
        /// Gets or sets the visible color bands.
        /// </summary>
        public ColorBandEnum VisibleBands
        {
            get { return m_visibleBands; }
            set
            {
                // Masking with Bands means a band outside Bands never shows. For example, Bands =
                // Red | Green with value All stores Red | Green.
                m_visibleBands = value & Bands;
                for (int i = 0; i < 4; ++i)
                {
                    ColorBandEnum band = (ColorBandEnum)(1 << i);
                    bool visible = (band & m_visibleBands) != 0;

                    // Series display and menu check marks are both set from the same bit, which
                    // keeps them in step.
                    m_series[band].Display = visible ? SeriesDisplayEnum.Show : SeriesDisplayEnum.Hidden;
                    m_showHideItems[i].Checked = visible;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether band alpha is plotted on top.
        /// </summary>
        public bool AlphaIsOnTop
        {
            get { return m_alphaIsOnTop; }
            set
            {
                if (value == m_alphaIsOnTop)
                    return;

                m_alphaIsOnTop = value;

                // Alpha is removed first, then added back at the end of the series list (on top)
                // or inserted at index 0 (underneath). The order of the other three series is
                // unchanged.
                m_chart.ChartGroups.Group0.ChartData.SeriesList.Remove(m_series[ColorBandEnum.Alpha]);
                if (m_alphaIsOnTop)
                {
                    m_chart.ChartGroups.Group0.ChartData.SeriesList.Add(m_series[ColorBandEnum.Alpha]);
                }
                else
                {
                    m_chart.ChartGroups.Group0.ChartData.SeriesList.Insert(0, m_series[ColorBandEnum.Alpha]);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the ramp is visible.
        /// </summary>
        public bool RampVisible
        {
            // Panel2 holds the ramp image view, so collapsing it hides the ramp.
            get { return !m_splitContainer.Panel2Collapsed; }
            set { m_splitContainer.Panel2Collapsed = !value; }
        }

        /// <summary>
        /// Gets or sets the refresh interval.
        /// </summary>
        public int RefreshInterval
        {
            get { return m_refreshTimer.Interval; }
            set { m_refreshTimer.Interval = value; }
        }

        /// <summary>
        /// Gets the chart control.
        /// </summary>
        public C1Chart Chart
        {
            get { return m_chart; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the chart is enabled.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // The requested value is ANDed with the editability test, so setting true on a
                // non-editable palette still leaves the control disabled. With a null palette, the
                // is-test fails and the name lookup decides.
                base.Enabled = value && (m_palette is IInterpolatedPalette || ExtendedPropertiesHelper.Name[m_palette] == new LIString("Palette.Label"));

                // The snapshot is taken before the shadow is raised so it shows the chart's
                // current state.
                if (!this.Enabled)
                    UpdateShadowChart();

                Control c = this.Enabled ? (Control)m_chart : m_shadowChart;
                // Child index 0 is the front of the panel's z-order, so either the live chart or
                // the frozen snapshot covers the other.
                m_splitContainer.Panel1.Controls.SetChildIndex(c, 0);
            }
        }
        #endregion


        #region Event Handling
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // A disabled view shows a bitmap of the chart, which must be retaken at the new size.
            if (!Enabled)
                UpdateShadowChart();

            // Updates are suspended so the zoom and aspect changes are applied together.
            m_imageView.SuspendUpdate = true;
            m_imageView.ZoomRectangle = new RectangleD(0, 0, 256, 1);
            // The 256-pixel-wide, 1-pixel-high ramp is given an aspect ratio that stretches it to
            // the full view. For example, a 512 by 20 view gives 512 / (256 * 20) = 0.1.
            m_imageView.PixelAspectRatio = (double)m_imageView.Width / (256 * m_imageView.Height);
            m_imageView.SuspendUpdate = false;
        }

        private void OnShowHideToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The item Tag is a bit position, so Tag 2 gives band bit 4; the bit is then flipped
            // in the visible set.
            ColorBandEnum bands = (ColorBandEnum)(1 << (int)(sender as ToolStripMenuItem).Tag);
            if ((m_visibleBands & bands) != 0)
                VisibleBands &= ~bands;
            else
                VisibleBands |= bands;
        }

        private void OnAddToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Only the add-all item has no Tag. It inserts the palette's full colour at m_dataX
            // instead of one band's value.
            if ((sender as ToolStripMenuItem).Tag != null)
            {
                ColorBandEnum band = (ColorBandEnum)(1 << (int)(sender as ToolStripMenuItem).Tag);
                // m_dataX is the palette index under the cursor at the last mouse move, so the new
                // point keeps the palette's current value there and does not change the curve's
                // shape.
                InterpolatedPalette.Add(m_dataX, band, BandValue(m_palette[m_dataX], band));
            }
            else
            {
                InterpolatedPalette.Add(m_dataX, m_palette[m_dataX]);
            }
        }

        private void OnRemoveToolStripMenuItemClick(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Tag != null)
            {
                ColorBandEnum band = (ColorBandEnum)(1 << (int)(sender as ToolStripMenuItem).Tag);

                int seriesIndex = -1, pointIndex = -1;
                // Hit-testing uses the window position from the last mouse move, that is, where
                // the menu was opened. The removed point is identified by its X (palette index),
                // not by its position in the list.
                if (GetPointAt(band, m_windowX, m_windowY, ref seriesIndex, ref pointIndex))
                {
                    InterpolatedPalette.Remove((int)m_series[band].X[pointIndex], band);
                }
            }
        }

        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Non-interpolated palettes have no control points to add or remove, so the menu is
            // not shown for them.
            if (m_palette as IInterpolatedPalette == null)
            {
                e.Cancel = true;
                return;
            }

            // The first and last palette entries are endpoints that cannot be added or removed.
            // For a 256-entry palette, only X from 1 to 254 qualifies.
            bool internalX = m_dataX > 0 && m_dataX < m_palette.Size - 1;
            // Alpha is not gated by m_isReadOnly, in line with dragging, which lets alpha points
            // move on read-only palettes.
            m_addAlphaToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Alpha) != 0 && internalX && !InterpolatedPalette.Contains(m_dataX, ColorBandEnum.Alpha) && (m_visibleBands & ColorBandEnum.Alpha) != 0;
            m_addRedToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Red) != 0 && !m_isReadOnly && internalX && !InterpolatedPalette.Contains(m_dataX, ColorBandEnum.Red) && (m_visibleBands & ColorBandEnum.Red) != 0;
            m_addGreenToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Green) != 0 && !m_isReadOnly && internalX && !InterpolatedPalette.Contains(m_dataX, ColorBandEnum.Green) && (m_visibleBands & ColorBandEnum.Green) != 0;
            m_addBlueToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Blue) != 0 && !m_isReadOnly && internalX && !InterpolatedPalette.Contains(m_dataX, ColorBandEnum.Blue) && (m_visibleBands & ColorBandEnum.Blue) != 0;
            // Add-all needs every individual add item to be enabled, so one hidden band or one
            // existing point at this X disables it.
            m_addAllToolStripMenuItem.Enabled = !m_isReadOnly && m_addAlphaToolStripMenuItem.Enabled && m_addRedToolStripMenuItem.Enabled && m_addGreenToolStripMenuItem.Enabled && m_addBlueToolStripMenuItem.Enabled;

            int seriesIndex = 0, pointIndex = 0;
            // Each remove item is enabled only if a point of that band lies within the hit
            // distance of the cursor.
            m_removeAlphaToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Alpha) != 0 && internalX && GetPointAt(ColorBandEnum.Alpha, m_windowX, m_windowY, ref seriesIndex, ref pointIndex);
            m_removeRedToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Red) != 0 && !m_isReadOnly && internalX && GetPointAt(ColorBandEnum.Red, m_windowX, m_windowY, ref seriesIndex, ref pointIndex);
            m_removeGreenToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Green) != 0 && !m_isReadOnly && internalX && GetPointAt(ColorBandEnum.Green, m_windowX, m_windowY, ref seriesIndex, ref pointIndex);
            m_removeBlueToolStripMenuItem.Enabled = (m_bands & ColorBandEnum.Blue) != 0 && !m_isReadOnly && internalX && GetPointAt(ColorBandEnum.Blue, m_windowX, m_windowY, ref seriesIndex, ref pointIndex);
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            ChartRegionEnum region = m_chart.ChartRegionFromCoord(e.X, e.Y);

            // A legend click makes the clicked entry's band the only visible band. The index
            // filled into pointIndex selects the series-list entry, whose Tag holds its band.
            if (region == ChartRegionEnum.Legend)
            {
                int seriesIndex = 0, pointIndex = 0;

                m_chart.Legend.SeriesFromCoord(e.X, e.Y, ref seriesIndex, ref pointIndex);

                VisibleBands = (ColorBandEnum)m_chart.ChartGroups.Group0.ChartData.SeriesList[pointIndex].Tag;
            }
            else
            {
                if (region == ChartRegionEnum.ChartArea)
                {
                    // A click in the plot area first shows all bands again, so the hit-test below
                    // sees every band.
                    VisibleBands = ColorBandEnum.All;
                }

                double dataX = 0, dataY = 0;

                m_chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref dataX, ref dataY);

                if (e.Button == MouseButtons.Left)
                {
                    // On a hit, m_seriesIndex becomes non-negative, which starts the drag for the
                    // move, up and timer handlers.
                    if (GetPointAt(e.X, e.Y, ref m_seriesIndex, ref m_pointIndex))
                    {
                        ChartDataSeries series = m_chart.ChartGroups.Group0.ChartData.SeriesList[m_seriesIndex];

                        // Both the point's starting position and the cursor's starting data
                        // position are stored. Moves then apply the cursor's offset, so the point
                        // does not jump to the cursor.
                        m_initialPosition = new PointD((int)series.X[m_pointIndex], (int)series.Y[m_pointIndex]);
                        m_initialCursorPosition = new PointD(dataX, dataY);

                        ColorBandEnum band = Band(series);

                        // Interior points may move only strictly between their neighbours. For
                        // points at X 0, 100, 200 and 255, dragging the one at 200 gives a range
                        // of 101 to 254.
                        m_minDataX = (m_pointIndex == 0) ? 0 : (int)series.X[m_pointIndex - 1] + 1;
                        m_maxDataX = (m_pointIndex == series.X.Length - 1) ? m_palette.Size - 1 : (int)series.X[m_pointIndex + 1] - 1;

                        // Both bounds are forced to 0 for the first point and to Size - 1 for the
                        // last, which pins the endpoints' X and allows only vertical moves.
                        if (m_pointIndex == 0)
                            m_maxDataX = 0;

                        if (m_pointIndex == series.X.Length - 1)
                            m_minDataX = m_palette.Size - 1;
                    }
                }
            }
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // These positions are stored on every move, dragging or not, because the context menu
            // handlers rely on them.
            m_windowX = e.X;
            m_windowY = e.Y;

            double dataX = 0, dataY = 0;
            m_chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref dataX, ref dataY);
            m_dataX = (int)dataX;
            m_dataY = (int)dataY;

            if (m_seriesIndex != -1)
            {
                ChartDataSeries series = m_chart.ChartGroups.Group0.ChartData.SeriesList[m_seriesIndex];
                ColorBandEnum band = Band(series);

                // On read-only palettes only alpha points can be dragged, matching the hit-test
                // filter.
                if (m_isReadOnly && band != ColorBandEnum.Alpha)
                    return;

                // New X is the start X plus the cursor's X offset, clamped to the neighbour
                // bounds. For a start of 100, a cursor start of 102 and a cursor now at 130, X is
                // 128 if that lies within the bounds.
                series.X[m_pointIndex] = (int)Math.Max(m_minDataX, Math.Min(m_maxDataX, m_initialPosition.X + dataX - m_initialCursorPosition.X));
                // Y is clamped to the 0..255 band value range in the same way. A start of 50 with
                // the cursor moved up by 210 gives 255.
                series.Y[m_pointIndex] = (int)Math.Max(0, Math.Min(255, m_initialPosition.Y + dataY - m_initialCursorPosition.Y));
            }
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            if (m_seriesIndex != -1)
            {
                // The final position is written at once, because the timer does nothing after
                // m_seriesIndex goes back to -1.
                OnRefreshTimerTick(null, null);
                m_seriesIndex = -1;
            }
        }

        /// <summary>
        /// During a drag this copies the dragged point into the palette, both every timer interval
        /// and on mouse-up.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            if (m_seriesIndex != -1)
            {
                ChartDataSeries series = m_chart.ChartGroups.Group0.ChartData.SeriesList[m_seriesIndex];

                // m_skipEvent is held true for this block, so the palette's change event does not
                // trigger UpdateChart, which would clear and rebuild the series under the drag.
                using (PropertyRestore restore = new PropertyRestore(this, "m_skipEvent", true))
                {
                    ColorBandEnum band = Band(series);

                    if (InterpolatedPalette != null)
                    {
                        // Endpoint indices are never written, so their X stays at the palette's
                        // ends and only their values change.
                        if (m_pointIndex != 0 && m_pointIndex != series.X.Length - 1)
                            InterpolatedPalette.SetIndex(m_pointIndex, band, (int)series.X[m_pointIndex]);

                        // Continue with y axis
                        InterpolatedPalette.SetValue(m_pointIndex, band, (int)series.Y[m_pointIndex]);
                    }
                    else
                    {
                        // Make a list from the palette, update the item value, and then set the palette
                        List<Color> colors = new List<Color>(m_palette.Colors);

                        // In a full palette listing, X is the palette index, so it addresses the
                        // colour directly.
                        int index = (int)series.X[m_pointIndex];
                        int value = (int)series.Y[m_pointIndex];

                        Color color = m_palette.Colors[index];
                        // Only the dragged band's channel is replaced; the other three channels of
                        // the entry are kept.
                        colors[index] = Color.FromArgb(band == ColorBandEnum.Alpha ? value : color.A,
                                                       band == ColorBandEnum.Red ? value : color.R,
                                                       band == ColorBandEnum.Green ? value : color.G,
                                                       band == ColorBandEnum.Blue ? value : color.B);

                        // The whole array is assigned back rather than changing one entry in
                        // place.
                        m_palette.Colors = colors.ToArray();
                    }
                }
            }
        }

        private void OnPalettePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Outside the writes made during a drag, any palette change rebuilds all four series.
            if (!m_skipEvent)
            {
                UpdateChart();
            }
        }
        #endregion


        #region Implementation
        /// <summary>
        /// This is null for palettes that are not interpolated, which selects the full-listing
        /// paths elsewhere.
        /// </summary>
        private IInterpolatedPalette InterpolatedPalette
        {
            get { return m_palette as IInterpolatedPalette; }
        }

        /// <summary>
        /// Hit-tests only the given band's series: repaint is suspended and only that band is made
        /// visible around the chart's nearest-point query. The earlier visible set is restored when
        /// the scope ends.
        /// </summary>
        private bool GetPointAt(ColorBandEnum band, int x, int y, ref int seriesIndex, ref int pointIndex)
        {
            using (new PropertyRestore(m_chart, "Repaint", false))
            {
                using (new PropertyRestore(this, "VisibleBands", Band(m_series[band])))
                {
                    seriesIndex = 0;
                    pointIndex = 0;
                    int distance = 0;
                    m_chart.ChartGroups.Group0.CoordToDataIndex(x, y, CoordinateFocusEnum.XandYCoord, ref seriesIndex, ref pointIndex, ref distance);
                    VisibleBands = m_visibleBands;

                    // A hit needs a valid series and a distance within m_hitDistance.
                    if (seriesIndex >= 0 && distance <= m_hitDistance)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tests series from the last list position to the first, so the series at the top of the
        /// list wins when points overlap. Each band is hit-tested alone and the first one within
        /// m_hitDistance is returned.
        /// </summary>
        private bool GetPointAt(int x, int y, ref int seriesIndex, ref int pointIndex)
        {
            using (new PropertyRestore(m_chart, "Repaint", false))
            {
                for (int i = 3; i >= 0; i--)
                {
                    ColorBandEnum band = Band(m_chart.ChartGroups.Group0.ChartData.SeriesList[i]);

                    // Hidden bands cannot be picked, and on read-only palettes only alpha can.
                    if ((band & m_visibleBands) == 0)
                        continue;

                    if (m_isReadOnly && band != ColorBandEnum.Alpha)
                        continue;

                    using (new PropertyRestore(this, "VisibleBands", band))
                    {
                        seriesIndex = -1;
                        pointIndex = -1;
                        int distance = 0;
                        m_chart.ChartGroups.Group0.CoordToDataIndex(x, y, CoordinateFocusEnum.XandYCoord, ref seriesIndex, ref pointIndex, ref distance);
                        VisibleBands = m_visibleBands;

                        if (distance >= 0 && distance <= m_hitDistance)
                            return true;

                        // Resetting to -1 on a miss means a false return leaves seriesIndex at -1,
                        // which the mouse-down caller stores as "no drag".
                        seriesIndex = -1;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds every band's series from the current palette and re-applies styles and
        /// visibility. Extended palette changes go through here, so any drag in progress uses the
        /// rebuilt data.
        /// </summary>
        private void UpdateChart()
        {
            for (int i = 0; i < 4; ++i)
            {
                ColorBandEnum c = (ColorBandEnum)(1 << i);
                ChartDataSeries series = m_series[c];

                // Read-only palettes show no point markers on red, green or blue, because those
                // points cannot be dragged.
                series.SymbolStyle.Shape = m_isReadOnly && c != ColorBandEnum.Alpha ? SymbolShapeEnum.None : SymbolShapeEnum.Dot;
                series.LineStyle.Color = BandColor(c);
                series.SymbolStyle.Color = series.LineStyle.Color;
                series.X.Clear();
                series.Y.Clear();

                if (InterpolatedPalette != null)
                {
                    // Indices and values are paired by position; the loop runs to the length of
                    // values.
                    int[] indices = InterpolatedPalette.Indices(c);
                    int[] values = InterpolatedPalette.Values(c);

                    for (int j = 0; j < values.Length; ++j)
                    {
                        series.X.Add(indices[j]);
                        series.Y.Add(values[j]);
                    }
                }
                else
                {
                    if (m_palette != null)
                    {
                        // Palettes larger than 2048 entries are not plotted; the chart is disabled
                        // so the snapshot view is shown.
                        if (m_palette.Size <= 2048)
                        {
                            for (int j = 0; j < m_palette.Size; ++j)
                            {
                                series.X.Add(j);
                                series.Y.Add(BandValue(m_palette[j], c));
                            }

                            Enabled = true;
                        }
                        else
                        {
                            Enabled = false;
                        }
                    }
                }

                // Display is reset here because the series were rebuilt; it follows
                // m_visibleBands.
                series.Display = (m_visibleBands & c) != ColorBandEnum.None ? SeriesDisplayEnum.Show : SeriesDisplayEnum.Hidden;
            }
        }

        /// <summary>
        /// Read-only palettes get paler line colours for red, green and blue. Alpha and any other
        /// value are drawn black.
        /// </summary>
        private Color BandColor(ColorBandEnum band)
        {
            switch (band)
            {
                case ColorBandEnum.Red:
                    return m_isReadOnly ? Color.FromArgb(255, 127, 127) : Color.FromArgb(255, 0, 0);
                case ColorBandEnum.Green:
                    return m_isReadOnly ? Color.FromArgb(127, 255, 127) : Color.FromArgb(0, 255, 0);
                case ColorBandEnum.Blue:
                    return m_isReadOnly ? Color.FromArgb(127, 127, 255) : Color.FromArgb(0, 0, 255);
                default:
                    return Color.FromArgb(0, 0, 0);
            }
        }

        private string BandName(ColorBandEnum band)
        {
            // The lookup key is the enum's full type name plus its member name, separated by a
            // dot.
            return Library.LocalizedString(string.Format("{0}.{1}", band.GetType().FullName, band.ToString()));
        }

        /// <summary>
        /// Reverse lookup by reference over the four map entries. A series not in the map throws,
        /// so callers must pass series created in the constructor.
        /// </summary>
        private ColorBandEnum Band(ChartDataSeries series)
        {
            foreach (ColorBandEnum key in m_series.Keys)
            {
                if (m_series[key] == series)
                    return key;
            }

            throw new Exception("Series not found");
        }

        /// <summary>
        /// Alpha and any band other than red, green or blue return the alpha channel.
        /// </summary>
        private int BandValue(Color color, ColorBandEnum band)
        {
            int value;

            switch (band)
            {
                case ColorBandEnum.Red:
                    value = color.R;
                    break;
                case ColorBandEnum.Green:
                    value = color.G;
                    break;
                case ColorBandEnum.Blue:
                    value = color.B;
                    break;
                default:
                    value = color.A;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Untagged items are skipped; tagged items are renamed from the band bit their Tag
        /// indexes.
        /// </summary>
        private void LocalizeMenuItems(ToolStripMenuItem[] items)
        {
            foreach (ToolStripMenuItem item in items)
            {
                if (item.Tag != null)
                {
                    item.Text = BandName((ColorBandEnum)(1 << (int)item.Tag));
                }
            }
        }

        private void UpdateShadowChart()
        {
            // Once Dispose has started, no snapshot is taken.
            if (m_disposing)
                return;

            using (new PropertyRestore(m_shadowChart, "SuspendUpdate", true))
            {
                // The chart is drawn into a bitmap the size of the chart, and that bitmap becomes
                // the shadow view's only image.
                Bitmap b = new Bitmap(m_chart.Size.Width, m_chart.Size.Height);
                m_chart.DrawToBitmap(b, new Rectangle(new Point(0, 0), m_chart.Size));
                Jaltevio.Images.Image image = new Jaltevio.Images.Image(b);

                m_shadowChart.Data.Clear();
                m_shadowChart.Data.Add(image);

                // Half opacity makes the frozen chart look dimmed when it covers the live chart.
                ExtendedPropertiesHelper.Value[image, new LIString("Property.Image.Opacity")] = 0.5;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // This is set first so that any UpdateShadowChart call triggered during disposal
            // returns early.
            m_disposing = true;

            // Unsubscribing removes the palette's delegate to this view, so later palette changes
            // do not call into a disposed control.
            if (m_palette != null)
                ((IPropertyChangeEvents)m_palette).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnPalettePropertyChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            m_imageView.Data.Clear();

            base.Dispose(disposing);
        }
        #endregion


        #region Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The extended-property key whose boxed true value makes a palette read-only in the
        /// Palette setter.
        /// </summary>
        internal static LIString m_readOnlyPropertyName = new LIString("Property.Object.ReadOnly");

        private C1.Win.C1Chart.C1Chart m_chart = new C1.Win.C1Chart.C1Chart();

        private ContextMenuStrip m_contextMenuStrip;
        private ToolStripMenuItem m_showHideToolStripMenuItem;
        private ToolStripMenuItem m_showHideRedToolStripMenuItem;
        private ToolStripMenuItem m_showHideGreenToolStripMenuItem;
        private ToolStripMenuItem m_showHideBlueToolStripMenuItem;
        private ToolStripMenuItem m_showHideAlphaToolStripMenuItem;
        private ToolStripMenuItem m_addToolStripMenuItem;
        private ToolStripMenuItem m_addAllToolStripMenuItem;
        private ToolStripMenuItem m_addRedToolStripMenuItem;
        private ToolStripMenuItem m_addGreenToolStripMenuItem;
        private ToolStripMenuItem m_addBlueToolStripMenuItem;
        private ToolStripMenuItem m_addAlphaToolStripMenuItem;
        private ToolStripMenuItem m_removeToolStripMenuItem;
        private ToolStripMenuItem m_removeRedToolStripMenuItem;
        private ToolStripMenuItem m_removeGreenToolStripMenuItem;
        private ToolStripMenuItem m_removeBlueToolStripMenuItem;
        private ToolStripMenuItem m_removeAlphaToolStripMenuItem;
        private SplitContainer m_splitContainer;
        private Images.ImageView m_imageView;

        private IPalette m_palette;

        // Map
        private ColorBandEnum m_bands = ColorBandEnum.All;
        /// <summary>
        /// Starts as None; the constructor then sets all bands visible through the setter.
        /// </summary>
        private ColorBandEnum m_visibleBands = ColorBandEnum.None;
        
        // Chart
        private bool m_alphaIsOnTop = false;
        /// <summary>
        /// The largest hit-test distance, as reported by the chart's nearest-point query, that
        /// still counts as hitting a point.
        /// </summary>
        private int m_hitDistance = 4;
        private bool m_isReadOnly = false;
        /// <summary>
        /// Holds only the bitmap snapshot of the chart and is shown in place of the chart while the
        /// control is disabled.
        /// </summary>
        private Images.ImageView m_shadowChart = new Images.ImageView();

        /// <summary>
        /// Maps each band bit to its series; it does not change when AlphaIsOnTop reorders the
        /// chart's series list.
        /// </summary>
        private Jaltevio.System.Collections.Generic.Dictionary<ColorBandEnum, ChartDataSeries> m_series = new Jaltevio.System.Collections.Generic.Dictionary<ColorBandEnum, ChartDataSeries>();
        private ToolStripMenuItem[] m_showHideItems;
        private ToolStripMenuItem[] m_addItems;
        private ToolStripMenuItem[] m_removeItems;
        private Jaltevio.System.Timer m_refreshTimer = new Jaltevio.System.Timer();

        private PointD m_initialPosition;
        private PointD m_initialCursorPosition;
        /// <summary>
        /// -1 means no drag is in progress. Otherwise it is the dragged series' position in the
        /// chart's series list, and m_pointIndex is the point within it.
        /// </summary>
        private int m_seriesIndex = -1;
        private int m_pointIndex = -1;
        /// <summary>
        /// The inclusive X range allowed for the dragged point, set on mouse-down from its
        /// neighbours.
        /// </summary>
        private int m_minDataX = -1;
        private int m_maxDataX = -1;
        /// <summary>
        /// Last cursor position in control pixels; the remove handlers and remove-item enabling
        /// hit-test here.
        /// </summary>
        private int m_windowX;
        private int m_windowY;
        /// <summary>
        /// Last cursor position converted to chart data and truncated; m_dataX is the palette index
        /// that add and menu checks use.
        /// </summary>
        private int m_dataX;
        private int m_dataY;
        /// <summary>
        /// Only the drag write-back sets this, through a restore scope; while it is true, palette
        /// change events are ignored.
        /// </summary>
        private bool m_skipEvent = false;
        private bool m_disposing = false;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PaletteView));
            this.m_contextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_showHideToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_showHideRedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_showHideGreenToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_showHideBlueToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_showHideAlphaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addAllToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addRedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addGreenToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addBlueToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addAlphaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeRedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeGreenToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeBlueToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeAlphaToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
            this.m_imageView = new Jaltevio.Images.ImageView();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_showHideToolStripMenuItem,
            this.m_addToolStripMenuItem,
            this.m_removeToolStripMenuItem});
            this.m_contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.m_contextMenuStrip, "m_contextMenuStrip");
            // 
            // m_showHideToolStripMenuItem
            // 
            this.m_showHideToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_showHideRedToolStripMenuItem,
            this.m_showHideGreenToolStripMenuItem,
            this.m_showHideBlueToolStripMenuItem,
            this.m_showHideAlphaToolStripMenuItem});
            this.m_showHideToolStripMenuItem.Name = "m_showHideToolStripMenuItem";
            resources.ApplyResources(this.m_showHideToolStripMenuItem, "m_showHideToolStripMenuItem");
            // 
            // m_showHideRedToolStripMenuItem
            // 
            this.m_showHideRedToolStripMenuItem.Name = "m_showHideRedToolStripMenuItem";
            resources.ApplyResources(this.m_showHideRedToolStripMenuItem, "m_showHideRedToolStripMenuItem");
            this.m_showHideRedToolStripMenuItem.Tag = 1;
            this.m_showHideRedToolStripMenuItem.Click += new global::System.EventHandler(this.OnShowHideToolStripMenuItemClick);
            // 
            // m_showHideGreenToolStripMenuItem
            // 
            this.m_showHideGreenToolStripMenuItem.Name = "m_showHideGreenToolStripMenuItem";
            resources.ApplyResources(this.m_showHideGreenToolStripMenuItem, "m_showHideGreenToolStripMenuItem");
            this.m_showHideGreenToolStripMenuItem.Tag = 2;
            this.m_showHideGreenToolStripMenuItem.Click += new global::System.EventHandler(this.OnShowHideToolStripMenuItemClick);
            // 
            // m_showHideBlueToolStripMenuItem
            // 
            this.m_showHideBlueToolStripMenuItem.Name = "m_showHideBlueToolStripMenuItem";
            resources.ApplyResources(this.m_showHideBlueToolStripMenuItem, "m_showHideBlueToolStripMenuItem");
            this.m_showHideBlueToolStripMenuItem.Tag = 3;
            this.m_showHideBlueToolStripMenuItem.Click += new global::System.EventHandler(this.OnShowHideToolStripMenuItemClick);
            // 
            // m_showHideAlphaToolStripMenuItem
            // 
            this.m_showHideAlphaToolStripMenuItem.Name = "m_showHideAlphaToolStripMenuItem";
            resources.ApplyResources(this.m_showHideAlphaToolStripMenuItem, "m_showHideAlphaToolStripMenuItem");
            this.m_showHideAlphaToolStripMenuItem.Tag = 0;
            this.m_showHideAlphaToolStripMenuItem.Click += new global::System.EventHandler(this.OnShowHideToolStripMenuItemClick);
            // 
            // m_addToolStripMenuItem
            // 
            this.m_addToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_addAllToolStripMenuItem,
            this.m_addRedToolStripMenuItem,
            this.m_addGreenToolStripMenuItem,
            this.m_addBlueToolStripMenuItem,
            this.m_addAlphaToolStripMenuItem});
            this.m_addToolStripMenuItem.Name = "m_addToolStripMenuItem";
            resources.ApplyResources(this.m_addToolStripMenuItem, "m_addToolStripMenuItem");
            // 
            // m_addAllToolStripMenuItem
            // 
            this.m_addAllToolStripMenuItem.Name = "m_addAllToolStripMenuItem";
            resources.ApplyResources(this.m_addAllToolStripMenuItem, "m_addAllToolStripMenuItem");
            this.m_addAllToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddToolStripMenuItemClick);
            // 
            // m_addRedToolStripMenuItem
            // 
            this.m_addRedToolStripMenuItem.Name = "m_addRedToolStripMenuItem";
            resources.ApplyResources(this.m_addRedToolStripMenuItem, "m_addRedToolStripMenuItem");
            this.m_addRedToolStripMenuItem.Tag = 1;
            this.m_addRedToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddToolStripMenuItemClick);
            // 
            // m_addGreenToolStripMenuItem
            // 
            this.m_addGreenToolStripMenuItem.Name = "m_addGreenToolStripMenuItem";
            resources.ApplyResources(this.m_addGreenToolStripMenuItem, "m_addGreenToolStripMenuItem");
            this.m_addGreenToolStripMenuItem.Tag = 2;
            this.m_addGreenToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddToolStripMenuItemClick);
            // 
            // m_addBlueToolStripMenuItem
            // 
            this.m_addBlueToolStripMenuItem.Name = "m_addBlueToolStripMenuItem";
            resources.ApplyResources(this.m_addBlueToolStripMenuItem, "m_addBlueToolStripMenuItem");
            this.m_addBlueToolStripMenuItem.Tag = 3;
            this.m_addBlueToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddToolStripMenuItemClick);
            // 
            // m_addAlphaToolStripMenuItem
            // 
            this.m_addAlphaToolStripMenuItem.Name = "m_addAlphaToolStripMenuItem";
            resources.ApplyResources(this.m_addAlphaToolStripMenuItem, "m_addAlphaToolStripMenuItem");
            this.m_addAlphaToolStripMenuItem.Tag = 0;
            this.m_addAlphaToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddToolStripMenuItemClick);
            // 
            // m_removeToolStripMenuItem
            // 
            this.m_removeToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_removeRedToolStripMenuItem,
            this.m_removeGreenToolStripMenuItem,
            this.m_removeBlueToolStripMenuItem,
            this.m_removeAlphaToolStripMenuItem});
            this.m_removeToolStripMenuItem.Name = "m_removeToolStripMenuItem";
            resources.ApplyResources(this.m_removeToolStripMenuItem, "m_removeToolStripMenuItem");
            // 
            // m_removeRedToolStripMenuItem
            // 
            this.m_removeRedToolStripMenuItem.Name = "m_removeRedToolStripMenuItem";
            resources.ApplyResources(this.m_removeRedToolStripMenuItem, "m_removeRedToolStripMenuItem");
            this.m_removeRedToolStripMenuItem.Tag = 1;
            this.m_removeRedToolStripMenuItem.Click += new global::System.EventHandler(this.OnRemoveToolStripMenuItemClick);
            // 
            // m_removeGreenToolStripMenuItem
            // 
            this.m_removeGreenToolStripMenuItem.Name = "m_removeGreenToolStripMenuItem";
            resources.ApplyResources(this.m_removeGreenToolStripMenuItem, "m_removeGreenToolStripMenuItem");
            this.m_removeGreenToolStripMenuItem.Tag = 2;
            this.m_removeGreenToolStripMenuItem.Click += new global::System.EventHandler(this.OnRemoveToolStripMenuItemClick);
            // 
            // m_removeBlueToolStripMenuItem
            // 
            this.m_removeBlueToolStripMenuItem.Name = "m_removeBlueToolStripMenuItem";
            resources.ApplyResources(this.m_removeBlueToolStripMenuItem, "m_removeBlueToolStripMenuItem");
            this.m_removeBlueToolStripMenuItem.Tag = 3;
            this.m_removeBlueToolStripMenuItem.Click += new global::System.EventHandler(this.OnRemoveToolStripMenuItemClick);
            // 
            // m_removeAlphaToolStripMenuItem
            // 
            this.m_removeAlphaToolStripMenuItem.Name = "m_removeAlphaToolStripMenuItem";
            resources.ApplyResources(this.m_removeAlphaToolStripMenuItem, "m_removeAlphaToolStripMenuItem");
            this.m_removeAlphaToolStripMenuItem.Tag = 0;
            this.m_removeAlphaToolStripMenuItem.Click += new global::System.EventHandler(this.OnRemoveToolStripMenuItemClick);
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_imageView);
            this.m_splitContainer.TabStop = false;
            // 
            // m_imageView
            // 
            resources.ApplyResources(this.m_imageView, "m_imageView");
            this.m_imageView.BackColor = Color.Black;
            this.m_imageView.HScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
            this.m_imageView.ImageToScreenMap = null;
            this.m_imageView.Name = "m_imageView";
            this.m_imageView.Palette = null;
            this.m_imageView.RangeEstimator = null;
            this.m_imageView.UseImageBoundsOnly = false;
            this.m_imageView.VScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
            this.m_imageView.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.aCenterX | Jaltevio.Drawing.AlignmentEnum.aCenterY;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Name = "PaletteView";
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
