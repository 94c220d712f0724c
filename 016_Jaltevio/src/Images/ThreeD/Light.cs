/*
 * Wraps a native light object in a managed class that a property grid can expand, through
 * ExpandableObjectConverter. The constructor builds a BlockEntry proxy that is tied to this
 * instance and keeps it in a LightHandle. PropertyChanging and PropertyChanged store their
 * handlers in lazily created WeakMulticastDelegate lists. These lists call into Module1 only when
 * their bool value changes, and the raise_ methods invoke the lists. Dispose clears the handle,
 * and the static constructor makes sure Library.Initialize has run first.
 */
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Drawing;
using Meta.Numerics.Matrices;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// A class of lights in the 3D scene.
    /// </summary>
    [global::System.ComponentModel.TypeConverter(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class Light : ILight, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
    {
        /// <summary>
        /// Created lazily by ProxyHandle during construction. The event accessors and GetProxy then
        /// read it without a null check.
        /// </summary>
        private Jaltevio.Interop.Template.LightHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Runs before the first Light is built, so the native library is ready when the
        /// constructor calls Module1.
        /// </summary>
        static Light()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Allocates 160 bytes and has Module1.bhyp build the proxy in them from this instance, the
        /// unmanaged object, true and 1.
        /// </summary>
        internal unsafe Light(Jaltevio.System.Template.NativeHandle03* unmanagedObject)
        {
            var memory = (Jaltevio.Interop.Template.BlockEntry*)Module1.@new(160ul);
            Jaltevio.Interop.Template.BlockEntry* proxy;
            bool constructed = false;
            try
            {
                // A null allocation skips bhyp and leaves proxy null, and that null is then stored
                // in the handle.
                proxy = memory != null ? Module1.bhyp(memory, this, unmanagedObject, true, 1) : null;
                constructed = true;
            }
            finally
            {
                // The memory is freed only when bhyp threw before setting the flag. The delete
                // size must stay equal to the allocation size.
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }
            // Storing through ProxyHandle is what creates m_proxy, which the rest of the class
            // dereferences.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps this instance reachable until the handle holds the proxy that refers to it.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates the list on first use. Raising with no handlers therefore still allocates an
        /// empty list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The bool value taken before the add decides the native call: Module1.bhyo runs
                // only when the list converted to false, so only the first handler reaches it.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BlockEntry* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bhyo(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Module1.bhyn runs only when the list converted to true before the remove and to
                // false after it.
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.BlockEntry* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bhyn(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Hands sender and e to Invoke as a two-element object array.
            GetPropertyChanging().Invoke(new object[] { sender, e });
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Uses the same pattern as PropertyChanging: bhym for the add that moves the list
                // to true, and bhyl for the remove that moves it back to false.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BlockEntry* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bhym(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.BlockEntry* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bhyl(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// The pointer is valid only while this object keeps it. KeepAlive here protects just the
        /// read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.BlockEntry* GetProxy()
        {
            Jaltevio.Interop.Template.BlockEntry* proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { return m_proxy ?? (m_proxy = new Jaltevio.Interop.Template.LightHandle()); } }

        /// <summary>
        /// Goes through ProxyHandle, so an object whose handle was never created gets one before
        /// null is assigned.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Dispose(false) leaves the handle untouched, and only the disposing path releases it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }

    internal partial class ILightRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}

namespace Jaltevio.Interop.Template
{
    internal class LightHandle : SafeProxyHandle
    {
        /// <summary>
        /// Casts the stored Handle to a BlockEntry pointer without checking it.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.BlockEntry* Proxy() { return (global::Jaltevio.Interop.Template.BlockEntry*)Handle; }
    }
}
