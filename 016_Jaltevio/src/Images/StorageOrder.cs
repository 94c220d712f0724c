/*
 * Managed wrapper around a native storage order, reached through a proxy pointer in ProxyHandle.
 * It forwards PropertyChanging and PropertyChanged from the native object to managed handlers,
 * kept in weak multicast containers made on first use. The native event is hooked when the first
 * handler arrives and unhooked when the last leaves. The internal constructor builds the proxy,
 * and ToString gives the Code property.
 */
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    public partial class StorageOrder : Jaltevio.Interop.IProxyContainer, IStorageOrder, Jaltevio.System.IPropertyChangeEvents, IDisposable
    {
        /// <summary>
        /// Created lazily by ProxyHandle; the constructor's assignment creates it, and the event
        /// accessors read the pointer from it.
        /// </summary>
        private StorageOrderHandle m_proxy;
        /// <summary>
        /// Allocates the proxy memory natively, builds the proxy around this wrapper and the given
        /// object, and stores it in ProxyHandle. There is no outer catch here, so an exception goes
        /// straight to the caller.
        /// </summary>
        internal unsafe StorageOrder(Jaltevio_.System.Template.NativeCell18* unmanagedObject)
        {
            Jaltevio.Interop.Template.BlockState* memory = (Jaltevio.Interop.Template.BlockState*)Module1.@new(160UL);
            Jaltevio.Interop.Template.BlockState* proxy = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    proxy = Module1.storageorderctor(memory, this, unmanagedObject, true, 1);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    // Runs only if the native constructor threw, and frees the memory with the
                    // size it was allocated with.
                    Module1.delete(memory, 160UL);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// Makes the container on the first call, so the accessors can test it without a null
        /// check.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            // The native add call runs only when the container's bool conversion was false before
            // this handler was added, so the native event is not hooked once per handler.
            add { bool _hadHandlers = GetPropertyChanging(); GetPropertyChanging().Add(value); if (!_hadHandlers) { unsafe { Jaltevio.Interop.Template.BlockState* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.storageorderaddPropertyChanging(_proxyImpl); } } GC.KeepAlive(this); }
            // The native remove call runs only when that conversion goes from true to false across
            // the removal.
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetPropertyChanging(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { Jaltevio.Interop.Template.BlockState* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.storageorderremovePropertyChanging(_proxyImpl); } } GC.KeepAlive(this); }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e) => GetPropertyChanging().Invoke(new object[]{sender, e});
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add { bool _hadHandlers = GetPropertyChanged(); GetPropertyChanged().Add(value); if (!_hadHandlers) { unsafe { Jaltevio.Interop.Template.BlockState* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.storageorderaddPropertyChanged(_proxyImpl); } } GC.KeepAlive(this); }
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetPropertyChanged(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { Jaltevio.Interop.Template.BlockState* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.storageorderremovePropertyChanged(_proxyImpl); } } GC.KeepAlive(this); }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e) => GetPropertyChanged().Invoke(new object[]{sender, e});
        internal unsafe Jaltevio.Interop.Template.BlockState* GetProxy() { BlockState* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new StorageOrderHandle(); } return m_proxy; }  }
        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// Returns the Code property.
        /// </summary>
        public override string ToString() => this.Code;
        /// <summary>
        /// The handle is cleared only when disposing is true; Dispose() passes true and also stops
        /// finalization.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
