/*
 * Wraps a native rule in a managed IRule that holds a proxy handle. The internal constructor
 * builds a proxy in a 96-byte native block around the given unmanaged rule and stores it through
 * ProxyHandle, which creates a RuleProxyHandle on first use. GetProxy returns that pointer as a
 * NativeBlock582*, and Dispose clears it. An empty IRuleRegistration class is declared alongside.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions.Rules;
using Jaltevio.System.Template;
using Object = global::System.Object;

namespace Jaltevio.System.Functions.Rules
{
    #region IRule

    public partial class Rule : IProxyContainer, IRule, IDisposable
    {
        #region Private

        /// <summary>
        /// Passes the new block, this wrapper and the unmanaged rule to Module1.bnds; if the
        /// allocation returns null, the proxy stays null and null is stored.
        /// </summary>
        internal unsafe Rule(NativeRuleObject* unmanagedObject)
        {
            NativeBlock582* memory = (NativeBlock582*)Module1.@new(96ul);
            NativeBlock582* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.bnds(memory, this, unmanagedObject, true, 1);
                constructed = true;
            }
            finally
            {
                // Frees the block only when bnds threw, so a proxy that was built keeps its
                // memory.
                if (!constructed)
                    Module1.delete((void*)memory, 96ul);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        #endregion

        #region IProxyContainer
        
        
        # region IProxyContainer.Proxy

        /// <summary>
        /// Uses m_proxy without the lazy getter, so it depends on the constructor having set it.
        /// </summary>
        internal unsafe NativeBlock582* GetProxy()
        {
            NativeBlock582* proxy = m_proxy.Proxy ();
            return proxy;
        }
    

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (Object.ReferenceEquals (m_proxy,  null))
                    m_proxy = new RuleProxyHandle ();
                return m_proxy;
            }
        }
        RuleProxyHandle m_proxy;

        # endregion

        #endregion
        #region IDisposable

        protected virtual unsafe void Dispose (
                [MarshalAs(UnmanagedType.U1)]
                bool disposing)
        {
            // Only explicit disposal resets the handle; a disposing value of false leaves it
            // untouched.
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

    #region Registration
    
    internal class IRuleRegistration : IConversionRegistration
    {
        public IRuleRegistration ()
        {
        }
    }

    #endregion
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Reinterprets the stored Handle as a NativeBlock582* for GetProxy.
    /// </summary>
    internal class RuleProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock582* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock582*)Handle; }
        public RuleProxyHandle ()
        {
        }
    }
}
