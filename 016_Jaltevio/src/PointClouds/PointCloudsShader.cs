/*
 * Wraps a native shader object. The internal constructor allocates 160 bytes natively, builds a
 * proxy in them around the given NativeHandleB, and stores it in a PointCloudsShaderProxy handle.
 * Two events keep their handlers in lazily created weak delegates. The first subscriber to each
 * event triggers a Module1 call on the proxy, and the last one leaving triggers its pair. The
 * raise_ methods pass sender and arguments to the stored handlers, and Dispose clears the handle's
 * pointer.
 */
namespace Jaltevio.PointClouds;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio.System;

/// <summary>
/// PointClouds shader object.
/// </summary>
public partial class PointCloudsShader : IPointCloudsShader, ICloneable, IDisposable, IProxyContainer, IPropertyChangeEvents, IExtendedPropertiesContainer
{
    /// <summary>
    /// Created lazily by ProxyHandle, which the constructor reads, so it exists once construction
    /// has finished.
    /// </summary>
    private PointCloudsShaderProxy m_proxy;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    /// <summary>
    /// Runs Library.Initialize once before any shader member is used.
    /// </summary>
    static PointCloudsShader()
    {
        Library.Initialize();
    }

    internal unsafe PointCloudsShader(Jaltevio.System.Template.NativeHandleB* unmanagedObject)
    {
        TokenEntry* memory = (TokenEntry*)Module1.@new(160ul);
        // Set to true only after azjo returns. If azjo throws, the finally block frees the 160
        // bytes and the exception propagates. On success the block is kept as the proxy.
        bool constructed = false;
        TokenEntry* proxy;
        try
        {
            // A null allocation skips azjo and leaves proxy null, which is then stored as the
            // handle's pointer.
            proxy = memory != null ? Module1.azjo(memory, this, unmanagedObject, true, 1) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 160ul);
            }
        }
        // Reading ProxyHandle here creates m_proxy, so the event accessors and GetProxy can read
        // it directly later.
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetPropertyChanging()
    {
        if (m_PropertyChanging == null)
        {
            m_PropertyChanging = new WeakMulticastDelegate();
        }
        return m_PropertyChanging;
    }

    public virtual unsafe event PropertyChangingEventHandler PropertyChanging
    {
        add
        {
            // The delegate read as a bool before Add tells whether this is the first subscriber;
            // only then does azjn run.
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Add(value);
            if (!hadHandlers)
            {
                TokenEntry* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azjn(proxy);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Remove(value);
            // Only removing the last handler, a change from true to false, calls azjm.
            if (hadHandlers && !GetPropertyChanging())
            {
                TokenEntry* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azjm(proxy);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
    {
        // Packs sender and e into the object array that Invoke takes.
        GetPropertyChanging().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetPropertyChanged()
    {
        if (m_PropertyChanged == null)
        {
            m_PropertyChanged = new WeakMulticastDelegate();
        }
        return m_PropertyChanged;
    }

    public virtual unsafe event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // PropertyChanged follows the same rule, with azjl on the first add and azjk on the
            // last removal.
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Add(value);
            if (!hadHandlers)
            {
                TokenEntry* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azjl(proxy);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Remove(value);
            if (hadHandlers && !GetPropertyChanged())
            {
                TokenEntry* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azjk(proxy);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
        GetPropertyChanged().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    internal unsafe TokenEntry* GetProxy()
    {
        // Reads the pointer, then keeps this object alive past the read; callers must keep the
        // shader alive while they use the pointer.
        TokenEntry* proxy = m_proxy.Proxy();
        GC.KeepAlive(this);
        return proxy;
    }

    [global::System.ComponentModel.ReadOnly(true)]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle
    {
        get
        {
            if (m_proxy == null)
            {
                m_proxy = new PointCloudsShaderProxy();
            }
            return m_proxy;
        }
    }

    protected virtual unsafe void Dispose(bool disposing)
    {
        // Only the disposing path clears the pointer, going through ProxyHandle, which creates a
        // handle if none existed.
        if (disposing)
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Prevents the finalizer from running after an explicit Dispose.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
