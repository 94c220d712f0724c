/*
 * Wraps an unmanaged tracing-event object for managed handlers. The internal constructor creates a
 * native proxy bound to this instance and stores its pointer in a handle that is created on first
 * read of ProxyHandle, and GetProxy reads that pointer back. Dispose(true) goes through Destroy to
 * clear the pointer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.System.Diagnostic
{
    /// <summary>
    /// Data structure for tracing event
    /// </summary>
    public partial class TracingEventArgs : EventArgs, ITracingEventArgs, IProxyContainer, IDisposable
    {
        Jaltevio.Interop.Template.TracingEventArgsHandle m_proxy;

        internal unsafe Jaltevio.Interop.Template.NativeBlock522* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock522* returnValue = m_proxy.Proxy();
            GC.KeepAlive(this);
            return returnValue;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
        { m_proxy = new Jaltevio.Interop.Template.TracingEventArgsHandle(); }
                return m_proxy;
            }
        }

        private unsafe void Destroy()
        {
            // Remove unmanaged object
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        internal unsafe TracingEventArgs(Jaltevio.System.Template.NativeTracingEventArgs* unmanagedObject)
            : base()
        {
            // Create proxy object
            Jaltevio.Interop.Template.NativeBlock522*  proxy = (Jaltevio.Interop.Template.NativeBlock522* )Module1.@new(96);
            Boolean success = false;
            try
            {
                if (proxy != null)
                {
                    // Create proxy
                    proxy = Module1.bmwi( proxy, this, unmanagedObject, true, 1);
                }
                success = true;
            }
            finally
            {
                if (success == false)
                    Module1.delete( proxy, 96);
            }
            // Cache proxy object
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy * )proxy;
            // Keep proxy alive
            GC.KeepAlive(this); 
        }

        /// <summary>
        /// Only the disposing path does any work; a false argument leaves the handle as it is.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {    
                    // Remove unmanaged object
                    Destroy();
            }
        }

        /// <summary>
        /// Dispose of instance of native object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

}
