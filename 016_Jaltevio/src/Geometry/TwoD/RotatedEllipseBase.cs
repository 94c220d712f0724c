/*
 * Wraps a native shape behind an EllipseProxyHandle, and every Module1 call in the class receives
 * that handle's Proxy() pointer. Moving, Moved, Invalidated, PropertyChanging and PropertyChanged
 * each keep handlers in a WeakMulticastDelegate created on first use. An add while the list reads
 * false, or a remove that turns it from true to false, calls a paired Module1 function. The raise_
 * methods pass sender and arguments to those lists, and many shape properties are bare virtual
 * auto-properties for subclasses. Dispose clears the handle's Handle, and Clone's shallow copy
 * shares that handle and the lists.
 */
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio_.System.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// Abstract: RotatedEllipseF derives from it and adds Resizing and Resized on top of this event
    /// pattern.
    /// </summary>
    public abstract class RotatedEllipseBase : IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, IAttributeValue, ICloneable, IDisposable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            // The base always throws a Jaltevio.System.Exception with a localized message, so a
            // caller of Move on a subclass that does not override it gets an exception, not a
            // silent no-op.
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        #region Members

        /// <summary>
        /// Created with the shape, so events and GetProxy can read it before ProxyHandle is read.
        /// </summary>
        internal EllipseProxyHandle m_proxy = new EllipseProxyHandle();

        /// <summary>
        /// Each WeakMulticastDelegate field in this region stays null until its Get method first
        /// runs, and any add, remove or raise on that event runs it.
        /// </summary>
        private WeakMulticastDelegate m_Moving;

        private WeakMulticastDelegate m_Moved;

        /// <summary>
        /// Backing store for Tag only; nothing else in this class reads it or passes it to the
        /// engine.
        /// </summary>
        private object m_tag;

        private WeakMulticastDelegate m_Invalidated;

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate m_PropertyChanged;

        #endregion

        #region Class interface

        /// <summary>
        /// Get-only auto-properties with no initializer read the default of their type unless a
        /// subclass overrides them. The same holds for BoundingBox, DataBounds, StandardProperties,
        /// Runs, Attribute and Key.
        /// </summary>
        public virtual AxisEnum Axes {get;}
        public virtual IBoxD BoundingBoxND {get;}
        public virtual IShapeSet ShapeSet {get;}

        private Jaltevio.System.WeakMulticastDelegate GetMoving()
        {
            // The cast to object makes this a reference test, so neither an == operator nor the
            // bool conversion of the list type takes part.
            if ((object) m_Moving == null)
            {
                m_Moving = new WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Moving;
        }

        /// <summary>
        /// Handlers live in the weak list, not in a delegate field; the engine hears of this event
        /// only through Module1.aywf and Module1.aywe at the list's reading changes.
        /// </summary>
        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                // The list converts to bool here; this call to GetMoving also creates the list if
                // needed, so the Add below never meets null.
                bool hadHandlers = GetMoving();
                GetMoving().Add((Delegate)value);
                // aywf runs only when the list read false before this add; a second subscriber
                // onto a list reading true makes no native call.
                if (!hadHandlers)
                    Module1.aywf(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetMoving();
                GetMoving().Remove((Delegate)value);
                // aywe runs only when this remove takes the reading from true to false. A remove
                // that leaves it true, or one made while it already read false, calls nothing,
                // which keeps aywe paired with aywf.
                if (hadHandlers && !GetMoving()) 
                    Module1.aywe(m_proxy.Proxy());
            }
        }

        /// <summary>
        /// Sender goes in slot 0 and e in slot 1, the order the handler takes them; raising with no
        /// subscribers still creates the list through GetMoving.
        /// </summary>
        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetMoving().Invoke(p);
        }

        private Jaltevio.System.WeakMulticastDelegate GetMoved()
        {
            if ((object) m_Moved == null)
            {
                m_Moved = new WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Moved;
        }

        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                bool hadHandlers = GetMoved();
                GetMoved().Add((Delegate)value);
                if (!hadHandlers)
                    Module1.aywd(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetMoved();
                GetMoved().Remove((Delegate)value);
                if (hadHandlers && !GetMoved()) 
                    Module1.aywc(m_proxy.Proxy());
            }
        }

        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetMoved().Invoke(p);
        }

        public virtual Jaltevio.Drawing.RectangleD BoundingBox {get;}

        public virtual RectangleD DataBounds {get;}

        /// <summary>
        /// Same transitions as Moving, with Module1.aywb on the add and Module1.aywa on the remove.
        /// </summary>
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                bool hadHandlers = GetInvalidated();
                ((Jaltevio.System.WeakMulticastDelegate)GetInvalidated()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.aywb(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                ((Jaltevio.System.WeakMulticastDelegate)GetInvalidated()).Remove((Delegate)value);
                if (hadHandlers && !GetInvalidated()) 
                    Module1.aywa(m_proxy.Proxy());
            }
        }

        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetInvalidated().Invoke(p);
        }

        /// <summary>
        /// A plain auto-property: a value set here stays on the managed object, and this class
        /// never passes it to the engine. EditingMode works the same way.
        /// </summary>
        public virtual IGraphicPropertiesCollection GraphicPropertiesCollection
        {
            get;
            set;
        }

        public virtual object Tag
        {
            get => m_tag;
            set => m_tag = value;
         }

        public virtual IStandardProperties StandardProperties {get;}

        public virtual EditingModeEnum EditingMode
        {
            get;
            set;
        }

        public virtual byte[] Runs { get; }

        private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if ((object) m_Invalidated == null)
            {
                m_Invalidated = new WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Invalidated;
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if ((object) m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_PropertyChanging;
        }

        /// <summary>
        /// The pointer from Proxy() is recast to SlotMap* for Module1.aywj and aywi. Moving, Moved
        /// and Invalidated pass it uncast.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = GetPropertyChanging();
                ((Jaltevio.System.WeakMulticastDelegate)GetPropertyChanging()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.aywj(((Jaltevio.Interop.Template.SlotMap*)m_proxy.Proxy()));
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                ((Jaltevio.System.WeakMulticastDelegate)GetPropertyChanging()).Remove((Delegate)value);
                if (hadHandlers && !GetPropertyChanging()) 
                    Module1.aywi(((Jaltevio.Interop.Template.SlotMap*)m_proxy.Proxy()));
            }
        }

        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetPropertyChanging().Invoke(p);
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if ((object) m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_PropertyChanged;
        }

        /// <summary>
        /// Same transitions as PropertyChanging, with Module1.aywh and aywg and the same SlotMap*
        /// cast.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                ((Jaltevio.System.WeakMulticastDelegate)GetPropertyChanged()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.aywh(((Jaltevio.Interop.Template.SlotMap*)m_proxy.Proxy()));
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                ((Jaltevio.System.WeakMulticastDelegate)GetPropertyChanged()).Remove((Delegate)value);
                if (hadHandlers && !GetPropertyChanged()) 
                    Module1.aywg(((Jaltevio.Interop.Template.SlotMap*)m_proxy.Proxy()));
            }
        }

        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetPropertyChanged().Invoke(p);
        }
        
        public virtual Jaltevio.ObjectSets.IAttribute Attribute
        {
            get;
        }
        public virtual Jaltevio.ObjectSets.Key Key
        {
            get;
        }

        /// <summary>
        /// Goes through ProxyHandle, not m_proxy, so a null field is replaced by a fresh handle
        /// before Handle is cleared.
        /// </summary>
        private unsafe void ResetProxyHandle()
        {
            ProxyHandle.Handle = null;
        }

        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares m_proxy and every
            // handler list with this object. Disposing either one clears Handle on the handle both
            // hold.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        /// <summary>
        /// Reads m_proxy with no null check, unlike ProxyHandle. It depends on the field
        /// initializer, or on an earlier ProxyHandle read, having set the field.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord32* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // Restores a handle if m_proxy was set to null, so callers of ProxyHandle always
                // get an object back.
                if (m_proxy == null)
                {
                    m_proxy = new EllipseProxyHandle();
                }
                return (SafeProxyHandle) m_proxy;
            }
        }

        /// <summary>
        /// OnResizing and OnResized both hand the native argument pointer to the same Module1.bovy.
        /// </summary>
        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            Module1.bovy(e);
        }

        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            Module1.bovy(e);
        }
        #endregion


        #region IDisposable implementation

        public void Dispose()
        {
            // Releases the handle first, then tells the garbage collector to skip finalization of
            // this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing happens, so only the public Dispose clears the handle.
            if (disposing)
            {
                this.ResetProxyHandle();
            }
        }

        #endregion
    }

}
