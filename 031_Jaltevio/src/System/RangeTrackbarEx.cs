/*
 * Extends a two-ended range trackbar with a whole-range drag, inner limits that the selected range
 * may not cross, and ends that can be pinned to the track limits. Painting computes the range body
 * rectangle that the mouse handlers later hit-test. Pressing inside that body snapshots the range,
 * and each later move shifts both ends from the snapshot and clamps them to the inner limits.
 * Setters run through the shared property-change helper, so listeners observe each change before
 * the repaint that follows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Jaltevio.Math;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jaltevio.System
{
	public class RangeTrackbarEx : RangeTrackbar {

		/// <summary>
		/// Range ends captured at the start of a whole-range drag; each move offsets from these
		/// rather than from the current value, so rounding does not accumulate.
		/// </summary>
		protected double m_startMin,m_startMax;
		protected int m_mouseStart;
		protected double m_constrainedMinimum, m_constrainedMaximum;
		/// <summary>
		/// Recomputed on every paint; it starts empty, so no body drag can begin before the first
		/// paint.
		/// </summary>
		protected Rectangle m_rangeRectangle = new Rectangle( 0, 0, 0, 0 );
		private bool m_fixedMinimum = false;
		private bool m_fixedMaximum = false;
        private bool m_invertRangeDisplay = false;

		/// <summary>
		/// Inner limits start equal to the full track range, which means nothing is constrained.
		/// </summary>
		public RangeTrackbarEx()
		{
			m_constrainedMinimum = m_minimum;
			m_constrainedMaximum = m_maximum;
			PropertyChanged += new PropertyChangedEventHandler( OnPropertyChanged );
		}

		/// <summary>
		/// Any change to Minimum or Maximum resets the matching inner limit to it, so an earlier
		/// constraint on that side is discarded.
		/// </summary>
		private void OnPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			if( e.PropertyName == "Minimum" )
				ConstrainedMinimum = Minimum;
			if( e.PropertyName == "Maximum" )
				ConstrainedMaximum = Maximum;
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double ConstrainedMinimum
		{
			get
			{
				return m_constrainedMinimum;
			}
			set
			{
				// The helper is given the name of the protected setter below, which stores the
				// value, alongside the changing and changed event handlers.
				PropertyChangeEventsHelper.Assign( this, "ConstrainedMinimum", "SetConstrainedMinimum", value, m_propertyChanging, m_propertyChanged );
			}
		}

		/// <summary>
		/// Pushes the selected range above the new lower limit. For example, with inner limits 10
		/// and 255 and a value of 5..8, both ends become 11. The control is disabled when the inner
		/// limits cross or are equal.
		/// </summary>
		protected void SetConstrainedMinimum( double value )
		{
			m_constrainedMinimum = value;
			if( m_constrainedMinimum < m_constrainedMaximum )
			{
				if( m_constrainedMinimum > Value.Minimum )
					Value.Minimum = m_constrainedMinimum + 1;
				if( m_constrainedMinimum > Value.Maximum )
					Value.Maximum = m_constrainedMinimum + 1;
			}
			Enabled = m_constrainedMinimum < m_constrainedMaximum;
			Invalidate();
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double ConstrainedMaximum
		{
			get
			{
				return m_constrainedMaximum;
			}
			set
			{
				PropertyChangeEventsHelper.Assign( this, "ConstrainedMaximum", "SetConstrainedMaximum", value, m_propertyChanging, m_propertyChanged );
			}
		}

		/// <summary>
		/// Mirror of the minimum setter: ends above the new upper limit are pulled to one below it.
		/// </summary>
		protected void SetConstrainedMaximum( double value )
		{
			m_constrainedMaximum = value;
			if( m_constrainedMaximum > m_constrainedMinimum )
			{
				if( m_constrainedMaximum < Value.Maximum )
					Value.Maximum = m_constrainedMaximum - 1;
				if( m_constrainedMaximum < Value.Minimum )
					Value.Minimum = m_constrainedMaximum - 1;
			}
			Enabled = m_constrainedMinimum < m_constrainedMaximum;
			Invalidate();
		}

		[Category( "Appearance" ), RefreshProperties( RefreshProperties.Repaint )]
		public bool InvertRangeDisplay
		{
			get
			{
				return m_invertRangeDisplay;
			}
			set
			{
				PropertyChangeEventsHelper.Assign( this, "InvertRangeDisplay", "SetInvertRangeDisplay", value, m_propertyChanging, m_propertyChanged );
			}
		}

		protected void SetInvertRangeDisplay( bool value )
		{
			m_invertRangeDisplay = value;
			Invalidate();
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public bool FixedMinimum
		{
			get
			{
				return m_fixedMinimum;
			}
			set
			{
				PropertyChangeEventsHelper.Assign( this, "FixedMinimum", "SetFixedMinimum", value, m_propertyChanging, m_propertyChanged );
			}
		}

		/// <summary>
		/// Pinning one end unpins the other, so at most one end is fixed at a time. The early
		/// return also keeps that cross-call from bouncing back.
		/// </summary>
		protected void SetFixedMinimum( bool value )
		{
			if( m_fixedMinimum == value )
				return;
			m_fixedMinimum = value;
			if( value )
			{
				if( m_fixedMaximum )
					FixedMaximum = false;
				m_value.Minimum = m_minimum;
			}
			Invalidate();
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public bool FixedMaximum
		{
			get
			{
				return m_fixedMaximum;
			}
			set
			{
				PropertyChangeEventsHelper.Assign( this, "FixedMaximum", "SetFixedMaximum", value, m_propertyChanging, m_propertyChanged );
			}
		}

		protected void SetFixedMaximum( bool value )
		{
			if( m_fixedMaximum == value )
				return;
			m_fixedMaximum = value;
			if( value )
			{
				if( m_fixedMinimum )
					FixedMinimum = false;
				m_value.Maximum = m_maximum;
			}
			Invalidate();
		}

		/// <summary>
		/// Maps values to pixels with scale = Width / (Maximum - Minimum). For example, with a
		/// 0..255 track, Width 255, a value of 10..100 and a cursor width of 6, scale is 1 and the
		/// body is 84 pixels wide, starting half a cursor right of the low bar. An empty track
		/// draws nothing here.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Graphics gr = e.Graphics;

			double width = m_maximum - m_minimum;

			if( width != 0 )
			{
				double scale = Width / width;
				Brush brush = new LinearGradientBrush( new Point( 0, 0 ), new Point( 0, Height ), m_cursorBackColor, m_cursorForeColor );
				int loBarX = (int)m_approximator.IntegralPart( ( m_value.Minimum - m_minimum ) * scale );
				int hiBarX = (int)m_approximator.IntegralPart( ( m_value.Maximum - m_minimum ) * scale );
				m_rangeRectangle = new Rectangle(
					new Point(
					(int)m_approximator.IntegralPart( loBarX + m_cursorWidth * 0.5 ), 1 ),
					new Size(
					hiBarX - loBarX - m_cursorWidth, Height - 2 )
				);

                // Inverted mode fills the two stretches outside the selected range instead of the
                // range itself.
                if( InvertRangeDisplay )
                {
                    Rectangle minValuePlacement = new Rectangle( new Point( 0, 1 ), new Size( (int)m_approximator.IntegralPart( loBarX - m_cursorWidth * 0.5 ), Height - 2 ) );
                    gr.FillRectangle( brush, minValuePlacement );
	                Rectangle maxValuePlacement = new Rectangle( new Point( (int)m_approximator.IntegralPart( hiBarX + m_cursorWidth * 0.5 ), 1 ), new Size( (int)m_approximator.IntegralPart( m_maximum*scale - hiBarX - m_cursorWidth + 1 ), Height - 2 ) );
	                gr.FillRectangle( brush, maxValuePlacement );
                }
                else
                {
				    gr.FillRectangle( brush, m_rangeRectangle );
                }

                // Grey shading marks the track beyond each inner limit, except on a fixed end. It
                // is drawn only in normal mode.
                if (!InvertRangeDisplay)
                {
                    Brush constrainedBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), Color.Gray, Color.LightGray);
                    if (!m_fixedMinimum)
                        if (m_constrainedMinimum > m_minimum)
                        {
                            Rectangle minConstrainPlacement = new Rectangle(new Point(0, 1), new Size((int)m_approximator.IntegralPart((m_constrainedMinimum - m_minimum) * scale), Height - 2));
                            gr.FillRectangle(constrainedBrush, minConstrainPlacement);
                        }
                    if (!m_fixedMaximum)
                        if (m_constrainedMaximum < m_maximum)
                        {
                            Rectangle maxConstrainPlacement = new Rectangle(new Point((int)m_approximator.IntegralPart((m_constrainedMaximum - m_minimum) * scale), 1), new Size((int)m_approximator.IntegralPart((m_maximum - m_constrainedMaximum) * scale + 1), Height - 2));
                            gr.FillRectangle(constrainedBrush, maxConstrainPlacement);
                        }
                }
			}
		}

		/// <summary>
		/// A press on the body but on neither cursor starts a whole-range drag, with cursor code 3.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			if( !m_loCursorRectangle.Contains( new Point( e.X, e.Y ) ) && !m_hiCursorRectangle.Contains( new Point( e.X, e.Y ) ) && m_rangeRectangle.Contains( new Point( e.X, e.Y ) ) )
			{
				Scrolling = true;
				m_currentCursor = 3;
				SetMouseCursor( Cursors.Hand );
				m_mouseStart = e.X;
				m_startMin = Value.Minimum;
				m_startMax = Value.Maximum;
			}

			// A fixed end cancels any drag that would move it. Code 1 or 3 is dropped when the
			// minimum is fixed, and code 2 or 3 when the maximum is fixed.
			if( ( m_currentCursor == 1 || m_currentCursor == 3 ) && FixedMinimum )
			{
				m_currentCursor = 0;
				ResetMouseCursor();
			}
			if( ( m_currentCursor == 2 || m_currentCursor == 3 ) && FixedMaximum )
			{
				m_currentCursor = 0;
				ResetMouseCursor();
			}
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			if( Scrolling )
			{
				// m_forceAlign is held at true through PropertyRestore for the whole update.
				using( new PropertyRestore( this, "m_forceAlign", true ) )
				{
					if( m_currentCursor == 3 )
					{
						// Converts the pixel offset to value units. With a 0..255 track and Width
						// 255, dragging 20 pixels adds 20 to both snapshot ends.
						Value.Minimum = AlignedValue( m_startMin + (e.X - m_mouseStart) * ( m_maximum - m_minimum ) / Width );
						Value.Maximum = AlignedValue( m_startMax + (e.X - m_mouseStart) * ( m_maximum - m_minimum ) / Width );
					}

                    // Clamping to the inner limits applies only in normal display mode and only on
                    // an end that is not fixed.
                    if (!m_invertRangeDisplay)
                    {
					    if( !m_fixedMinimum )
					    {
						    if( Value.Minimum < m_constrainedMinimum )
							    Value.Minimum = m_constrainedMinimum;
						    if( Value.Maximum < m_constrainedMinimum )
							    Value.Maximum = m_constrainedMinimum;
					    }
					    if( !m_fixedMaximum )
					    {
						    if( Value.Minimum > m_constrainedMaximum )
							    Value.Minimum = m_constrainedMaximum;
						    if( Value.Maximum > m_constrainedMaximum )
							    Value.Maximum = m_constrainedMaximum;
					    }
                    }
				}
			}
			else
			{
				// While hovering with neither end fixed, the hand cursor appears over the body and
				// is reset outside all three regions. Over a cursor rectangle this method leaves
				// the cursor unchanged.
				if( !m_fixedMinimum && !m_fixedMaximum )
				{
					if( m_loCursorRectangle.Contains( new Point( e.X, e.Y ) ) ||
						m_hiCursorRectangle.Contains( new Point( e.X, e.Y ) ) ||
						m_rangeRectangle.Contains( new Point( e.X, e.Y ) ) )
					{
						if( !m_loCursorRectangle.Contains( new Point( e.X, e.Y ) ) && !m_hiCursorRectangle.Contains( new Point( e.X, e.Y ) ) )
						{
							SetMouseCursor( Cursors.Hand );
						}
					}
					else
					{
						ResetMouseCursor();
					}
				}
			}
		}
	}
}
