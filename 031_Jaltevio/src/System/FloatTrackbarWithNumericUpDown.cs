/*
 * Pairs a FloatTrackbar with an AutoDecimalPlacesNumericUpDown in a two-column TableLayoutPanel
 * and keeps both showing the same number. Dragging the trackbar raises its Scroll, whose handler
 * copies the value into the up-down under the m_skipEvent guard and then raises this control's own
 * Scroll. Typing in the up-down goes the other way, through ValueChanged into the trackbar. Most
 * properties forward straight to one child, while Minimum, Maximum and Set write the range to
 * both. TrackBarPosition swaps the children's columns, and Distance with UpdateMargins puts a gap
 * before whichever child sits in the right-hand column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jaltevio.System
{
    public class FloatTrackbarWithNumericUpDown : UserControl
    {
        #region Events

        /// <summary>
        /// Created on the first subscription, so it stays null and no Scroll is raised while nobody
        /// listens; remove does nothing before any add.
        /// </summary>
        private WeakMulticastDelegate m_scroll;

        public event EventHandler Scroll
        {
            add
            {
                if (m_scroll == null)
                    m_scroll = new WeakMulticastDelegate();
                m_scroll.Add(value);
            }
            remove
            {
                if (m_scroll != null)
                    m_scroll.Remove(value);
            }
        }
        #endregion

        #region Properties

        [Category("Behavior")]
        public double Value
        {
            // Only the trackbar holds the value; the up-down catches up through
            // OnFloatTrackbarScroll, so it follows a set here only when the trackbar raises Scroll
            // for it.
            get { return m_floatTrackbar.Value; }
            set { m_floatTrackbar.Value = value; }
        }

        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool IsInteger
        {
            get { return m_floatTrackbar.IsInteger; }
            set { m_floatTrackbar.IsInteger = value; }
        }
        
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double Minimum
        {
            get { return m_floatTrackbar.Minimum; }
            set
            {
                // The trackbar gets the bound first, then the up-down; the explicit
                // double-to-decimal cast throws OverflowException for NaN, infinity or a magnitude
                // beyond the decimal range.
                m_floatTrackbar.Minimum = value;
                m_numericUpDown.Minimum = (decimal) value;
            }
        }

        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double Maximum
        {
            get { return m_floatTrackbar.Maximum; }
            set
            {
                // Same order and cast as Minimum; unlike Set, the bounds are not sorted here, so a
                // maximum below the minimum is left to each child to handle.
                m_floatTrackbar.Maximum = value;
                m_numericUpDown.Maximum = (decimal) value;
            }
        }

        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double SmallChange
        {
            // Read-only here; the trackbar's SmallChange is written from the up-down's Increment
            // in OnNumericUpDownValueChanged.
            get { return m_floatTrackbar.SmallChange; }
          }

        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double LargeChange
        {
            get { return m_floatTrackbar.LargeChange; }
            set { m_floatTrackbar.LargeChange = value; }
        }

        /// <summary>
        /// This and the three decimal-place properties below forward to the up-down only; the
        /// trackbar never sees them.
        /// </summary>
        [Category("Behavior")]
        public int IntegralIncrement
        {
            get { return m_numericUpDown.IntegralIncrement; }
            set { m_numericUpDown.IntegralIncrement = value; }
        }
       
        [Category("Behavior")]
        public int DecimalPlaces
        {
            get { return m_numericUpDown.DecimalPlaces; }
            set { m_numericUpDown.DecimalPlaces = value; }
        }
        
        [Category("Behavior")]
        public int MinDecimalPlaces
        {
            get { return m_numericUpDown.MinDecimalPlaces; }
            set { m_numericUpDown.MinDecimalPlaces = value; }
        }
       
        [Category("Behavior")]
        public int MaxDecimalPlaces
        {
            get { return m_numericUpDown.MaxDecimalPlaces; }
            set { m_numericUpDown.MaxDecimalPlaces = value; }
        }

        [Category("Appearance")]
        public double SmallTickFrequency
        {
            get { return m_floatTrackbar.SmallTickFrequency; }
            set { m_floatTrackbar.SmallTickFrequency = value; }
        }

        [Category("Appearance")]
        public double LargeTickFrequency
        {
            get { return m_floatTrackbar.LargeTickFrequency; }
            set { m_floatTrackbar.LargeTickFrequency = value; }
        }

        [Category("Appearance")]
        public Color SmallTickColor
        {
            get { return m_floatTrackbar.SmallTickColor; }
            set { m_floatTrackbar.SmallTickColor = value; }
        }

        [Category("Appearance")]
        public Color LargeTickColor
        {
            get { return m_floatTrackbar.LargeTickColor; }
            set { m_floatTrackbar.LargeTickColor = value; }
        }

        [Category("Appearance")]
        public Color CursorForeColor
        {
            get { return m_floatTrackbar.CursorForeColor; }
            set { m_floatTrackbar.CursorForeColor = value; }
        }

        [Category("Appearance")]
        public Color CursorBackColor
        {
            get { return m_floatTrackbar.CursorBackColor; }
            set { m_floatTrackbar.CursorBackColor = value; }
        }

        [Category("Appearance")]
        public TickAlignmentEnum TickAlignment
        {
            get { return m_floatTrackbar.TickAlignment; }
            set { m_floatTrackbar.TickAlignment = value; }
        }
        /// <summary>
        /// A default ColumnStyle is AutoSize, so the up-down's width decides how much the 100
        /// percent column leaves for the trackbar.
        /// </summary>
        [Category("Appearance")]
        public int NumericUpDownWidth
        {
            get { return m_numericUpDown.Width; }
            set { m_numericUpDown.Width = value; }
        }

        [Category("Appearance")]
        public int Distance
        {
            get { return m_distance; }
            set
            {
                // Applied at once through UpdateMargins; 0 puts the two children edge to edge.
                m_distance = value;
                UpdateMargins();
            }
        }

        [Category("Appearance")]
        public TrackbarPositionEnum TrackBarPosition
        {
            get { return m_trackBarPosition; }
            set
            {
                // Assigning the current position does nothing, which matters because the
                // column-style rotation below would otherwise swap widths without moving the
                // controls.
                if (value != m_trackBarPosition)
                {
                    m_trackBarPosition = value;

                    // Both children are removed and re-added in swapped columns: tpLeft puts the
                    // trackbar in column 0 and the up-down in column 1, any other value the
                    // reverse.
                    m_tableLayoutPanel.Controls.Clear();
                    m_tableLayoutPanel.Controls.Add(m_floatTrackbar, m_trackBarPosition == TrackbarPositionEnum.tpLeft ? 0 : 1, 0);
                    m_tableLayoutPanel.Controls.Add(m_numericUpDown, m_trackBarPosition == TrackbarPositionEnum.tpLeft ? 1 : 0, 0);

                    UpdateMargins();

                    // Moving the first style to the back makes the stretching column follow the
                    // trackbar: [Percent 100, AutoSize] becomes [AutoSize, Percent 100], and a
                    // second swap turns it back.
                    var b = m_tableLayoutPanel.ColumnStyles[0];
                    m_tableLayoutPanel.ColumnStyles.RemoveAt(0);
                    m_tableLayoutPanel.ColumnStyles.Add(b);
                }
            }
        }
        /// <summary>
        /// Starts at tpLeft and 3, matching the designer's column order and its 3-pixel left margin
        /// on the up-down.
        /// </summary>
        private TrackbarPositionEnum m_trackBarPosition = TrackbarPositionEnum.tpLeft;

        private int m_distance = 3;
        [Category("Behavior")]
        public bool Scrolling
        {
            get { return m_floatTrackbar.Scrolling; }
        }
        #endregion
        #region Public: Update

        /// <summary>
        /// Hands range and value to the trackbar in one call, then narrows the up-down to the same
        /// range.
        /// </summary>
        public void Set(double minimum, double maximum, double value)
        {
            // Fix numeric up down if new range is outside the "old" range
            m_numericUpDown.Minimum = decimal.MinValue;
            m_numericUpDown.Maximum = decimal.MaxValue;

            // Sorts the bounds, so Set(5, 1, 2) acts as Set(1, 5, 2).
            var lowerBound = global::System.Math.Min(minimum, maximum);
            maximum = global::System.Math.Max(minimum, maximum);
            minimum = lowerBound;
          
            m_floatTrackbar.Set(minimum, maximum, value);

            // Applied only after the trackbar has taken the value, so the up-down ends up with
            // exactly the sorted range; the casts throw OverflowException as in Minimum.
            m_numericUpDown.Minimum = (decimal) minimum;
            m_numericUpDown.Maximum = (decimal) maximum;
        }

        /// <summary>
        /// Keeps the current Value; what happens when it lies outside the new range is up to
        /// FloatTrackbar.Set.
        /// </summary>
        public void Set(double minimum, double maximum)
        {
            Set(minimum,maximum,Value);
        }
        #endregion

        #region private: Fields

        /// <summary>
        /// Both handlers return early while this is true, which stops a value from bouncing back
        /// between the two children.
        /// </summary>
        private bool m_skipEvent = false;
      #endregion
        #region Constructor
        public FloatTrackbarWithNumericUpDown()
        {
            InitializeComponent();
            // The designer turned AutoSet and RoundToSmallChangeMultiples on; they are switched
            // off here, after InitializeComponent, so the designer values do not stay in effect.
            m_floatTrackbar.AutoSet = false;
            m_floatTrackbar.RoundToSmallChangeMultiples = false;

            // Synced before the handlers are attached, so this first copy does not run
            // OnNumericUpDownValueChanged.
            m_numericUpDown.Value = (decimal) m_floatTrackbar.Value;

            m_floatTrackbar.Scroll+=OnFloatTrackbarScroll;
            m_numericUpDown.ValueChanged += OnNumericUpDownValueChanged;
        }
        #endregion
        #region Public Properties: NumericUpDown

        /// <summary>
        /// Hidden from the property grid; changing its Minimum or Maximum through here does not
        /// reach the trackbar.
        /// </summary>
        [Browsable(false)]
        public AutoDecimalPlacesNumericUpDown NumericUpDownEx
        {
            get { return m_numericUpDown; }
        }
        #endregion

        
        #region Event Handlers
        private void OnFloatTrackbarScroll(object sender, EventArgs e)
        {
            if ( m_skipEvent )
                return;

            // PropertyRestore is given m_skipEvent and true for the span of this block; with the
            // flag up, the ValueChanged raised by the assignment below returns early instead of
            // writing back into the trackbar.
            using (new PropertyRestore(this, "m_skipEvent", true))
            {
                m_numericUpDown.Value = (decimal)m_floatTrackbar.Value;
                if (m_scroll != null)
                    m_scroll.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if ( m_skipEvent )
                return;
            // On every change the up-down's Increment, read through the NumericUpDown base type,
            // becomes the trackbar's step, then the trackbar moves to the typed value.
            m_floatTrackbar.SmallChange=(double)((NumericUpDown)m_numericUpDown).Increment;
            m_floatTrackbar.Value = (double)m_numericUpDown.Value;
        }
        #endregion
        #region Private Utility
        /// <summary>
        /// The gap goes on the left of whichever child is in column 1: the up-down for tpLeft,
        /// otherwise the trackbar; the child in column 0 gets no margin.
        /// </summary>
        private void UpdateMargins()
        {
            if (m_trackBarPosition == TrackbarPositionEnum.tpLeft)
            {
                m_floatTrackbar.Margin = new Padding(0, 0, 0, 0);
                m_numericUpDown.Margin = new Padding(m_distance, 0, 0, 0);
            }
            else
            {
                m_floatTrackbar.Margin = new Padding(m_distance, 0, 0, 0);
                m_numericUpDown.Margin = new Padding(0, 0, 0, 0);
            }
        }

        private void ApplyAutoSet()
        {
            m_floatTrackbar.ApplyAutoSet(true);
        }
        #endregion

        #region Designer

        private FloatTrackbar m_floatTrackbar;
        private AutoDecimalPlacesNumericUpDown m_numericUpDown;
        private TableLayoutPanel m_tableLayoutPanel;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: column 0 takes 100 percent and column 1 auto-sizes, with the trackbar
        /// docked to fill column 0 and the up-down centred by Anchor None.
        /// </summary>
        private void InitializeComponent()
        {
            m_floatTrackbar = new FloatTrackbar();
            m_numericUpDown = new AutoDecimalPlacesNumericUpDown();
            m_tableLayoutPanel = new TableLayoutPanel();
            m_tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // m_floatTrackbar
            // 
            m_floatTrackbar.AutoSet = true;
            m_floatTrackbar.BackColor = Color.WhiteSmoke;
            m_floatTrackbar.CursorBackColor = Color.ForestGreen;
            m_floatTrackbar.CursorForeColor = Color.GreenYellow;
            m_floatTrackbar.Dock = DockStyle.Fill;
            m_floatTrackbar.IsInteger = false;
            m_floatTrackbar.LargeChange = 0.1;
            m_floatTrackbar.LargeTickColor = Color.Gray;
            m_floatTrackbar.LargeTickFrequency = 0.1;
            m_floatTrackbar.Location = new Point(0, 0);
            m_floatTrackbar.Margin = new Padding(0, 0, 0, 0);
            m_floatTrackbar.Maximum = 1d;
            m_floatTrackbar.Minimum = 0d;
            m_floatTrackbar.Name = "m_floatTrackbar";
            m_floatTrackbar.RoundToSmallChangeMultiples = true;
            m_floatTrackbar.Size = new Size(173, 23);
            m_floatTrackbar.SmallChange = 0.01;
            m_floatTrackbar.SmallTickColor = Color.DarkGray;
            m_floatTrackbar.SmallTickFrequency = 0.02;
            m_floatTrackbar.TabIndex = 7;
            m_floatTrackbar.Text = "floatTrackbar1";
            m_floatTrackbar.TickAlignment = TickAlignmentEnum.taMultiples;
            m_floatTrackbar.Value = 0.5;
            // 
            // m_numericUpDown
            // 
            m_numericUpDown.Anchor = AnchorStyles.None;
            m_numericUpDown.Location = new Point(177, 1);
            m_numericUpDown.Margin = new Padding(3, 0, 0, 0);
            m_numericUpDown.Name = "m_textBox";
            m_numericUpDown.Size = new Size(54, 20);
            m_numericUpDown.TabIndex = 6;
            // 
            // m_tableLayoutPanel
            // 
            m_tableLayoutPanel.ColumnCount = 2;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.Controls.Add(m_floatTrackbar, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_numericUpDown, 1, 0);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(0, 0);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_tableLayoutPanel.Size = new Size(225, 23);
            m_tableLayoutPanel.TabIndex = 9;
            // 
            // FloatTrackbarWithNumericUpDown
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "FloatTrackbarWithNumericUpDown";
            Size = new Size(225, 23);
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
