/*
 * Progress data giving a current step and a total count; Current can also be changed inside the
 * assembly, while Count stays fixed.
 */
using System;

namespace Jaltevio.Microscopy
{
  public class FieldComputedEventArgs : IFieldComputedEventArgs
  {
    private Int32 m_current;
    private Int32 m_count;

    public Int32 Current
    {
      get { return m_current; }
      internal set { m_current = value; }
    }

    public Int32 Count
    {
      get { return m_count; }
    }

    public FieldComputedEventArgs(Int32 current, Int32 count)
    {
      m_current = current;
      m_count = count;
    }
  }
}
