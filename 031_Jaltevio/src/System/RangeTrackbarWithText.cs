using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Jaltevio.Math;

namespace Jaltevio.System
{
   /// <summary>
   /// Pairs a RangeTrackbar with two text boxes for the low and high ends. The texts are parsed
   /// when focus is lost or Return is pressed, or on each keystroke when ValidateOnTextChanged is
   /// set. The boxes stand beside the trackbar while it keeps MinimumTrackbarWidth, else below it.
   /// </summary>
   public class RangeTrackbarWithText : UserControl
   {
      #region Properties

      [Browsable(false)]
      public RangeTrackbar RangeTrackbar
      {
         get { return m_rangeTrackbar; }
      }

      [Category("Behavior")]
      public IRangeD Value
      {
         get { return m_rangeTrackbar.Value; }
         set
         {
            // Interfaces compare by reference, so an equal range in a new object is still swapped
            // in.
            if (m_rangeTrackbar.Value == value) return;
            // The old range is unhooked before the swap. The hook then goes to the object the
            // trackbar actually holds after the assignment.
            HandleEvents(m_rangeTrackbar.Value, false);
            m_rangeTrackbar.Value = value;
            HandleEvents(m_rangeTrackbar.Value, true);
            UpdateTexts();
         }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public bool IsInteger
      {
         get { return m_rangeTrackbar.IsInteger; }
         set { m_rangeTrackbar.IsInteger = value; UpdateTexts(); }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public bool Align
      {
         get { return m_rangeTrackbar.Align; }
         set { m_rangeTrackbar.Align = value; }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double Minimum
      {
         get { return m_rangeTrackbar.Minimum; }
         set { m_rangeTrackbar.Minimum = value; UpdateTexts(); }
      }

      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.Repaint)]
      public double Maximum
      {
         get { return m_rangeTrackbar.Maximum; }
         set { m_rangeTrackbar.Maximum = value; UpdateTexts(); }
      }

      [Category("Behavior")]
      public bool ValidateOnTextChanged
      {
         get { return m_validateOnTextChanged; }
         set { m_validateOnTextChanged = value; }
      }

      [Category("Layout")]
      public int MinimumTrackbarWidth
      {
         get { return m_minimumTrackbarWidth; }
         set
         {
            m_minimumTrackbarWidth = value;
            PerformLayout();
         }
      }

      #endregion

      #region Constructor

      public RangeTrackbarWithText()
      {
         InitializeComponent();

         HandleEvents(m_rangeTrackbar.Value, true);
         m_rangeTrackbar.PropertyChanged += OnRangeTrackbarPropertyChanged;
         m_textBoxMin.LostFocus += OnTextBoxLostFocus;
         m_textBoxMax.LostFocus += OnTextBoxLostFocus;
         m_textBoxMin.KeyDown += OnTextBoxKeyDown;
         m_textBoxMax.KeyDown += OnTextBoxKeyDown;
         m_textBoxMin.TextChanged += OnTextBoxTextChanged;
         m_textBoxMax.TextChanged += OnTextBoxTextChanged;
         UpdateTexts();
      }

      #endregion

      #region Event Handlers

      private void OnRangeTrackbarPropertyChanged(object sender, IPropertyChangedEventArgs e)
      {
         // The trackbar swaps its range object when Value is set on it directly.
         if (e.PropertyName == "Value")
         {
            HandleEvents(m_observedRange, false);
            HandleEvents(m_rangeTrackbar.Value, true);
         }
         UpdateTexts();
      }

      private void OnRangePropertyChanged(object sender, IPropertyChangedEventArgs e)
      {
         UpdateTexts();
      }

      private void OnTextBoxLostFocus(object sender, EventArgs e)
      {
         Commit(sender as TextBox, true);
      }

      private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
         {
            Commit(sender as TextBox, true);
         }
      }

      private void OnTextBoxTextChanged(object sender, EventArgs e)
      {
         // m_skipEvent is set while code writes the texts, so those writes are not parsed back.
         if (m_skipEvent || !m_validateOnTextChanged) return;
         // While typing, a text that does not parse yet is left as it is.
         Commit(sender as TextBox, false);
      }

      #endregion

      #region Private Utility

      /// <summary>
      /// Writes a box's text into its end of the range; the trackbar aligns it to its bounds.
      /// Text that cannot be parsed is replaced with the current value when restore is set.
      /// </summary>
      private void Commit(TextBox textBox, bool restore)
      {
         double v;
         // Commas are taken as decimal points, as FloatTrackbarWithText does.
         if (double.TryParse(textBox.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
         {
            // While the range changes, OnRangePropertyChanged must not rewrite the box being typed
            // in.
            using (new PropertyRestore(this, "m_skipEvent", true))
            {
               // Each end stays between its bound and the other end. With bounds 0..100 and range
               // 20..60, a low of 75 becomes 60 and a low of -5 becomes 0.
               if (textBox == m_textBoxMin)
                  Value.Minimum = global::System.Math.Max(Minimum, global::System.Math.Min(v, Value.Maximum));
               else
                  Value.Maximum = global::System.Math.Min(Maximum, global::System.Math.Max(v, Value.Minimum));
            }
            // Shows the clamped value, so a typed "75" is replaced by "60".
            if (restore) UpdateTexts();
         }
         else if (restore)
         {
            UpdateTexts();
         }
      }

      private void UpdateTexts()
      {
         if (m_skipEvent || m_textBoxMin == null) return;
         using (new PropertyRestore(this, "m_skipEvent", true))
         {
            // Up to three decimals: 2.5 gives "2.5" and 1.23456 gives "1.235".
            string format = IsInteger ? "0" : "0.###";
            m_textBoxMin.Text = Value.Minimum.ToString(format, CultureInfo.InvariantCulture);
            m_textBoxMax.Text = Value.Maximum.ToString(format, CultureInfo.InvariantCulture);
         }
      }

      private void HandleEvents(IRangeD range, bool handle)
      {
         IPropertyChangeEvents events = range as IPropertyChangeEvents;
         // Recorded even for a range that raises no events, so the next swap unhooks the right
         // object.
         if (handle) m_observedRange = range;
         if (events == null) return;
         if (handle)
            events.PropertyChanged += OnRangePropertyChanged;
         else
            events.PropertyChanged -= OnRangePropertyChanged;
      }

      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);
         // Layout can be raised before InitializeComponent has created the child controls.
         if (m_rangeTrackbar == null) return;

         int boxWidth = m_textBoxMin.Width;
         // With width 256, boxes 48 and distance 3, the bar gets 256 - 102 = 154, which is at
         // least 80, so there is one row. At width 150 it would get 48, so there are two rows.
         int barWidth = ClientSize.Width - 2 * (boxWidth + m_distance);
         if (barWidth >= m_minimumTrackbarWidth)
         {
            // One row: low box, trackbar, high box.
            m_textBoxMin.Location = new Point(0, 0);
            m_rangeTrackbar.Bounds = new Rectangle(boxWidth + m_distance, 0, barWidth, m_rangeTrackbar.Height);
            m_textBoxMax.Location = new Point(ClientSize.Width - boxWidth, 0);
         }
         else
         {
            // Two rows: the trackbar takes the whole width, the boxes go below at its ends.
            m_rangeTrackbar.Bounds = new Rectangle(0, 0, ClientSize.Width, m_rangeTrackbar.Height);
            int top = m_rangeTrackbar.Height + m_distance;
            m_textBoxMin.Location = new Point(0, top);
            // Keeps the high box from starting left of the control when the control is narrower
            // than the box.
            m_textBoxMax.Location = new Point(global::System.Math.Max(0, ClientSize.Width - boxWidth), top);
         }
      }

      #endregion

      #region Designer

      private RangeTrackbar m_rangeTrackbar;
      private TextBox m_textBoxMin;
      private TextBox m_textBoxMax;
      private IContainer components = null;

      private IRangeD m_observedRange;
      private bool m_skipEvent = false;
      private bool m_validateOnTextChanged = false;
      private int m_minimumTrackbarWidth = 80;
      private int m_distance = 3;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         m_rangeTrackbar = new RangeTrackbar();
         m_textBoxMin = new TextBox();
         m_textBoxMax = new TextBox();
         SuspendLayout();
         // 
         // m_rangeTrackbar
         // 
         m_rangeTrackbar.AutoSet = true;
         m_rangeTrackbar.BackColor = Color.WhiteSmoke;
         m_rangeTrackbar.CursorBackColor = Color.ForestGreen;
         m_rangeTrackbar.CursorForeColor = Color.GreenYellow;
         m_rangeTrackbar.Name = "m_rangeTrackbar";
         m_rangeTrackbar.Size = new Size(150, 20);
         m_rangeTrackbar.TabIndex = 1;
         // 
         // m_textBoxMin
         // 
         m_textBoxMin.Name = "m_textBoxMin";
         m_textBoxMin.Size = new Size(48, 20);
         m_textBoxMin.TabIndex = 0;
         // 
         // m_textBoxMax
         // 
         m_textBoxMax.Name = "m_textBoxMax";
         m_textBoxMax.Size = new Size(48, 20);
         m_textBoxMax.TabIndex = 2;
         // 
         // RangeTrackbarWithText
         // 
         AutoScaleDimensions = new SizeF(6f, 13f);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(m_textBoxMin);
         Controls.Add(m_rangeTrackbar);
         Controls.Add(m_textBoxMax);
         Name = "RangeTrackbarWithText";
         Size = new Size(256, 20);
         ResumeLayout(false);
      }
      #endregion
   }
}
