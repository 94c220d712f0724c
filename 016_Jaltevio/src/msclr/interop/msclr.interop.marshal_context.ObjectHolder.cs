/*
 * Copies a managed string into unmanaged memory as UTF-16 and frees that copy on Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace msclr.interop;

internal class StringMarshaler : context_node_base, IDisposable
{
    private global::System.IntPtr _ip;

    public unsafe StringMarshaler(char** _to_object, string _from_object)
    {
        // StringToHGlobalUni allocates the copy with a terminating null character, and a null
        // string yields IntPtr.Zero. The pointer written to *_to_object stays valid only until
        // Dispose frees it, so the caller must not keep it longer.
        IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
        _ip = ip;
        *_to_object = (char*)_ip.ToPointer();
        GC.KeepAlive(this);
    }

    private void FreeString()
    {
        // The zero check covers an unallocated handle. _ip is cleared after freeing, so a second
        // Dispose does nothing.
        if (_ip != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_ip);
            _ip = IntPtr.Zero;
        }
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            FreeString();
        }
        else
        {
            FreeString();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
