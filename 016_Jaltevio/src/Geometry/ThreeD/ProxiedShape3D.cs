/*
 * Bridges a 3D shape to a native proxy record reached through m_proxy, a ShapeProxyHandle6 created
 * along with the object. Moving, Moved, PropertyChanging and PropertyChanged each keep their
 * handlers in a lazily created weak multicast list. Their accessors call into Module1 with the
 * proxy pointer only at the list's transitions: an add made while the list converts to false
 * triggers one call, and a remove that turns it from true to false triggers its partner. The
 * raise_ methods forward a sender and argument pair to the matching list, and Dispose(true) clears
 * the handle.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.Drawing;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;

public abstract class ProxiedShape3D :
      Shape,global::Jaltevio.Interop.IProxyContainer,global::Jaltevio.System.IPropertyChangeEvents,IBitmapShapeConvertible,global::Jaltevio.ObjectSets.IAttributeValue,IDisposable
{
    /// <summary>
    /// Axes and the other get-only auto-properties here have no initializer and no constructor sets
    /// them, so they return null or their type's default unless a derived class overrides them.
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
    /// Assigned at construction. Dispose clears only the handle's Handle, not this field, so later
    /// calls still reach the same ShapeProxyHandle6 object.
    /// </summary>
    internal global::Jaltevio.Interop.Template.ShapeProxyHandle6 m_proxy = new global::Jaltevio.Interop.Template.ShapeProxyHandle6();
    /// <summary>
    /// Creates the weak list on first use. Every Moving accessor and raise_Moving goes through here
    /// rather than reading m_Moving directly.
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
        // hadHandlers is the list's bool conversion taken before the add. Only when it was false
        // is Module1.bewc called, so a second subscriber causes no further native call.
        hadHandlers = (bool)GetMoving();
        GetMoving().Add( value );
        if (!hadHandlers )
        {
          // Uses m_proxy directly, which is created with the shape.
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewc( proxy );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetMoving();
        GetMoving().Remove( value );
        // subscribed is always true, so Module1.bewb runs only when this remove takes the list
        // from true to false, pairing with the bewc call made by the first add.
        if (hadHandlers == subscribed  && !(bool)GetMoving())
        {
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewb( proxy );
        }

        GC.KeepAlive(this);
      }
    }
        /// <summary>
        /// Packs sender then e into a two-element array and passes it to the weak list's Invoke.
        /// The method is public, so code outside the class can raise the event through it.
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
    /// Follows the same add/remove pattern as Moving, calling Module1.bewa on the first add and
    /// Module1.bevz when the last handler is removed.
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewa( proxy );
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bevz( proxy );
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
    /// Unlike the move events, both PropertyChanging accessors pass the NativeInteropRecord15
    /// pointer cast to TableChunk*; the cast only reinterprets the address.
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewg( (Jaltevio.Interop.Template.TableChunk*)proxy );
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewf( (Jaltevio.Interop.Template.TableChunk*)proxy );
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
    /// Uses the same TableChunk* casts as PropertyChanging, with Module1.bewe on the first add and
    /// Module1.bewd on the last remove.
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewe( (Jaltevio.Interop.Template.TableChunk*)proxy );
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
          Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.bewd( (Jaltevio.Interop.Template.TableChunk*)proxy );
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
    /// Internal accessor for the raw NativeInteropRecord15 pointer. ResizableShape3D uses it in its
    /// Resizing and Resized accessors instead of reading m_proxy.
    /// </summary>
    internal unsafe global::Jaltevio.Interop.NativeInteropRecord15 *GetProxy()
    {
      global::Jaltevio.Interop.NativeInteropRecord15* proxy = m_proxy.Proxy();
      GC.KeepAlive(this);
      return proxy;
    }

        /// <summary>
        /// Hidden from designers and the debugger. A null m_proxy is replaced by a fresh
        /// ShapeProxyHandle6, so this never returns null; the event accessors read m_proxy directly
        /// and skip this step.
        /// </summary>
        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null) {
                    m_proxy = new global::Jaltevio.Interop.Template.ShapeProxyHandle6();
                }
                return m_proxy;
            }
        }


        /// <summary>
        /// OnResizing and OnResized both hand e to the same Module1.bovy call and do nothing else
        /// with this shape.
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
        /// Forwards the native argument pointer to Module1.bqck.
        /// </summary>
        internal virtual unsafe void OnInvalidated ( Jaltevio.System.Template.NativeResourceEleven* e )
        {
            Module1.bqck(e );
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Only the disposing branch does work: it nulls the handle's Handle through ProxyHandle
        /// and leaves m_proxy and the event lists in place. A false argument does nothing here.
        /// </summary>
        protected virtual unsafe void Dispose( bool disposing)
        {
            if (disposing ) {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Dispose(true) dispatches to the most derived override, such as CylinderF's.
        /// SuppressFinalize then stops the runtime from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
}
}
