using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace Jaltevio.Windows
{
    using Math = global::System.Math;
	/// <summary>
	/// Public class describes custom track bar.
	/// </summary>
    public class DirectAccessTrackBar : Control
    {
        #region Variables Declaration

        private int m_minValue = 0;
        private int m_maxValue = 9;

		private Rectangle m_trackRectangle = new Rectangle();
		private Rectangle m_ticksRectangle = new Rectangle();
        private Rectangle m_thumbRectangle = new Rectangle();

        private Rectangle m_infoRectangle = new Rectangle();

        private int m_currentTickPosition = 0;

		private Boolean m_thumbClicked = false;

        private TrackBarThumbState m_thumbState = TrackBarThumbState.Normal;

        private SolidBrush[] m_ticksBrushes;

        public bool DisplayTicks { get; set; } = false;

        private float m_infoSpace = 0.0f;

        private const int X_OFFSET_LEFT = 5;
        private const int X_OFFSET_RIGHT = 8;

        #endregion

        #region Events

        public event EventHandler Scroll;

        #endregion

        #region Properties

        /// <summary>
        /// Total number of ticks.
        /// </summary>
        public int NumberTicks
        {
            get
            {
                // Both ends count, so the default range 0..9 gives 10 ticks; the range is never
                // inverted, so this is at least 1.
                return m_maxValue - m_minValue + 1;
            }
        }

        /// <summary>
        /// Gets or sets the lower limit of the range of this track bar.
        /// </summary>
        public int Minimum
        {
            get { return m_minValue; }
            set
            {
                if (m_minValue != value)
                {
                    m_minValue = value;
                    // Raising the minimum past the maximum drags the maximum along, so the range
                    // stays non-empty.
                    if (value > m_maxValue)
                    {
                        m_maxValue = value;
                    }

                    // The brush array is reallocated, so every colour set before a range change is
                    // discarded.
                    m_ticksBrushes = new SolidBrush[NumberTicks];
					// Band width is the info width spread over the gaps between ticks, e.g. width
					// 200 with 10 ticks gives about 22.2 pixels.
					m_infoSpace = m_infoRectangle.Width / (NumberTicks - 1.0f);

					// Goes through the property so the position moves into the new range and
					// Scroll is raised.
					if (m_currentTickPosition < m_minValue) CurrentTickPosition = m_minValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the upper limit of the range of this track bar.
        /// </summary>
        public int Maximum
        {
            get { return m_maxValue; }
            set
            {
                if (m_maxValue != value)
                {
                    m_maxValue = value;
                    // Lowering the maximum below the minimum drags the minimum along.
                    if (value < m_minValue)
                    {
                        m_minValue = value;
                    }

                    m_ticksBrushes = new SolidBrush[NumberTicks];
					m_infoSpace = m_infoRectangle.Width / (NumberTicks - 1.0f);

					// Goes through the property so the position moves into the new range and
					// Scroll is raised.
					if (m_currentTickPosition > m_maxValue) CurrentTickPosition = m_maxValue;
				}
            }
        }

        /// <summary>
        /// Gets or sets value of current track bar position
        /// </summary>
        public int CurrentTickPosition
        {
            get { return m_currentTickPosition; }
            set
			{
				// Out-of-range values are ignored rather than clamped, and setting the same value
				// raises no Scroll.
				if (value != m_currentTickPosition && value >= m_minValue && value <= m_maxValue)
				{
					m_currentTickPosition = value;
					m_thumbRectangle.X = CurrentTickXCoordinate() - m_thumbRectangle.Width / 2;
					Invalidate();
					OnScroll(EventArgs.Empty);
				}
            }
        }

        /// <summary>
        /// Gets or sets the height of the information rectangle displaying positions colors.
        /// </summary>
        public int InfoRectangleHeight
        {
            get
            {
                return m_infoRectangle.Height;
            }
            set
            {
                // Negative heights become 0.
                m_infoRectangle.Height = Math.Max(0, value);
                Invalidate();
            }
        }

        #endregion

        #region Methods

        protected virtual void OnScroll(EventArgs e) => Scroll?.Invoke(this, e);

        /// <summary>
        /// Computed the position of the visual representation of the track bar with
        /// using current size and position values
        /// </summary>
        private void ComputeTrackRectangle()
        {
            var r = ClientRectangle;
            if (AutoSize)
            {
                // With AutoSize the layout follows the parent's client area, so a parent must be
                // set by the next paint.
                r = Parent.ClientRectangle;
            }

            m_trackRectangle.X = r.X + X_OFFSET_LEFT;
            m_trackRectangle.Y = r.Y + X_OFFSET_RIGHT;
            // The track width loses 18 pixels: a 300-wide control gives a 282-wide track starting
            // at x + 5.
            m_trackRectangle.Width = r.Width - 2 * X_OFFSET_LEFT - X_OFFSET_RIGHT;
            m_trackRectangle.Height = 4;

			m_ticksRectangle.X = m_trackRectangle.X + 4;
            // Ticks and thumb sit 8 pixels above the track, so both share the same top.
            m_ticksRectangle.Y = m_trackRectangle.Y - 8;
            m_ticksRectangle.Width = m_trackRectangle.Width - 8;
            m_ticksRectangle.Height = 4;

            m_thumbRectangle.X = CurrentTickXCoordinate() - m_thumbRectangle.Width / 2;
            m_thumbRectangle.Y = m_trackRectangle.Y - 8;

            m_infoRectangle.X = m_trackRectangle.X;
            m_infoRectangle.Y = m_trackRectangle.Y + m_trackRectangle.Height;
            m_infoRectangle.Width = m_trackRectangle.Width;
			// Recomputed here because the info width follows the control width on every layout.
			m_infoSpace = m_infoRectangle.Width / Math.Max(1.0f, NumberTicks - 1.0f);
        }

        /// <summary>
        /// Computed the visual representation of the track bar with
        /// using current size and position values
        /// </summary>
        internal void SetupTrackBar()
        {
            // Without visual styles the thumb keeps a zero size, and the paint and mouse handlers
            // also return early.
            if (!TrackBarRenderer.IsSupported) return;
            using (var g = CreateGraphics())
            {
                // The thumb size must be known before layout, since the thumb X is centred using
                // half its width.
                m_thumbRectangle.Size = TrackBarRenderer.GetTopPointingThumbSize(g, TrackBarThumbState.Normal);
                ComputeTrackRectangle();
            }
        }

        public void SetPositionColor(int position, Color c)
        {
            if (position < m_minValue || position > m_maxValue) return;
			// Positions are stored offset by the minimum; positions outside the range are ignored.
			m_ticksBrushes[position - m_minValue] = new SolidBrush(c);
			Invalidate();
        }

        public void ResetPositionColor(int position)
        {
			if (position < m_minValue || position > m_maxValue) return;
			// A null brush means no band is drawn for that position.
			m_ticksBrushes[position - m_minValue] = null;
			Invalidate();
        }

        /// <summary>
        /// Computed the X coordinate of the track bar for given position
        /// </summary>
        private int GetXCoordinate(int position)
        {
			int left = m_trackRectangle.X;

            if (position < m_minValue) return left;
            if (position > m_maxValue) return left + m_trackRectangle.Width;

			// Position p maps to left + width * (p - min) / (max - min), rounded; e.g. track width
			// 282, range 0..9, position 9 gives left + 282.
			return left + (int)(Math.Round(1.0 * m_trackRectangle.Width * (position - m_minValue) / Math.Max(1, m_maxValue - m_minValue)));
        }

        private int CurrentTickXCoordinate() => GetXCoordinate(m_currentTickPosition);
        
        #endregion

        #region Public Methods

        public DirectAccessTrackBar(Size trackBarSize)
        {      
            Location = new Point(10, 10);
            Size = trackBarSize;
            BackColor = SystemColors.Control;
            DoubleBuffered = true;

            // Sized for the default range 0..9 until Minimum or Maximum change it.
            m_ticksBrushes = new SolidBrush[NumberTicks];

            m_infoRectangle.Height = 24;

            // Size must be set first, because layout reads ClientRectangle.
            SetupTrackBar();
        }

        #endregion

        #region Event Handler

        protected override void OnPaint(PaintEventArgs e)
        {
           	if (!TrackBarRenderer.IsSupported) return;
            //
            // update ticks every paint event to 
            // prevent the selected tick from 
            // 'jumping' after drag and drop
            //       
            ComputeTrackRectangle();
            //
            // draw track of trackbar
            //
            TrackBarRenderer.DrawHorizontalTrack(e.Graphics, m_trackRectangle);

            //
            // draw info rectangle with colored rectangles
            //
            DrawInfoRectangle(e.Graphics, m_infoRectangle);

            //
            // draw ticks of trackbar, developer has turned ticks on
            //
            if (DisplayTicks)
                TrackBarRenderer.DrawHorizontalTicks(e.Graphics, m_ticksRectangle, NumberTicks, EdgeStyle.Raised);

            //
            // draw thumb of trackbar
            //
            TrackBarRenderer.DrawBottomPointingThumb(e.Graphics, m_thumbRectangle, m_thumbState);
        }

        private void DrawInfoRectangle(Graphics graphics, Rectangle m_infoRectangle)
        {
            for (int i = 0; i < NumberTicks; i++)
            {
                if (m_ticksBrushes[i] != null)
                {
                    // Brush index i stands for position i + minimum.
                    int x = GetXCoordinate(i + m_minValue);
                    // Each band is centred on its tick, and its width is rounded up so fractional
                    // widths leave no gaps between bands.
                    graphics.FillRectangle(
                        m_ticksBrushes[i],
                        (float)Math.Floor(x - m_infoSpace / 2),
                        m_infoRectangle.Y,
                        (float)Math.Ceiling(m_infoSpace),
                        m_infoRectangle.Height);
                }
            }
        }

        /// <summary>
		/// Begin thumb drag operation, allow user to change to a new tick position
		/// </summary>
		protected override void OnMouseDown(global::System.Windows.Forms.MouseEventArgs e)
        {
            if (!TrackBarRenderer.IsSupported) return;
            // Pressing the thumb only starts a drag; the value does not change until the mouse
            // moves.
            if (m_thumbRectangle.Contains(e.Location))
            {
                m_thumbClicked = true;
                m_thumbState = TrackBarThumbState.Pressed;
            }
            else
            //
            // immediately jump to position in the track bar area outside of the thumb,
            // that way the client does not need to first click the thumb to take
            // control and then drag to the new position
            //
            {
                var r = m_trackRectangle;
                // The jump area spans the thumb's height over the track width, not just the
                // 4-pixel track line.
                r.Y = m_thumbRectangle.Y;
                r.Height = m_thumbRectangle.Height;

                if (r.Contains(e.Location) || m_infoRectangle.Contains(e.Location))
                {
                    UpdateCurrentTickPosition(e.Location.X);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Updates the CurrentTickPosition with using the control
        /// screen coordinates
        /// </summary>
        private void UpdateCurrentTickPosition(int inputX)
        {
            // The offset is pinned to [0, width], so dragging past either end stops at the minimum
            // or maximum.
            var screenX = Math.Min(m_trackRectangle.Width, Math.Max(0, inputX - m_trackRectangle.X));
            // Example: width 282, range 0..9, offset 141 gives 4.5, which Math.Round's default
            // to-even rounding turns into 4.
            CurrentTickPosition = (int)Math.Round(1.0 * (m_maxValue - m_minValue) * screenX / m_trackRectangle.Width) + m_minValue;
        }

        /// <summary>
        /// End thumb drag operation
        /// </summary>
        protected override void OnMouseUp(global::System.Windows.Forms.MouseEventArgs e)
        {
            if (!TrackBarRenderer.IsSupported) return;
            // Released outside this band, the thumb stays Pressed until the next mouse move sets
            // Hot or Normal.
            if (m_thumbClicked)
            {
                //did the user move the cursor back into the thumb area
                //or position the mouse in the track bar area so that
                //the thumb is no longer in a pressed state
                if (e.Location.X > m_trackRectangle.X &&
                    e.Location.X < m_trackRectangle.X + m_trackRectangle.Width - m_thumbRectangle.Width)
                {
                    m_thumbClicked = false;
                    m_thumbState = TrackBarThumbState.Hot;
                    Invalidate();
                }
                //the end of a drag operation, clear thumb clicked
                m_thumbClicked = false;
            }
        }

        /// <summary>
        /// Drag thumb into a new position, redraw control as new
        /// value is set
        /// </summary>
        protected override void OnMouseMove(global::System.Windows.Forms.MouseEventArgs e)
        {
            if (!TrackBarRenderer.IsSupported) return;
            if ( m_thumbClicked )
            {
                //user is dragging so we need to book position thumb to
                //move along the horizontal axis of the track bar
                UpdateCurrentTickPosition(e.Location.X);
            }
            else
            {
                //change color depending on if the mouse is hovering over the thumb
                m_thumbState = m_thumbRectangle.Contains(e.Location) ? TrackBarThumbState.Hot : TrackBarThumbState.Normal;
            }
            Invalidate();
        }

        #endregion

        #region Derived Members

        /// <summary>
        /// When true, layout measures the parent instead of this control.
        /// </summary>
        public override bool AutoSize { get; set; } = false;

        #endregion
    }
}
