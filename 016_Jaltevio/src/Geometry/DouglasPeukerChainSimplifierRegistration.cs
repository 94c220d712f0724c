/*
 * Registers a native wrapper function under a native type name, and defines a managed wrapper for
 * a chain simplifier that holds a native proxy in a safe handle and forwards property change
 * events. Register turns the address of Module1.WrapDouglasPeukerChainSimplifier into an nint and
 * passes it with the name to Converter.Register. The wrapper's constructor builds its proxy in a
 * 160-byte native buffer and stores it through ProxyHandle, which creates the handle on first
 * access. The event accessors read the pointer back through the handle class's Proxy(). Each event
 * connects natively when its handler list goes from empty to non-empty, and disconnects on the
 * reverse.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Geometry;
using Jaltevio.Interop;
using Jaltevio.System;
using Template = Jaltevio.Interop.Template;

namespace Jaltevio.Geometry
{
    internal unsafe class DouglasPeukerChainSimplifierRegistration : IConversionRegistration
    {
        public static void Register()
        {
            // Takes the address of a static method that accepts a native cell pointer and returns
            // an object, then casts it to void* and wraps it in an IntPtr. Nothing is called here;
            // only the address is passed on.
            nint getter = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)(&Module1.WrapDouglasPeukerChainSimplifier));
            Converter.Register("Jaltevio_::Geometry::CDouglasPeukerChainSimplifier",getter);
        }
    }
}

namespace Jaltevio.Geometry
{
    public class DouglasPeukerChainSimplifier : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.Geometry.IChainSimplifier, global::Jaltevio.System.IPropertyChangeEvents, IDisposable
    {
        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        /// <summary>
        /// The first handler triggers ConnectPropertyChanging and the last removal triggers
        /// DisconnectPropertyChanging; adds and removes in between make no native call.
        /// </summary>
        public virtual unsafe event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetPropertyChanging()));
                GetPropertyChanging() . Add ( value );
                if (!(hadHandlers))
                {
                    Template.QueueEntry* unmanagedPointer = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectPropertyChanging(unmanagedPointer);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetPropertyChanging()));
                GetPropertyChanging() . Remove ( value );
                if ( (hadHandlers & true) && !( ( ( bool ) GetPropertyChanging ( ) ) ) ) {
                    Template.QueueEntry* unmanagedPointer1 = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanging(unmanagedPointer1);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Packs sender and e into the two-element array that the handler list's Invoke receives.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender,IPropertyChangingEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanging() . Invoke (args );
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        /// <summary>
        /// Applies the same rule to PropertyChanged with its own list, so subscribing to one event
        /// does not connect the other.
        /// </summary>
        public virtual unsafe event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetPropertyChanged()));
                GetPropertyChanged() . Add ( value );
                if (!(hadHandlers))
                {
                    Template.QueueEntry* unmanagedPointer2 = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectPropertyChanged(unmanagedPointer2);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetPropertyChanged()));
                GetPropertyChanged() . Remove ( value );
                if ( (hadHandlers & true) && !( ( ( bool ) GetPropertyChanged ( ) ) ) ) {
                    Template.QueueEntry* unmanagedPointer3 = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanged(unmanagedPointer3);
                }
                GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender,IPropertyChangedEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanged() . Invoke (args );
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw pointer for internal callers; KeepAlive keeps this wrapper reachable
        /// until the pointer has been read.
        /// </summary>
        internal unsafe Template.QueueEntry* GetProxy()
        {
            Template.QueueEntry* ret = m_proxy.Proxy();
            GC.KeepAlive(this);
            return ret;
        }

        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;
        /// <summary>
        /// Not initialized at declaration. The constructor's write through ProxyHandle is what
        /// creates it, before any event accessor or GetProxy reads m_proxy directly.
        /// </summary>
        private Template.SimplifierProxyHandle m_proxy;
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Template.SimplifierProxyHandle();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Unlike the collection wrapper, it passes an extra true to CreateSimplifierProxy and
        /// keeps no names or dirty state. A failed allocation leaves the handle null.
        /// </summary>
        internal unsafe DouglasPeukerChainSimplifier(Jaltevio_.System.Template.NativeHandle65* unmanagedObject)
        {
            Template.QueueEntry* unmanagedPointer = (Template.QueueEntry*)Module1.@new(160ul);
            bool constructed = false;
            Template.QueueEntry* ret;
            try
            {
                if (unmanagedPointer != null)
                {
                    ret = Module1.CreateSimplifierProxy(unmanagedPointer,this,unmanagedObject,true,1);
                }
                else
                {
                    ret = null;
                }
                constructed = true;
            }
            finally
            {
                // Frees the 160-byte buffer only when CreateSimplifierProxy threw; on success the
                // buffer is kept.
                if (!constructed)
                {
                    Module1.delete((void*)unmanagedPointer,160ul);
                }
            }
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy *)ret;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Clears the handle only on the disposing path, so later Proxy() calls return null.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

namespace Jaltevio.Geometry
{
    /// <summary>
    /// Implements IConversionRegistration with no members of its own, unlike the simplifier
    /// registration, which supplies Register.
    /// </summary>
    internal class ICoordinatesDCollectionRegistration : IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Gives a typed view over a SafeProxyHandle: Proxy() reinterprets the stored Handle as the
    /// collection's native record pointer without checking it, so it yields null after Dispose
    /// clears the handle.
    /// </summary>
    internal class CollectionProxyHandle3 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord14* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord14*)Handle; }
    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Does the same for the simplifier: Proxy() casts Handle to the QueueEntry pointer type that
    /// the simplifier's accessors pass to Module1.
    /// </summary>
    internal class SimplifierProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.QueueEntry* Proxy() { return (global::Jaltevio.Interop.Template.QueueEntry*)Handle; }
    }
}
