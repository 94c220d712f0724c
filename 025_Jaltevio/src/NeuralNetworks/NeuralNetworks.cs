/*
 * Wraps two objects, EpochCompletedEventArgs and LearningEngineViewer, that each hold a typed
 * proxy handle. ProxyHandle creates the handle on first access, Dispose releases it, and GetProxy
 * reads the raw native pointer from it. GC.KeepAlive runs after each use of the handle so the
 * wrapper stays reachable until the call ends. LearningEngineViewer also has two events whose
 * subscriptions lock on the instance, and its internal On methods raise them with the viewer as
 * sender.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using Jaltevio.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Security;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio;

namespace Jaltevio.NeuralNetworks
{
public partial class EpochCompletedEventArgs : EventArgs, IProxyContainer, IEpochCompletedEventArgs, IDisposable
{
    private EpochCompletedEventArgsHandle m_proxy;

    [ReadOnly(true), Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
        // The first read creates the handle and stores it. Every later read returns that same
        // instance, which Dispose and GetProxy then use.
        get { return m_proxy ?? (m_proxy = new EpochCompletedEventArgsHandle()); }
    }

    private void DisposeProxy()
    {
        ((IDisposable)m_proxy)?.Dispose();
        // Keeps the wrapper reachable until the handle's Dispose has returned.
        GC.KeepAlive(this);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Only an explicit Dispose releases the handle; when disposing is false, nothing is done.
        if(disposing)
        {
            DisposeProxy();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Reads m_proxy directly, so ProxyHandle must have been read before this call. Until then
    /// m_proxy is null and the Proxy call throws.
    /// </summary>
    internal unsafe NativeBufferH* GetProxy()
    {
        var retval = m_proxy.Proxy();
        GC.KeepAlive(this);
        return retval;
    }
}

public partial class LearningEngineViewer : IProxyContainer, ILearningEngineViewer, IDisposable
{
    public class ColorIndexer : IColorIndexer
    {
        private LearningEngineViewer m_owner;

        public ColorIndexer(LearningEngineViewer owner)
            => m_owner = owner;
    }

    public class DefaultValuesClass
    {
    }

    private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

    public static DefaultValuesClass DefaultValues
    {
        get { return m_defaultValues; }
    }

    private LearningEngineViewerHandle m_proxy;

    private IColorIndexer m_colorIndexer;

    private ImageAvailableEventHandler m_imageAvailable;

    private ImageAvailableEventHandler m_beforeImageAvailable;

    public virtual IColorIndexer Colors
        => m_colorIndexer;

    public virtual event ImageAvailableEventHandler ImageAvailable
    {
        // Synchronized on an instance accessor locks the viewer itself, so add and remove for both
        // events are serialized per instance.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_imageAvailable += value;
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_imageAvailable -= value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Does nothing when there are no subscribers; otherwise each handler runs in subscription
    /// order on the caller's thread.
    /// </summary>
    protected virtual void raise_ImageAvailable(object value0, IImageAvailableEventArgs value1)
    { m_imageAvailable?.Invoke(value0, value1); }

    public virtual event ImageAvailableEventHandler BeforeImageAvailable
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_beforeImageAvailable += value;
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_beforeImageAvailable -= value;
            GC.KeepAlive(this);
        }
    }

    protected virtual void raise_BeforeImageAvailable(object value0, IImageAvailableEventArgs value1)
    { m_beforeImageAvailable?.Invoke(value0, value1); }

    /// <summary>
    /// Has the same precondition as the other GetProxy: ProxyHandle must already have created
    /// m_proxy.
    /// </summary>
    internal unsafe NeuralBufferD* GetProxy()
    {
        var retval = m_proxy.Proxy();
        GC.KeepAlive(this);
        return retval;
    }

    [ReadOnly(true), Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
        get { return m_proxy ?? (m_proxy = new LearningEngineViewerHandle()); }
    }

    /// <summary>
    /// Each event keeps its own handler list, so raising one never reaches the other's subscribers.
    /// </summary>
    internal void OnImageAvailable(IImageAvailableEventArgs e)
        => raise_ImageAvailable(this, e);

    internal void OnBeforeImageAvailable(IImageAvailableEventArgs e)
        => raise_BeforeImageAvailable(this, e);

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if(disposing)
        {
            ((IDisposable)m_proxy)?.Dispose();
            GC.KeepAlive(this);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

}
