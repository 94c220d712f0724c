/*
 * A binary-serialization writer that holds its native counterpart in a lazily created
 * BinaryWriterProxyHandle. GetProxy returns the raw pointer, and disposing clears the handle. The
 * single-argument Write forwards with false, and two static switches read and set format settings
 * kept on the native side through Module1.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.System.Serialization.Binary
{
    public partial class Writer : IProxyContainer, IWriter, IDisposable
    {
        private BinaryWriterProxyHandle m_proxy;

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Write(object @object)
        {
            return this.Write(@object, false);
        }

        /// <summary>
        /// Reads m_proxy directly, so ProxyHandle must have been read at least once to create it.
        /// KeepAlive keeps the writer reachable until the pointer has been fetched.
        /// </summary>
        internal unsafe NativeBlock682* GetProxy()
        {
            NativeBlock682* proxyRef = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxyRef;
        }

        [ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never), Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new BinaryWriterProxyHandle();
                }
                return this.m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The property is static, so its value is not tied to any Writer instance. Getter and
        /// setter go straight to Module1.brby and Module1.bvst, with the bool marshaled as one
        /// byte.
        /// </summary>
        public static bool SaveIntAsInt64
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.brby();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.bvst(value);
            }
        }

        /// <summary>
        /// Uses the same pattern through Module1.brbz and Module1.bvss.
        /// </summary>
        public static bool SaveStringAsAnsi
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.brbz();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.bvss(value);
            }
        }
    }
}
