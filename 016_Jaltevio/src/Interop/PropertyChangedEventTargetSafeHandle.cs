using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Interop
{
  /// <summary>
  /// Owns a 64-byte native event target. The handle is created with ownsHandle true, and zero marks
  /// it invalid.
  /// </summary>
  public class PropertyChangedEventTargetSafeHandle : SafeHandle
  {
    public unsafe PropertyChangedEventTargetSafeHandle()
      : base(IntPtr.Zero, true)
    {
      bool flag = false;
      try
      {
        // The inner finally frees the raw block only if bmnk throws before returning.
        PropertyChangedEventTarget* ptr1 = (PropertyChangedEventTarget*) Module1.@new(64UL);
        bool constructed = false;
        PropertyChangedEventTarget* ptr2;
        try
        {
          if (ptr1 != null)
          {
            ptr2 = Module1.bmnk(ptr1);
            constructed = true;
          }
          else
          {
            ptr2 = null;
            constructed = true;
          }
        }
        finally
        {
          if (!constructed)
            Module1.delete((void*) ptr1, 64UL);
        }
        IntPtr num = new IntPtr((void*) ptr2);
        handle = num;
        GC.KeepAlive(this);
        flag = true;
      }
      finally
      {
        // If anything fails before the handle is stored, the handle is disposed at once rather
        // than left half built.
        if (!flag)
          Dispose(true);
      }
    }

    public override bool IsInvalid
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool a0 = handle == IntPtr.Zero;
        GC.KeepAlive(this);
        return a0;
      }
    }

    /// <summary>
    /// Frees the 64-byte event target the constructor allocated.
    /// </summary>
    protected override unsafe bool ReleaseHandle()
    {
      Module1.delete((void*) handle, 64UL);
      return true;
    }
  }
}
