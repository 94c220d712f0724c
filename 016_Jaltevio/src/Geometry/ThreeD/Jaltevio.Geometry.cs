/*
 * Backs a second abstract shape type with a PointFSetProxyHandle2 that yields
 * NativeInteropRecord20 pointers. It uses the same lazily created WeakMulticastDelegate lists for
 * Moving, Moved, PropertyChanging and PropertyChanged. A subscribe reaches Module1 only when its
 * list tested false before Add, and an unsubscribe only when Remove turns the list from true to
 * false, with a distinct Module1 function for each of the eight cases. The raise_ methods hand
 * sender and arguments to the list, and Dispose(true) nulls Handle while keeping the handle
 * object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio_.System.Template;

namespace Jaltevio.Geometry.ThreeD
{
    /// <summary>
    /// Native pointers come from m_proxy.Proxy() at each call: as NativeInteropRecord20* for the
    /// move calls, or retyped as IndexHeader* for the property-change calls.
    /// </summary>
    public abstract class ProxiedShapeBaseSecondary : Shape, IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IAttributeValue, IDisposable
    {
        /// <summary>
        /// Created with the shape. The event accessors read this field directly.
        /// </summary>
        internal PointFSetProxyHandle2 m_proxy = new PointFSetProxyHandle2();

        /// <summary>
        /// Stays null until GetMoving runs. Once created, it is never reset to null, even after its
        /// last handler is removed.
        /// </summary>
        private WeakMulticastDelegate m_Moving;

        private WeakMulticastDelegate m_Moved;

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate m_PropertyChanged;

        public virtual AxisEnum Axes { get; }

        public virtual IBoxD BoundingBoxND { get; }

        public virtual IShapeSet ShapeSet { get; }

        /// <summary>
        /// Lazy creation shared by the Moving add, remove and raise paths.
        /// </summary>
        private WeakMulticastDelegate GetMoving()
        {
            if (m_Moving == null)
            {
                m_Moving = new WeakMulticastDelegate();
            }
            return m_Moving;
        }

        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                bool hadHandlers;
                // The value is taken before Add, and Module1.bofm runs only when the list tested
                // false. Example: the first handler h1 triggers bofm; a second handler h2 triggers
                // nothing.
                hadHandlers = GetMoving();
                GetMoving().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofm(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                // bofl is called only when Remove turns the list from true to false, pairing with
                // bofm. Removing a handler from a list that tested false calls nothing.
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetMoving();
                GetMoving().Remove(value);
                if (hadHandlers == expected && !GetMoving())
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofl(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            // Creates the list if needed, then invokes it with a two-element object array holding
            // sender and e.
            GetMoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetMoved()
        {
            if (m_Moved == null)
            {
                m_Moved = new WeakMulticastDelegate();
            }
            return m_Moved;
        }

        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                bool hadHandlers;
                // Moved follows the same rule, with Module1.bofk on the first add and Module1.bofj
                // on the matching remove.
                hadHandlers = GetMoved();
                GetMoved().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofk(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetMoved();
                GetMoved().Remove(value);
                if (hadHandlers == expected && !GetMoved())
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofj(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            GetMoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        public virtual IBoxD BoundingBox { get; }

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    // The address is passed retyped as IndexHeader*. bofq pairs with bofp on the
                    // remove side.
                    Module1.bofq((IndexHeader*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanging())
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofp((IndexHeader*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[] { sender, e });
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

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                // bofo runs on an add into a list that tested false, and bofn runs when a remove
                // turns the list from true to false.
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofo((IndexHeader*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanged())
                {
                    NativeInteropRecord20* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bofn((IndexHeader*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        public virtual IAttribute Attribute { get; }

        public virtual Key Key { get; }

        /// <summary>
        /// Unlike ProxyHandle, this does not replace a null m_proxy before reading it.
        /// </summary>
        internal unsafe NativeInteropRecord20* GetProxy()
        {
            NativeInteropRecord20* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // A null m_proxy gets a fresh PointFSetProxyHandle2 here. Callers that read the field
            // directly bypass this check.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new PointFSetProxyHandle2();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Nulls Handle through ProxyHandle, the same step that Dispose(true) performs.
        /// </summary>
        private unsafe void ReleaseProxyHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Resizing and resized notifications both come down to Module1.bovy on the native
        /// argument, without this shape's pointer.
        /// </summary>
        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            Module1.bovy(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            Module1.bovy(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnInvalidated(Jaltevio.System.Template.NativeResourceEleven* e)
        {
            Module1.bqck(e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// With disposing true, Handle becomes null while m_proxy stays, so later accessors still
        /// get a handle object. With false, nothing happens.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Dispose(true) runs first, then GC.SuppressFinalize. Repeating the call only reassigns
        /// null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
