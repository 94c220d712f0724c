/*
 * Wraps a native event-data object as managed EventArgs. The internal constructor allocates and
 * initializes a native proxy bound to this instance, and frees the allocation if initialization
 * throws. It then stores the pointer in a handle created on first access, which GetProxy reads
 * back. Dispose(true) releases the proxy by clearing that handle.
 */
using Jaltevio.Commands;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Jaltevio.Commands
{
    /// <summary>
    /// Provides data for execution events.
    /// </summary>
    /// <seealso cref="IExecutionEventArgs" />
    /// <seealso cref="EventArgs" />
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial class ExecutionEventArgs
        : EventArgs
        , IExecutionEventArgs
    {
        private Jaltevio.Interop.Template.ExecutionEventArgsHandle m_proxy;

        internal unsafe Jaltevio.Interop.Template.NativeBlock02* GetProxy()
        {
            var rv = m_proxy.Proxy();
            GC.KeepAlive(this);
            return rv;
        }

        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.ExecutionEventArgsHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Runs Library.Initialize once, before the type is first used.
        /// </summary>
        static ExecutionEventArgs()
        {
            Library.Initialize();
        }

        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// New receives this instance, the unmanaged object and a true flag. If New throws, success
        /// stays false and the finally block frees temp; a null Alloc result stores a null pointer.
        /// </summary>
        internal unsafe ExecutionEventArgs(Jaltevio.System.Template.NativeStub11* unmanagedObject)
        {
            Jaltevio.Interop.Template.NativeBlock02* temp = (Jaltevio.Interop.Template.NativeBlock02*)NativeBlock02.Alloc();
            Jaltevio.Interop.Template.NativeBlock02* proxy;
            bool success = false;
            try
            {
                if (temp != null)
                {
                    proxy = NativeBlock02.New(temp, (this), unmanagedObject, true, 1);
                }
                else proxy = null;
                success = true;
            }
            finally
            {
                if (!success) NativeBlock02.Free(temp);
            }

            // This first read of ProxyHandle creates m_proxy, which GetProxy relies on.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases the proxy; a false argument does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) ReleaseProxy();
        }

        /// <inheritdoc/>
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
    internal partial class ExecutionEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock02* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock02*)Handle; }
        public ExecutionEventArgsHandle() { }
    }
}
