/*
 * Binds a managed MeshDecimatorPro to a native object through a 160-byte proxy block held in a
 * MeshDecimatorProHandle, and exposes PropertyChanging and PropertyChanged events. Each event
 * keeps its handlers in its own lazily created WeakMulticastDelegate. Native subscription is tied
 * to that list: attach is called when the list's bool conversion was false before an add, and
 * detach when it goes from true to false on a remove. raise_PropertyChanging and
 * raise_PropertyChanged invoke the lists. The static constructor runs Library.Initialize first,
 * Dispose clears the handle, and NativeHandle01 is an 8-byte struct whose Destroy calls a native
 * routine.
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

namespace Jaltevio.Images.ThreeD
{
    [TypeConverter(typeof (ExpandableObjectConverter))]
    public unsafe partial class MeshDecimatorPro: IMeshDecimatorPro, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IDisposable
    {
        Jaltevio.Interop.Template.MeshDecimatorProHandle m_proxy;

        /// <summary>
        /// Stays null until GetPropertyChanging first runs, whether from add, remove or raise.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging() { var r = m_PropertyChanging; if (r == null) { r = new Jaltevio.System.WeakMulticastDelegate(); m_PropertyChanging = r; } return r; }

        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Read before Add, so the attach decision reflects the list as it was before this
                // handler joined.
                var f = (bool)GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (f == false) {
                    // m_proxy is read directly rather than through ProxyHandle, which relies on
                    // the constructor having created it.
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.MeshDecimatorProAttachPropertyChanging(p);
                }
                GC.KeepAlive(this);
            }

            remove
            {
                var f = (bool)GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Detach needs a true state before Remove and a false one after it. For example,
                // removing from a list that already converted to false leaves f false, so no
                // detach is sent.
                if ((f == true) && ((bool)GetPropertyChanging() == false)) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.MeshDecimatorProDetachPropertyChanging(p);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Raising with no subscribers still creates an empty list before invoking it; handlers
            // receive sender and e in that order.
            GetPropertyChanging().Invoke(new object[]{sender, e});
            GC.KeepAlive(this); return;
        }

        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged() { var r = m_PropertyChanged; if (r == null) { r = new Jaltevio.System.WeakMulticastDelegate(); m_PropertyChanged = r; } return r; }

        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same attach rule as PropertyChanging, but with the separate m_PropertyChanged
                // list and its own native pair.
                var f = (bool)GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (f == false) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.MeshDecimatorProAttachPropertyChanged(p);
                }
                GC.KeepAlive(this);
            }

            remove
            {
                var f = (bool)GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                // Detach follows the same two-sided check as PropertyChanging.
                if ((f == true) && ((bool)GetPropertyChanged() == false)) {
                    var p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.MeshDecimatorProDetachPropertyChanged(p);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[]{sender, e});
            GC.KeepAlive(this); return;
        }

        internal Jaltevio.Interop.Template.BlockLayout* GetProxy()
        {
            var r = m_proxy.Proxy();
            GC.KeepAlive(this);
            return r;
        }


        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get { 
                // The first read creates the handle, and it is never replaced afterwards.
                if (m_proxy == null) {
                    m_proxy = new Jaltevio.Interop.Template.MeshDecimatorProHandle();
                }
                return m_proxy;
            }
        }

        static MeshDecimatorPro()
        {
            // Runs once before the first instance is built, so library setup precedes every
            // CreateMeshDecimatorProProxy call.
            Library.Initialize();
        }

        internal MeshDecimatorPro(Jaltevio.System.Template.NativeHandle01* unmanagedObject)
        {
            // Allocates 160 bytes; the finally block deletes with the same count, so both change
            // together.
            var pWrapper = (Jaltevio.Interop.Template.BlockLayout*)Module1.@new(160ul);
            var isFreeOnFailure = false;
            try {
                if (pWrapper != (void*)0) {
                    // If this call throws, isFreeOnFailure is still false and the finally block
                    // deletes the block. Once it returns, the block is stored in the handle
                    // instead.
                    var wrapper = Module1.CreateMeshDecimatorProProxy(pWrapper, this, unmanagedObject, true, 1);
                    isFreeOnFailure = true;
                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)wrapper;
                    GC.KeepAlive(this);
                    return;
                }
                isFreeOnFailure = true;
            } finally {
                if (!isFreeOnFailure)
                    Module1.delete((void*)pWrapper, 160ul);
            }
            // Reached only after a null allocation, which leaves the handle set to null.
            ProxyHandle.Handle = null;
        GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                // Dispose(false) leaves the handle untouched.
                ProxyHandle.Handle = null;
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

namespace Jaltevio.Interop.Template
{
    unsafe class MeshDecimatorProHandle: SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.BlockLayout* Proxy() { return (global::Jaltevio.Interop.Template.BlockLayout*)Handle; }
        public MeshDecimatorProHandle()
        {
        }
    }
}

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Empty registration type with only a parameterless constructor.
    /// </summary>
    unsafe class IMeshDecimatorProRegistration: Jaltevio.Interop.IConversionRegistration
    {
        public IMeshDecimatorProRegistration()
        {
        }
    }
}

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct NativeHandle01
    {
        /// <summary>
        /// The struct's only content; Size = 8 fixes its layout to this one field.
        /// </summary>
        long m_handle;

        public static void Destroy(NativeHandle01* handle)
        {
            // Passes the pointer to the native destroy routine; the struct itself does no other
            // work.
            Module1.DestroyNativeHandle01(handle);
        }
    }
}
