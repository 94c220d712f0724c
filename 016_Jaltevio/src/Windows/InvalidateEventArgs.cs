/*
 * Event arguments backed by a 96-byte native block. The internal constructor allocates and builds
 * the block, frees it if construction throws, and stores its pointer in a lazily created handle
 * that GetProxy reads back. Dispose(true) clears that pointer through ReleaseHandle.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.InteropServices;
    using Jaltevio.Interop;

    public partial class InvalidateEventArgs: EventArgs, IInvalidateEventArgs, IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Created by the ProxyHandle getter. GetProxy reads this field directly, so it depends on
        /// the constructor having set the handle first.
        /// </summary>
        private Jaltevio.Interop.Template.InvalidateEventArgsHandle m_proxy;

        internal unsafe Jaltevio.Interop.Template.NativeBlock742* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock742* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.InvalidateEventArgsHandle();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Runs Library.Initialize before the first instance is built, so it precedes the
        /// constructor's Module1 calls.
        /// </summary>
        static InvalidateEventArgs()
        {
            Library.Initialize();
        }

        internal unsafe InvalidateEventArgs(Jaltevio.System.Template.NativeResourceEleven* unmanagedObject)
        {
            // Follows the same allocate, construct or free sequence as InputEventCollection. The
            // same 96 bytes must be passed to both new and delete.
            Jaltevio.Interop.Template.NativeBlock742* ptr = (Jaltevio.Interop.Template.NativeBlock742*)Module1.@new(96ul);
            bool constructed = false;
            Jaltevio.Interop.Template.NativeBlock742* proxy;
            try
            {
                if (ptr != (Jaltevio.Interop.Template.NativeBlock742*)0)
                {
                    proxy = Module1.ConstructInvalidateEventArgsRecord(ptr, this, unmanagedObject, true, 1);
                    constructed = true;
                }
                else
                {
                    // A null allocation leaves a null pointer in the handle instead of throwing.
                    proxy = (Jaltevio.Interop.Template.NativeBlock742*)0L;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)ptr, 96ul);
                }
            }
            // Assigning through ProxyHandle creates the handle object that GetProxy later reads
            // through m_proxy.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Dispose(false) does nothing; true clears the handle pointer through ReleaseHandle.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseHandle();
            }
        }
        /// <summary>
        /// Dispose(true) runs first, and SuppressFinalize then removes this object from
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
