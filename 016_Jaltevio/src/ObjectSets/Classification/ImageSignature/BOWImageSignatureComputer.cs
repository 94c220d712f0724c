/*
 * Wraps a native image signature computer in a managed object that holds a proxy handle. The
 * internal constructor builds a native proxy around a given unmanaged object and stores it in a
 * handle that is created on first use. GetProxy reads that pointer back as a NativeBlock332*, and
 * Dispose clears it. GetProxy needs the handle to exist already, and the constructor's write
 * through ProxyHandle creates it.
 */
using System;
using System.Runtime.InteropServices;
using Meta.Numerics.Matrices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;  
using Jaltevio.Interop.Template;  
using Jaltevio.ObjectSets; 
using Jaltevio.ObjectSets.Classification; 
using Jaltevio.ObjectSets.Classification.ImageSignature; 
using Jaltevio.System.Serialization.Xml; 
using Jaltevio.System.Template;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
    #region BOWImageSignatureComputer

    public partial class BOWImageSignatureComputer :
                IProxyContainer, IBOWImageSignatureComputer, Jaltevio.System.Serialization.Binary.ISerializable, IDisposable
    {
        #region Constructors

        #region Private

        /// <summary>
        /// Allocates a 96-byte native block, passes it with this wrapper and the unmanaged object
        /// to Module1.bnhh, and keeps the returned pointer as the proxy. If the allocation returns
        /// null, bnhh is skipped and a null proxy is stored.
        /// </summary>
        internal unsafe BOWImageSignatureComputer(NativeBlock17* unmanagedObject)
        {
            NativeBlock332* memory = (NativeBlock332*)Module1.@new(96ul);
            NativeBlock332* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.bnhh(memory, this, unmanagedObject, true, 1);
                constructed = true;
            }
            finally
            {
                // Frees the block only when bnhh threw; after a successful call it stays alive
                // behind the proxy.
                if (!constructed)
                    Module1.delete((void*)memory, 96ul);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        #endregion

        #endregion

		#region IProxyContainer
		
        #region IProxyContainer.Proxy

        internal unsafe NativeBlock332* GetProxy()
        {
            NativeBlock332* proxy = m_proxy.Proxy ();
            return proxy;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Creates the handle on first read, so every write to Handle goes through this getter.
            get
            {
                if (Object.ReferenceEquals (m_proxy,  null))
                    m_proxy = new SignatureComputerProxyHandle ();
                return m_proxy;
            }
        }
        SignatureComputerProxyHandle m_proxy;

        #endregion
        #endregion

        #region IDisposable

        protected virtual unsafe void Dispose (
                [MarshalAs(UnmanagedType.U1)]
                Boolean disposing)
        {
            // Only explicit disposal clears the handle; with disposing false nothing happens here.
            if (disposing)
            {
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

    #endregion


    internal class IBOWImageSignatureComputerRegistration : IConversionRegistration
    {
        public IBOWImageSignatureComputerRegistration ()
        {
        }
    }
}

namespace Jaltevio.Interop.Template
{
    internal class SignatureComputerProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock332* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock332*)Handle; }
        public SignatureComputerProxyHandle ()
        {
        }
    }
}
