/*
 * Wraps a native input-events map object as a managed IInputEventsMap. The constructor allocates a
 * native record, initializes it with this instance and the unmanaged object, and frees it if
 * initialization throws. It stores the pointer in a handle created on first access. GetProxy casts
 * the pointer back, and Dispose(true) clears it.
 */
using Jaltevio.Commands;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Jaltevio.Commands
{
    /// <seealso cref="IInputEventsMap" />
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial class InputEventsMap
        : IInputEventsMap
    {
        private Jaltevio.Interop.Template.InputEventsMapHandle m_proxy;

        internal unsafe Jaltevio.Interop.Template.NativeBlock03* GetProxy()
        {
            var rv = m_proxy.Proxy();
            GC.KeepAlive(this);
            return rv;
        }

        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.InputEventsMapHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Runs Library.Initialize once, before the type is first used.
        /// </summary>
        static InputEventsMap()
        {
            Library.Initialize();
        }

        /// <summary>
        /// success is set only after New returns, so any exception from New frees temp. If Alloc
        /// returns null, proxy stays null and a null pointer is stored.
        /// </summary>
        internal unsafe InputEventsMap(Jaltevio.System.Template.NativeSlotF* unmanagedObject)
        {
            Jaltevio.Interop.Template.NativeBlock03* temp = (Jaltevio.Interop.Template.NativeBlock03*)NativeBlock03.Alloc();
            Jaltevio.Interop.Template.NativeBlock03* proxy;
            bool success = false;
            try
            {
                if (temp != null)
                {
                    proxy = NativeBlock03.New(temp, (this), unmanagedObject, true, 1);
                }
                else proxy = null;
                success = true;
            }
            finally
            {
                if (!success) NativeBlock03.Free(temp);
            }

            // This first read of ProxyHandle creates m_proxy, which GetProxy dereferences without
            // a null check.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path clears the handle; a false argument does nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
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
    internal partial class InputEventsMapHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as the map's native record type.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock03* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock03*)Handle; }
        public InputEventsMapHandle() { }
    }
}
