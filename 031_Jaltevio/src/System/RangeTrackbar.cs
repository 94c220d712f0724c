/*
 * A horizontal control for choosing a sub-range between Minimum and Maximum by dragging two
 * handles. Public properties pass changes to PropertyChangeEventsHelper.Assign along with the name
 * of a protected Set method. Those Set methods keep the selected range inside the bounds through
 * AlignedValue. While AutoSet is on, ApplyAutoSet derives the step sizes and tick spacing from the
 * span and the width. OnPaint draws the ticks and handles and stores the handle rectangles, which
 * the mouse handlers then use for hit testing. Edits made directly on the Value range are picked
 * up through its PropertyChanged event and realigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Jaltevio.Math;

namespace Jaltevio.System
{
  public class RangeTrackbar : Control, IPropertyChangeEvents
  {
    /// <summary>
    /// Win32 mouse capture: once the control is pressed, mouse moves keep reaching it even when the
    /// pointer leaves its bounds, so a drag can run past either edge.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr SetCapture(IntPtr hWnd);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    #region IPropertyChangeEvents Members...
    /// <summary>
    /// For internal use only.
    /// </summary>
    protected WeakMulticastDelegate m_propertyChanging;
    /// <summary>
    /// Occurs when property value is changing and change may be cancelled.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // The delegate list is created on the first subscription only; removing a handler before
        // any was added does nothing.
        if(m_propertyChanging==null) m_propertyChanging=new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if(m_propertyChanging!=null) m_propertyChanging.Remove(value);
      }
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    protected WeakMulticastDelegate m_propertyChanged;
    /// <summary>
    /// Occurs when property value was changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if(m_propertyChanged==null) m_propertyChanged=new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if(m_propertyChanged!=null) m_propertyChanged.Remove(value);
      }
    }
    #endregion

    /// <summary>
    /// For internal use only.
    /// </summary>
    private WeakMulticastDelegate m_beginScroll;
    /// <summary>
    /// Occurs when cursor moving is begun.
    /// </summary>
    public event EventHandler BeginScroll
    {
      add
      {
        // Raised from SetScrolling when a handle drag starts.
        if(m_beginScroll==null) m_beginScroll=new WeakMulticastDelegate();
        m_beginScroll.Add(value);
      }
      remove
      {
        if(m_beginScroll!=null) m_beginScroll.Remove(value);
      }
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    private WeakMulticastDelegate m_endScroll;
    /// <summary>
    /// Occurs when cursor moving is finished.
    /// </summary>
    public event EventHandler EndScroll
    {
      add
      {
        // Raised from SetScrolling when a handle drag ends.
        if(m_endScroll==null) m_endScroll=new WeakMulticastDelegate();
        m_endScroll.Add(value);
      }
      remove
      {
        if(m_endScroll!=null) m_endScroll.Remove(value);
      }
    }


    private bool m_isInteger=false;
    private bool m_autoSet=true;
    private bool m_align=false;

    /// <summary>
    /// Bounds of the scale. The Set methods keep m_minimum no greater than m_maximum, and the
    /// values of the selected range are kept between them.
    /// </summary>
    protected double m_minimum=0;
    protected double m_maximum=1;
    protected IRangeD m_value=new RangeD(0, 1);

    /// <summary>
    /// While AutoSet is true, ApplyAutoSet rewrites these four values and the tick alignment, and
    /// the matching setters ignore assigned values.
    /// </summary>
    private double m_smallChange=0.01;
    private double m_largeChange=0.1;
    private double m_smallTickFrequency=0.02;
    private double m_largeTickFrequency=0.1;
    private Color m_smallTickColor=Color.DarkGray;
    private Color m_largeTickColor=Color.Gray;
    /// <summary>
    /// Tick heights as fractions of the control height, centred vertically. With Height 20, a ratio
    /// of 0.3 draws from 7 to 13 and 0.5 draws from 5 to 15.
    /// </summary>
    private double m_smallTickSizeRatio=0.3;
    private double m_largeTickSizeRatio=0.5;
    private TickAlignmentEnum m_tickAlignment=TickAlignmentEnum.taMinimum;

    protected Color m_cursorForeColor=Color.GreenYellow;
    protected Color m_cursorBackColor=Color.ForestGreen;
    protected int m_cursorWidth=3;
    /// <summary>
    /// Hit areas of the low and high handles. They are recomputed only in OnPaint, so mouse hit
    /// tests use the last painted layout.
    /// </summary>
    protected Rectangle m_loCursorRectangle=new Rectangle(0, 0, 0, 0);
    protected Rectangle m_hiCursorRectangle=new Rectangle(0, 0, 0, 0);

    /// <summary>
    /// For internal use only.
    /// </summary>
    private bool m_scrolling=false;

    /// <summary>
    /// While true, AlignedValue snaps interior values to multiples of SmallChange even when Align
    /// is off. OnMouseMove holds it at true while a handle is dragged.
    /// </summary>
    protected bool m_forceAlign=false;
    /// <summary>
    /// Which handle mouse drags and keys act on: 0 for none, 1 for the low handle, 2 for the high
    /// handle. It is set on mouse down and never reset, so keys keep moving the last grabbed
    /// handle.
    /// </summary>
    protected int m_currentCursor=0;

    protected Approximator m_approximator=new Approximator();

    public RangeTrackbar()
    {
      BackColor=Color.WhiteSmoke;
      Width=200;
      Height=20;

      // Double buffering combined with all painting in WM_PAINT and user painting avoids flicker.
      // ResizeRedraw repaints the control on every size change.
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);

      // The initial range is realigned on edits, as an assigned one is in SetValue.
      HandleEvents(m_value, true);
    }

    [Category("Behavior")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public bool IsInteger
    {
      get
      {
        return m_isInteger;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<bool>(this, "IsInteger", "SetIsInteger", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// Turning the flag off changes nothing else. Turning it on truncates the bounds, the steps and
    /// both range values. With AutoSet on, the four step setters ignore their values, while the
    /// Minimum and Maximum changes trigger ApplyAutoSet.
    /// </summary>
    protected void SetIsInteger(bool value)
    {
      if(m_isInteger==value) return;
      m_isInteger=value;

      if(m_isInteger)
      {
        Minimum=m_approximator.IntegralPart(Minimum);
        Maximum=m_approximator.IntegralPart(Maximum);

        SmallChange=m_approximator.IntegralPart(SmallChange);
        LargeChange=m_approximator.IntegralPart(LargeChange);
        SmallTickFrequency=m_approximator.IntegralPart(SmallTickFrequency);
        LargeTickFrequency=m_approximator.IntegralPart(LargeTickFrequency);

        Value.Minimum=AlignedValue(m_approximator.IntegralPart(Value.Minimum));
        Value.Maximum=AlignedValue(m_approximator.IntegralPart(Value.Maximum));
      }
    }

    [Category("Behavior")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public bool AutoSet
    {
      get
      {
        return m_autoSet;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<bool>(this, "AutoSet", "SetAutoSet", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetAutoSet(bool value)
    {
      if(m_autoSet==value) return;
      m_autoSet=value;
      ApplyAutoSet();
    }

    [Category("Behavior")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public bool Align
    {
      get
      {
        return m_align;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<bool>(this, "Align", "m_align", value, m_propertyChanging, m_propertyChanged);
      }
    }

    [Category("Behavior")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public double Minimum
    {
      get
      {
        return m_minimum;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "Minimum", "SetMinimum", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// The new minimum is capped at the current maximum. Both range values are then clamped and
    /// realigned against the new bounds, and the steps are re-derived. m_minimum must be stored
    /// first, because AlignedValue reads it.
    /// </summary>
    protected void SetMinimum(double value)
    {
      m_minimum=global::System.Math.Min(m_maximum, value);
      m_value.Minimum=AlignedValue(Value.Minimum);
      m_value.Maximum=AlignedValue(Value.Maximum);
      ApplyAutoSet();
    }

    [Category("Behavior")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public double Maximum
    {
      get
      {
        return m_maximum;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "Maximum", "SetMaximum", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// Mirror of SetMinimum: the maximum never drops below the minimum.
    /// </summary>
    protected void SetMaximum(double value)
    {
      m_maximum=global::System.Math.Max(m_minimum, value);
      m_value.Maximum=AlignedValue(Value.Maximum);
      m_value.Minimum=AlignedValue(Value.Minimum);
      ApplyAutoSet();
    }

    [Category("Behavior")]
    public IRangeD Value
    {
      get
      {
        return m_value;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<IRangeD>(this, "Value", "SetValue", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// The old range is unsubscribed before it is replaced, so later edits to it no longer touch
    /// this control. A null value becomes an empty range at 0, which AlignedValue then clamps into
    /// the bounds. For example, with bounds 2..5 it becomes 2..2.
    /// </summary>
    protected void SetValue(IRangeD value)
    {
      if(m_value==value) return;
      HandleEvents(m_value, false);

      if(value==null)
      {
        m_value=new RangeD(0, 0);
      }
      else
      {
        m_value=value;
      }
      m_value.Minimum=AlignedValue(m_value.Minimum);
      m_value.Maximum=AlignedValue(m_value.Maximum);

      HandleEvents(m_value, true);
      Invalidate();
    }

    [Category("Behavior")]
    public double SmallChange
    {
      get
      {
        return m_smallChange;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "SmallChange", "SetSmallChange", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// Ignored while AutoSet is true, because ApplyAutoSet owns this value then.
    /// </summary>
    protected void SetSmallChange(double value)
    {
      if(!m_autoSet) m_smallChange=value;
    }

    [Category("Behavior")]
    public double LargeChange
    {
      get
      {
        return m_largeChange;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "LargeChange", "SetLargeChange", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetLargeChange(double value)
    {
      if(!m_autoSet) m_largeChange=value;
    }

    [Category("Appearance")]
    public double SmallTickFrequency
    {
      get
      {
        return m_smallTickFrequency;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "SmallTickFrequency", "SetSmallTickFrequency", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// A value of 0 or less disables small ticks in OnPaint. The value is kept only when AutoSet is
    /// off.
    /// </summary>
    protected void SetSmallTickFrequency(double value)
    {
      if(!m_autoSet)
      {
        m_smallTickFrequency=value;
        Invalidate();
      }
    }

    [Category("Appearance")]
    public double LargeTickFrequency
    {
      get
      {
        return m_largeTickFrequency;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<double>(this, "LargeTickFrequency", "SetLargeTickFrequency", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetLargeTickFrequency(double value)
    {
      if(!m_autoSet)
      {
        m_largeTickFrequency=value;
        Invalidate();
      }
    }

    [Category("Appearance")]
    public Color SmallTickColor
    {
      get
      {
        return m_smallTickColor;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<Color>(this, "SmallTickColor", "SetSmallTickColor", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetSmallTickColor(Color value)
    {
      m_smallTickColor=value;
      Invalidate();
    }

    [Category("Appearance")]
    public Color LargeTickColor
    {
      get
      {
        return m_largeTickColor;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<Color>(this, "LargeTickColor", "SetLargeTickColor", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetLargeTickColor(Color value)
    {
      m_largeTickColor=value;
      Invalidate();
    }

    [Category("Appearance")]
    public TickAlignmentEnum TickAlignment
    {
      get
      {
        return m_tickAlignment;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<TickAlignmentEnum>(this, "TickAlignment", "SetTickAlignment", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// Only taken while AutoSet is off, since ApplyAutoSet always sets taMultiples.
    /// </summary>
    protected void SetTickAlignment(TickAlignmentEnum value)
    {
      if(!m_autoSet)
      {
        m_tickAlignment=value;
        Invalidate();
      }
    }

    [Category("Appearance")]
    public Color CursorForeColor
    {
      get
      {
        return m_cursorForeColor;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<Color>(this, "CursorForeColor", "SetCursorForeColor", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetCursorForeColor(Color value)
    {
      m_cursorForeColor=value;
      Invalidate();
    }

    [Category("Appearance")]
    public Color CursorBackColor
    {
      get
      {
        return m_cursorBackColor;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<Color>(this, "CursorBackColor", "SetCursorBackColor", value, m_propertyChanging, m_propertyChanged);
      }
    }
    protected void SetCursorBackColor(Color value)
    {
      m_cursorBackColor=value;
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Graphics g=e.Graphics;

      // With an empty span nothing is drawn, not even the border or the handles. Multiplying a
      // value offset by Width/valueRange gives its pixel offset. For a 200-pixel control over
      // 0..1, the value 0.25 maps to pixel 50.
      double valueRange=m_maximum-m_minimum;
      if(valueRange==0) return;

      double unitsPerPixel=Width/valueRange;

      double firstSmallTickValue=m_minimum;
      double firstLargeTickValue=m_minimum;

      switch(m_tickAlignment)
      {
        case TickAlignmentEnum.taMinimum:
          firstSmallTickValue=m_minimum;
          firstLargeTickValue=m_minimum;
          break;
        // The first tick is placed so that stepping forward lands on the maximum. Over 0..1 with a
        // frequency of 0.3, ceil(3.33) is 4 and the first tick is 1-1.2 = -0.2, giving ticks at
        // -0.2, 0.1, 0.4 and 0.7. Ticks below the minimum fall at negative pixels.
        case TickAlignmentEnum.taMaximum:
          firstSmallTickValue=m_maximum-m_smallTickFrequency*m_approximator.Round(valueRange/m_smallTickFrequency, RoundingMethodEnum.rmCeil);
          firstLargeTickValue=m_maximum-m_largeTickFrequency*m_approximator.Round(valueRange/m_largeTickFrequency, RoundingMethodEnum.rmCeil);
          break;
        // The first tick is the multiple of the frequency at or just below the minimum. With
        // minimum 0.35 and frequency 0.1, that is 3*0.1 = 0.3, so ticks sit at 0.3, 0.4 and so on.
        case TickAlignmentEnum.taMultiples:
          if(m_smallTickFrequency>0) firstSmallTickValue=m_approximator.IntegralPart(m_minimum/m_smallTickFrequency)*m_smallTickFrequency;
          if(m_largeTickFrequency>0) firstLargeTickValue=m_approximator.IntegralPart(m_minimum/m_largeTickFrequency)*m_largeTickFrequency;
          break;
      }

      if(m_smallTickFrequency>0)
      {
        // The loop stops before m_maximum, so no tick is drawn at the maximum itself.
        for(double tickValue=firstSmallTickValue; tickValue<m_maximum; tickValue+=m_smallTickFrequency)
        {
          int pixelPos=(int)m_approximator.IntegralPart((tickValue-m_minimum)*unitsPerPixel);
          g.DrawLine(new Pen(m_smallTickColor), new Point(pixelPos, (int)(Height*0.5*(1-m_smallTickSizeRatio))), new Point(pixelPos, (int)(Height*0.5*(1+m_smallTickSizeRatio))));
        }
      }

      if(m_largeTickFrequency>0)
      {
        for(double tickValue=firstLargeTickValue; tickValue<m_maximum; tickValue+=m_largeTickFrequency)
        {
          int pixelPos=(int)m_approximator.IntegralPart((tickValue-m_minimum)*unitsPerPixel);
          g.DrawLine(new Pen(m_largeTickColor), new Point(pixelPos, (int)(Height*0.5*(1-m_largeTickSizeRatio))), new Point(pixelPos, (int)(Height*0.5*(1+m_largeTickSizeRatio))));
        }
      }

      ControlPaint.DrawBorder3D(g, new Rectangle(new Point(0, 0), new Size(Width+1, Height+1)));

      Brush cursorBrush=new LinearGradientBrush(new Point(0, 0), new Point(0, Height), m_cursorBackColor, m_cursorForeColor);
      int loCursorValue=(int)m_approximator.IntegralPart((m_value.Minimum-m_minimum)*unitsPerPixel);
      int hiCursorValue=(int)m_approximator.IntegralPart((m_value.Maximum-m_minimum)*unitsPerPixel);

      // Each handle is m_cursorWidth pixels wide, centred on its value, and spans rows 1 to
      // Height-2 inside the border. At pixel 50 with width 3, the left edge is the integral part
      // of 48.5, so the handle covers pixels 48 to 50.
      m_loCursorRectangle=new Rectangle(new Point((int)m_approximator.IntegralPart(loCursorValue-m_cursorWidth*0.5), 1), new Size(m_cursorWidth, Height-2));
      g.FillRectangle(cursorBrush, m_loCursorRectangle);
      m_hiCursorRectangle=new Rectangle(new Point((int)m_approximator.IntegralPart(hiCursorValue-m_cursorWidth*0.5), 1), new Size(m_cursorWidth, Height-2));
      g.FillRectangle(cursorBrush, m_hiCursorRectangle);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // Tick density in ApplyAutoSet depends on Width, so spacing is re-derived on every resize.
      ApplyAutoSet();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);

      Focus();
      // Capture is taken on every press, even one that misses both handles. It is released in
      // OnMouseUp.
      SetCapture(this.Handle);

      // The low handle is tested first, so where the two handles overlap, the low one is grabbed.
      if(m_loCursorRectangle.Contains(new Point(e.X, e.Y)))
      {
        Scrolling=true;
        m_currentCursor=1;

        SetMouseCursor(Cursors.VSplit);
      }
      else if(m_hiCursorRectangle.Contains(new Point(e.X, e.Y)))
      {
        Scrolling=true;
        m_currentCursor=2;

        SetMouseCursor(Cursors.VSplit);
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      // SetScrolling ignores unchanged values, so a release without a drag raises no EndScroll.
      Scrolling=false;

      ResetMouseCursor();
      ReleaseCapture();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if(Scrolling)
      {
        // The pointer's x is mapped linearly onto the bounds. With Width 200 over 0..1, x = 50
        // gives 0.25, snapped to SmallChange and clamped. Positions outside the control clamp to
        // the ends. The control repaints through OnRangePropertyChanged when the range raises
        // PropertyChanged.
        using(new PropertyRestore(this, "m_forceAlign", true))
        {
          switch(m_currentCursor)
          {
            case 1:
              Value.Minimum=AlignedValue(m_minimum+e.X*(m_maximum-m_minimum)/Width);
              break;
            case 2:
              Value.Maximum=AlignedValue(m_minimum+e.X*(m_maximum-m_minimum)/Width);
              break;
          }
        }
      }
      else
      {
        if(m_loCursorRectangle.Contains(new Point(e.X, e.Y)) || m_hiCursorRectangle.Contains(new Point(e.X, e.Y)))
        {
          SetMouseCursor(Cursors.VSplit);
        }
        else
        {
          ResetMouseCursor();
        }
      }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      double delta=0;

      // Masking with Keys.KeyCode drops the modifier bits, so Shift or Ctrl combinations act like
      // the plain key. Next is Page Down and Prior is Page Up. Left/Down and Page Down decrease
      // the value, Right/Up and Page Up increase it.
      switch(e.KeyCode&Keys.KeyCode)
      {
        case Keys.Left:
        case Keys.Down:
          delta=-m_smallChange;
          break;
        case Keys.Up:
        case Keys.Right:
          delta=m_smallChange;
          break;
        case Keys.Next:
          delta=-m_largeChange;
          break;
        case Keys.Prior:
          delta=m_largeChange;
          break;
      }

      // Without a selected handle, keys change nothing. Steps are clamped like mouse moves.
      switch(m_currentCursor)
      {
        case 1:
          Value.Minimum=AlignedValue(Value.Minimum+delta);
          break;
        case 2:
          Value.Maximum=AlignedValue(Value.Maximum+delta);
          break;
      }
    }

    /// <summary>
    /// Returning true keeps arrow and page keys from being used for focus navigation, so they reach
    /// OnKeyDown.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
      switch(keyData&Keys.KeyCode)
      {
        case Keys.Left:
          return true;
        case Keys.Right:
          return true;
        case Keys.Up:
          return true;
        case Keys.Down:
          return true;
        case Keys.Prior:
          return true;
        case Keys.Next:
          return true;
        default:
          return base.IsInputKey(keyData);
      } 
    }
 
    /// <summary>
    /// Only ranges that implement IPropertyChangeEvents are subscribed. Other ranges are aligned
    /// only when they are assigned.
    /// </summary>
    private void HandleEvents(IRangeD range, bool handle)
    {
      IPropertyChangeEvents events=range as IPropertyChangeEvents;
      if(events==null) return;

      if(handle)
      {
        events.PropertyChanged+=new PropertyChangedEventHandler(OnRangePropertyChanged);
      }
      else
      {
        events.PropertyChanged-=new PropertyChangedEventHandler(OnRangePropertyChanged);
      }
    }
    /// <summary>
    /// Any change to the range is re-clamped and realigned. Outside a drag, only Align or IsInteger
    /// add snapping beyond the clamp.
    /// </summary>
    private void OnRangePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      Value.Minimum=AlignedValue(Value.Minimum);
      Value.Maximum=AlignedValue(Value.Maximum);
      Invalidate();
    }

    /// <summary>
    /// The value is clamped to the bounds first. Interior values are then snapped down to a
    /// multiple of SmallChange when Align or m_forceAlign is set, and IsInteger truncates last.
    /// With bounds 0..1 and a step of 0.01, 0.257 becomes 0.25. Exact bounds are never snapped, so
    /// the ends stay reachable even when the span is not a multiple of the step.
    /// </summary>
    protected double AlignedValue(double v)
    {
      v=global::System.Math.Min(m_maximum, global::System.Math.Max(m_minimum, v));
      if(v!=m_minimum && v!=m_maximum && (m_align || m_forceAlign))
      {
        v=m_approximator.IntegralPart(v/m_smallChange)*m_smallChange;
      }
      if(m_isInteger)
      {
        v=m_approximator.IntegralPart(v);
      }
      return v;
    }

    protected void SetMouseCursor(Cursor cursor)
    {
      // Only the first override saves the cursor, so repeated calls keep the original.
      // ResetMouseCursor restores it without clearing the saved value.
      if(m_mouseCursor==null)
      {
        m_mouseCursor=Cursor;
      }
      Cursor=cursor;
    }
    protected void ResetMouseCursor()
    {
      if(m_mouseCursor!=null)
      {
        Cursor=m_mouseCursor;
      }
    }
    private Cursor m_mouseCursor;

    /// <summary>
    /// The steps follow the decimal magnitude of the span. The fields are written directly, so the
    /// setters' AutoSet guard is bypassed and no change events are raised. For a span of 1 with
    /// Width 200, the exponent is 0 and the leading digit is 1, giving SmallChange 0.01,
    /// LargeChange 0.1 and large ticks 0.1. That makes 200*0.1/1 = 20 pixels per large tick, which
    /// lies between 15 and 40, so small ticks are 0.02.
    /// </summary>
    private void ApplyAutoSet()
    {
      if(!m_autoSet) return;

      double valueRange=m_maximum-m_minimum;

      int logExponent=(int)m_approximator.Floor(global::System.Math.Log10(valueRange));
      int digits=(int)m_approximator.IntegralPart(valueRange/global::System.Math.Pow(10, logExponent));

      m_smallChange=global::System.Math.Pow(10, (logExponent-2));
      m_largeChange=digits*global::System.Math.Pow(10, logExponent-1);

      // A leading digit of 1 moves large ticks down a decade. For a span of 350, the exponent is 2
      // and the digit is 3, giving SmallChange 1, LargeChange 30 and large ticks 100. At Width 200
      // that is about 57 pixels per large tick, so small ticks are 10.
      m_largeTickFrequency=global::System.Math.Pow(10, digits==1?(logExponent-1):logExponent);

      double unitsPerPixel=(Width*m_largeTickFrequency)/(m_maximum-m_minimum);

      // Large ticks closer than 15 pixels apart get no small ticks, and a frequency of 0 makes
      // OnPaint skip them.
      if(unitsPerPixel<15)
      {
        m_smallTickFrequency=0;
      }
      else if(unitsPerPixel>40)
      {
        m_smallTickFrequency=m_largeTickFrequency/10;
      }
      else
      {
        m_smallTickFrequency=m_largeTickFrequency/5;
      }
      m_tickAlignment=TickAlignmentEnum.taMultiples;

      Invalidate();
    }

    protected bool Scrolling
    {
      get
      {
        return m_scrolling;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<bool>(this, "Scrolling", "SetScrolling", value, m_propertyChanging, m_propertyChanged);
      }
    }
    /// <summary>
    /// BeginScroll is raised on a change from false to true and EndScroll on a change from true to
    /// false. Repeating the current value raises neither.
    /// </summary>
    protected void SetScrolling(bool value)
    {
      if(value==m_scrolling) return;
      m_scrolling=value;

      if(m_scrolling && m_beginScroll!=null)
      {
        m_beginScroll.Invoke(this, EventArgs.Empty);
      }
      else if(!m_scrolling && m_endScroll!=null)
      {
        m_endScroll.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
