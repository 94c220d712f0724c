/*
 * Wraps a native reference database in a managed object, using the same proxy scheme as the
 * signature computer. The internal constructor builds a native proxy around an unmanaged object
 * and stores it in a ReferenceDatabaseProxyHandle that is created on first use. GetProxy returns
 * that proxy as a NativeBlock342*, and Dispose sets it to null. GetProxy reads m_proxy directly,
 * so it relies on the constructor's write through ProxyHandle having created the handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Meta.Numerics.Matrices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.ObjectSets.Classification.ImageSignature;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Template;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
    #region IBOWReferenceDatabase

    public partial class BOWReferenceDatabase: IProxyContainer, IBOWReferenceDatabase, IDisposable
    {
        #region Constructors

        #region IProxyContainer
		
        #region IProxyContainer.Proxy

        /// <summary>
        /// Reads m_proxy without the lazy getter, so it assumes the constructor has already run.
        /// </summary>
        internal unsafe NativeBlock342* GetProxy()
        {
            NativeBlock342* proxy = m_proxy.Proxy ();
            return proxy;
        }
    
        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (Object.ReferenceEquals (m_proxy,  null))
                    m_proxy = new ReferenceDatabaseProxyHandle ();
                return m_proxy;
            }
        }
        ReferenceDatabaseProxyHandle m_proxy;

        #endregion
        #endregion

        internal unsafe BOWReferenceDatabase(NativeReferenceDatabaseObject* unmanagedObject)
        {
            // Allocates 96 bytes and lets Module1.bniq build the proxy in them; a null allocation
            // leaves the stored proxy null.
            NativeBlock342* memory = (NativeBlock342*)Module1.@new(96ul);
            NativeBlock342* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.bniq(memory, this, unmanagedObject, true, 1);
                constructed = true;
            }
            finally
            {
                // The block is released only if bniq threw before constructed was set.
                if (!constructed)
                    Module1.delete((void*)memory, 96ul);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        #endregion
        #region IDisposable

        protected virtual unsafe void Dispose (
                [MarshalAs(UnmanagedType.U1)]
                Boolean disposing)
        {
            if (disposing)
            {
                // Clearing the handle is the only cleanup, and it runs only on explicit disposal.
                ProxyHandle.Handle = null;
            }
        }
    
        /// <summary>
        /// Disposes of the object, releasing all associated unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion
    }

    #endregion IBOWReferenceDatabase


    internal class IBOWReferenceDatabaseRegistration : IConversionRegistration
    {
        public IBOWReferenceDatabaseRegistration ()
        {
        }
    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Gives GetProxy the raw Handle typed as NativeBlock342*, with no check of its value.
    /// </summary>
    internal class ReferenceDatabaseProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock342* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock342*)Handle; }
        public ReferenceDatabaseProxyHandle ()
        {
        }
    }
}
