/*
 * Collects items whose lifetime ends with the context and disposes them together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop;

internal class marshal_context : IDisposable
{
    public class CleanupMarker
    {
    }

    internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

    private void CleanUp()
    {
        // Each IDisposable item is disposed in list order and other items are skipped; clearing
        // the list afterwards leaves a second Dispose nothing to release.
        foreach (object item in _clean_up_list)
        {
            (item as IDisposable)?.Dispose();
        }
        _clean_up_list.Clear();
        GC.KeepAlive(this);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            CleanUp();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
