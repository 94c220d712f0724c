/*
 * Wraps a native object behind a managed viewer type. The internal constructor builds a native
 * proxy bound to this instance and stores it in an IsoSurfaceViewerHandle, and every later native
 * call here reads it back as a RouteDescriptor pointer. The Invalidated, PropertyChanging and
 * PropertyChanged events keep their handlers in WeakMulticastDelegate lists that are created on
 * demand, and they call into Module1 only when a list's bool value flips. The raise_ methods pass
 * each event on to its list, and Dispose clears the handle. The four PropertyPage attributes each
 * name a view by assembly-qualified string, together with a page key and a position from 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Interop;


namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Displays a reconstructed 3D grayscale image.
    /// </summary>
    [PropertyPage("Jaltevio.Images.ThreeD.IsoSurfaceViewerPropertiesView, Jaltevio.UI.1", "IsoSurfaceViewer.Isosurface", 1)]
    [PropertyPage("Jaltevio.Images.ThreeD.ViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.General", 2)]
    [PropertyPage("Jaltevio.Images.ThreeD.ClipView, Jaltevio.UI.1", "ThreeD.Viewer.Clip", 3)]
    [PropertyPage("Jaltevio.Images.ThreeD.AdvancedViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.Advanced", 4)]
    public partial class IsoSurfaceViewer : IIsoSurfaceViewer, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
    {
        /// <summary>
        /// Set by the constructor through ProxyHandle. The event accessors and GetProxy read this
        /// field directly, so they rely on the constructor having already created it.
        /// </summary>
        private Jaltevio.Interop.Template.IsoSurfaceViewerHandle m_proxy;
        /// <summary>
        /// Holds whatever the caller assigns through Tag. Nothing in this class reads it.
        /// </summary>
        private object m_tag;
        /// <summary>
        /// These three lists stay null until their Get method is first called by an add, a remove
        /// or a raise.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Invalidated;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// The runtime runs this once, before the first instance is created or a static member is
        /// used, so Library.Initialize always comes before any Module1 call made by an instance.
        /// </summary>
        static IsoSurfaceViewer()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Builds the native proxy for the given unmanaged object and passes this instance to it,
        /// then stores the result in the handle.
        /// </summary>
        internal unsafe IsoSurfaceViewer(Jaltevio_.System.Template.NativeBlock01* unmanagedObject)
        {
            // The size 160 must equal the size passed to Module1.delete in the finally block,
            // which frees this same block.
            var memory = (Jaltevio.Interop.Template.RouteDescriptor*)Module1.@new(160ul);
            Jaltevio.Interop.Template.RouteDescriptor* proxy;
            bool constructed = false;
            try
            {
                // If the allocation returned null, bhwc is skipped and proxy stays null, so the
                // handle receives null.
                proxy = memory != null ? Module1.bhwc(memory, this, unmanagedObject, 1) : null;
                // This flag is set only after bhwc returns. If bhwc throws, the flag stays false
                // and the finally block frees the memory.
                constructed = true;
            }
            finally
            {
                // On success the block is not freed here, and the proxy pointer goes into the
                // handle instead.
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }
            // Reading ProxyHandle creates m_proxy if it is null, so after this line the field is
            // never null.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps this instance reachable until the proxy, which was given a reference to it,
            // has been stored in the handle.
            GC.KeepAlive(this);
        }

        public virtual object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if (m_Invalidated == null)
            {
                m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Invalidated;
        }

        /// <summary>
        /// Handlers live in the managed list. The proxy is only told about the first handler added
        /// and the last one removed.
        /// </summary>
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // The list's bool value is read before the add. For example, the first handler
                // finds it false and triggers Module1.bhwa, while a second handler finds it true
                // and only joins the list.
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    // Keeps the object alive between reading the raw pointer and the native call
                    // that uses it.
                    GC.KeepAlive(this);
                    Module1.bhwa(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Remove(value);
                // Module1.bhvz runs only when the value goes from true to false. With two
                // handlers, removing one leaves it true and makes no call, and removing the second
                // triggers bhvz.
                if (hadHandlers && !GetInvalidated())
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bhvz(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Packs sender and e into a two-element array for Invoke. If this is called before any
        /// add, it creates an empty list first.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            GetInvalidated().Invoke(new object[] { sender, e });
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Follows the same rule as Invalidated, but uses bhwj and bhwi, and reinterprets
                // the proxy pointer as a BlockMap pointer for both calls.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bhwj((Jaltevio.Interop.Template.BlockMap*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bhwi((Jaltevio.Interop.Template.BlockMap*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[] { sender, e });
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Follows the same rule again, with bhwh for the first add and bhwg for the last
                // remove, also through a BlockMap pointer.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bhwh((Jaltevio.Interop.Template.BlockMap*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bhwg((Jaltevio.Interop.Template.BlockMap*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// KeepAlive covers only the read. A caller that keeps using the returned pointer must keep
        /// this object alive itself.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.RouteDescriptor* GetProxy()
        {
            Jaltevio.Interop.Template.RouteDescriptor* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        /// <summary>
        /// These attributes hide the handle from the property grid and the debugger views, and mark
        /// it read-only for designers.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get { return m_proxy ?? (m_proxy = new Jaltevio.Interop.Template.IsoSurfaceViewerHandle()); }
        }

        /// <summary>
        /// Reads the handle through ProxyHandle, so if the handle was never created it is created
        /// here, and then null is assigned to it.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases the proxy. Dispose(false) does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        /// <summary>
        /// Suppresses finalization after the explicit release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class IIsoSurfaceViewerRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    internal class IsoSurfaceViewerHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets the stored Handle as a RouteDescriptor pointer with no check, so a null
        /// Handle gives a null pointer.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.RouteDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.RouteDescriptor*)Handle; }
    }
}
