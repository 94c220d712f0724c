/*
 * Wraps a native pick result in an EventArgs subclass. The constructor places a proxy, built by
 * Module1.biag, in 96 bytes of Module1 memory and stores it in a PickedEventArgsHandle. GetProxy
 * reads that pointer back, and Dispose clears the handle.
 */
using System;
using System.ComponentModel;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Interop;


namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Encapsulates the arguments associated with the <see cref="PickedEventHandler"/> event.
    /// </summary>
    public partial class PickedEventArgs : EventArgs, IPickedEventArgs, Jaltevio.Interop.IProxyContainer, IDisposable
    {
        /// <summary>
        /// Set during construction through ProxyHandle, and GetProxy reads it directly.
        /// </summary>
        private Jaltevio.Interop.Template.PickedEventArgsHandle m_proxy;

        internal unsafe PickedEventArgs(Jaltevio.System.Template.NativeHandle07* unmanagedObject)
        {
            // Allocates 96 bytes here, unlike the 160 used by the viewer wrappers, and the same 96
            // is passed to delete on failure.
            var memory = (Jaltevio.Interop.Template.NativeBlock022*)Module1.@new(96ul);
            Jaltevio.Interop.Template.NativeBlock022* proxy;
            bool constructed = false;
            try
            {
                // Null memory skips biag, so a null proxy is stored.
                proxy = memory != null ? Module1.biag(memory, this, unmanagedObject, true, 1) : null;
                constructed = true;
            }
            finally
            {
                // Frees the block only if biag threw, because then the flag is still false.
                if (!constructed)
                {
                    Module1.delete(memory, 96ul);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps the instance alive until its proxy has been stored.
            GC.KeepAlive(this);
        }

        internal unsafe Jaltevio.Interop.Template.NativeBlock022* GetProxy()
        {
            // The caller must keep this object alive while it uses the returned pointer.
            Jaltevio.Interop.Template.NativeBlock022* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get { return m_proxy ?? (m_proxy = new Jaltevio.Interop.Template.PickedEventArgsHandle()); }
        }

        /// <summary>
        /// Creates the handle first if it was missing, then assigns null to it.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases the proxy.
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

    internal partial class IPickedEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    internal class PickedEventArgsHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as a NativeBlock022 pointer without a check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock022* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock022*)Handle; }
    }
}
