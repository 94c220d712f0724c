/*
 * Mirrors ProxiedShape3D for solid shapes. The native record is a NativeInteropRecord16 held by a
 * SolidShapeProxyHandle, and the property-change accessors cast it to TableMap*. Each event pairs
 * with its own Module1 entry points: bezd/bezc, bezb/beza, bezh/bezg and bezf/beze. Handler lists
 * are weak multicast delegates made on first use, and a native call happens only when a list's
 * bool conversion changes across an add or remove. The raise_ methods, GetProxy, ProxyHandle, the
 * On* forwarders and the dispose pair behave as in the non-solid base.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Composition;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Globalization;
    using global::System.Resources;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;
    using global::System.Threading.Tasks;
    using global::System.Windows.Forms;
    using global::System.Xml;
    using global::System.Xml.Serialization;

public abstract class ProxiedSolidShape3D :
      Shape,global::Jaltevio.Interop.IProxyContainer,global::Jaltevio.System.IPropertyChangeEvents,IBitmapShapeConvertible,global::Jaltevio.ObjectSets.IAttributeValue,IDisposable
{
    /// <summary>
    /// These get-only auto-properties are never assigned in this class, so unless overridden they
    /// yield null or their type's default.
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

    /// <summary>
    /// The field initializer gives each instance its own SolidShapeProxyHandle. Dispose empties its
    /// Handle but leaves this reference set.
    /// </summary>
    internal global::Jaltevio.Interop.Template.SolidShapeProxyHandle m_proxy = new global::Jaltevio.Interop.Template.SolidShapeProxyHandle();
    /// <summary>
    /// Lazily builds m_Moving; all Moving code reaches the list through this method.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate GetMoving()
    {
        if (m_Moving == null) {
            m_Moving = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_Moving;
    }
    public virtual unsafe event MoveEventHandler Moving
    {
      add
      {
        bool hadHandlers;
        // Captures the list's bool conversion before adding. When it was false, this is the first
        // subscriber and Module1.bezd gets the record pointer; later subscribers trigger nothing
        // native.
        hadHandlers = (bool)GetMoving();
        GetMoving().Add( value );
        if (!hadHandlers )
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezd( proxy );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetMoving();
        GetMoving().Remove( value );
        // With subscribed fixed at true, Module1.bezc runs only when the list was true before this
        // remove and false after it, undoing the first add's bezd.
        if (hadHandlers == subscribed  && !(bool)GetMoving())
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezc( proxy );
        }

        GC.KeepAlive(this);
      }
    }
        /// <summary>
        /// Passes sender and e, in that order, as a two-element array to the weak list, creating
        /// the list first if no accessor has done so yet.
        /// </summary>
        [SpecialName]
        public virtual void raise_Moving ( Object sender,IMoveEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetMoving().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_Moving;
    private Jaltevio.System.WeakMulticastDelegate GetMoved()
    {
        if (m_Moved == null) {
            m_Moved = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_Moved;
    }
    /// <summary>
    /// Moved calls bezb when the first handler arrives and beza when the last one leaves; otherwise
    /// it works the same as Moving.
    /// </summary>
    public virtual unsafe event MoveEventHandler Moved
    {
      add
      {
        bool hadHandlers;
        hadHandlers = (bool)GetMoved();
        GetMoved().Add( value );
        if (!hadHandlers )
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezb( proxy );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetMoved();
        GetMoved().Remove( value );
        if (hadHandlers == subscribed  && !(bool)GetMoved())
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.beza( proxy );
        }

        GC.KeepAlive(this);
      }
    }
        [SpecialName]
        public virtual void raise_Moved ( Object sender,IMoveEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetMoved().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_Moved;
    public virtual IBoxD BoundingBox
    {
        get;
    }

    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
    {
        if (m_PropertyChanging == null) {
            m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_PropertyChanging;
    }
    /// <summary>
    /// The property-change events reinterpret the NativeInteropRecord16 pointer as TableMap* before
    /// each Module1 call; the address itself is unchanged.
    /// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        bool hadHandlers;
        hadHandlers = (bool)GetPropertyChanging();
        GetPropertyChanging().Add( value );
        if (!hadHandlers )
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezh( (Jaltevio.Interop.Template.TableMap*)proxy );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetPropertyChanging();
        GetPropertyChanging().Remove( value );
        if (hadHandlers == subscribed  && !(bool)GetPropertyChanging())
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezg( (Jaltevio.Interop.Template.TableMap*)proxy );
        }

        GC.KeepAlive(this);
      }
    }
        [SpecialName]
        public virtual void raise_PropertyChanging ( Object sender,global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetPropertyChanging().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
    {
        if (m_PropertyChanged == null) {
            m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_PropertyChanged;
    }
    /// <summary>
    /// The paired calls here are bezf on the first add and beze on the last remove, with the same
    /// TableMap* cast.
    /// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        bool hadHandlers;
        hadHandlers = (bool)GetPropertyChanged();
        GetPropertyChanged().Add( value );
        if (!hadHandlers )
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bezf( (Jaltevio.Interop.Template.TableMap*)proxy );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetPropertyChanged();
        GetPropertyChanged().Remove( value );
        if (hadHandlers == subscribed  && !(bool)GetPropertyChanged())
        {
          Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.beze( (Jaltevio.Interop.Template.TableMap*)proxy );
        }

        GC.KeepAlive(this);
      }
    }
        [SpecialName]
        public virtual void raise_PropertyChanged ( Object sender,global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetPropertyChanged().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
    public virtual global::Jaltevio.ObjectSets.IAttribute Attribute
    {
        get;
    }

    public virtual global::Jaltevio.ObjectSets.Key Key
    {
        get;
    }

    /// <summary>
    /// Gives derived classes such as ResizableSolidShape3D the raw NativeInteropRecord16 pointer
    /// without exposing m_proxy.
    /// </summary>
    internal unsafe global::Jaltevio.Interop.NativeInteropRecord16 *GetProxy()
    {
      global::Jaltevio.Interop.NativeInteropRecord16* proxy = m_proxy.Proxy();
      GC.KeepAlive(this);
      return proxy;
    }

        /// <summary>
        /// Replaces a null m_proxy with a new SolidShapeProxyHandle before returning, so it never
        /// returns null. The event accessors above read m_proxy directly and do not get this step.
        /// </summary>
        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null) {
                    m_proxy = new global::Jaltevio.Interop.Template.SolidShapeProxyHandle();
                }
                return m_proxy;
            }
        }


        /// <summary>
        /// Both resize callbacks forward e unchanged to Module1.bovy.
        /// </summary>
        internal virtual unsafe void OnResizing ( Jaltevio_.System.Template.NativeHandle63* e )
        {
            Module1.bovy(e );
            GC.KeepAlive(this);
        }
        internal virtual unsafe void OnResized ( Jaltevio_.System.Template.NativeHandle63* e )
        {
            Module1.bovy(e );
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Passes e on to Module1.bqck.
        /// </summary>
        internal virtual unsafe void OnInvalidated ( Jaltevio.System.Template.NativeResourceEleven* e )
        {
            Module1.bqck(e );
            GC.KeepAlive(this);
        }
        /// <summary>
        /// When disposing is false nothing happens. When true, only the proxy's Handle is cleared
        /// through ProxyHandle, and subscribed handlers stay in their lists.
        /// </summary>
        protected virtual unsafe void Dispose( bool disposing)
        {
            if (disposing ) {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Dispose(true) reaches the most derived override, such as EllipsoidF's; SuppressFinalize
        /// then keeps the runtime from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
}
}
