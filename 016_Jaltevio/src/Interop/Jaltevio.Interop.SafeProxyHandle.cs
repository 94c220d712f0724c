/*
 * Wraps a native proxy pointer in a SafeHandle that owns it and starts at zero; Handle converts
 * between the stored IntPtr and a typed IProxy pointer.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio_.Interop;

namespace Jaltevio.Interop;

public partial class SafeProxyHandle : SafeHandle
{
    internal unsafe Jaltevio_.Interop.IProxy* Handle
    {
        get
        {
            // Keeping this object alive until after the read stops its release logic from running
            // while the pointer is being taken.
            void* result = handle.ToPointer();
            GC.KeepAlive(this);
            return (Jaltevio_.Interop.IProxy*)result;
        }
        set
        {
            handle = new IntPtr(value);
        }
    }

    public SafeProxyHandle()
        : base(IntPtr.Zero, ownsHandle: true)
    {
        bool initialized = false;
        try
        {
            handle = IntPtr.Zero;
            initialized = true;
        }
        finally
        {
            if (!initialized)
            {
                base.Dispose(true);
            }
        }
    }

    public IntPtr GetHandle()
    {
        return handle;
    }
}
