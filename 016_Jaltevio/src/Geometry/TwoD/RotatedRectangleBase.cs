/*
 * Wraps a native shape behind a RectangleProxyHandle, whose Proxy() pointer, typed
 * NativeInteropRecord33*, goes to every Module1 call here. Moving, Moved, Invalidated,
 * PropertyChanging and PropertyChanged store handlers in WeakMulticastDelegate lists made on first
 * use. An add while a list reads false, and a remove that turns it from true to false, call a
 * paired Module1 function. The raise_ methods pass sender and arguments to the lists, and many
 * shape properties are bare virtual auto-properties. Dispose clears Handle through ProxyHandle,
 * and a Clone shares that handle and the lists with its source.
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
    /// Abstract: RotatedRectangleF derives from it and adds the resize events.
    /// </summary>
    public abstract class RotatedRectangleBase : IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, IAttributeValue, ICloneable, IDisposable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            // Always throws a localized Jaltevio.System.Exception, so a subclass that does not
            // override Move makes every call fail.
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        #region Members

        /// <summary>
        /// Created with the shape; event accessors and GetProxy dereference it straight
        /// away.
        /// </summary>
        internal RectangleProxyHandle m_proxy = new RectangleProxyHandle();

        /// <summary>
        /// This and the other WeakMulticastDelegate fields stay null until their Get method runs,
        /// which every add, remove and raise does first.
        /// </summary>
        private WeakMulticastDelegate m_Moving;

        private WeakMulticastDelegate m_Moved;

        /// <summary>
        /// Only Tag reads and writes this; the engine never sees it through this class.
        /// </summary>
        private object m_tag;

        private WeakMulticastDelegate m_Invalidated;

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate m_PropertyChanged;

        #endregion

        #region Class interface

        /// <summary>
        /// With no initializer and no setter these read their type's default unless overridden;
        /// BoundingBox, DataBounds, StandardProperties, Runs, Attribute and Key behave the same.
        /// </summary>
        public virtual AxisEnum Axes {get;}
        public virtual IBoxD BoundingBoxND {get;}
        public virtual IShapeSet ShapeSet {get;}

        private WeakMulticastDelegate GetMoving()
        {
            // Casting to object forces reference equality, bypassing any == operator or bool
            // conversion on the list type.
            if ((object) m_Moving == null)
            {
                m_Moving = new WeakMulticastDelegate();
            }
            return m_Moving;
        }

        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                // The list's bool conversion is read before the add, and this GetMoving call
                // creates the list if it is missing.
                bool hadHandlers = GetMoving();
                GetMoving().Add((Delegate)value);
                // Module1.azad runs only when the list read false before the add; further
                // subscribers add no native call.
                if (!hadHandlers)
                    Module1.azad(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetMoving();
                GetMoving().Remove((Delegate)value);
                // Module1.azac runs only on a true-to-false change. A remove that leaves the list
                // true, or one made while it already read false, calls nothing, so azac stays
                // paired with azad.
                if (hadHandlers && !GetMoving())
                    Module1.azac(m_proxy.Proxy());
            }
        }

        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            // Sender first, then e, matching the handler's parameter order; with no subscribers
            // the invoke still first creates an empty list.
            object[] p = new object[] { sender, e };
            GetMoving().Invoke(p);
        }

        private WeakMulticastDelegate GetMoved()
        {
            if ((object) m_Moved == null)
            {
                m_Moved = new WeakMulticastDelegate();
            }
            return m_Moved;
        }

        /// <summary>
        /// Same transitions as Moving, with Module1.azab and azaa.
        /// </summary>
        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                bool hadHandlers = GetMoved();
                GetMoved().Add((Delegate)value);
                if (!hadHandlers)
                    Module1.azab(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetMoved();
                GetMoved().Remove((Delegate)value);
                if (hadHandlers && !GetMoved())
                    Module1.azaa(m_proxy.Proxy());
            }
        }

        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            object[] p = new object[] { sender, e };
            GetMoved().Invoke(p);
        }

        public virtual RectangleD BoundingBox {get;}

        public virtual RectangleD DataBounds {get;}

        public virtual object Tag
        {
            get => m_tag;
            set => m_tag = value;
        }

        private WeakMulticastDelegate GetInvalidated()
        {
            if ((object) m_Invalidated == null)
            {
                m_Invalidated = new WeakMulticastDelegate();
            }
            return m_Invalidated;
        }

        /// <summary>
        /// Same transitions as Moving, with Module1.ayzz on the add and ayzy on the remove.
        /// </summary>
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Add((Delegate)value);
                if (!hadHandlers)
                    Module1.ayzz(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Remove((Delegate)value);
                if (hadHandlers && !GetInvalidated())
                    Module1.ayzy(m_proxy.Proxy());
            }
        }

        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] p = new object[] { sender, e };
            GetInvalidated().Invoke(p);
        }

        /// <summary>
        /// Plain auto-property whose value stays managed; nothing in this class forwards it to the
        /// engine. EditingMode is the same.
        /// </summary>
        public virtual IGraphicPropertiesCollection GraphicPropertiesCollection
        {
            get;
            set;
        }

        public virtual IStandardProperties StandardProperties {get;}

        public virtual EditingModeEnum EditingMode
        {
            get;
            set;
        }

        public virtual byte[] Runs { get; }

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if ((object) m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        /// <summary>
        /// For Module1.azah and azag the proxy pointer is recast to SlotEntry*; the move and
        /// invalidate events pass it as returned.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add((Delegate)value);
                if (!hadHandlers)
                    Module1.azah((SlotEntry*)m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove((Delegate)value);
                if (hadHandlers && !GetPropertyChanging())
                    Module1.azag((SlotEntry*)m_proxy.Proxy());
            }
        }

        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            object[] p = new object[] { sender, e };
            GetPropertyChanging().Invoke(p);
        }

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if ((object) m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        /// <summary>
        /// Same transitions as PropertyChanging, with Module1.azaf and azae and the SlotEntry*
        /// cast.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add((Delegate)value);
                if (!hadHandlers)
                    Module1.azaf((SlotEntry*)m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove((Delegate)value);
                if (hadHandlers && !GetPropertyChanged())
                    Module1.azae((SlotEntry*)m_proxy.Proxy());
            }
        }

        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] p = new object[] { sender, e };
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
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // The copy is shallow, so the clone holds the same m_proxy and handler lists.
            // Disposing either one clears Handle for both.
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
        /// Dereferences m_proxy without a null check, relying on the field initializer or an
        /// earlier ProxyHandle read.
        /// </summary>
        internal unsafe NativeInteropRecord33* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // Replaces a null m_proxy, so the getter never returns null.
                if (m_proxy == null)
                {
                    m_proxy = new RectangleProxyHandle();
                }
                return m_proxy;
            }
        }

        private unsafe void ResetProxyHandle()
        {
            // Uses ProxyHandle so a null m_proxy is replaced before Handle is cleared.
            ProxyHandle.Handle = null;
        }

        /// <summary>
        /// Both resize hooks forward the native argument pointer to Module1.bovy.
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
            // Clears the handle, then suppresses finalization of this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dispose(false) does nothing; only the public Dispose resets the handle.
            if (disposing)
            {
                this.ResetProxyHandle();
            }
        }

        #endregion
    }
}
