/*
 * Wraps a native object in a managed class that reaches it only through a lazily created safe
 * proxy handle. The internal constructor allocates a 96-byte block, passes it with this wrapper
 * and the unmanaged object to Module1.bhkz, and stores the returned pointer as the handle; if that
 * call throws, the finally block frees the block. GetProxy reads the handle back as a typed
 * pointer, and Dispose clears it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Images.Color
{
    public partial class ColorDistance : Jaltevio.Interop.IProxyContainer, IColorDistance, IDisposable
    {
        internal unsafe Jaltevio.Interop.Template.NativeBlock97* GetProxy() { var u = m_proxy.Proxy(); GC.KeepAlive(this); return u; }

        private Jaltevio.Interop.Template.ColorDistanceHandle m_proxy;

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy is null) m_proxy = new Jaltevio.Interop.Template.ColorDistanceHandle(); return m_proxy; } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
        public override string ToString() { string res = this.Name.LocalizedString; GC.KeepAlive(this); return res; }

        internal unsafe ColorDistance(Jaltevio_.System.Template.NativeColorDistance* unmanagedObject) {
            // committed turns true once bhkz returns or when the allocation came back null, so the
            // block is deleted only if bhkz throws.
            var p = (Jaltevio.Interop.Template.NativeBlock97*)Module1.@new(96); bool committed = false; try { if (p != null) {
            var r = Module1.bhkz(p, this, unmanagedObject, true, 1); committed = true;
    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)r; } else { ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)0; committed = true; } } finally { if (committed is false) Module1.delete(p, (ulong)96); }
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
    }
}

namespace Jaltevio.Interop.Template
{
    internal class ColorDistanceHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock97* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock97*)Handle; }
    }
}
