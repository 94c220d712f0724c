/*
 * Owns a native buffer pointer and frees it through Module1.bppm.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace msclr.interop;

internal class NativeBuffer : context_node_base, IDisposable
{
    private unsafe sbyte* _ptr;

    private unsafe void ReleaseBuffer()
    {
        Module1.bppm(_ptr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // A null pointer means nothing is held or the buffer was already freed.
        if (_ptr == null)
        {
            return;
        }
        // Both branches end in Module1.bppm on the same pointer, and _ptr is cleared afterwards so
        // the buffer is freed at most once.
        if (disposing)
        {
            Module1.bppm(_ptr);
            GC.KeepAlive(this);
        }
        else
        {
            ReleaseBuffer();
        }
        _ptr = null;
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        // Repeated Dispose calls find _ptr cleared and free nothing.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
