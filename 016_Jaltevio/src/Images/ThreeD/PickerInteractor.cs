/*
 * Wraps a native picker object. The constructor builds a proxy with Module1.bibe in 160 bytes and
 * stores it in a PickerInteractorHandle. The Picked event keeps its handlers in a
 * WeakMulticastDelegate list that is created on demand. It calls Module1.bibc when the list's bool
 * value turns true and bibb when it turns false, and raise_Picked passes sender and the pick
 * arguments to that list. Dispose clears the handle.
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
    /// A class of picker interactor that can capture the 3D coordinate of a 2D image position. 
    /// </summary>
    public partial class PickerInteractor : IPickerInteractor, Jaltevio.Interop.IProxyContainer, IDisposable
    {
        /// <summary>
        /// Created by ProxyHandle when the constructor stores the proxy. The Picked accessors and
        /// GetProxy dereference it directly.
        /// </summary>
        private Jaltevio.Interop.Template.PickerInteractorHandle m_proxy;
        /// <summary>
        /// Stays null until the first add, remove or raise of Picked.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Picked;

        /// <summary>
        /// Unlike the viewer wrappers, this class has no static constructor.
        /// </summary>
        internal unsafe PickerInteractor(Jaltevio.System.Template.NativeHandle09* unmanagedObject)
        {
            var memory = (Jaltevio.Interop.NativeInteropRecord12*)Module1.@new(160ul);
            Jaltevio.Interop.NativeInteropRecord12* proxy;
            bool constructed = false;
            try
            {
                // When memory is null, bibe is skipped and a null proxy reaches the handle.
                proxy = memory != null ? Module1.bibe(memory, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                // Frees the 160-byte block only when bibe threw. The size here must stay equal to
                // the allocation size.
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps this instance reachable until the proxy that refers to it has been stored.
            GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetPicked()
        {
            if (m_Picked == null)
            {
                m_Picked = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Picked;
        }

        public virtual unsafe event PickedEventHandler Picked
        {
            add
            {
                // The bool value is read before the add, so only a handler that finds the list
                // false triggers Module1.bibc. For example, adding three handlers in a row makes
                // one native call.
                bool hadHandlers = GetPicked();
                GetPicked().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.NativeInteropRecord12* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bibc(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPicked();
                GetPicked().Remove(value);
                // Removing a handler triggers Module1.bibb only when the list changes from true to
                // false. While other handlers remain, no native call is made.
                if (hadHandlers && !GetPicked())
                {
                    Jaltevio.Interop.NativeInteropRecord12* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bibb(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Picked(object sender, IPickedEventArgs e)
        {
            GetPicked().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// KeepAlive only covers reading the pointer. Later use of the pointer needs this object to
        /// stay alive.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord12* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord12* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get { return m_proxy ?? (m_proxy = new Jaltevio.Interop.Template.PickerInteractorHandle()); }
        }

        /// <summary>
        /// ProxyHandle creates a handle if none exists, and then null is assigned to it.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A call with false leaves the handle alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class IPickerInteractorRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    internal class PickerInteractorHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as a NativeInteropRecord12 pointer, a type from Jaltevio.Interop
        /// rather than its Template namespace, with no check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord12* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord12*)Handle; }
    }
}
