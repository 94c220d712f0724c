/*
 * Wraps a native drawing-tool object in a managed Component through a native proxy, and relays
 * property-change notifications through weak multicast delegate lists. The internal constructor
 * builds the proxy from the unmanaged object with Module1 calls and stores the pointer in a lazily
 * created DrawingToolProxyHandle. GetProxy reads that pointer back for each native call. Each
 * event's native hook is switched on or off by the add and remove accessors as the handler list
 * changes. Disposing clears the proxy handle before the Component base is disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Drawing.ThreeD
{
    public class DrawingTool : Component, Jaltevio.Drawing.ThreeD.IDrawingTool, Jaltevio.System.IPropertyChangeEvents, Jaltevio.Interop.IProxyContainer
    {
        /// <summary>
        /// Runs Library.Initialize once, before the first instance is created or any static member
        /// of the type is used.
        /// </summary>
        static DrawingTool()
        {
            Library.Initialize();
        }

        private static bool m_initialized;
        /// <summary>
        /// Created on first ProxyHandle access and holds the native proxy pointer until Dispose
        /// clears it.
        /// </summary>
        private Jaltevio.Interop.Template.DrawingToolProxyHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        internal unsafe DrawingTool(Jaltevio_.System.Template.Block8Part09* unmanagedObject)
        {
            bool constructed = false;
            try {
                Jaltevio.Interop.NativeInteropRecord05* memory = ((Jaltevio.Interop.NativeInteropRecord05*)(global::Module1.@new(unchecked((ulong)(160)))));
                bool created = false;
                Jaltevio.Interop.NativeInteropRecord05* proxy;
                try {
                    proxy = ((memory != null) ? global::Module1.bnjg(memory, this, unmanagedObject, 1) : null);
                    created = true;
                }
                finally {
                    if ((created == false)) {
                        global::Module1.delete(((void*)(memory)), unchecked((ulong)(160)));
                    }
                }
                ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
                // Keeps this object reachable until the proxy is built and stored; most members
                // below end with the same call after their native work.
                global::System.GC.KeepAlive(this);
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates the handler list on first use, so callers never get null. Because raising and
        /// removing also go through here, an empty list may be created without any subscriber.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if ((this.m_PropertyChanging == null)) {
                this.m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list is tested as a bool before Add, and bnjn runs only when that test was
                // false, so repeated adds make no further native call.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnjn((Jaltevio.Interop.Template.BufferLayout*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                // bnjm runs only when the list tested true before Remove and false after it.
                // Removing from a list that already tested false makes no native call.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging()) {
                    global::Module1.bnjm((Jaltevio.Interop.Template.BufferLayout*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Packs sender and e, in that order, into a two-slot array for Invoke. The Get call
            // creates an empty list if none exists, so raising never meets null.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if ((this.m_PropertyChanged == null)) {
                this.m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same switching as PropertyChanging, with bnjl when the add test was false and
                // bnjk when a remove turns it from true to false.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnjl((Jaltevio.Interop.Template.BufferLayout*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged()) {
                    global::Module1.bnjk((Jaltevio.Interop.Template.BufferLayout*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads m_proxy directly rather than through ProxyHandle. The constructor has already
        /// touched ProxyHandle, so the field is set.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord05* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord05* ptr;
            ptr = this.m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return ptr;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Creates an empty handle on first access; the constructor fills in its Handle
                // right after.
                if ((this.m_proxy == null)) {
                    this.m_proxy = new Jaltevio.Interop.Template.DrawingToolProxyHandle();
                }
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            // Clearing Handle detaches the proxy pointer from this object; Dispose(true) calls
            // this.
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        internal unsafe void OnPropertyChanging(Jaltevio_.System.Template.NativePropertyChangingArgs* e)
        {
        }

        internal unsafe void OnPropertyChanged(Jaltevio_.System.Template.NativePropertyChangedArgs* e)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the proxy is released first, and base.Dispose(true) still runs
            // in the finally if that throws. With false, only the base disposal runs and the proxy
            // is left alone.
            if (disposing) {
                try {
                    ReleaseProxy();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
