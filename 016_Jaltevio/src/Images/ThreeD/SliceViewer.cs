/*
 * Wraps a native object behind a managed slice viewer. Eight PropertyPage attributes list views by
 * assembly-qualified name, each with a page key and a position from 1 to 8. The constructor has
 * Module1.bicr build a LayerHeader proxy tied to this instance and stores it in a
 * SliceViewerHandle. Invalidated, PropertyChanging and PropertyChanged keep handlers in lazily
 * created WeakMulticastDelegate lists and notify the proxy only when a list's bool value changes,
 * and the raise_ methods invoke those lists. Dispose clears the handle, and the static constructor
 * runs Library.Initialize before any instance exists.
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
    /// Displays a 3D grayscale image by three planes orthogonal to x, y and z axes.
    /// </summary>
    [PropertyPage("Jaltevio.Images.ThreeD.SliceViewerPropertiesView, Jaltevio.UI.1", "SliceViewer.Sections", 1)]
    [PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 2)]
    [PropertyPage("Jaltevio.Images.RangeEstimatorSelectionView, Jaltevio.UI.1", "Images.Viewer.Intensity Range", 3)]
    [PropertyPage("Jaltevio.Images.ImageToScreenMapSelectionView, Jaltevio.UI.1", "Images.Viewer.Pixel > Screen", 4)]
    [PropertyPage("Jaltevio.Images.ThreeD.ViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.General", 5)]
    [PropertyPage("Jaltevio.Images.ThreeD.ClipView, Jaltevio.UI.1", "ThreeD.Viewer.Clip", 6)]
    [PropertyPage("Jaltevio.Images.ThreeD.ThresholdView, Jaltevio.UI.1", "ThreeD.Viewer.Threshold", 7)]
    [PropertyPage("Jaltevio.Images.ThreeD.AdvancedViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.Advanced", 8)]
    public partial class SliceViewer : ISliceViewer, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
    {
        /// <summary>
        /// Holds the handle that the constructor fills through ProxyHandle. The accessors and
        /// GetProxy dereference this field directly, so they assume construction has finished.
        /// </summary>
        private Jaltevio.Interop.Template.SliceViewerHandle m_proxy;
        /// <summary>
        /// Stores any caller value for Tag. No other member of this class reads it.
        /// </summary>
        private object m_tag;
        /// <summary>
        /// Each event list is null until its Get method first runs, and then it lives as long as
        /// the viewer.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Invalidated;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// The runtime runs this once, before the first instance or static access, so the native
        /// library is initialized before bicr is called.
        /// </summary>
        static SliceViewer()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Allocates 160 bytes through Module1, lets bicr build the proxy in them from this
        /// instance and the unmanaged object, and then stores the proxy.
        /// </summary>
        internal unsafe SliceViewer(Jaltevio.Interop.Template.NativeBlock02* unmanagedObject)
        {
            // The 160 here and the 160 passed to delete below describe the same block and must
            // change together.
            var memory = (Jaltevio.Interop.Template.LayerHeader*)Module1.@new(160ul);
            Jaltevio.Interop.Template.LayerHeader* proxy;
            bool constructed = false;
            try
            {
                // A null allocation bypasses bicr, so the handle ends up holding null.
                proxy = memory != null ? Module1.bicr(memory, this, unmanagedObject, 1) : null;
                // Because this assignment follows the call, an exception inside bicr leaves the
                // flag false.
                constructed = true;
            }
            finally
            {
                // On failure the block is freed. On success it is left alone and the proxy pointer
                // moves into the handle.
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }
            // Goes through the ProxyHandle getter, which creates m_proxy on this first access.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Prevents this instance from becoming unreachable before the handle holds the proxy
            // that refers to it.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gets and sets m_tag directly, with no change notification.
        /// </summary>
        public virtual object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        /// <summary>
        /// Creates the list on first call. Even raise_Invalidated with no handlers creates an empty
        /// list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if (m_Invalidated == null)
            {
                m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Invalidated;
        }

        /// <summary>
        /// Handlers live in the managed list. The native proxy is involved only when the list's
        /// bool value crosses between false and true.
        /// </summary>
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // The value is captured before the add. If it was false, Module1.bicp runs once.
                // For example, adding handlers A and B calls bicp for A only.
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    // Keeps the object alive between reading the pointer and passing it to native
                    // code.
                    GC.KeepAlive(this);
                    Module1.bicp(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Remove(value);
                // Module1.bico runs only if the list was true before this remove and false after
                // it. Removing B while A remains makes no call.
                if (hadHandlers && !GetInvalidated())
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bico(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Wraps sender and e in a two-element object array for Invoke.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            GetInvalidated().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// Lazily creates the PropertyChanging list, following the same pattern as the Invalidated
        /// list.
        /// </summary>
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
                // Follows the same first-add rule, using bicy, with the LayerHeader pointer
                // reinterpreted as a BlockDescriptor pointer.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bicy((Jaltevio.Interop.Template.BlockDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // The last remove calls bicx through the same BlockDescriptor reinterpretation.
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bicx((Jaltevio.Interop.Template.BlockDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Invokes the list with sender and e as an object array.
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
                // The first add that moves the list to true calls bicw. Later adds only update the
                // list.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bicw((Jaltevio.Interop.Template.BlockDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                // bicv runs only when this remove turns the list's value from true to false.
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bicv((Jaltevio.Interop.Template.BlockDescriptor*)proxy);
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
        /// Returns the raw pointer. KeepAlive covers only this read, so callers must keep the
        /// viewer alive while they use the pointer.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.LayerHeader* GetProxy()
        {
            Jaltevio.Interop.Template.LayerHeader* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        /// <summary>
        /// These attributes hide the handle from designers and debugger displays and mark it
        /// read-only.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            // Creates the handle on first access, which first happens in the constructor.
            get { return m_proxy ?? (m_proxy = new Jaltevio.Interop.Template.SliceViewerHandle()); }
        }

        /// <summary>
        /// Assigns null through ProxyHandle, creating an empty handle first if none exists.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases the proxy, and Dispose(false) has no effect here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        /// <summary>
        /// Releases the proxy, then tells the runtime not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class ISliceViewerRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    internal class SliceViewerHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as a LayerHeader pointer without a check, so a null Handle yields
        /// null.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.LayerHeader* Proxy() { return (global::Jaltevio.Interop.Template.LayerHeader*)Handle; }
    }
}
