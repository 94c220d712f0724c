/*
 * Serves as the abstract base for 3D shapes that front a native object through a
 * ShapeProxyHandle7. It offers Moving, Moved, PropertyChanging and PropertyChanged events, whose
 * handler lists are created on first use. The first subscription and the last unsubscription of
 * each event make one Module1 call on the proxy pointer read from m_proxy, and the raise_ methods
 * forward sender and arguments to the handlers. Derived classes such as SizeableShape3D reach the
 * same pointer through GetProxy. Dispose clears the proxy handle, and several get-only properties
 * return default values unless overridden.
 */
using Jaltevio.Geometry;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Interop;
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace Jaltevio.Geometry.ThreeD
{
    public abstract class Shape3D : global::Jaltevio.Geometry.ThreeD.Shape, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, global::Jaltevio.ObjectSets.IAttributeValue, global::System.IDisposable
    {
        /// <summary>
        /// No constructor here creates this; ProxyHandle creates it on first access. Every event
        /// accessor dereferences it directly, so subscribing before it exists throws
        /// NullReferenceException.
        /// </summary>
        internal global::Jaltevio.Interop.Template.ShapeProxyHandle7 m_proxy;
        
        /// <summary>
        /// Handler lists for the four events, each created on first use by its Get method.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate m_Moving;
        private global::Jaltevio.System.WeakMulticastDelegate m_Moved;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// A get-only auto-property with no initializer, so it returns the default AxisEnum value
        /// unless a derived class overrides it; BoundingBoxND, ShapeSet, BoundingBox, Attribute and
        /// Key behave the same way.
        /// </summary>
        public virtual AxisEnum Axes
        {
            get;
            
        }
        public virtual IBoxD BoundingBoxND
        {
            get;
            
        }
        public virtual IShapeSet ShapeSet
        {
            get;
            
        }
        private global::Jaltevio.System.WeakMulticastDelegate GetMoving()
        {
            if (m_Moving == null) { m_Moving = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Moving;
        }
        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                var hadHandlers = false;
                // Module1.bnut is called on the proxy only when the list converted to false before
                // this add; later adds make no native call.
                hadHandlers = (bool)GetMoving();
                GetMoving().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnut(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetMoving();
                GetMoving().Remove(value);
                // bnus runs only when this remove turns the list's bool conversion from true to
                // false.
                if (hadHandlers == subscribed && (bool)GetMoving() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnus(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moving(object sender, global::Jaltevio.Geometry.IMoveEventArgs e)
        {
            // Creates a new {sender, e} array on each raise and passes it to the Moving list's
            // Invoke.
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoving().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        private global::Jaltevio.System.WeakMulticastDelegate GetMoved()
        {
            if (m_Moved == null) { m_Moved = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Moved;
        }
        /// <summary>
        /// Same pattern as Moving, with bnur on the first add and bnuq on the last remove.
        /// </summary>
        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetMoved();
                GetMoved().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnur(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetMoved();
                GetMoved().Remove(value);
                if (hadHandlers == subscribed && (bool)GetMoved() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnuq(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moved(object sender, global::Jaltevio.Geometry.IMoveEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoved().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        public virtual IBoxD BoundingBox
        {
            get;
            
        }
        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null) { m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_PropertyChanging;
        }
        public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    // The proxy pointer is reinterpreted as TableState* for bnux and bnuw: the
                    // same address with a different pointer type.
                    Module1.bnux((global::Jaltevio.Interop.Template.TableState*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers == subscribed && (bool)GetPropertyChanging() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnuw((global::Jaltevio.Interop.Template.TableState*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null) { m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_PropertyChanged;
        }
        /// <summary>
        /// Same pattern as PropertyChanging, with bnuv and bnuu and the same TableState* cast.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnuv((global::Jaltevio.Interop.Template.TableState*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers == subscribed && (bool)GetPropertyChanged() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnuu((global::Jaltevio.Interop.Template.TableState*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        public virtual global::Jaltevio.ObjectSets.IAttribute Attribute
        {
            get;
            
        }
        public virtual global::Jaltevio.ObjectSets.Key Key
        {
            get;
            
        }
        /// <summary>
        /// Derived classes' event accessors go through this. It reads m_proxy without a null check
        /// and keeps this alive until the pointer is taken.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord13* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }
        /// <summary>
        /// Creates the ShapeProxyHandle7 on first access; until something reads this, m_proxy stays
        /// null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null) { m_proxy = new global::Jaltevio.Interop.Template.ShapeProxyHandle7(); }
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnResizing and OnResized both pass their argument straight to Module1.bovy, so they
        /// behave identically here; classes in the assembly may override either.
        /// </summary>
        internal virtual unsafe void OnResizing(global::Jaltevio_.System.Template.NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }
        internal virtual unsafe void OnResized(global::Jaltevio_.System.Template.NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Forwards the native argument to Module1.bqck and keeps this alive until that call
        /// returns.
        /// </summary>
        internal virtual unsafe void OnInvalidated(global::Jaltevio.System.Template.NativeResourceEleven* e)
        {
            Module1.bqck(e);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path clears the handle, and Dispose(false) does nothing; a repeated
        /// call just assigns null again.
        /// </summary>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// SuppressFinalize follows Dispose(true), and the last KeepAlive holds this until both
        /// calls have returned.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
