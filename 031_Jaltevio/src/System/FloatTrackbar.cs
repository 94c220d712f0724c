using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static Jaltevio.Library;

namespace Jaltevio.System
{
	/// <summary>
	/// Summary description for FloatTrackbar.
	/// </summary>
	public class FloatTrackbar : global::System.Windows.Forms.Control
	{
		#region Data members
		/// <summary>
		/// Defaults give a 0 to 1 range at 0.5; while AutoSet is on, steps and ticks are worked out
		/// from the range and width.
		/// </summary>
		private Boolean m_isInteger = false;
		private Boolean m_autoSet = true;
        private Boolean m_roundToSmallChangeMultiples = true;
	
		private Double m_minimum  = 0.0;
        private Double m_maximum  = 1.0;
        private Double m_value    = 0.5;
		private Double m_smallChange = 0.01;
		private Double m_largeChange = 0.1;
		private Double m_smallTickFrequency = 0.02;
		private Double m_largeTickFrequency = 0.1;

		private global::System.Drawing.Color  m_smallTickColor = global::System.Drawing.Color.DarkGray;
		private global::System.Drawing.Color m_largeTickColor = global::System.Drawing.Color.Gray;
		private Double m_smallTickSizeRatio = 0.3;
		private Double m_largeTickSizeRatio = 0.5;

		private TickAlignmentEnum m_tickAlignment = TickAlignmentEnum.taMinimum;

		private global::System.Drawing.Color m_cursorForeColor = global::System.Drawing.Color.GreenYellow;
		private global::System.Drawing.Color m_cursorBackColor = global::System.Drawing.Color.ForestGreen;
		private int m_cursorWidth = 3;

		private global::System.Drawing.Rectangle m_cursorRectangle = new global::System.Drawing.Rectangle(0, 0, 0, 0);
	
		private global::System.Windows.Forms.Cursor m_mouseCursor;
		private bool m_scrolling = false;

        /// <summary>
        /// Mouse capture keeps move and up messages coming to this control while dragging outside
        /// its bounds.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SetCapture")]
        public static extern IntPtr SetCapture(IntPtr hWnd);
        
        [global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="ReleaseCapture")]
        public static extern bool ReleaseCapture();


        /// <summary> The delegate multicast of Scroll changed events</summary>
        private WeakMulticastDelegate m_scroll;

        /// <summary> The approximator</summary>
        private Jaltevio.Math.Approximator m_approximator = new Jaltevio.Math.Approximator();
		#endregion

        #region Public interface
        /// <summary>
        /// Executed whenever the value is changed
        /// </summary>
        public event EventHandler Scroll
        {
            add
            {
                if (m_scroll == null) m_scroll = new WeakMulticastDelegate();
                m_scroll.Add(value);
            }
            remove
            {
                if (m_scroll == null) return;
                m_scroll.Remove(value);
            }
        }
        #endregion

        #region Static construction
        /// <summary>
        /// Initializes the library
        /// </summary>
        static FloatTrackbar()
        {
            Jaltevio.Library.Initialize();
        }
        #endregion


		#region Construction \ Destruction
		/// <summary>
		/// Constructs a FloatTrackbar object
		/// </summary>
		public FloatTrackbar()
		{
			BackColor = global::System.Drawing.Color.WhiteSmoke;

			Width = 200;
			Height = 20;

			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}
		#endregion

        #region Properties
        /// <summary>
        /// Gets and sets whether or not the control is using integers instead of double precision numbers
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
        public Boolean IsInteger
        {
            get { return m_isInteger; }
            set
            {
                // Turning integer mode off leaves the current values as they are; only turning it
                // on truncates them.
                if (m_isInteger == value) return;
                m_isInteger = value;
                if (m_isInteger)
                {
                    Minimum = m_approximator.IntegralPart(Minimum);
                    Maximum = m_approximator.IntegralPart(Maximum);
                    // While AutoSet is on, these step and tick setters ignore the truncated
                    // values, so the automatic ones remain.
                    SmallChange = m_approximator.IntegralPart(SmallChange);
                    LargeChange = m_approximator.IntegralPart(LargeChange);
                    SmallTickFrequency = m_approximator.IntegralPart(SmallTickFrequency);
                    LargeTickFrequency = m_approximator.IntegralPart(LargeTickFrequency);
                    // Value goes last so that it is clamped against the bounds after they have
                    // been truncated.
                    Value = m_approximator.IntegralPart(Value);
                }
            }
        }

        /// <summary>
        /// Gets and sets whether or not the control should automatically set the SmallChange, LargeChange, LargeTickFrequency, SmallTickFrequency, and TickAlignment properties
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
        public Boolean AutoSet
        {
            get { return m_autoSet; }
            set
            {
                if (m_autoSet == value) return;
                m_autoSet = value;
                // Turning AutoSet off also calls this, which then returns at once, so the last
                // automatic values stay until they are set by hand.
                ApplyAutoSet(false);
            }
        }

        /// <summary>
        /// Gets and sets if the value should be rounded to the nearest small change
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
        public Boolean RoundToSmallChangeMultiples
        {
            get { return m_roundToSmallChangeMultiples; }
            set
            {
                m_roundToSmallChangeMultiples = value;
            }
        }

        /// <summary>
        /// Gets and sets the minimum value of the bounds of the control
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
        public Double Minimum
        {
            get { return m_minimum; }
            set
            {
                // Minimum is capped at the current maximum, so setting it higher than Maximum
                // makes the range zero.
                m_minimum = global::System.Math.Min(m_maximum, value);
                // Reads the Value property and writes it back, which applies clamping and rounding
                // again.
                Value = global::System.Math.Max(Value, m_minimum);
                ApplyAutoSet(false);
            }
        }

        /// <summary>
        /// Gets and sets the maximum value of the bounds of the control
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        [global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
        public Double Maximum
        {
            get { return m_maximum; }
            set
            {
                // Maximum never drops below the current minimum; to move both, use Set so the
                // order of calls cannot clip them.
                m_maximum = global::System.Math.Max(m_minimum, value);
                Value = global::System.Math.Min(Value, m_maximum);
                ApplyAutoSet(false);
            }
        }

        /// <summary>
        /// Gets and sets the value
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        public Double Value
        {
            get { return m_value; }
            set
            {
                Double newValue = global::System.Math.Min(m_maximum, global::System.Math.Max(m_minimum, value));
                // Values at either bound are left exact, so the ends stay reachable even when the
                // range is not a multiple of SmallChange.
                if (newValue != m_minimum &&
                    newValue != m_maximum &&
                    m_smallChange > 0 &&
                    m_roundToSmallChangeMultiples)
                {
                    // Truncates toward zero, not to the nearest step: with SmallChange 0.01, 0.456
                    // becomes 0.45, and -0.456 becomes -0.45.
                    newValue = m_approximator.IntegralPart(newValue / m_smallChange) * m_smallChange;
                }
                // In integer mode the value moves to the next whole number in the direction of
                // the change, so small steps still move it, without passing either bound.
                if (m_isInteger) newValue = newValue > m_value ? global::System.Math.Min(m_maximum, global::System.Math.Ceiling(newValue)) : global::System.Math.Max(m_minimum, global::System.Math.Floor(newValue));
                // Scroll fires only on a real change, so when rounding gives the same value,
                // nothing is raised or redrawn.
                if (newValue != m_value) {
                    m_value = newValue;
                    Invalidate();
                    // Execute the scroll event
                    if (m_scroll != null) m_scroll.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets and sets the small change value
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        public Double SmallChange
        {
            get { return m_smallChange; }
            // Writes are ignored while AutoSet is on; set AutoSet to false first for this value to
            // stick.
            set { if (!m_autoSet) m_smallChange = value; }
        }

        /// <summary>
        /// Gets and sets the large change value
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        public Double LargeChange
        {
            get { return m_largeChange; }
            set { if (!m_autoSet) m_largeChange = value; }
        }

        /// <summary>
        /// Gets and sets the ticks between small changes
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public Double SmallTickFrequency
        {
            get { return m_smallTickFrequency; }
            // Ignored while AutoSet is on, like SmallChange.
            set { if (!m_autoSet) { m_smallTickFrequency = value;Invalidate(); } }
        }

        /// <summary>
        /// Gets and sets the large change tick frequency
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public Double LargeTickFrequency
        {
            get { return m_largeTickFrequency; }
            set { if (!m_autoSet) { m_largeTickFrequency = value;Invalidate(); } }
        }

        /// <summary>
        /// Gets and sets the small tick color
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public global::System.Drawing.Color SmallTickColor
        {
            get { return m_smallTickColor; }
            set { m_smallTickColor = value; Invalidate(); }
        }

        /// <summary>
        /// Gets and sets the large tick color
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public global::System.Drawing.Color LargeTickColor
        {
            get { return m_largeTickColor; }
            set { m_largeTickColor = value; Invalidate(); }
        }

        /// <summary>
        /// Gets and sets the tick alignment type
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public TickAlignmentEnum TickAlignment
        {
            get { return m_tickAlignment; }
            // AutoSet always puts this back to taMultiples.
            set { if (!m_autoSet) { m_tickAlignment = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets and sets the border color of the cursor
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public global::System.Drawing.Color CursorForeColor
        {
            get { return m_cursorForeColor; }
            set { m_cursorForeColor = value; Invalidate(); }
        }

        /// <summary>
        /// Gets and sets the back color of the cursor
        /// </summary>
        [global::System.ComponentModel.Category("Appearance")]
        public global::System.Drawing.Color CursorBackColor
        {
            get { return m_cursorBackColor; }
            set { m_cursorBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// Gets whether or not the trackbar is being scrolled
        /// </summary>
        [global::System.ComponentModel.Category("Behavior")]
        public Boolean Scrolling
        {
            get { return m_scrolling; }
        }
        #endregion

		#region Methods

        /// <summary>
        /// Sets the minimum, maximum and value all at once
        /// </summary>
        public void Set(Double minimum, Double maximum, Double value)
        {
            // The arguments may come in either order; they are swapped so that minimum never
            // exceeds maximum.
            m_minimum = global::System.Math.Min(minimum, maximum);
            m_maximum = global::System.Math.Max(minimum, maximum);
            // Uses the Value setter so rounding and the Scroll event still apply.
            Value = global::System.Math.Min(global::System.Math.Max(value, m_minimum), m_maximum);
            ApplyAutoSet(false);
        }

        /// <summary>
        /// Sets the minimum and maximum all at once while preserving the value
        /// </summary>
        public void Set(Double minimum, Double maximum)
        {
            Set(minimum, maximum, Value);
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Executes the OnPaint method
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			global::System.Drawing.Graphics g = e.Graphics;

          // Get the range
            Double range = m_maximum - m_minimum;
            // Nothing at all is drawn, not even the border or cursor, when the range is zero or
            // infinite.
            if (range != 0 && !Double.IsInfinity(range))
            {
                // Values are stepped in range/width (at 100% zoom)
                Double widthStep = Width / range;

                // Compute the scale starts/steps depending on the tick alignment method
                Double scaleStart = m_minimum;
                Double scaleLargeStart = m_minimum;
                switch (m_tickAlignment)
                {
                    case TickAlignmentEnum.taMinimum:
                        scaleStart = m_minimum;
                        scaleLargeStart = m_minimum;
                        break;
                    case TickAlignmentEnum.taMaximum:
                        // Lines up ticks from the maximum end; the start can be below the minimum,
                        // and those ticks get negative x and fall outside the control.
                        scaleStart = m_maximum - m_smallTickFrequency * m_approximator.Round(range / m_smallTickFrequency, Jaltevio.Math.RoundingMethodEnum.rmNearest);
                        scaleLargeStart = m_maximum - m_largeTickFrequency * m_approximator.Round(range / m_largeTickFrequency, Jaltevio.Math.RoundingMethodEnum.rmNearest);
                        break;
                    case TickAlignmentEnum.taMultiples:
                        // Puts ticks on whole multiples of the frequency; with a minimum of 0.25
                        // and frequency 0.1 the first tick is at 0.2, just left of the edge.
                        scaleStart = m_approximator.IntegralPart(m_minimum / m_smallTickFrequency) * m_smallTickFrequency;
                        scaleLargeStart = m_approximator.IntegralPart(m_minimum / m_largeTickFrequency) * m_largeTickFrequency;
                        break;
                }

                // Draw the ticks
                if (m_smallTickFrequency > 0)
                {
                    // A zero frequency skips drawing, which is what AutoSet uses to switch small
                    // ticks off when they would be too dense.
                    for (Double scale = scaleStart; scale < m_maximum; scale += m_smallTickFrequency)
                    {
                        // Maps a value to a pixel by its offset from the minimum: range 0 to 1 at
                        // width 200 puts 0.5 at x 100.
                        int x = (int)m_approximator.IntegralPart((scale - m_minimum) * widthStep);
                        g.DrawLine(
                            new global::System.Drawing.Pen(m_smallTickColor),
                            new Point(x, (int)(Height * 0.5 * (1 - m_smallTickSizeRatio))),
                            new Point(x, (int)(Height * 0.5 * (1 + m_smallTickSizeRatio)))
                        );
                    }
                }
                if (m_largeTickFrequency > 0)
                {
                    for (Double scale = scaleLargeStart; scale < m_maximum; scale += m_largeTickFrequency)
                    {
                        int x = (int)m_approximator.IntegralPart((scale - m_minimum) * widthStep);
                        g.DrawLine(
                            new global::System.Drawing.Pen(m_largeTickColor),
                            new Point(x, (int)(Height * 0.5 * (1 - m_largeTickSizeRatio))),
                            new Point(x, (int)(Height * 0.5 * (1 + m_largeTickSizeRatio)))
                        );
                    }
                }

                // Compute the cursor position
                int cursorPosition = (int)m_approximator.IntegralPart((m_value - m_minimum) * widthStep);
                global::System.Windows.Forms.ControlPaint.DrawBorder3D(g, new Rectangle(new Point(0, 0), new Size(Width + 1, Height + 1)));
                global::System.Drawing.Brush brush = new global::System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, Height), m_cursorBackColor, m_cursorForeColor);
                // Centres the cursor on its position and leaves one pixel at the top and bottom
                // for the border.
                m_cursorRectangle = new global::System.Drawing.Rectangle(
                    new Point((int)m_approximator.IntegralPart(cursorPosition - m_cursorWidth * 0.5), 1),
                    new Size(m_cursorWidth, Height - 2)
                );
                g.FillRectangle(
                    brush,
                    m_cursorRectangle
                );
            }
		}

		/// <summary>
		/// Executed when the control resizes
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

            // Tick density depends on width, so the automatic ticks are worked out again on every
            // resize.
            ApplyAutoSet(false);
		}

        /// <summary>
        /// Executed when the mouse is pressed
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Focus();
            SetCapture(this.Handle);

            // Clicking on the cursor starts a drag without moving it; clicking anywhere else first
            // jumps the value to the pointer.
            if (!m_cursorRectangle.Contains(new Point(e.X, e.Y)))
            {
                // Uses the inverse of the paint mapping: x 50 on a 200 pixel bar over 0 to 1 gives
                // 0.25.
                Double value = m_minimum + (e.X * (m_maximum - m_minimum) / this.Width);
                Value = value;
            }
            
            m_scrolling = true;
            SetMouseCursor(global::System.Windows.Forms.Cursors.VSplit);
        }

        /// <summary>
        /// Executed when the mouse is released
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The flag is cleared before Scroll fires, so handlers see Scrolling as false at the
            // end of a drag.
            Boolean scrolling = m_scrolling;
            m_scrolling = false;
            if (scrolling)
            {
                // Execute the OnScroll event
                if (m_scroll != null) m_scroll.Invoke(this, EventArgs.Empty);
            }
            ResetMouseCursor();
            ReleaseCapture();
        }

        /// <summary>
        /// Executed when the mouse is moved
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!m_scrolling) 
            {
                if (m_cursorRectangle.Contains(new Point(e.X, e.Y)))
                {
                    SetMouseCursor(global::System.Windows.Forms.Cursors.VSplit);
                }
                else
                {
                    ResetMouseCursor();
                }
            }
            else {
                try {
                // X can fall outside the control while captured; the Value setter clamps it to the
                // bounds.
                Value = m_minimum + (e.X * (m_maximum - m_minimum) / this.Width);
                }
                catch 
                {
                    // Ends the drag and releases capture before the exception is thrown on; the
                    // null argument is passed through to the base handler unchecked.
                    OnMouseUp(null);
                    throw;
                }
            }
        }

        /// <summary>
        /// Executed when a key is pressed (also For buttons that perform actions on the control but do not modify the value of the control)
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Left and Down both decrease the value, and Right and Up both increase it; the change
            // then goes through the Value setter's clamping and rounding.
            switch (e.KeyCode & Keys.KeyCode)
            {
                case Keys.Left:
                    Value -= m_smallChange;
                    break;
                case Keys.Down:
                    Value -= m_smallChange;
                    break;
                case Keys.Up:
                    Value += m_smallChange;
                    break;
                case Keys.Right:
                    Value += m_smallChange;
                    break;
                case Keys.PageDown:
                    Value -= m_largeChange;
                    break;
                case Keys.PageUp:
                    Value += m_largeChange;
                    break;
            }
        }

        /// <summary>
        /// Determines whether or not the key is an "Input Key"
        /// </summary>
        protected override Boolean IsInputKey(Keys keyData)
        {
            // Claims the arrow and page keys so the form does not use them for focus navigation
            // before OnKeyDown runs.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                    return true;
                case Keys.Right:
                    return true;
                case Keys.Up:
                    return true;
                case Keys.Down:
                    return true;
                case Keys.PageDown:
                    return true;
                case Keys.PageUp:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Sets the mouse cursor shape
        /// </summary>
        private void SetMouseCursor(global::System.Windows.Forms.Cursor cursor)
        {
            // Keeps only the first original cursor, so setting it repeatedly never stores VSplit
            // as the cursor to go back to.
            if (m_mouseCursor == null)
            {
                m_mouseCursor = this.Cursor;
            }
            this.Cursor = cursor;
        }

        /// <summary>
        /// Resets the mouse cursor shape
        /// </summary>
        private void ResetMouseCursor()
        {
            if (m_mouseCursor != null)
            {
                this.Cursor = m_mouseCursor;
            }
        }

        /// <summary>
        /// Applies the auto set settings to the control
        /// </summary>
        internal void ApplyAutoSet(Boolean alwaysApply)
        {
            if (!m_autoSet && !alwaysApply) return;

            Double minimum = m_minimum;
            Double maximum = m_maximum;
            Double range = (maximum - minimum);

            // Example with range 0 to 250: exponent 2, digits 2, SmallChange 1, LargeChange 20,
            // large ticks every 100.
            if (range != 0)
            {
                // Assumes a positive range; Log10 of a negative number gives NaN.
                Int32 exponent = (int)m_approximator.Floor(global::System.Math.Log10(range));
                int   digits   = (int)m_approximator.IntegralPart(range / global::System.Math.Pow(10.0, exponent));

                m_smallChange       = global::System.Math.Pow(10.0, exponent - 2);
                m_largeChange       = digits * global::System.Math.Pow(10.0, exponent - 1);
                // A leading digit of 1 uses a tenth-size large step, so a range like 0 to 150 gets
                // large ticks every 10, not every 100.
                m_largeTickFrequency = global::System.Math.Pow(10.0, (digits == 1) ? exponent - 1 : exponent);
                // Pixels between large ticks: under 15 hides the small ticks, over 40 splits each
                // gap into 10, otherwise into 5.
                Double largeTickSpacing = this.Width * m_largeTickFrequency / (maximum - minimum);
                if (largeTickSpacing < 15)
                {
                    m_smallTickFrequency = 0;
                }
                else if (largeTickSpacing > 40)
                {
                    m_smallTickFrequency = m_largeTickFrequency / 10;
                }
                else
                {
                    m_smallTickFrequency = m_largeTickFrequency / 5;
                }
            }
            else
            {
                // A zero range falls back to steps of 1 so that later divisions and loops stay
                // finite.
                m_smallChange       = 1.0;
                m_largeChange       = 1.0;
                m_largeTickFrequency = 1.0;
                m_smallTickFrequency = 1.0;
            }
            m_tickAlignment = TickAlignmentEnum.taMultiples;
            Invalidate();
        }
        #endregion private methods
	}
}
