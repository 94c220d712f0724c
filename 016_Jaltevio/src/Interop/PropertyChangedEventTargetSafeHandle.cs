/*
 * Owns one 64-byte native block from Module1.@new that has been passed through Module1.bmnk, and
 * exposes the returned pointer through SafeHandle. The constructor stores that pointer as the
 * handle. IsInvalid treats zero as having no block. ReleaseHandle, which SafeHandle calls only for
 * a valid handle, deletes the block with the same size.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Interop
{
  public class PropertyChangedEventTargetSafeHandle : SafeHandle
  {
    public unsafe PropertyChangedEventTargetSafeHandle()
      : base(IntPtr.Zero, true)
    {
      bool initialized = false;
      try
      {
        PropertyChangedEventTarget* memory = (PropertyChangedEventTarget*) Module1.@new(64UL);
        bool constructed = false;
        PropertyChangedEventTarget* target;
        try
        {
          if (memory != null)
          {
            target = Module1.bmnk(memory);
            constructed = true;
          }
          else
          {
            // A failed allocation leaves the handle zero, so IsInvalid is true and ReleaseHandle
            // never runs.
            target = null;
            constructed = true;
          }
        }
        finally
        {
          // constructed is still false only if Module1.bmnk threw, so the raw block is deleted
          // before the exception leaves.
          if (!constructed)
            Module1.delete((void*) memory, 64UL);
        }
        IntPtr pointer = new IntPtr((void*) target);
        handle = pointer;
        GC.KeepAlive(this);
        initialized = true;
      }
      finally
      {
        if (!initialized)
          Dispose(true);
      }
    }

    public override bool IsInvalid
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool invalid = handle == IntPtr.Zero;
        GC.KeepAlive(this);
        return invalid;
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
