/*
 * Binds a managed SurfaceMapViewer to a native viewer through a 160-byte proxy block held in a
 * SurfaceMapViewerHandle. It exposes three events: Invalidated, PropertyChanging and
 * PropertyChanged. Each event keeps its handlers in its own lazily created WeakMulticastDelegate.
 * Native attach is called when that list's bool conversion was false before an add, native detach
 * when it goes from true to false on a remove, and the matching raise_ method invokes the list.
 * The static constructor runs Library.Initialize first, and Dispose clears the handle. Five
 * PropertyPage attributes name view types in another assembly, and NativeHandle02 through
 * NativeHandle21 are 8-byte structs, each forwarding Destroy to its own native routine.
 */
using System;
using System.ComponentModel;
using Jaltevio;
using Jaltevio.Interop;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Diagnostics;
using System.Collections.Generic;
using Jaltevio.Images.ThreeD;
using Jaltevio.System.Template;
using Jaltevio.System;
using Jaltevio.Interop.Template;
using System.Drawing;

namespace Jaltevio.Images.ThreeD
{
    [PropertyPage("Jaltevio.Images.ThreeD.AdvancedViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.Advanced", 5)]
    [PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 2)]
    [PropertyPage("Jaltevio.Images.ThreeD.ViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.General", 3)]
    [PropertyPage("Jaltevio.Images.ThreeD.SurfaceMapViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.SurfaceMap", 1)]
    [PropertyPage("Jaltevio.Images.ThreeD.ClipView, Jaltevio.UI.1", "ThreeD.Viewer.Clip", 4)]
    public unsafe partial class SurfaceMapViewer: ISurfaceMapViewer, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
    {
        /// <summary>
        /// Created only by the ProxyHandle getter. Every event accessor and GetProxy read it
        /// directly and assume the constructor already made it.
        /// </summary>
        Jaltevio.Interop.Template.SurfaceMapViewerHandle m_proxy;

        /// <summary>
        /// A caller-owned value that no shown code reads except the Tag property.
        /// </summary>
        private object m_tag;

        /// <summary>
        /// Plain storage: setting Tag raises neither PropertyChanging nor PropertyChanged and makes
        /// no native call.
        /// </summary>
        public virtual object Tag {
            get { return m_tag; }
            set { m_tag = value; }
        }

        /// <summary>
        /// Handler list for Invalidated, which stays null until GetInvalidated first runs.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Invalidated;

        /// <summary>
        /// Add, remove and raise all go through this method, so whichever runs first creates the
        /// list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetInvalidated() { var r = m_Invalidated; if (r == null) { r = new Jaltevio.System.WeakMulticastDelegate(); m_Invalidated = r; } return r; }

        public virtual event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // Read before Add, so attach is called only when the list converted to false
                // before this handler joined.
                var f = (bool)GetInvalidated();
                GetInvalidated().Add(value);
                if (f == false) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    // Unlike the property-change attach calls below, this one takes the proxy
                    // pointer without a cast.
                    Module1.SurfaceMapViewerAttachInvalidated(p);
                }
                GC.KeepAlive(this);
            }

            remove
            {
                var f = (bool)GetInvalidated();
                GetInvalidated().Remove(value);
                // For example, removing a handler when the list already converted to false makes f
                // false, so no detach is sent, whether or not the handler was present.
                if ((f == true) && ((bool)GetInvalidated() == false)) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SurfaceMapViewerDetachInvalidated(p);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            // Handlers receive sender and e packed in an object array, in that order.
            GetInvalidated().Invoke(new object[]{sender, e});
            GC.KeepAlive(this); return;
        }

        /// <summary>
        /// Kept separate from m_PropertyChanged, so each event attaches and detaches on its own.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging() { var r = m_PropertyChanging; if (r == null) { r = new Jaltevio.System.WeakMulticastDelegate(); m_PropertyChanging = r; } return r; }

        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Same before-Add check as Invalidated, deciding whether this add triggers the
                // native attach.
                var f = (bool)GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (f == false) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    // The LayerState pointer is passed reinterpreted as StreamHeader*.
                    Module1.SurfaceMapViewerAttachPropertyChanging((Jaltevio.Interop.Template.StreamHeader*)p);
                }
                GC.KeepAlive(this);
            }

            remove
            {
                var f = (bool)GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Both checks are needed: a true state before Remove and a false one after it are
                // required for detach.
                if ((f == true) && ((bool)GetPropertyChanging() == false)) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SurfaceMapViewerDetachPropertyChanging((Jaltevio.Interop.Template.StreamHeader*)p);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Creates the list if needed, then invokes it with sender and e.
            GetPropertyChanging().Invoke(new object[]{sender, e});
            GC.KeepAlive(this); return;
        }

        /// <summary>
        /// Handler list for PropertyChanged, independent of the other two lists.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged() { var r = m_PropertyChanged; if (r == null) { r = new Jaltevio.System.WeakMulticastDelegate(); m_PropertyChanged = r; } return r; }

        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same attach rule as PropertyChanging, using m_PropertyChanged and its own native
                // pair.
                var f = (bool)GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (f == false) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    // Like the PropertyChanging calls, this passes the proxy pointer as
                    // StreamHeader*.
                    Module1.SurfaceMapViewerAttachPropertyChanged((Jaltevio.Interop.Template.StreamHeader*)p);
                }
                GC.KeepAlive(this);
            }

            remove
            {
                var f = (bool)GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                // Detach uses the same two-sided check: true before Remove, false after it.
                if ((f == true) && ((bool)GetPropertyChanged() == false)) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SurfaceMapViewerDetachPropertyChanged((Jaltevio.Interop.Template.StreamHeader*)p);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // Raising with no subscribers still creates an empty list through GetPropertyChanged.
            GetPropertyChanged().Invoke(new object[]{sender, e});
            GC.KeepAlive(this); return;
        }

        /// <summary>
        /// Returns the raw proxy pointer for native calls.
        /// </summary>
        internal Jaltevio.Interop.Template.LayerState* GetProxy()
        {
            var r = m_proxy.Proxy();
            // Keeps this instance reachable until the pointer has been read from the handle.
            GC.KeepAlive(this);
            return r;
        }


        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            // The first access creates the handle, and later accesses return that same instance.
            get { 
                if (m_proxy == null) {
                    m_proxy = new Jaltevio.Interop.Template.SurfaceMapViewerHandle();
                }
                return m_proxy;
            }
        }

        static SurfaceMapViewer()
        {
            // Runs once before any instance is constructed, so library setup precedes
            // CreateSurfaceMapViewerProxy.
            Library.Initialize();
        }

        internal SurfaceMapViewer(Jaltevio.Interop.Template.NativeBlock03* unmanagedObject)
        {
            // Allocates 160 bytes, the same count the finally block passes to delete, so both
            // change together.
            var pWrapper = (Jaltevio.Interop.Template.LayerState*)Module1.@new(160ul);
            var isFreeOnFailure = false;
            try {
                if (pWrapper != (void*)0) {
                    // If this call throws, isFreeOnFailure is still false and the finally block
                    // deletes the block.
                    var wrapper = Module1.CreateSurfaceMapViewerProxy(pWrapper, this, unmanagedObject, 1);
                    // From here on, the block is stored in the handle, so the finally block must
                    // not delete it.
                    isFreeOnFailure = true;
                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)wrapper;
                    GC.KeepAlive(this);
                    return;
                }
                // A null allocation also suppresses the delete, since there is no block to free.
                isFreeOnFailure = true;
            } finally {
                if (!isFreeOnFailure)
                    Module1.delete((void*)pWrapper, 160ul);
            }
            // Reached only after a null allocation, which leaves the viewer with a null handle.
            ProxyHandle.Handle = null;
        GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                // Clears the handle's value, while the handle object itself stays in m_proxy.
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            // A second Dispose call repeats the same steps and sets the handle to null again.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

namespace Jaltevio.Interop.Template
{
    unsafe class SurfaceMapViewerHandle: SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets the stored handle value as a LayerState pointer, with no null check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.LayerState* Proxy() { return (global::Jaltevio.Interop.Template.LayerState*)Handle; }
        public SurfaceMapViewerHandle()
        {
        }
    }
}

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Empty registration type with only a parameterless constructor.
    /// </summary>
    unsafe class ISurfaceMapViewerRegistration: Jaltevio.Interop.IConversionRegistration
    {
        public ISurfaceMapViewerRegistration()
        {
        }
    }
}

namespace Jaltevio.System.Template
{
    /// <summary>
    /// NativeHandle02 through NativeHandle21 share this shape: one 8-byte field and a static
    /// Destroy that takes a pointer rather than an instance.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle02
    {
        /// <summary>
        /// The only field; Size = 8 fixes the layout to this value alone.
        /// </summary>
        long m_handle;

        public static void Destroy(NativeHandle02* handle)
        {
            // Forwards to the native routine with the matching number; each struct in this series
            // calls its own routine.
            Module1.DestroyNativeHandle02(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle03
    {
        long m_handle;

        public static void Destroy(NativeHandle03* handle)
        {
            Module1.DestroyNativeHandle03(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle04
    {
        long m_handle;

        public static void Destroy(NativeHandle04* handle)
        {
            Module1.DestroyNativeHandle04(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle05
    {
        long m_handle;

        public static void Destroy(NativeHandle05* handle)
        {
            Module1.DestroyNativeHandle05(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle06
    {
        long m_handle;

        public static void Destroy(NativeHandle06* handle)
        {
            Module1.DestroyNativeHandle06(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle07
    {
        long m_handle;

        public static void Destroy(NativeHandle07* handle)
        {
            Module1.DestroyNativeHandle07(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle08
    {
        long m_handle;

        public static void Destroy(NativeHandle08* handle)
        {
            Module1.DestroyNativeHandle08(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle09
    {
        long m_handle;

        public static void Destroy(NativeHandle09* handle)
        {
            Module1.DestroyNativeHandle09(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle10
    {
        long m_handle;

        public static void Destroy(NativeHandle10* handle)
        {
            // Like its neighbours, Destroy here only passes the pointer to the native routine.
            Module1.DestroyNativeHandle10(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle11
    {
        long m_handle;

        public static void Destroy(NativeHandle11* handle)
        {
            Module1.DestroyNativeHandle11(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle12
    {
        long m_handle;

        public static void Destroy(NativeHandle12* handle)
        {
            Module1.DestroyNativeHandle12(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle13
    {
        long m_handle;

        public static void Destroy(NativeHandle13* handle)
        {
            Module1.DestroyNativeHandle13(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle14
    {
        long m_handle;

        public static void Destroy(NativeHandle14* handle)
        {
            Module1.DestroyNativeHandle14(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle15
    {
        long m_handle;

        public static void Destroy(NativeHandle15* handle)
        {
            Module1.DestroyNativeHandle15(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle16
    {
        long m_handle;

        public static void Destroy(NativeHandle16* handle)
        {
            Module1.DestroyNativeHandle16(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle17
    {
        long m_handle;

        public static void Destroy(NativeHandle17* handle)
        {
            Module1.DestroyNativeHandle17(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle18
    {
        long m_handle;

        public static void Destroy(NativeHandle18* handle)
        {
            Module1.DestroyNativeHandle18(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle19
    {
        long m_handle;

        public static void Destroy(NativeHandle19* handle)
        {
            Module1.DestroyNativeHandle19(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle20
    {
        long m_handle;

        public static void Destroy(NativeHandle20* handle)
        {
            Module1.DestroyNativeHandle20(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle21
    {
        /// <summary>
        /// Last struct in the series, with the same single field and Destroy forwarding as the
        /// rest.
        /// </summary>
        long m_handle;

        public static void Destroy(NativeHandle21* handle)
        {
            Module1.DestroyNativeHandle21(handle);
        }
    }
}
