// Stand-in for ComponentOne C1.Win.C1Chart (not served by any registry): a plain chart control with only the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
    public enum SeriesDisplayEnum { Show, Hide, Exclude, ExcludeHoles, Hidden, Normal = Show }
    public enum Chart2DTypeEnum { XYPlot, Bar, Area, Pie, Step }
    public enum ChartRegionEnum { Nowhere, ChartArea, PlotArea, DataArea, Legend, Header, Footer }
    public enum CoordinateFocusEnum { X, Y, XY, XCoord, YCoord, XandYCoord }
    public enum AnnotationMethodEnum { Values, ValueLabels, Mixed, DateTimeFormat }
    public enum TickMarksEnum { None, Inside, Outside, Cross }
    public enum BorderStyleEnum { None, Flat, Raised, Inset, RaisedContour, InsetContour }
    public enum CompassEnum { North, South, East, West }
    public enum LinePatternEnum { Solid, Dash, Dot, DashDot, DashDotDot, None }
    public enum SymbolShapeEnum { None, Dot, Box, Tri, Diamond, Star, Cross, Circle, Square, InvertedTri }
    [Flags] public enum PointStyleSelectionEnum { None = 0, Simple = 1, Bound = 2, SeriesPointIndex = 4, Custom = 8, DataIndex = 16 }

    public class LineStyle
    {
        public Color Color { get; set; } = Color.Black;
        public LinePatternEnum Pattern { get; set; } = LinePatternEnum.Solid;
        public int Thickness { get; set; } = 1;
    }

    public class ChartSymbolStyle
    {
        public Color Color { get; set; } = Color.Black;
        public Color OutlineColor { get; set; } = Color.Black;
        public int OutlineWidth { get; set; } = 1;
        public SymbolShapeEnum Shape { get; set; } = SymbolShapeEnum.Dot;
        public int Size { get; set; } = 5;
    }

    public class Border { public BorderStyleEnum BorderStyle { get; set; } = BorderStyleEnum.None; }
    public class Style { public Border Border { get; } = new Border(); }

    /// <summary>Values of one axis of a series (X or Y).</summary>
    public class ChartDataArray : IEnumerable
    {
        internal readonly List<object> m_values = new List<object>();
        public int Length { get { return m_values.Count; } }
        public object this[int index] { get { return m_values[index]; } set { m_values[index] = value; } }
        public void Add(object value) { m_values.Add(value); }
        public void Clear() { m_values.Clear(); }
        public void CopyDataIn(object values)
        {
            m_values.Clear();
            if (values is IEnumerable e) foreach (object v in e) m_values.Add(v);
        }
        public IEnumerator GetEnumerator() { return m_values.GetEnumerator(); }
        internal double At(int i) { return Convert.ToDouble(m_values[i]); }
    }

    public class ChartDataSeries
    {
        public ChartDataSeries() { }
        public ChartDataSeries(ChartData owner) { }
        public string Label { get; set; } = "";
        public SeriesDisplayEnum Display { get; set; } = SeriesDisplayEnum.Show;
        /// <summary>Drawn: shown, or shown leaving out its holes (a bar chart's series).</summary>
        internal bool Shown { get { return Display == SeriesDisplayEnum.Show || Display == SeriesDisplayEnum.ExcludeHoles; } }
        public LineStyle LineStyle { get; } = new LineStyle();
        public ChartSymbolStyle SymbolStyle { get; } = new ChartSymbolStyle();
        public ChartDataArray X { get; } = new ChartDataArray();
        public ChartDataArray Y { get; } = new ChartDataArray();
        public object Tag { get; set; }
        public int Length { get { return global::System.Math.Min(X.Length, Y.Length); } }
    }

    public class ChartDataSeriesCollection : List<ChartDataSeries>
    {
        public ChartDataSeries AddNewSeries() { ChartDataSeries s = new ChartDataSeries(); Add(s); return s; }
    }

    public class PointStyleSelectEventArgs : EventArgs
    {
        public PointStyleSelectEventArgs(int seriesIndex, int pointIndex) { SeriesIndex = seriesIndex; PointIndex = pointIndex; }
        public int SeriesIndex { get; }
        public int PointIndex { get; }
        public bool Selected { get; set; }
    }
    public delegate void PointStyleSelectEventHandler(object sender, PointStyleSelectEventArgs e);

    public class PointStyle
    {
        public LineStyle LineStyle { get; } = new LineStyle();
        public ChartSymbolStyle SymbolStyle { get; } = new ChartSymbolStyle();
        public PointStyleSelectionEnum Selection { get; set; }
        public int SeriesIndex { get; set; } = -1;
        public int PointIndex { get; set; } = -1;
        public event PointStyleSelectEventHandler Select;
        internal bool RaiseSelect(int series, int point)
        {
            if (Select == null) return false;
            PointStyleSelectEventArgs e = new PointStyleSelectEventArgs(series, point);
            Select(this, e);
            return e.Selected;
        }
    }

    public class PointStylesCollection : List<PointStyle> { }

    public class ChartData
    {
        public ChartDataSeriesCollection SeriesList { get; } = new ChartDataSeriesCollection();
        public PointStylesCollection PointStylesList { get; } = new PointStylesCollection();
        public ChartDataSeries this[int index] { get { return SeriesList[index]; } }
        public double MinX { get { return Extreme(true, false); } }
        public double MaxX { get { return Extreme(true, true); } }
        public double MinY { get { return Extreme(false, false); } }
        public double MaxY { get { return Extreme(false, true); } }

        // Smallest or largest finite value of the series on one axis; 0 when there is none.
        private double Extreme(bool x, bool max)
        {
            double result = max ? double.MinValue : double.MaxValue;
            foreach (ChartDataSeries s in SeriesList)
                for (int i = 0; i < s.Length; i++)
                {
                    double v = x ? s.X.At(i) : s.Y.At(i);
                    if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                    result = max ? global::System.Math.Max(result, v) : global::System.Math.Min(result, v);
                }
            return result == double.MinValue || result == double.MaxValue ? 0 : result;
        }
    }

    public class Bar
    {
        public int ClusterOverlap { get; set; }
        public int ClusterWidth { get; set; } = 50;
    }

    public class ChartGroup
    {
        internal C1Chart m_chart;
        internal ChartGroup(C1Chart chart) { m_chart = chart; }
        public ChartData ChartData { get; } = new ChartData();
        /// <summary>
        /// Stored only. Draw draws every type as lines and symbols here, unlike C1Chart, which
        /// draws bars, areas, pies and steps.
        /// </summary>
        public Chart2DTypeEnum ChartType { get; set; } = Chart2DTypeEnum.XYPlot;
        private bool m_visible = true;
        /// <summary>Repaints the chart when set: ChartView hides and shows the groups around each data it gives the chart.</summary>
        public bool Visible { get { return m_visible; } set { m_visible = value; m_chart.Invalidate(); } }
        public bool ShowOutline { get; set; }
        public Bar Bar { get; } = new Bar();

        /// <summary>Client pixel to data value, along the axes of the chart area.</summary>
        public bool CoordToDataCoord(int x, int y, ref double dataX, ref double dataY)
        {
            Rectangle r = m_chart.PlotRectangle;
            Axis ax = m_chart.ChartArea.AxisX, ay = m_chart.ChartArea.AxisY;
            dataX = ax.Min + (x - r.Left) * (ax.Max - ax.Min) / global::System.Math.Max(1, r.Width);
            dataY = ay.Min + (r.Bottom - y) * (ay.Max - ay.Min) / global::System.Math.Max(1, r.Height);
            return r.Contains(x, y);
        }

        /// <summary>Data value to client pixel.</summary>
        public bool DataCoordToCoord(double dataX, double dataY, ref int x, ref int y)
        {
            Rectangle r = m_chart.PlotRectangle;
            Axis ax = m_chart.ChartArea.AxisX, ay = m_chart.ChartArea.AxisY;
            double w = ax.Max - ax.Min, h = ay.Max - ay.Min;
            x = r.Left + (int)global::System.Math.Round(w == 0 ? 0 : (dataX - ax.Min) * r.Width / w);
            y = r.Bottom - (int)global::System.Math.Round(h == 0 ? 0 : (dataY - ay.Min) * r.Height / h);
            return r.Contains(x, y);
        }

        /// <summary>Finds the shown point nearest to a client pixel; distance is in pixels along the focus.</summary>
        public bool CoordToDataIndex(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, ref int pointIndex, ref int distance)
        {
            double best = double.MaxValue;
            seriesIndex = -1; pointIndex = -1; distance = int.MaxValue;
            for (int s = 0; s < ChartData.SeriesList.Count; s++)
            {
                ChartDataSeries series = ChartData.SeriesList[s];
                if (!series.Shown) continue;
                for (int p = 0; p < series.Length; p++)
                {
                    int px = 0, py = 0;
                    DataCoordToCoord(series.X.At(p), series.Y.At(p), ref px, ref py);
                    double dx = px - x, dy = py - y;
                    double d = focus == CoordinateFocusEnum.X || focus == CoordinateFocusEnum.XCoord ? global::System.Math.Abs(dx)
                        : focus == CoordinateFocusEnum.Y || focus == CoordinateFocusEnum.YCoord ? global::System.Math.Abs(dy)
                        : global::System.Math.Sqrt(dx * dx + dy * dy);
                    if (d < best) { best = d; seriesIndex = s; pointIndex = p; distance = (int)global::System.Math.Round(d); }
                }
            }
            return seriesIndex >= 0;
        }
        public bool CoordToDataIndex(double x, double y, CoordinateFocusEnum focus, ref int seriesIndex, ref int pointIndex, ref double distance)
        {
            int d = 0;
            bool found = CoordToDataIndex((int)x, (int)y, focus, ref seriesIndex, ref pointIndex, ref d);
            distance = d;
            return found;
        }
    }

    public class ChartGroupsCollection
    {
        internal ChartGroupsCollection(C1Chart chart) { Group0 = new ChartGroup(chart); Group1 = new ChartGroup(chart); }
        public ChartGroup Group0 { get; }
        public ChartGroup Group1 { get; }
    }

    public class Axis
    {
        private double m_min, m_max = 1;
        internal Func<bool, double> m_autoBound;
        public AnnotationMethodEnum AnnoMethod { get; set; }
        public int Thickness { get; set; } = 1;
        public TickMarksEnum TickMajor { get; set; } = TickMarksEnum.Outside;
        public TickMarksEnum TickMinor { get; set; } = TickMarksEnum.Outside;
        public bool Visible { get; set; } = true;
        public string Text { get; set; }
        public bool AutoMin { get; set; } = true;
        public bool AutoMax { get; set; } = true;
        public double Origin { get; set; }
        public void SetMinMax(double min, double max) { Min = min; Max = max; }
        public double Min { get { return AutoMin && m_autoBound != null ? m_autoBound(false) : m_min; } set { m_min = value; AutoMin = false; } }
        public double Max { get { return AutoMax && m_autoBound != null ? m_autoBound(true) : m_max; } set { m_max = value; AutoMax = false; } }
    }

    public class AlarmZone
    {
        public string Name { get; set; }
        public Color ForeColor { get; set; } = Color.Red;
        public Color BackColor { get; set; } = Color.Transparent;
        public double NearExtent { get; set; }
        public double FarExtent { get; set; }
        public double UpperExtent { get; set; }
        public double LowerExtent { get; set; }
        public bool Visible { get; set; } = true;
        public global::System.Drawing.Drawing2D.HatchStyle PatternStyle { get; set; }
        public bool PatternVisible { get; set; }
    }

    public class AlarmZonesCollection : List<AlarmZone> { }

    public class PlotArea
    {
        public AlarmZonesCollection AlarmZones { get; } = new AlarmZonesCollection();
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        /// <summary>
        /// Never scaled or drawn in this stub even when made visible, unlike C1Chart, which draws
        /// it as a second Y axis.
        /// </summary>
        public Axis AxisY2 { get; } = new Axis { Visible = false };
        public PlotArea PlotArea { get; } = new PlotArea();
        public bool Visible { get; set; } = true;
        public Style Style { get; } = new Style();
    }

    public class Title
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; }
    }

    public class Legend
    {
        internal C1Chart m_chart;
        public CompassEnum Compass { get; set; } = CompassEnum.East;
        public bool Visible { get; set; }
        public string Text { get; set; }

        /// <summary>The series whose legend entry is under a client pixel; row is its row in the legend.</summary>
        public bool SeriesFromCoord(int x, int y, ref int row, ref int seriesIndex)
        {
            row = -1; seriesIndex = -1;
            if (!Visible) return false;
            Rectangle r = m_chart.LegendRectangle;
            if (!r.Contains(x, y)) return false;
            int i = (y - r.Top) / C1Chart.LegendRowHeight;
            if (i >= m_chart.ChartGroups.Group0.ChartData.SeriesList.Count) return false;
            row = i; seriesIndex = i;
            return true;
        }
    }

    /// <summary>A plain XY chart: draws the series of both groups as lines and symbols on linear axes.</summary>
    public class C1Chart : Control, ISupportInitialize
    {
        internal const int LegendRowHeight = 16;
        private const int Margin_ = 30;

        public C1Chart()
        {
            ChartGroups = new ChartGroupsCollection(this);
            ChartArea = new ChartArea();
            ChartArea.AxisX.m_autoBound = max => Bound(true, max);
            ChartArea.AxisY.m_autoBound = max => Bound(false, max);
            Legend = new Legend { m_chart = this };
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
        }

        public ChartGroupsCollection ChartGroups { get; }
        public ChartArea ChartArea { get; }
        public Title Header { get; } = new Title();
        public Title Footer { get; } = new Title();
        public Legend Legend { get; }
        public Style Style { get; } = new Style();
        public string PropBag { get; set; }
        public object DataSource { get; set; }
        private bool m_repaint = true;
        public bool Repaint { get { return m_repaint; } set { m_repaint = value; if (value) Invalidate(); } }

        public void BeginInit() { }
        public void EndInit() { }

        private double Bound(bool xAxis, bool max)
        {
            double result = max ? double.MinValue : double.MaxValue;
            foreach (ChartGroup g in new[] { ChartGroups.Group0, ChartGroups.Group1 })
                foreach (ChartDataSeries s in g.ChartData.SeriesList)
                    for (int i = 0; i < s.Length; i++)
                    {
                        double v = xAxis ? s.X.At(i) : s.Y.At(i);
                        if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                        result = max ? global::System.Math.Max(result, v) : global::System.Math.Min(result, v);
                    }
            if (result == double.MinValue || result == double.MaxValue) return max ? 1 : 0;
            return result;
        }

        internal Rectangle LegendRectangle
        {
            get
            {
                int n = ChartGroups.Group0.ChartData.SeriesList.Count;
                return new Rectangle(ClientSize.Width - 100, Margin_, 100, n * LegendRowHeight);
            }
        }

        internal Rectangle PlotRectangle
        {
            get
            {
                int right = Legend.Visible ? 110 : 10;
                int top = Header.Visible ? Margin_ : 10;
                return new Rectangle(Margin_ + 10, top, global::System.Math.Max(1, ClientSize.Width - Margin_ - 10 - right), global::System.Math.Max(1, ClientSize.Height - top - Margin_));
            }
        }

        public ChartRegionEnum ChartRegionFromCoord(int x, int y)
        {
            if (!ClientRectangle.Contains(x, y)) return ChartRegionEnum.Nowhere;
            if (Legend.Visible && LegendRectangle.Contains(x, y)) return ChartRegionEnum.Legend;
            if (PlotRectangle.Contains(x, y)) return ChartRegionEnum.PlotArea;
            if (Header.Visible && y < Margin_) return ChartRegionEnum.Header;
            return ChartRegionEnum.ChartArea;
        }

        /// <summary>
        /// The format is ignored and a bitmap is always returned, unlike C1Chart, which renders in
        /// the format asked.
        /// </summary>
        public global::System.Drawing.Image GetImage(ImageFormat format)
        {
            Bitmap bitmap = new Bitmap(global::System.Math.Max(1, Width), global::System.Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap)) Draw(g, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        public void SaveImage(string fileName, ImageFormat format)
        {
            using (global::System.Drawing.Image image = GetImage(format)) image.Save(fileName, format);
        }

        /// <summary>Writes the series of the chart as text: one line a series, label then x;y pairs.</summary>
        public void SaveChartToFile(string fileName)
        {
            // Plain text of the first group only, unlike C1Chart, which saves the chart as XML.
            using (global::System.IO.StreamWriter writer = new global::System.IO.StreamWriter(fileName))
                foreach (ChartDataSeries s in ChartGroups.Group0.ChartData.SeriesList)
                {
                    writer.Write(s.Label);
                    for (int i = 0; i < s.Length; i++)
                        writer.Write(string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "\t{0};{1}", s.X.At(i), s.Y.At(i)));
                    writer.WriteLine();
                }
        }

        /// <summary>Reads series written by SaveChartToFile into the first group, replacing its series.</summary>
        public void LoadChartFromFile(string fileName)
        {
            ChartDataSeriesCollection list = ChartGroups.Group0.ChartData.SeriesList;
            list.Clear();
            foreach (string line in global::System.IO.File.ReadAllLines(fileName))
            {
                string[] fields = line.Split('\t');
                ChartDataSeries s = list.AddNewSeries();
                s.Label = fields[0];
                for (int i = 1; i < fields.Length; i++)
                {
                    string[] xy = fields[i].Split(';');
                    if (xy.Length != 2) continue;
                    s.X.Add(double.Parse(xy[0], global::System.Globalization.CultureInfo.InvariantCulture));
                    s.Y.Add(double.Parse(xy[1], global::System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Shows only AxisX, unlike C1Chart, which opens an editor for the whole chart.
        /// </summary>
        public void ShowProperties()
        {
            using (Form form = new Form())
            {
                PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = ChartArea.AxisX };
                form.Controls.Add(grid);
                form.ShowDialog(this);
            }
        }

        public void Draw(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(Brushes.White, bounds);
            if (Header.Visible && !string.IsNullOrEmpty(Header.Text))
                g.DrawString(Header.Text, Font, Brushes.Black, bounds.Left + 4, bounds.Top + 4);
            if (!ChartArea.Visible) return;
            Rectangle r = PlotRectangle;
            // Only a frame is drawn here, with no ticks, annotations or axis titles, all of which
            // C1Chart draws.
            using (Pen axisPen = new Pen(Color.Black, ChartArea.AxisX.Thickness)) g.DrawRectangle(axisPen, r);
            foreach (AlarmZone zone in ChartArea.PlotArea.AlarmZones)
            {
                if (!zone.Visible) continue;
                int x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                ChartGroups.Group0.DataCoordToCoord(zone.NearExtent, zone.UpperExtent, ref x1, ref y1);
                ChartGroups.Group0.DataCoordToCoord(zone.FarExtent, zone.LowerExtent, ref x2, ref y2);
                if (zone.UpperExtent == zone.LowerExtent) { y1 = r.Top; y2 = r.Bottom; }
                using (Brush b = new SolidBrush(Color.FromArgb(96, zone.ForeColor)))
                    g.FillRectangle(b, global::System.Math.Min(x1, x2), global::System.Math.Min(y1, y2), global::System.Math.Abs(x2 - x1), global::System.Math.Abs(y2 - y1));
            }
            foreach (ChartGroup group in new[] { ChartGroups.Group0, ChartGroups.Group1 })
            {
                if (!group.Visible) continue;
                foreach (ChartDataSeries s in group.ChartData.SeriesList)
                {
                    if (!s.Shown || s.Length == 0) continue;
                    Point[] points = new Point[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        int px = 0, py = 0;
                        group.DataCoordToCoord(s.X.At(i), s.Y.At(i), ref px, ref py);
                        points[i] = new Point(px, py);
                    }
                    // Any pattern other than None is drawn solid here, unlike C1Chart, which draws
                    // dashes and dots.
                    if (points.Length > 1 && s.LineStyle.Pattern != LinePatternEnum.None)
                        using (Pen pen = new Pen(s.LineStyle.Color, s.LineStyle.Thickness)) g.DrawLines(pen, points);
                    // Every shape is drawn as a filled square here, unlike C1Chart, which draws
                    // each SymbolShapeEnum shape.
                    if (s.SymbolStyle.Shape != SymbolShapeEnum.None && s.SymbolStyle.Size > 0)
                        using (Brush b = new SolidBrush(s.SymbolStyle.Color))
                            foreach (Point p in points)
                                g.FillRectangle(b, p.X - s.SymbolStyle.Size / 2, p.Y - s.SymbolStyle.Size / 2, s.SymbolStyle.Size, s.SymbolStyle.Size);
                }
            }
            foreach (PointStyle style in ChartGroups.Group0.ChartData.PointStylesList)
            {
                ChartDataSeriesCollection list = ChartGroups.Group0.ChartData.SeriesList;
                for (int si = 0; si < list.Count; si++)
                    for (int pi = 0; pi < list[si].Length; pi++)
                    {
                        bool selected = (style.Selection & PointStyleSelectionEnum.SeriesPointIndex) != 0
                            ? style.SeriesIndex == si && style.PointIndex == pi
                            : style.RaiseSelect(si, pi);
                        if (!selected || style.SymbolStyle.Size <= 0) continue;
                        int px = 0, py = 0;
                        ChartGroups.Group0.DataCoordToCoord(list[si].X.At(pi), list[si].Y.At(pi), ref px, ref py);
                        int size = style.SymbolStyle.Size;
                        using (Brush b = new SolidBrush(style.SymbolStyle.Color)) g.FillRectangle(b, px - size / 2, py - size / 2, size, size);
                    }
            }
            if (Legend.Visible)
            {
                Rectangle lr = LegendRectangle;
                ChartDataSeriesCollection list = ChartGroups.Group0.ChartData.SeriesList;
                for (int i = 0; i < list.Count; i++)
                    using (Brush b = new SolidBrush(list[i].LineStyle.Color))
                    {
                        g.FillRectangle(b, lr.Left, lr.Top + i * LegendRowHeight + 4, 10, 8);
                        g.DrawString(list[i].Label ?? "", Font, Brushes.Black, lr.Left + 14, lr.Top + i * LegendRowHeight);
                    }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Repaint) Draw(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }
    }
}
