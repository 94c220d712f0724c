/*
 * Draws a numeric ruler, horizontal or vertical, by rendering a hidden panel into a bitmap that a
 * picture box filling the control displays. Setters and layout call the private Invalidate(int),
 * which flags cached values as stale and then calls UpdatePictureBox. That method runs
 * DrawToBitmap on the panel, whose Paint handler calls DrawControl to rebuild the tick interval,
 * range and value labels when flagged, then draw the ticks and the track line. The labels are
 * child controls of the panel, so they end up in the same bitmap. Picture box mouse events are
 * forwarded to the ruler, and mouse movement also moves the track line.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Color = System.Drawing.Color;

namespace Jaltevio.Windows
{
    using Math = global::System.Math;
    /// <summary>
    /// A ruler control which can be horizontal or vertical.
    /// </summary>
    public class Ruler : UserControl
    {
        public enum OrientationEnum { Horizontal = 0, Vertical = 1 }
        /// <summary>
        /// TopOrLeft draws ticks from the top (or left) edge with labels along the opposite edge;
        /// BottomOrRight does the reverse.
        /// </summary>
        public enum AlignmentEnum { TopOrLeft = 0, BottomOrRight = 1 }
        /// <summary>
        /// Each name shares its value with its counterpart, so a test against RightToLeft also
        /// matches BottomToTop; DrawControl uses that test to negate the label numbers.
        /// </summary>
        public enum DirectionEnum { LeftToRight = 0, TopToBottom = 0, RightToLeft = 1, BottomToTop = 1 }
        /// <summary>
        /// Receives the ruler and the pointer position along the ruler axis, and returns the
        /// position at which the track line is drawn.
        /// </summary>
        public delegate int FilterTrackLineDelegate(Ruler ruler, int position);

        OrientationEnum m_orientation = OrientationEnum.Horizontal;
        bool m_autoOrientation = true;
        AlignmentEnum m_alignment = AlignmentEnum.BottomOrRight;
        DirectionEnum m_direction = DirectionEnum.LeftToRight;
        /// <summary>
        /// Pixels per ruler unit: a value v is drawn at (v - StartValue) * m_scaleFactor.
        /// </summary>
        double m_scaleFactor = 1.0;
        double m_startValue = 0.0;
        /// <summary>
        /// Minimum spacing in pixels between major ticks; the chosen interval is the first 1, 2 or
        /// 5 times a power of ten at or above it.
        /// </summary>
        int m_minimumTickInterval = 50;
        /// <summary>
        /// Number of minor divisions per major interval; zero or below turns both minor and middle
        /// ticks off.
        /// </summary>
        int m_smallTicksFrequency = 10;
        /// <summary>
        /// Minor and middle tick lengths are fractions of the major tick length.
        /// </summary>
        double m_smallTicksFactor = 0.3;
        bool m_middleTicksEnabled = true;
        double m_middleTicksFactor = 0.6;
        bool m_trackLineEnabled = true;
        /// <summary>
        /// Pixel position along the axis; -1, which is set when the mouse leaves, places the line
        /// just outside the bitmap.
        /// </summary>
        int m_trackLinePosition = -1;
        Color m_trackLineColor = Color.Red;
        int m_offset = 0;
        /// <summary>
        /// Values cached by DrawControl: the major interval in ruler units, the visible span in
        /// units, the largest multiple of the interval not above StartValue, and the major tick
        /// length in pixels.
        /// </summary>
        double m_scaledTickInterval;
        double m_range;
        double m_firstTickValue;
        int m_tickLength;
        /// <summary>
        /// Labels currently on the panel; the ruler owns them and disposes them each time they are
        /// rebuilt.
        /// </summary>
        List<Control> m_labels = new List<Control>();

        /// <summary>
        /// Optional; when set, OnPictureBoxMouseMove passes each new track line position through
        /// it.
        /// </summary>
        public FilterTrackLineDelegate FilterTrackLine;

        /// <summary>
        /// Kept hidden; only its height is used, as the size of the band reserved for value labels.
        /// </summary>
        private Label m_label;

        /// <summary>
        /// Kept out of view; it exists to be rendered into the picture box image.
        /// </summary>
        private Panel m_panel;

        private global::System.Windows.Forms.PictureBox m_pictureBox;

        public Ruler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panel must match the control size so DrawToBitmap covers the whole ruler, and a size
        /// change also changes the visible range, so the labels are rebuilt.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_panel.Size = this.Size;
            Invalidate(1);
        }

        public OrientationEnum Orientation
        {
            get { return m_orientation; }
            set
            {
                if (m_orientation == value) return;
                m_orientation = value;
                Invalidate(1);
            }
        }

        public bool AutoOrientation
        {
            get { return m_autoOrientation; }
            set
            {
                if (m_autoOrientation == value) return;
                m_autoOrientation = value;
                Invalidate(1);
            }
        }

        public AlignmentEnum Alignment
        {
            get { return m_alignment; }
            set
            {
                if (m_alignment == value) return;
                m_alignment = value;
                Invalidate(1);
            }
        }

        public DirectionEnum Direction
        {
            get { return m_direction; }
            set
            {
                if (m_direction == value) return;
                m_direction = value;
                Invalidate(1);
            }
        }

        public double ScaleFactor
        {
            get { return m_scaleFactor; }
            set
            {
                if (m_scaleFactor == value) return;
                // Zero or a negative value would break the divisions by the scale factor in
                // DrawControl.
                if (value <= 0.0) throw new Exception(string.Format("Invalid scale factor {0}", value));
                m_scaleFactor = value;
                // Level 0 also recomputes the tick interval, since the number of pixels per unit
                // changed.
                Invalidate(0);
            }
        }

        public int Offset
        {
            get { return m_offset; }
            set
            {
                if (m_offset == value) return;
                m_offset = value;
                Invalidate(0);
            }
        }

        public double StartValue
        {
            get { return m_startValue; }
            set
            {
                if (m_startValue == value) return;
                m_startValue = value;
                // Keeps the tick interval but moves the first tick and rebuilds the labels.
                Invalidate(1);
            }
        }

        public int MinimumTickInterval
        {
            get { return m_minimumTickInterval; }
            set
            {
                if (m_minimumTickInterval == value) return;
                m_minimumTickInterval = value;
                // A new minimum spacing needs a new tick interval, hence level 0.
                Invalidate(0);
            }
        }

        public int SmallTicksFrequency
        {
            get { return m_smallTicksFrequency; }
            set
            {
                if (m_smallTicksFrequency == value) return;
                m_smallTicksFrequency = value;
                Invalidate(1);
            }
        }

        public double SmallTicksFactor
        {
            get { return m_smallTicksFactor; }
            set
            {
                if (m_smallTicksFactor == value) return;
                m_smallTicksFactor = value;
                Invalidate(1);
            }
        }

        public bool MiddleTicksEnabled
        {
            get { return m_middleTicksEnabled; }
            set
            {
                if (m_middleTicksEnabled == value) return;
                m_middleTicksEnabled = value;
                Invalidate(1);
            }
        }

        public double MiddleTicksFactor
        {
            get { return m_middleTicksFactor; }
            set
            {
                if (m_middleTicksFactor == value) return;
                m_middleTicksFactor = value;
                Invalidate(1);
            }
        }

        public bool TrackLineEnabled
        {
            get { return m_trackLineEnabled; }
            set
            {
                // Nothing is redrawn here; the change shows at the next redraw.
                m_trackLineEnabled = value;
            }
        }

        public int TrackLinePosition
        {
            get { return m_trackLinePosition; }
            set
            {
                m_trackLinePosition = value;
                // Redraws without setting any invalidation flag, so ticks and labels are not
                // recomputed.
                UpdatePictureBox();
            }
        }

        public Color TrackLineColor
        {
            get { return m_trackLineColor; }
            set
            {
                m_trackLineColor = value;
                UpdatePictureBox();
            }
        }

        /// <summary>
        /// Exposed to the designer and to data binding; a change redraws the ruler.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Always)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                Invalidate(1);
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Always)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                Invalidate(1);
            }
        }

        /// <summary>
        /// GetLabel also measures label widths with this font.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Always)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                Invalidate(1);
            }
        }

        /// <summary>
        /// Invalidate control
        /// </summary>
        /// <param name="level">Invalidation level: 0 for scale and unit change, 1 for moving start (ruler and start values changes).</param>
        void Invalidate(int level)
        {
            // Level 0 marks the tick interval stale; every level marks the range, first tick and
            // labels stale, because they depend on the interval. Flags stay set until DrawControl
            // clears them, so several calls before one redraw combine.
            m_invalidated0 |= level == 0;
            m_invalidated1 = true;
            UpdatePictureBox();
        }

        /// <summary>
        /// Both start true so the first draw computes everything.
        /// </summary>
        bool m_invalidated0 = true;
        bool m_invalidated1 = true;

        /// <summary>
        /// Rendering the panel raises its Paint event, which runs DrawControl into the new bitmap.
        /// </summary>
        private void UpdatePictureBox()
        {
            // Nothing is drawn after Dispose, or when width or height is zero, since a Bitmap
            // cannot be created with a zero dimension.
            if (m_disposed) return;
            if (Width * Height == 0) return;
            Bitmap bitmap = new Bitmap(Width, Height);
            m_panel.DrawToBitmap(bitmap, new Rectangle(new Point(0, 0), bitmap.Size));
            Image previous = m_pictureBox.Image;
            m_pictureBox.Image = bitmap;
            // The old image is disposed only after the picture box holds the new one, so it never
            // shows a disposed image.
            if (previous != null) previous.Dispose();
        }

        void DrawControl(Graphics g)
        {
            // Example: MinimumTickInterval 50 and ScaleFactor 3 give 16.67 units, so log is 1 and
            // the candidates are 10, 20, 50 and 100. 10 is below the minimum, so 20 is chosen, and
            // major ticks fall every 20 units, or 60 px. A positive MinimumTickInterval is needed
            // for the logarithm to be finite.
            if (m_invalidated0)
            {
                double minimumScaledTick = m_minimumTickInterval / m_scaleFactor;
                // Find universal tick given minimumScaledTick
                // Do it using nearest egzponentionally equal number
                // Compute logarithm
                int log = (int)Math.Floor(Math.Log10(minimumScaledTick));
                int[] levels = { 1, 2, 5, 10 };
                int tickLevel = -1;
                double bestError = double.MaxValue;
                foreach (int level in levels)
                {
                    // Egzponent level
                    double Tnormal = level * Math.Pow(10.0, log);
                    double delta = Tnormal - minimumScaledTick;
                    // Keeps the smallest candidate not below the minimum; for positive input, 10
                    // times 10^log always exceeds it, so a level is always found.
                    if (delta >= 0.0 && delta < bestError)
                    {
                        tickLevel = level;
                        bestError = delta;
                    }
                }
                m_scaledTickInterval = tickLevel * Math.Pow(10.0, log);
            }
            // Must follow the interval block, because the first tick is aligned to
            // m_scaledTickInterval.
            if (m_invalidated1)
            {
                // The range is the ruler length in units: 400 px at scale 2 gives 200. The first
                // tick is the largest multiple of the interval not above StartValue: start 37 and
                // interval 20 give 20, so ticks begin before the visible area.
                m_range = GetWidth() / m_scaleFactor;
                // Finds first value which is a tick in range [offset,offset+range]
                //      k*scaledTickInterval + offset = valueOfFirstTick
                // Here k is any integer number from certain range.
                m_firstTickValue = (Math.Floor(m_startValue / m_scaledTickInterval))
                    * m_scaledTickInterval;
                // The major tick length leaves room for one label height across the ruler, and
                // never goes below zero.
                m_tickLength = Math.Max(0, GetHeight() - m_label.Height);
                // Old labels are detached and disposed before new ones are made for every visible
                // major tick.
                m_panel.Controls.Clear();
                foreach (Control label in m_labels)
                {
                    label.Dispose();
                }
                m_labels.Clear();
                double value = m_firstTickValue;
                while (value < m_startValue + m_range)
                {
                    if (value < m_startValue)
                    {
                        // draw nothing
                    }
                    else
                    {
                        // Pixel offset along the axis: with start 20, value 40 and scale 3, x is
                        // 60.
                        int x = (int)Math.Round((value - m_startValue) * m_scaleFactor, MidpointRounding.AwayFromZero);

                        double number = Direction == DirectionEnum.RightToLeft ? -value : value;

                        // TopOrLeft puts labels in the band at the far edge, BottomOrRight at the
                        // near edge. The format "0.###" shows up to three decimals, so 0.25 prints
                        // as 0.25 and 1.0 as 1.
                        Control label =
                            GetLabel(g,
                                number.ToString("0.###"),
                                new Point(x, (int)m_alignment == 0 ? GetHeight() - m_label.Height : 0)
                            );
                        label.Visible = true;
                        m_labels.Add(label);
                        m_panel.Controls.Add(label);
                    }
                    value += m_scaledTickInterval;
                }
            }

            // Later draws, such as track line updates, reuse the cached values and labels.
            m_invalidated0 = m_invalidated1 = false;

            Pen forePen = new Pen(ForeColor);

            // Starting from the first tick before the visible start means the minor ticks of the
            // partial interval ahead of the first visible major tick are still drawn.
            for (double value = m_firstTickValue; value < m_startValue + m_range; value += m_scaledTickInterval)
            {
                int x = (int)Math.Round((value - m_startValue) * m_scaleFactor, MidpointRounding.AwayFromZero);

                // TopOrLeft draws from edge 0 inward; BottomOrRight draws from the far edge back
                // by the tick length.
                int top = (int)m_alignment == 0 ? 0 : GetHeight() - m_tickLength;
                int down = (int)m_alignment == 0 ? m_tickLength : GetHeight();

                if (value >= m_startValue)
                    DrawLine(g, forePen, x, top, x, down);

                if (m_smallTicksFrequency > 0)
                {
                    // Example: interval 20 and frequency 10 give minor steps of 2 units, and with
                    // 40 px major ticks and factor 0.3 each minor tick is 12 px. The loop stops at
                    // the next major tick or at the end of the range.
                    double deltaValue = m_scaledTickInterval / m_smallTicksFrequency;
                    double minorValue = value + deltaValue;
                    int minorTickLength = (int)(m_tickLength * m_smallTicksFactor);
                    int minorTop = (int)m_alignment == 0 ? 0 : GetHeight() - minorTickLength;
                    int minorDown = (int)m_alignment == 0 ? minorTickLength : GetHeight();
                    for (double v = minorValue; v < Math.Min(value + m_scaledTickInterval, m_startValue + m_range); v += deltaValue)
                    {
                        int x1 = (int)Math.Round((v - m_startValue) * m_scaleFactor, MidpointRounding.AwayFromZero);

                        if (v >= m_startValue)
                            DrawLine(g, forePen, x1, minorTop, x1, minorDown);
                    }

                    // An even frequency makes the middle tick land on a minor position, half an
                    // interval past the major tick. With factor 0.6 and 40 px major ticks it is 24
                    // px long and is drawn over the minor tick at that spot.
                    if (m_middleTicksEnabled && ((m_smallTicksFrequency % 2) == 0))
                    {
                        double middleValue = value + ((m_smallTicksFrequency / 2) * deltaValue);
                        if (middleValue < m_startValue + m_range)
                        {
                            int middleTickLength = (int)(m_tickLength * m_middleTicksFactor);
                            int middleTop = (int)m_alignment == 0 ? 0 : GetHeight() - middleTickLength;
                            int middleDown = (int)m_alignment == 0 ? middleTickLength : GetHeight();

                            int x1 = (int)Math.Round((middleValue - m_startValue) * m_scaleFactor, MidpointRounding.AwayFromZero);
                            if (middleValue >= m_startValue)
                                DrawLine(g, forePen, x1, middleTop, x1, middleDown);
                        }
                    }
                }
            }
            // Drawn last so it lies above the ticks.
            if (m_trackLineEnabled)
                DrawLine(g, new Pen(m_trackLineColor), m_trackLinePosition, 0, m_trackLinePosition, Height);
        }

        /// <summary>
        /// Length along the ruler axis, while GetHeight is the extent across it; together with
        /// DrawLine these keep the drawing code independent of orientation.
        /// </summary>
        private int GetWidth()
        {
            return m_orientation == OrientationEnum.Horizontal ? Width : Height;
        }

        private int GetHeight()
        {
            return m_orientation == OrientationEnum.Horizontal ? Height : Width;
        }

        /// <summary>
        /// Creates a new label, a VerticalLabel when vertical, centred on the tick by half its
        /// measured text width. For a vertical ruler the along and across coordinates are swapped,
        /// and Tag holds the computed location.
        /// </summary>
        Control GetLabel(Graphics g, string text, Point location)
        {
            Control control = null;
            if (m_orientation == OrientationEnum.Horizontal)
            {
                Label label1 = new Label();
                label1.AutoSize = true;
                label1.Text = text;
                control = label1;
            }
            else
            {
                VerticalLabel label = new VerticalLabel();
                label.Text = text;
                control = label;
            }
            SizeF size = g.MeasureString(text, Font);
            control.Location =
                m_orientation == OrientationEnum.Horizontal
                ? new Point(location.X - (int)(size.Width / 2.0f), location.Y)
                : new Point(location.Y, location.X - (int)(size.Width / 2.0f));
            control.Tag = control.Location;
            return control;
        }

        /// <summary>
        /// Callers pass x along the axis and y across it; for a vertical ruler these are swapped
        /// into screen coordinates.
        /// </summary>
        void DrawLine(Graphics g, Pen pen, int x1, int y1, int x2, int y2)
        {
            if (m_orientation == OrientationEnum.Horizontal)
            {
                g.DrawLine(pen, x1, y1, x2, y2);
            }
            else
            {
                g.DrawLine(pen, y1, x1, y2, x2);
            }
        }

        /// <summary>
        /// The picture box fills the control and receives all mouse input, so each handler raises
        /// the event again on the ruler.
        /// </summary>
        private void OnPictureBoxClick(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void OnPictureBoxDoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void OnPictureBoxMouseClick(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        private void OnPictureBoxMouseDoubleClick(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }

        private void OnPictureBoxMouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void OnPictureBoxMouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }

        private void OnPictureBoxMouseMove(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseMove(e);
            if (m_trackLineEnabled)
            {
                // Position along the axis, X when horizontal and Y when vertical; the redraw
                // reuses the cached ticks and labels.
                m_trackLinePosition = (int)m_orientation == 0 ? e.X : e.Y;
                if (FilterTrackLine != null)
                    m_trackLinePosition = FilterTrackLine(this, m_trackLinePosition);
                UpdatePictureBox();
            }
        }

        private void OnPictureBoxMouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void OnPictureBoxMouseUp(object sender, global::System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void OnPictureBoxMouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
            // Moving the line to -1 hides it.
            if (m_trackLineEnabled)
            {
                m_trackLinePosition = -1;
                UpdatePictureBox();
            }
        }

        /// <summary>
        /// Raised when UpdatePictureBox renders the panel, which is out of view.
        /// </summary>
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            DrawControl(e.Graphics);
        }

        bool m_disposed = false;
        protected override void Dispose(bool disposing)
        {
            // Set first so that any later property change or mouse event makes UpdatePictureBox
            // return at once.
            m_disposed = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The panel sits at y 10000, out of view, and the label stays hidden; the picture box,
        /// docked to fill, is what the user sees and clicks.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_label = new global::System.Windows.Forms.Label();
            this.m_panel = new global::System.Windows.Forms.Panel();
            this.m_pictureBox = new global::System.Windows.Forms.PictureBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.AutoSize = true;
            this.m_label.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.m_label.Location = new global::System.Drawing.Point(3, 11);
            this.m_label.Name = "m_label";
            this.m_label.Size = new global::System.Drawing.Size(14, 15);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "0";
            this.m_label.Visible = false;
            // 
            // m_panel
            // 
            this.m_panel.Location = new global::System.Drawing.Point(0, 10000);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new global::System.Drawing.Size(386, 54);
            this.m_panel.TabIndex = 1;
            this.m_panel.Paint += new global::System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_pictureBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new global::System.Drawing.Size(386, 54);
            this.m_pictureBox.TabIndex = 2;
            this.m_pictureBox.TabStop = false;
            this.m_pictureBox.Click += new global::System.EventHandler(this.OnPictureBoxClick);
            this.m_pictureBox.DoubleClick += new global::System.EventHandler(this.OnPictureBoxDoubleClick);
            this.m_pictureBox.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnPictureBoxMouseClick);
            this.m_pictureBox.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.OnPictureBoxMouseDoubleClick);
            this.m_pictureBox.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnPictureBoxMouseDown);
            this.m_pictureBox.MouseEnter += new global::System.EventHandler(this.OnPictureBoxMouseEnter);
            this.m_pictureBox.MouseLeave += new global::System.EventHandler(this.OnPictureBoxMouseLeave);
            this.m_pictureBox.MouseHover += new global::System.EventHandler(this.OnPictureBoxMouseHover);
            this.m_pictureBox.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.OnPictureBoxMouseMove);
            this.m_pictureBox.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.OnPictureBoxMouseUp);
            // 
            // Ruler
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_pictureBox);
            this.Name = "Ruler";
            this.Size = new global::System.Drawing.Size(386, 54);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
