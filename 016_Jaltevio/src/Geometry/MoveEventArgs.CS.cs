/*
 * Event arguments backed by a native proxy kept in MoveEventArgsProxyHandle. The internal
 * constructor takes a 96-byte block from Module1.@new, has Module1.bczy build the proxy in it, and
 * stores the result in the handle. GetProxy hands the raw pointer to internal callers, and
 * Dispose(true) goes through ReleaseProxy, which sets Handle to null.
 */
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.System;
using Jaltevio.Interop;

namespace Jaltevio.Geometry
{
    public class MoveEventArgs : global::System.EventArgs, IMoveEventArgs, Interop.IProxyContainer, global::System.IDisposable
    {

        /// <summary>
        /// Created through ProxyHandle in the internal constructor and read directly by GetProxy.
        /// </summary>
        private Interop.Template.MoveEventArgsProxyHandle m_proxy ;

        internal unsafe MoveEventArgs(Jaltevio_.System.Template.NativeHandle61* unmanagedObject) {
            Jaltevio.Interop.Template.NativeBlock412* pUI;
            Jaltevio.Interop.Template.NativeBlock412* createdProxy;
            unsafe
            {
                pUI = (Jaltevio.Interop.Template.NativeBlock412*)Module1.@new(96);
                // exportException becomes true only after the try body completes, so
                // Module1.delete frees the 96-byte block only when bczy threw. A null block from
                // @new leaves the proxy null.
                bool exportException = false;
                try
                {
                    if (pUI != null)
                    {
                        createdProxy = Module1.bczy(pUI, this, unmanagedObject, true, 1);
                    }
                    else
                    {
                        createdProxy = null;
                    }
                    exportException = true;
                }
                finally
                {
                    if (!exportException)
                        Module1.delete(pUI, 96);
                }
                this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)createdProxy;
            }
            global::System.GC.KeepAlive(this);
        }
        public MoveEventArgs(ICoordinatesD location) {
        }

        /// <summary>
        /// Reads m_proxy directly, so it depends on ProxyHandle having created the handle first.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeBlock412* GetProxy() {
            unsafe
            {
                Jaltevio.Interop.Template.NativeBlock412* returnValue = this.m_proxy.Proxy();
                 global::System.GC.KeepAlive(this);
                 return returnValue;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        [ReadOnly(true)]
        public virtual Interop.SafeProxyHandle ProxyHandle {
            // Creates the handle wrapper on first access and reuses it afterwards.
            get {
                if (this.m_proxy == null)
                    this.m_proxy = new Interop.Template.MoveEventArgsProxyHandle();
                 return this.m_proxy;
            }
        }
        
        private unsafe void ReleaseProxy() {
            unsafe 
            {
                this.ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Releases through ReleaseProxy; with disposing false nothing happens. U1 marshals the
        /// bool as one byte.
        /// </summary>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing) {
            if (disposing)
            {
                this.ReleaseProxy();
            }
        }

        /// <summary>
        /// Dispose(true) releases the proxy, then SuppressFinalize skips finalization.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }

}

namespace Jaltevio.Interop.Template
{
    internal class MoveEventArgsProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as NativeBlock412* with no check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock412* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock412*)Handle; }

    }
}
namespace Jaltevio.Geometry
{
    internal class IMoveEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
