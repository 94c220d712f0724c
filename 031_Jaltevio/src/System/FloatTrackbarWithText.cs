/*
 * Pairs a FloatTrackbar with a plain TextBox in a two-column TableLayoutPanel, the text showing
 * the trackbar's value. The trackbar's Scroll rewrites the text and raises this control's own
 * Scroll. Typed text reaches the trackbar only when the box loses focus or Enter is pressed, both
 * going through OnTextBoxLostFocus, which parses it or restores the old text. Almost every
 * property forwards to the trackbar, and TrackBarPosition and Distance arrange the two columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Jaltevio.System
{
   public class FloatTrackbarWithText : UserControl
   {
      #region Events

      /// <summary>
      /// Created on the first subscription; remove does nothing before any add, and no Scroll is
      /// raised while it is null.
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
         get { return m_floatTrackbar.Value; }
         // The text is built from the trackbar's Value after the assignment, so it shows whatever
         // the trackbar stored rather than the raw argument.
         set { m_floatTrackbar.Value = value; m_textBox.Text = m_floatTrackbar.Value.ToString(); }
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
      public bool AutoSet
      {
         // AutoSet and RoundToSmallChangeMultiples are left as the designer sets them and exposed
         // here; the designer sets only AutoSet, to true.
         get { return m_floatTrackbar.AutoSet; }
         set { m_floatTrackbar.AutoSet = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public bool RoundToSmallChangeMultiples
      {
         get { return m_floatTrackbar.RoundToSmallChangeMultiples; }
         set { m_floatTrackbar.RoundToSmallChangeMultiples = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double Minimum
      {
         get { return m_floatTrackbar.Minimum; }
         set { m_floatTrackbar.Minimum = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double Maximum
      {
         get { return m_floatTrackbar.Maximum; }
         set { m_floatTrackbar.Maximum = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double SmallChange
      {
         get { return m_floatTrackbar.SmallChange; }
         set { m_floatTrackbar.SmallChange = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double LargeChange
      {
         get { return m_floatTrackbar.LargeChange; }
         set { m_floatTrackbar.LargeChange = value; }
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
      [Category("Appearance")]
      public int TextBoxWidth
      {
         // A default ColumnStyle is AutoSize, so the text box width decides how much room is left
         // for the trackbar.
         get { return m_textBox.Width; }
         set {   m_textBox.Width=value; }
      }

      [Category("Appearance")]
      public int Distance
      {
         get { return m_distance; }
         set
         {
            m_distance = value;
            UpdateMargins();
         }
      }

      [Category("Appearance")]
      public TrackbarPositionEnum TrackBarPosition
      {
         get { return m_trackBarPosition; }
         set {
               // Assigning the current position does nothing; otherwise both children are re-added
               // in the other columns and the 100 percent style is moved to the back so it follows
               // the trackbar.
               if (value != m_trackBarPosition)
               {
                  m_trackBarPosition = value;

                  m_tableLayoutPanel.Controls.Clear();
                  m_tableLayoutPanel.Controls.Add(m_floatTrackbar, m_trackBarPosition == TrackbarPositionEnum.tpLeft ? 0 : 1, 0);
                  m_tableLayoutPanel.Controls.Add(m_textBox, m_trackBarPosition == TrackbarPositionEnum.tpLeft ? 1 : 0, 0);

                  UpdateMargins();

                  var b = m_tableLayoutPanel.ColumnStyles[0];
                  m_tableLayoutPanel.ColumnStyles.RemoveAt(0);
                  m_tableLayoutPanel.ColumnStyles.Add(b);
               }
            }
      }
      /// <summary>
      /// Starts at tpLeft and 3, matching the designer's column order and the text box's 3-pixel
      /// left margin.
      /// </summary>
      private TrackbarPositionEnum m_trackBarPosition=TrackbarPositionEnum.tpLeft;

      private int m_distance = 3;
      [Category("Behavior")]
      public bool Scrolling
      {
         get { return m_floatTrackbar.Scrolling; }
      }
      #endregion

      #region Constructor
      public FloatTrackbarWithText()
      {
         InitializeComponent();

         // Filled before the handlers are attached, using the current culture's format, for
         // example 0,5 where the decimal separator is a comma.
         m_textBox.Text = m_floatTrackbar.Value.ToString();

         m_floatTrackbar.Scroll += OnFloatTrackbarScroll;
         m_textBox.LostFocus += OnTextBoxLostFocus;
         m_textBox.KeyDown += OnTextBoxKeyDown;
      }
      #endregion

      #region Public Properties: TextBox

      /// <summary>
      /// Hidden from the property grid; text written through it reaches the trackbar only via
      /// OnTextBoxLostFocus.
      /// </summary>
      [Browsable(false)]
      public TextBox TextBox
      {
         get { return m_textBox; }
      }
      #endregion
      #region Event Handlers
      private void OnFloatTrackbarScroll(object sender, EventArgs e)
      {
         // Setting Value from code comes through here only when the value changes, so the Value
         // setter refreshes the text itself.
         m_textBox.Text = Value.ToString();
         // Raised after the text update, so listeners reading TextBox.Text already see the new
         // value.
         if(m_scroll!=null)
            m_scroll.Invoke(this,EventArgs.Empty);
      }

      private void OnTextBoxLostFocus(object sender, EventArgs e)
      {
         // TryParse overwrites this starting value either way.
         var v = Value;
         // Commas become dots before an invariant-culture parse, so 1,25 and 1.25 both give 1.25,
         // matching text that ToString wrote with a decimal comma; 1,234.5 becomes 1.234.5 and
         // fails.
         if( double.TryParse(m_textBox.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out v) )
         {
            // The Value setter also rewrites the text from the value the trackbar stored.
            Value = v;
         }
         else
         {
            // Unparsable input, such as an empty box, is replaced with the current value's text
            // and the trackbar is left unchanged.
            m_textBox.Text = Value.ToString();
         }
      }

      private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
      {
         if( e.KeyCode == Keys.Return )
         {
            // Enter commits through the same path; the null arguments are fine because the handler
            // never reads them.
            OnTextBoxLostFocus(null,null);
         }
      }
      #endregion
      #region Private Utility
      /// <summary>
      /// The gap goes on the left of whichever child is in column 1: the text box for tpLeft,
      /// otherwise the trackbar; the child in column 0 gets no margin.
      /// </summary>
      private void UpdateMargins()
      {
         if (m_trackBarPosition == TrackbarPositionEnum.tpLeft)
         {
            m_floatTrackbar.Margin = new Padding(0, 0, 0, 0);
            m_textBox.Margin = new Padding(m_distance, 0, 0, 0);
         } else
         {
            m_floatTrackbar.Margin = new Padding(m_distance, 0, 0, 0);
            m_textBox.Margin = new Padding(0, 0, 0, 0);
         }
      }
      #endregion

      #region Designer

      private TextBox m_textBox;
      private FloatTrackbar m_floatTrackbar;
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
      /// docked to fill column 0 and the text box centred by Anchor None.
      /// </summary>
      private void InitializeComponent()
      {
         m_textBox = new TextBox();
         m_floatTrackbar = new FloatTrackbar();
         m_tableLayoutPanel = new TableLayoutPanel();
         m_tableLayoutPanel.SuspendLayout();
         SuspendLayout();
         // 
         // m_textBox
         // 
         m_textBox.Anchor = AnchorStyles.None;
         m_textBox.Location = new Point(178, 2);
         m_textBox.Margin = new Padding(3, 0, 0, 0);
         m_textBox.Name = "m_textBox";
         m_textBox.Size = new Size(48, 20);
         m_textBox.TabIndex = 6;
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
         m_floatTrackbar.Size = new Size(174, 24);
         m_floatTrackbar.SmallChange = 0.01;
         m_floatTrackbar.SmallTickColor = Color.DarkGray;
         m_floatTrackbar.SmallTickFrequency = 0.02;
         m_floatTrackbar.TabIndex = 7;
         m_floatTrackbar.Text = "floatTrackbar1";
         m_floatTrackbar.TickAlignment = TickAlignmentEnum.taMultiples;
         m_floatTrackbar.Value = 0.5;
         // 
         // m_tableLayoutPanel
         // 
         m_tableLayoutPanel.ColumnCount = 2;
         m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
         m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
         m_tableLayoutPanel.Controls.Add(m_floatTrackbar, 0, 0);
         m_tableLayoutPanel.Controls.Add(m_textBox, 1, 0);
         m_tableLayoutPanel.Dock = DockStyle.Fill;
         m_tableLayoutPanel.Location = new Point(0, 0);
         m_tableLayoutPanel.Name = "m_tableLayoutPanel";
         m_tableLayoutPanel.RowCount = 1;
         m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
         m_tableLayoutPanel.Size = new Size(226, 24);
         m_tableLayoutPanel.TabIndex = 8;
         // 
         // FloatTrackbarWithText
         // 
         AutoScaleDimensions = new SizeF(6f, 13f);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(m_tableLayoutPanel);
         Name = "FloatTrackbarWithText";
         Size = new Size(226, 24);
         m_tableLayoutPanel.ResumeLayout(false);
         m_tableLayoutPanel.PerformLayout();
         ResumeLayout(false);
      }
      #endregion
   }
}
