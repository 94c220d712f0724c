/*
 * Wraps a native image extended property in a managed object that holds a native proxy pointer and
 * forwards three native events to managed handlers. Each event keeps its handlers in a weak
 * multicast container created on first use. The native side is hooked when the first handler
 * arrives and unhooked when the last one leaves, and each raise_ method passes an event on to its
 * container. The internal constructor builds the proxy, Dispose clears it, and the static
 * constructor runs Library.Initialize.
 */
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    public partial class ImageExtendedProperty : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IExtendedProperty, Jaltevio.System.IPropertyChangeEvents, ICloneable, IDisposable
    {
        /// <summary>
        /// Created lazily by ProxyHandle; the event accessors and GetProxy read the native pointer
        /// from it.
        /// </summary>
        private ImageExtendedPropertyHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_UpdateValue;
        /// <summary>
        /// Creates the container on the first call, so every accessor can test and change it
        /// without a null check.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetUpdateValue()
        {
            if (m_UpdateValue == null)
            {
                m_UpdateValue = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_UpdateValue;
        }

        public virtual event EventHandler UpdateValue
        {
            // The container's bool conversion is read before the handler is added, and the native
            // add call runs only if it was false. The native event is therefore hooked when
            // handlers start, not once per handler.
            add { bool _hadHandlers = GetUpdateValue(); GetUpdateValue().Add(value); if (!_hadHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyaddUpdateValue(_proxyImpl); } } GC.KeepAlive(this); }
            // The bool conversion is read before and after the removal, and the native remove call
            // runs only when it goes from true to false.
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetUpdateValue(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyremoveUpdateValue(_proxyImpl); } } GC.KeepAlive(this); }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_UpdateValue(object sender, EventArgs e) => GetUpdateValue().Invoke(sender, e);
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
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
            add { bool _hadHandlers = GetPropertyChanging(); GetPropertyChanging().Add(value); if (!_hadHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyaddPropertyChanging((RecordMap*)_proxyImpl); } } GC.KeepAlive(this); }
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetPropertyChanging(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyremovePropertyChanging((RecordMap*)_proxyImpl); } } GC.KeepAlive(this); }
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
            add { bool _hadHandlers = GetPropertyChanged(); GetPropertyChanged().Add(value); if (!_hadHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyaddPropertyChanged((RecordMap*)_proxyImpl); } } GC.KeepAlive(this); }
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetPropertyChanged(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { Jaltevio.Interop.NativeInteropRecord08* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.imageextendedpropertyremovePropertyChanged((RecordMap*)_proxyImpl); } } GC.KeepAlive(this); }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e) => GetPropertyChanged().Invoke(new object[]{sender, e});
        /// <summary>
        /// KeepAlive keeps this wrapper reachable until the pointer has been read from the handle.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord08* GetProxy() { Jaltevio.Interop.NativeInteropRecord08* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never), Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new ImageExtendedPropertyHandle(); } return m_proxy; }  }
        /// <summary>
        /// Allocates the proxy memory natively, lets the native constructor build the proxy around
        /// this wrapper and the given object, and stores the result in ProxyHandle.
        /// </summary>
        internal unsafe ImageExtendedProperty(Jaltevio_.System.Template.Block8Part48* unmanagedObject)
        {
            Jaltevio.Interop.NativeInteropRecord08* memory = (Jaltevio.Interop.NativeInteropRecord08*)Module1.@new(160UL);
            Jaltevio.Interop.NativeInteropRecord08* proxy = null;
            bool constructed = false;
            try {
                // If the allocation gives null, proxy stays null and the handle is set to null.
                if (memory != null) {
                    proxy = Module1.imageextendedpropertyctor(memory, this, unmanagedObject, 1);
                }
                // Reached only if the native constructor returned; if it threw, the finally block
                // frees the memory with the size it was allocated with.
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 160UL);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// Runs Library.Initialize before any instance of this type is created or any static member
        /// is used.
        /// </summary>
        static ImageExtendedProperty() { Library.Initialize(); }
        /// <summary>
        /// With disposing false nothing happens; with true the handle is set to null, just as
        /// ReleaseProxy does.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
