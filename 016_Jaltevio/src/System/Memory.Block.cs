using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
  /// <summary>
  /// A block of unmanaged memory: allocated by the constructor, which owns it, resized by setting
  /// Size (keeping its content when PreserveContentOnResize is set) and freed on disposal.
  /// </summary>
  public partial class Memory
  {
    private global::System.IntPtr m_address;
    private long m_size;
    private bool m_isOwner;
    private bool m_preserveContentOnResize;

    public Memory(long size, bool preserveContentOnResize)
    {
      m_preserveContentOnResize = preserveContentOnResize;
      m_address = Marshal.AllocHGlobal(new global::System.IntPtr(global::System.Math.Max(size, 1L)));
      m_size = size;
      m_isOwner = true;
    }

    /// <summary>
    /// A block over memory held by another owner: it is read and written in place, never freed.
    /// </summary>
    public Memory(global::System.IntPtr address, long size)
    {
      m_address = address;
      m_size = size;
    }

    public virtual global::System.IntPtr Address
    {
      get { return m_address; }
    }

    public virtual long Size
    {
      get
      {
        return m_size;
      }
      set
      {
        if (value == m_size)
        {
          return;
        }
        if (m_preserveContentOnResize)
        {
          m_address = Marshal.ReAllocHGlobal(m_address, new global::System.IntPtr(global::System.Math.Max(value, 1L)));
        }
        else
        {
          Marshal.FreeHGlobal(m_address);
          m_address = Marshal.AllocHGlobal(new global::System.IntPtr(global::System.Math.Max(value, 1L)));
        }
        m_size = value;
      }
    }

    public virtual bool IsOwner
    {
      get { return m_isOwner; }
    }

    public virtual bool PreserveContentOnResize
    {
      get { return m_preserveContentOnResize; }
      set { m_preserveContentOnResize = value; }
    }

    private void FreeBlock()
    {
      if (m_isOwner && m_address != global::System.IntPtr.Zero)
      {
        Marshal.FreeHGlobal(m_address);
      }
      m_address = global::System.IntPtr.Zero;
      m_size = 0;
    }
  }
}
