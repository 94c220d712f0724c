/*
 * Wraps a native thumbnails generator in a managed object tied to a native proxy block. The block
 * is allocated in the constructor and held by a lazily created proxy handle. GetProxy reads that
 * handle as the proxy pointer, and Dispose clears it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio_.System.Template;

namespace Jaltevio.IO.Preview {
    public partial class ThumbnailsGenerator : IProxyContainer, IThumbnailsGenerator, IDisposable {

        /// <summary>
        /// Created by the ProxyHandle getter. GetProxy dereferences it directly, so it must exist
        /// before GetProxy is called.
        /// </summary>
        internal ThumbnailsGeneratorProxyHandle m_proxy;

        internal unsafe NativeBlock80* GetProxy() {
            NativeBlock80* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle {
            get {
                if ( m_proxy == null )
                    m_proxy = new ThumbnailsGeneratorProxyHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// Creates managed wrapper of <see cref="NativeStub03"/> unmanaged object.
        /// </summary>
        internal unsafe ThumbnailsGenerator (Jaltevio.System.Template.NativeStub03* unmanagedObject) : base() {
            unsafe {
                // Allocate managed object proxy
                NativeBlock80* proxy = (NativeBlock80*)Module1.@new(96ul);
                NativeBlock80* created;
                try {
                    created = proxy != null ? Module1.ConstructThumbnailsGeneratorProxy(proxy, this, unmanagedObject, true, 1) : null;
                } catch {
                    Module1.delete(proxy, 96ul);
                    throw;
                }
                // Reading ProxyHandle here creates m_proxy, which makes GetProxy usable
                // afterwards.
                ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)created;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Only the disposing path clears the handle; passing false does nothing.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing) {
            if ( disposing ) {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
