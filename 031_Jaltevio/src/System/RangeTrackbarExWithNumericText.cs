/*
 * Combines the extended range trackbar with a numeric box on each side, keeping the boxes' values,
 * limits and decimal places in step with the trackbar. Edits flow both ways: changes to the range
 * object update the boxes, and box edits write back to the range object. A shared skip flag, set
 * for the duration of each write, stops the two directions from feeding each other. The flag
 * starts set so that no events are handled during construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.Math;


namespace Jaltevio.System
{
	public class RangeTrackbarExWithNumericText : UserControl
	{
		private RangeTrackbarEx m_rangeTrackbar;
		private NumericUpDownEx m_numericMin;
		private NumericUpDownEx m_numericMax;

		private bool m_skipEvent = true;

		private Container components = null;

		public RangeTrackbarExWithNumericText()
		{
			InitializeComponent();
			// Box limits are copied from the trackbar after the designer code runs, clamped to
			// what decimal can hold.
			m_numericMin.Maximum = m_numericMax.Maximum = KeepInDecimalRange( m_rangeTrackbar.Maximum );
			m_numericMin.Minimum = m_numericMax.Minimum = KeepInDecimalRange( m_rangeTrackbar.Minimum );
			// Subscribes to the current range object so that its changes reach the boxes.
			HandleEvents( m_rangeTrackbar.Value, true ); 
			m_numericMin.ValueChanged += new EventHandler( OnNumericMin_ValueChanged );
			m_numericMax.ValueChanged += new EventHandler( OnNumericMax_ValueChanged );
			m_rangeTrackbar.PropertyChanged += new PropertyChangedEventHandler( OnRangeTrackbar_PropertyChanged );
			m_skipEvent = false;
		}

		public RangeTrackbarEx RangeTrackbar
		{
			get
			{
				return m_rangeTrackbar;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double ConstrainedMinimum
		{
			get
			{
				return m_rangeTrackbar.ConstrainedMinimum;
			}
			set
			{
				m_rangeTrackbar.ConstrainedMinimum = value;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double ConstrainedMaximum
		{
			get
			{
				return m_rangeTrackbar.ConstrainedMaximum;
			}
			set
			{
				m_rangeTrackbar.ConstrainedMaximum = value;
			}
		}

		[Category( "Appearance" )]
		public Color CursorForeColor
		{
			get
			{
				return m_rangeTrackbar.CursorForeColor;
			}
			set
			{
				m_rangeTrackbar.CursorForeColor = value;
			}
		}

		[Category( "Appearance" )]
		public Color CursorBackColor
		{
			get
			{
				return m_rangeTrackbar.CursorBackColor;
			}
			set
			{
				m_rangeTrackbar.CursorBackColor = value;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public bool FixedMinimum
		{
			get
			{
				return m_rangeTrackbar.FixedMinimum;
			}
			set
			{
				m_rangeTrackbar.FixedMinimum = value;
				// A fixed end cannot be edited, so its box is hidden.
				m_numericMin.Visible = !m_rangeTrackbar.FixedMinimum;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public bool FixedMaximum
		{
			get
			{
				return m_rangeTrackbar.FixedMaximum;
			}
			set
			{
				m_rangeTrackbar.FixedMaximum = value;
				m_numericMax.Visible = !m_rangeTrackbar.FixedMaximum;
			}
		}

        [Category("Appearance"), RefreshProperties( RefreshProperties.Repaint )]
        public bool InvertRangeDisplay
        {
            get
            {
                return m_rangeTrackbar.InvertRangeDisplay;
            }
            set
            {
                m_rangeTrackbar.InvertRangeDisplay = value;
            }
        }

		/// <summary>
		/// A double can exceed the decimal range, roughly ±7.9e28, so out-of-range values saturate
		/// at the decimal limits instead of reaching a cast that would fail.
		/// </summary>
		private decimal KeepInDecimalRange( double value )
		{
			if( value >= (double)decimal.MaxValue )
				return decimal.MaxValue;
			else if( value <= (double)decimal.MinValue )
				return decimal.MinValue;
			else
				return (decimal)value;
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double Maximum
		{
			get
			{
				return m_rangeTrackbar.Maximum;
			}
			set
			{
				// The trackbar and both boxes receive the same clamped limit, so the boxes cannot
				// hold a value the trackbar lacks.
				decimal trimmedValue = KeepInDecimalRange( value );
				m_rangeTrackbar.Maximum = (double)trimmedValue;
				m_numericMin.Maximum = m_numericMax.Maximum = trimmedValue;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public double Minimum
		{
			get
			{
				return m_rangeTrackbar.Minimum;
			}
			set
			{
				decimal trimmedValue = KeepInDecimalRange( value );
				m_rangeTrackbar.Minimum = (double)trimmedValue;
				m_numericMin.Minimum = m_numericMax.Minimum = trimmedValue;
			}
		}

		[Category( "Behavior" ), RefreshProperties( RefreshProperties.Repaint )]
		public IRangeD Value
		{
			get
			{
				return m_rangeTrackbar.Value;
			}
			set
			{
				// Reference comparison: assigning the same range object again does nothing.
				if( m_rangeTrackbar.Value == value )
					return;
				// The listener moves from the old range object to the new one. A null value is
				// replaced by an empty 0..0 range, and the boxes are then refreshed directly
				// because no change event has fired for the new object.
				HandleEvents( m_rangeTrackbar.Value, false );
				if( value == null )
					m_rangeTrackbar.Value = new RangeD( 0, 0 );
				else
					m_rangeTrackbar.Value = value;
				HandleEvents( m_rangeTrackbar.Value, true );
				OnRange_PropertyChanged( this, null );
			}
		}

		private void OnRangeTrackbar_PropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// Keeps the whole composite disabled under the same rule the trackbar uses for itself.
			if( e.PropertyName == "ConstrainedMinimum" || e.PropertyName == "ConstrainedMaximum" )
				this.Enabled = m_rangeTrackbar.ConstrainedMinimum < m_rangeTrackbar.ConstrainedMaximum;
			if( e.PropertyName == "IsInteger" )
			{
				// Integer mode shows no decimals; otherwise the boxes show three.
				if( RangeTrackbar.IsInteger )
				{
					m_numericMax.DecimalPlaces = 0;
					m_numericMin.DecimalPlaces = 0;
				}
				else
				{
					m_numericMax.DecimalPlaces = 3;
					m_numericMin.DecimalPlaces = 3;
				}
			}
		}

		private void OnRange_PropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			if( m_skipEvent )
				return;
			// The skip flag is held through PropertyRestore while the boxes are written, so their
			// ValueChanged handlers return at once.
			using( new PropertyRestore( this, "m_skipEvent" ) )
			{
				m_numericMin.Value = KeepInDecimalRange( Value.Minimum );
				m_numericMax.Value = KeepInDecimalRange( Value.Maximum );
			}
		}  

		private void OnNumericMin_ValueChanged( object sender, EventArgs e )
		{
			if( m_skipEvent )
				return;
			using( new PropertyRestore( this, "m_skipEvent" ) )
			{
				// Writing the range end raises its change event, and the flag makes
				// OnRange_PropertyChanged ignore it.
				Value.Minimum = (double)m_numericMin.Value;
			}
		}

		private void OnNumericMax_ValueChanged( object sender, EventArgs e )
		{
			if( m_skipEvent )
				return;
			using( new PropertyRestore( this, "m_skipEvent" ) )
			{
				Value.Maximum = (double)m_numericMax.Value;
			}
		}

		private void HandleEvents( IRangeD range, bool handle )
		{
			IPropertyChangeEvents pc = range as IPropertyChangeEvents;
			if( pc == null )
				return;
			if( handle )
			{
				pc.PropertyChanged += new PropertyChangedEventHandler( OnRange_PropertyChanged );
			}
			else
			{
				pc.PropertyChanged -= new PropertyChangedEventHandler( OnRange_PropertyChanged );
			}

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Sets up a 0..255 integer track with an initial value of 0..1, flanked by the minimum box
		/// on the left and the maximum box on the right, each 53 pixels wide.
		/// </summary>
		private void InitializeComponent()
		{
			RangeD rangeD1 = new RangeD();
			this.m_rangeTrackbar = new Jaltevio.System.RangeTrackbarEx();
			this.m_numericMin = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_numericMax = new global::System.Windows.Forms.NumericUpDownEx();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericMin)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericMax)).BeginInit();
			this.SuspendLayout();
			// m_rangeTrackbar
			this.m_rangeTrackbar.Align = false;
			this.m_rangeTrackbar.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
			this.m_rangeTrackbar.AutoSet = true;
			this.m_rangeTrackbar.BackColor = global::System.Drawing.Color.WhiteSmoke;
			this.m_rangeTrackbar.ConstrainedMaximum = 255;
			this.m_rangeTrackbar.ConstrainedMinimum = 0;
			this.m_rangeTrackbar.CursorBackColor = global::System.Drawing.Color.Red;
			this.m_rangeTrackbar.CursorForeColor = global::System.Drawing.Color.IndianRed;
			this.m_rangeTrackbar.FixedMaximum = false;
			this.m_rangeTrackbar.FixedMinimum = false;
			this.m_rangeTrackbar.InvertRangeDisplay = false;
			this.m_rangeTrackbar.IsInteger = true;
			this.m_rangeTrackbar.LargeChange = 20;
			this.m_rangeTrackbar.LargeTickColor = global::System.Drawing.Color.Gray;
			this.m_rangeTrackbar.LargeTickFrequency = 100;
			this.m_rangeTrackbar.Location = new global::System.Drawing.Point(55, 0);
			this.m_rangeTrackbar.Maximum = 255;
			this.m_rangeTrackbar.Minimum = 0;
			this.m_rangeTrackbar.Name = "m_rangeTrackbar";
			this.m_rangeTrackbar.Size = new global::System.Drawing.Size(147, 20);
			this.m_rangeTrackbar.SmallChange = 1;
			this.m_rangeTrackbar.SmallTickColor = global::System.Drawing.Color.DarkGray;
			this.m_rangeTrackbar.SmallTickFrequency = 10;
			this.m_rangeTrackbar.TabIndex = 29;
			this.m_rangeTrackbar.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
			rangeD1.Maximum = 1;
			rangeD1.Minimum = 0;
			this.m_rangeTrackbar.Value = rangeD1;
			// m_numericMin
            this.m_numericMin.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left)));
            this.m_numericMin.Location = new global::System.Drawing.Point(0, 0);
            this.m_numericMin.Name = "m_numericMin";
            this.m_numericMin.Size = new global::System.Drawing.Size(53, 20);
            this.m_numericMin.TabIndex = 27;
            // m_numericMax
            this.m_numericMax.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_numericMax.Location = new global::System.Drawing.Point(203, 0);
            this.m_numericMax.Name = "m_numericMax";
            this.m_numericMax.Size = new global::System.Drawing.Size(53, 20);
            this.m_numericMax.TabIndex = 28;
            // RangeTrackbarExWithNumericText
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_rangeTrackbar);
            this.Controls.Add(this.m_numericMin);
            this.Controls.Add(this.m_numericMax);
            this.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.Name = "RangeTrackbarExWithNumericText";
            this.Size = new global::System.Drawing.Size(256, 20);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericMin)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericMax)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
