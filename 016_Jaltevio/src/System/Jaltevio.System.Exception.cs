/*
 * Managed exception that carries a native proxy handle and a managed-context string. Constructors
 * pass the text and a count of skipped frames to CreateInternal, using zero when no count is
 * given. ProxyHandle creates an ExceptionProxyHandle on first read, and Dispose clears the
 * handle's pointer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System;

namespace Jaltevio.System;

public partial class Exception : global::System.Exception, IException, IProxyContainer, IDisposable
{
    private ExceptionProxyHandle m_proxy;

    private string m_managedContext;

    public virtual string ManagedContext
    {
        get
        {
            return m_managedContext;
        }
        set
        {
            m_managedContext = value;
        }
    }

    [Browsable(false)]
    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle
    {
        get
        {
            if (m_proxy == null)
            {
                m_proxy = new ExceptionProxyHandle();
            }
            return m_proxy;
        }
    }

    public Exception(string text)
        : base(text)
    {
        CreateInternal(text, 0);
    }

    public Exception(string text, int skippedFrames)
        : base(text)
    {
        CreateInternal(text, skippedFrames);
    }

    internal unsafe NativeBlock542* GetProxy()
    {
        NativeBlock542* result = m_proxy.Proxy();
        GC.KeepAlive(this);
        return result;
    }

    private unsafe void ReleaseProxy()
    {
        // Going through ProxyHandle creates the handle if it does not exist yet, then stores a
        // null pointer in it.
        ProxyHandle.Handle = null;
        GC.KeepAlive(this);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The proxy is released only when disposing is true.
        if (disposing)
        {
            ReleaseProxy();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
