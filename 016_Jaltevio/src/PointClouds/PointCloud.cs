/*
 * Wraps a native point cloud that is reached through a PointCloudProxy handle, and exposes three
 * events. Each event keeps its handlers in a weak multicast delegate that is created on first use.
 * Adding the first handler to an event calls a Module1 routine on the proxy pointer, and removing
 * the last one calls its paired routine, so the native side is hooked only while someone listens.
 * The raise_ methods are the way back in: each one hands sender and arguments to every stored
 * handler. ProxyHandle creates the handle lazily, and Dispose clears its pointer.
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
using Jaltevio.Preview;
using Jaltevio.System;
using Jaltevio.System.Serialization.Binary;

/// <summary>
/// Point cloud data object.
/// </summary>
[PropertyPage("Jaltevio.PointClouds.PointCloudGeneralPropertiesView, Jaltevio.UI.1", "PointClouds.Properties.General", 1)]
public partial class PointCloud : IProxyContainer, IPointCloud, IExtendedPropertiesContainer, IPropertyChangeEvents, IPreviewExtendedPropertiesProvider, ISaveable, ISerializable
{
    /// <summary>
    /// The event accessors and GetProxy read this field directly rather than through ProxyHandle,
    /// so it must already exist when they run.
    /// </summary>
    private PointCloudProxy m_proxy;
    /// <summary>
    /// Handler lists for the three events; each stays null until its Get method first runs.
    /// </summary>
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    private WeakMulticastDelegate m_PreviewExtendedPropertiesChanged;

    /// <summary>
    /// Static constructor, so Library.Initialize runs once before any PointCloud member is used,
    /// ahead of any native call.
    /// </summary>
    static PointCloud()
    {
        Library.Initialize();
    }

    /// <summary>
    /// Returns the same delegate on every call and creates it only on the first; the accessors call
    /// it several times and rely on getting one instance.
    /// </summary>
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
            // The delegate is read as a bool before Add. False means this handler is the first, so
            // the native call follows. Example: with no handlers, hadHandlers is false, Add stores
            // the handler and azha runs; a second subscriber finds true and skips azha.
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Add(value);
            if (!hadHandlers)
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                // Keeps this object reachable after the raw pointer is read, so the garbage
                // collector cannot reclaim it while the native call still uses that pointer.
                GC.KeepAlive(this);
                Module1.azha((TokenMap*)proxy);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Remove(value);
            // Only a change from true to false, meaning the last handler was just removed, calls
            // azgz. Removing a handler from a list that was already empty leaves both reads false
            // and makes no call.
            if (hadHandlers && !GetPropertyChanging())
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azgz((TokenMap*)proxy);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
    {
        // Packs sender and e into an object array, which is the argument form Invoke takes.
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
            // Follows the same first-subscriber rule as PropertyChanging, with azgy to hook and
            // azgx when the last handler leaves.
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Add(value);
            if (!hadHandlers)
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azgy((TokenMap*)proxy);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Remove(value);
            if (hadHandlers && !GetPropertyChanged())
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azgx((TokenMap*)proxy);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
        GetPropertyChanged().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetPreviewExtendedPropertiesChanged()
    {
        if (m_PreviewExtendedPropertiesChanged == null)
        {
            m_PreviewExtendedPropertiesChanged = new WeakMulticastDelegate();
        }
        return m_PreviewExtendedPropertiesChanged;
    }

    public virtual unsafe event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
    {
        add
        {
            bool hadHandlers = GetPreviewExtendedPropertiesChanged();
            GetPreviewExtendedPropertiesChanged().Add(value);
            if (!hadHandlers)
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                // Unlike the other two events, this passes the proxy as LayerDescriptor* without
                // casting it to TokenMap*.
                Module1.azgs(proxy);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPreviewExtendedPropertiesChanged();
            GetPreviewExtendedPropertiesChanged().Remove(value);
            if (hadHandlers && !GetPreviewExtendedPropertiesChanged())
            {
                LayerDescriptor* proxy = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.azgr(proxy);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual void raise_PreviewExtendedPropertiesChanged(object sender, IPreviewsChangedEventArgs e)
    {
        GetPreviewExtendedPropertiesChanged().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The returned pointer is tied to this object's handle, so callers keep the PointCloud alive
    /// while they use it.
    /// </summary>
    internal unsafe LayerDescriptor* GetProxy()
    {
        LayerDescriptor* proxy = m_proxy.Proxy();
        GC.KeepAlive(this);
        return proxy;
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.ReadOnly(true)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle
    {
        get
        {
            // Creates the handle on first read; every later read returns the same instance.
            if (m_proxy == null)
            {
                m_proxy = new PointCloudProxy();
            }
            return m_proxy;
        }
    }

    public override string ToString()
    {
        // Uses the localized form of Name; a null Name yields null, not an empty string.
        LIString name = Name;
        string text = name?.LocalizedString;
        GC.KeepAlive(this);
        return text;
    }

    protected virtual unsafe void Dispose(bool disposing)
    {
        // With disposing false nothing is done here.
        if (disposing)
        {
            // Going through ProxyHandle creates a handle if none existed, then sets its pointer to
            // null.
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Tells the runtime not to run a finalizer for this object, since Dispose has already run.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
