/*
 * Wraps a native object in a managed class and forwards its PropertyChanging and PropertyChanged
 * events through lazily created weak multicast delegates. Adding the first handler to an event
 * calls a native Module1 function on the proxy, and removing the last one calls its counterpart,
 * so the native side is hooked only while managed handlers exist. The raise_ methods invoke those
 * delegates. The internal constructor builds the proxy in a 160-byte native block via Module1.bhlx
 * and frees the block if that call throws; Dispose clears the handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.Images.Color
{
    public partial class ColorSpace : Jaltevio.Interop.IProxyContainer, IColorSpace, Jaltevio.System.IPropertyChangeEvents, IDisposable
    {
        private Jaltevio.Interop.Template.ColorSpaceHandle m_proxy;

        public virtual unsafe event
            Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The delegate's bool value is captured before the add; bhlw runs only when that
                // value was false, so later handlers don't hook the native side again.
                bool hasValue = GetPropertyChanging();
                GetPropertyChanging().Add(value);

                if (hasValue is false)
                    Module1.bhlw(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                // bhlv runs only when the delegate's bool value went from true to false across
                // this removal; if it was already false, nothing is called.
                bool hadValue = GetPropertyChanging();
                GetPropertyChanging().Remove(value);

                if (hadValue && !GetPropertyChanging())
                    Module1.bhlv(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        public virtual unsafe event
            Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same first-handler rule as PropertyChanging, with bhlu as the hook.
                bool hasValue = GetPropertyChanged();
                GetPropertyChanged().Add(value);

                if (hasValue is false)
                    Module1.bhlu(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                // bhlt unhooks only after the last handler leaves.
                bool hadValue = GetPropertyChanged();
                GetPropertyChanged().Remove(value);

                if (hadValue && !GetPropertyChanged())
                    Module1.bhlt(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        internal unsafe Jaltevio.Interop.Template.RecordHeader* GetProxy() { var u = m_proxy.Proxy(); GC.KeepAlive(this); return u; }

    }

    public partial class ColorSpace : IColorSpace
    {

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy is null) m_proxy = new Jaltevio.Interop.Template.ColorSpaceHandle(); return m_proxy; } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
        public override string ToString() { string res = this.Name.LocalizedString; GC.KeepAlive(this); return res; }

        internal unsafe ColorSpace(Jaltevio_.System.Template.NativeColorSpace* unmanagedObject) {
            // committed stays false only if bhlx throws, and then the 160-byte block is deleted in
            // the finally; a null allocation leaves the handle at zero.
            var p = (Jaltevio.Interop.Template.RecordHeader*)Module1.@new(160); bool committed = false; try { if (p != null) {
            var r = Module1.bhlx(p, this, unmanagedObject, true, 1); committed = true;
    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)r; } else { ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)0; committed = true; } } finally { if (committed is false) Module1.delete(p, (ulong)160); }
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }

        Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// Created on first call so that an event with no handlers allocates nothing; add, remove
        /// and raise all go through here.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging is null)
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();

            return m_PropertyChanging;
        }

        Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged is null)
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();

            return m_PropertyChanged;
        }
    }
}

namespace Jaltevio.Interop.Template
{
    internal class ColorSpaceHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.RecordHeader* Proxy() { return (global::Jaltevio.Interop.Template.RecordHeader*)Handle; }
    }
}
