/*
 * Wraps a native reader object in a managed Reader. The constructor allocates a native proxy
 * block, binds it to this instance and the native object, and stores it in a lazily created
 * ReaderHandle. GetProxy reads the raw block pointer back out of that handle, and Dispose clears
 * the handle. LASReader_ILASReaderRegistration and LAZReader_ILASReaderRegistration are empty
 * IConversionRegistration types.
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
using Jaltevio.IO;
using Jaltevio.System.Template;
using Jaltevio.Interop.Template;

namespace Jaltevio.IO
{
    public unsafe partial class Reader: Jaltevio.Interop.IProxyContainer, IReader, IDisposable
    {
        /// <summary>
        /// Assigned only by the ProxyHandle getter, and the constructor goes through that getter,
        /// so after construction this is never null.
        /// </summary>
        internal Jaltevio.Interop.Template.ReaderHandle m_proxy;

        internal Jaltevio.Interop.Template.NativeBlock83* GetProxy()
        {
            var r = m_proxy.Proxy();
            // Keeps this instance reachable until the raw pointer has been read from its handle.
            GC.KeepAlive(this);
            return r;
        }


        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get { 
                if (m_proxy == null) {
                    m_proxy = new Jaltevio.Interop.Template.ReaderHandle();
                }
                return m_proxy;
            }
        }

        internal Reader(Jaltevio.System.Template.NativeReaderSource* unmanagedObject)
        {
            // The 96-byte count given here must match the count given to delete in the finally
            // block, so both change together.
            var pWrapper = (Jaltevio.Interop.Template.NativeBlock83*)Module1.@new(96ul);
            var isFreeOnFailure = false;
            try {
                if (pWrapper != (void*)0) {
                    var wrapper = Module1.CreateReaderProxy(pWrapper, this, unmanagedObject, true, 1);
                    // Set as soon as the proxy call returns, so the finally block deletes the
                    // block only if CreateReaderProxy throws.
                    isFreeOnFailure = true;
                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)wrapper;
                    GC.KeepAlive(this);
                    return;
                }
                // A null allocation also suppresses the delete, since there is no block to free.
                isFreeOnFailure = true;
            } finally {
                if (!isFreeOnFailure)
                    Module1.delete((void*)pWrapper, 96ul);
            }
            // Reached only after a null allocation, which leaves the handle holding null.
            ProxyHandle.Handle = null;
        GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the handle; a call with false does nothing.
            if (disposing) {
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
    unsafe class ReaderHandle: SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets the stored handle value as a NativeBlock83 pointer, with no null check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock83* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock83*)Handle; }
        public ReaderHandle()
        {
        }
    }
}

namespace Jaltevio.PointClouds.IO
{
    unsafe class LASReader_ILASReaderRegistration: Jaltevio.Interop.IConversionRegistration
    {
        public LASReader_ILASReaderRegistration()
        {
        }
    }

    unsafe class LAZReader_ILASReaderRegistration: Jaltevio.Interop.IConversionRegistration
    {
        public LAZReader_ILASReaderRegistration()
        {
        }
    }
}
