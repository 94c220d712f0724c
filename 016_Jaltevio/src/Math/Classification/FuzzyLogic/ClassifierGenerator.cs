/*
 * Wraps a native classifier generator object behind a lazily created ClassifierSafeHandle. The
 * internal constructor allocates a 96-byte block, builds the native proxy in it and stores the
 * resulting pointer in the handle. GetProxy then reads that pointer back as a NativeBlock142
 * pointer for native calls. Disposing clears the handle's pointer.
 */
using System;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Math.Classification.FuzzyLogic;

namespace Jaltevio.Math.Classification.FuzzyLogic
{
    /****************************************************************************/
    /// <summary>
    /// An instance of the (native) type ::Jaltevio::Math::Classification::FuzzyLogic::ClassifierGenerator.
    /// </summary>
    /****************************************************************************/
    
    public partial class ClassifierGenerator : IProxyContainer, IClassifierGenerator, IDisposable
    {
        private ClassifierSafeHandle m_proxy;

        internal unsafe NativeBlock142* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // The handle is created on first access, so the constructor can assign Handle
                // through this property without a separate initialisation step.
                if (m_proxy == null)
                {
                    m_proxy = new ClassifierSafeHandle();
                }
                return m_proxy;
            }
        }

        internal unsafe ClassifierGenerator(Jaltevio.System.Template.NativeCleanupHandle* unmanagedObject)
        {
            NativeBlock142* memory = (NativeBlock142*)Module1.@new(96ul);
            NativeBlock142* proxy;
            try
            {
                // If the allocation returned null, construction is skipped and the handle ends up
                // holding null instead of an exception being raised.
                proxy = memory != null ? Module1.ConstructClassifierProxy(memory, this, unmanagedObject, true, 1) : null;
            }
            catch
            {
                // Frees the block with the same size it was allocated with, so it is not left
                // allocated when the proxy constructor throws, then rethrows the original
                // exception.
                Module1.delete(memory, 96ul);
                throw;
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an explicit Dispose call clears the pointer; with disposing false nothing
                // happens.
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
