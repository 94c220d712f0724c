using System;
using System.Diagnostics;

namespace Jaltevio.System
{
  /// <summary>
  /// The progress of a long operation: its value out of its maximum, the time elapsed, and the
  /// user's request to cancel. A child context covers a share of its parent's range, so its
  /// progress moves the parent's. Progress is raised at most once an Interval (milliseconds), and
  /// always when the value reaches the maximum.
  /// </summary>
  public partial class ProgressContext
  {
    private static ProgressContext m_currentProgressContext;
    private uint m_interval = 100;
    private Rational m_maximum = new Rational(1, 1);
    private Rational m_value = new Rational(0, 1);
    private bool m_cancelled;
    private ProgressContext m_parent;
    private Rational m_share;
    private double m_parentStart;
    private Stopwatch m_stopwatch = Stopwatch.StartNew();
    private long m_lastProgress = long.MinValue;

    /// <summary>
    /// Creates the context of an operation and makes it the current one.
    /// </summary>
    public ProgressContext()
    {
      CurrentProgressContext = this;
    }

    private ProgressContext(ProgressContext parent, Rational share)
    {
      m_parent = parent;
      m_share = share;
      m_parentStart = parent.Value;
    }

    /// <summary>
    /// The context of the operation running; setting it raises PropertyChanged.
    /// </summary>
    public static ProgressContext CurrentProgressContext
    {
      get
      {
        return m_currentProgressContext;
      }
      set
      {
        ProgressContext previous = m_currentProgressContext;
        m_currentProgressContext = value;
        raise_PropertyChanged(null, new PropertyChangedEventArgs("CurrentProgressContext", previous));
      }
    }

    /// <summary>
    /// Returns a context covering the share given of the current context's range, or a new
    /// current context when there is none.
    /// </summary>
    public static IProgressContext CreateChild(Rational share)
    {
      if (m_currentProgressContext == null)
      {
        return new ProgressContext();
      }
      return new ProgressContext(m_currentProgressContext, share);
    }

    public virtual uint Interval
    {
      get { return m_interval; }
      set { m_interval = value; }
    }

    public virtual Rational Maximum
    {
      get { return m_maximum; }
    }

    public virtual Rational Value
    {
      get
      {
        return m_value;
      }
      set
      {
        m_value = value;
        if (m_parent != null)
        {
          double parentValue = m_parentStart + (double)m_share * m_parent.Maximum * ((double)value / m_maximum);
          m_parent.Value = new Rational((long)(parentValue * 1000000), 1000000);
        }
        long elapsed = m_stopwatch.ElapsedMilliseconds;
        if (elapsed - m_lastProgress >= m_interval || (double)value >= m_maximum)
        {
          m_lastProgress = elapsed;
          raise_Progress(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// The milliseconds elapsed since the context was created.
    /// </summary>
    public virtual long Elapsed
    {
      get { return m_stopwatch.ElapsedMilliseconds; }
    }

    /// <summary>
    /// True once the user asked to cancel this operation or the one it is part of.
    /// </summary>
    public virtual bool Cancelled
    {
      get { return m_cancelled || (m_parent != null && m_parent.Cancelled); }
      set { m_cancelled = value; }
    }

    public virtual IProgressContext Parent
    {
      get { return m_parent; }
    }
  }
}
