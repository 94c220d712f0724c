/*
 * Adds Resizing and Resized events and six float coordinates to ProxiedShape3D. Each event keeps
 * its handlers in a lazily created weak list. Like the base events, it calls Module1 only when the
 * list's bool conversion changes, and it gets the pointer from the inherited GetProxy.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.Drawing;
    using global::System.ComponentModel;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;

public abstract class ResizableShape3D :
      ProxiedShape3D,ISizeableND
{
    /// <summary>
    /// m_Resizing is only reached through this method, which creates it on the first call.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate GetResizing()
    {
        if (m_Resizing == null) {
            m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_Resizing;
    }
    public virtual unsafe event ResizeEventHandler Resizing
    {
      add
      {
        bool hadHandlers;
        // The first add calls Module1.bevy, and a remove that empties a previously non-empty list
        // calls Module1.bevx; all other adds and removes stay managed-only.
        hadHandlers = (bool)GetResizing();
        GetResizing().Add( value );
        if (!hadHandlers )
        {
          Module1.bevy( GetProxy() );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetResizing();
        GetResizing().Remove( value );
        if (hadHandlers == subscribed  && !(bool)GetResizing())
        {
          Module1.bevx( GetProxy() );
        }

        GC.KeepAlive(this);
      }
    }
        /// <summary>
        /// Invokes the Resizing list with sender and e packed as a two-element array.
        /// </summary>
        [SpecialName]
        public virtual void raise_Resizing ( Object sender,IResizeEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetResizing().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_Resizing;
    private Jaltevio.System.WeakMulticastDelegate GetResized()
    {
        if (m_Resized == null) {
            m_Resized = new Jaltevio.System.WeakMulticastDelegate();
        }
        return m_Resized;
    }
    /// <summary>
    /// Resized pairs Module1.bevw on the first add with Module1.bevv on the last remove.
    /// </summary>
    public virtual unsafe event ResizeEventHandler Resized
    {
      add
      {
        bool hadHandlers;
        hadHandlers = (bool)GetResized();
        GetResized().Add( value );
        if (!hadHandlers )
        {
          Module1.bevw( GetProxy() );
        }

        GC.KeepAlive(this);
      }
      remove
      {
        bool subscribed = true;
        bool hadHandlers;
        hadHandlers = (bool)GetResized();
        GetResized().Remove( value );
        if (hadHandlers == subscribed  && !(bool)GetResized())
        {
          Module1.bevv( GetProxy() );
        }

        GC.KeepAlive(this);
      }
    }
        [SpecialName]
        public virtual void raise_Resized ( Object sender,IResizeEventArgs e)
        {
            Object[] args = new  Object[2] {sender,e};
            GetResized().Invoke(args);
            GC.KeepAlive(this);
        }
    private Jaltevio.System.WeakMulticastDelegate m_Resized;
    /// <summary>
    /// X1 through Z2 are plain auto-properties: setting one only stores the float and raises
    /// neither Resizing nor Resized. Each starts at 0.
    /// </summary>
    public virtual float X1
    {
        get;
        set;
    }

    public virtual float Y1
    {
        get;
        set;
    }

    public virtual float Z1
    {
        get;
        set;
    }

    public virtual float X2
    {
        get;
        set;
    }

    public virtual float Y2
    {
        get;
        set;
    }

    public virtual float Z2
    {
        get;
        set;
    }
}
}
