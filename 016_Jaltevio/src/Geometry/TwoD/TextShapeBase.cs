/*
 * Wraps a native text object in a managed peer, mirroring the editable shape base, with a
 * TextProxyHandle whose Proxy yields NativeInteropRecord34 pointers and the Text variants of the
 * native hooks. Each event lazily creates a weak handler list. Its add accessor attaches the
 * native hook when the list's bool conversion turns true, its remove accessor detaches it when
 * that turns false again, and the raise_ method invokes the list. The text itself is kept in the
 * managed String property, and disposal sets the handle's Handle to null.
 */
namespace Jaltevio.Geometry.TwoD
{
    using Jaltevio.Geometry;
    using Jaltevio.Drawing;
    using Jaltevio.Interop;
    using Jaltevio.ObjectSets;
    using Jaltevio.System;
    using Jaltevio.Windows;
    using Jaltevio_.System.Template;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;

    /// <summary>
    /// Not derived from EditableShapeBase2; it repeats those members on its own, so a change to one
    /// base is not picked up by the other.
    /// </summary>
    public abstract class TextShapeBase : IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, IAttributeValue, ICloneable, IDisposable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            // Always throws here, so Move on a text fails unless the runtime type overrides it.
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        /// <summary>
        /// Null until the ProxyHandle getter runs or internal code sets it; the event accessors
        /// dereference it directly and need it non-null.
        /// </summary>
        internal global::Jaltevio.Interop.Template.TextProxyHandle m_proxy;
        public virtual AxisEnum Axes { get; }
        public virtual IBoxD BoundingBoxND { get; }
        public virtual IShapeSet ShapeSet { get; }
        private WeakMulticastDelegate m_Moving;
        private WeakMulticastDelegate GetMoving()
        {
            if (this.m_Moving == null)
            {
                this.m_Moving = new WeakMulticastDelegate();
            }
            return this.m_Moving;
        }

        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                // The native Moving hook is attached only when the list's bool conversion was
                // false before this add.
                bool hadHandlers = GetMoving();
                GetMoving().Add(value);
                if (!hadHandlers)
                {
                    NativeMethods.AttachTextMoving(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetMoving();
                GetMoving().Remove(value);
                // Detaches only on the change from true to false, so each attach is paired with at
                // most one detach.
                if (hadHandlers && !GetMoving())
                {
                    NativeMethods.DetachTextMoving(m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            // Creates the list if needed and passes sender and e as an object array to its Invoke.
            GetMoving().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate m_Moved;
        private WeakMulticastDelegate GetMoved()
        {
            if (this.m_Moved == null)
            {
                this.m_Moved = new WeakMulticastDelegate();
            }
            return this.m_Moved;
        }

        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                bool hadHandlers = GetMoved();
                GetMoved().Add(value);
                if (!hadHandlers)
                {
                    // Same attach-once rule for Moved, against the Text hook.
                    NativeMethods.AttachTextMoved(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetMoved();
                GetMoved().Remove(value);
                if (hadHandlers && !GetMoved())
                {
                    NativeMethods.DetachTextMoved(m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            GetMoved().Invoke(new object[] { sender, e });
        }

        public virtual RectangleD BoundingBox { get; }
        public virtual RectangleD DataBounds { get; }
        /// <summary>
        /// Held only in this peer; clones made by Clone share the same tag reference.
        /// </summary>
        private object m_tag;
        public virtual object Tag
        {
            get
            {
                return this.m_tag;
            }
            set
            {
                this.m_tag = value;
            }
        }

        private WeakMulticastDelegate m_Invalidated;
        private WeakMulticastDelegate GetInvalidated()
        {
            if (this.m_Invalidated == null)
            {
                this.m_Invalidated = new WeakMulticastDelegate();
            }
            return this.m_Invalidated;
        }

        public virtual unsafe event global::Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!hadHandlers)
                {
                    // Same attach-once rule for Invalidated.
                    NativeMethods.AttachTextInvalidated(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Remove(value);
                if (hadHandlers && !GetInvalidated())
                {
                    NativeMethods.DetachTextInvalidated(m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_Invalidated(object sender, global::Jaltevio.Windows.IInvalidateEventArgs e)
        {
            GetInvalidated().Invoke(new object[] { sender, e });
        }

        public virtual IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
        public virtual IStandardProperties StandardProperties { get; }
        public virtual EditingModeEnum EditingMode { get; set; }
        /// <summary>
        /// A plain auto-property that is null until set; this class neither reads it from the
        /// engine nor sends it there, and Text.ToString returns it.
        /// </summary>
        public virtual string String { get; set; }
        public virtual byte[] Runs { get; }
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    // The native text PropertyChanging hook takes a SlotLayout pointer, so the
                    // record pointer is reinterpreted by the cast.
                    NativeMethods.AttachTextPropertyChanging((global::Jaltevio.Interop.Template.SlotLayout*) m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging())
                {
                    NativeMethods.DetachTextPropertyChanging((global::Jaltevio.Interop.Template.SlotLayout*) m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate m_PropertyChanged;
        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    // PropertyChanged uses the same SlotLayout cast and attach-once rule.
                    NativeMethods.AttachTextPropertyChanged((global::Jaltevio.Interop.Template.SlotLayout*) m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    NativeMethods.DetachTextPropertyChanged((global::Jaltevio.Interop.Template.SlotLayout*) m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[] { sender, e });
        }

        public virtual IAttribute Attribute { get; }
        public virtual Key Key { get; }
        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // Shallow copy: the clone shares m_proxy, m_tag, String and any handler lists already
            // created, so Dispose on either clears the shared handle's Handle.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            // The explicit cast throws InvalidCastException if the engine's result does not
            // implement IBitmapShapeND.
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        internal unsafe NativeInteropRecord34* GetProxy()
        {
            // Throws NullReferenceException when m_proxy has not been created.
            NativeInteropRecord34* recordPtr = m_proxy.Proxy();
            // Keeps the peer reachable until the pointer has been read.
            GC.KeepAlive(this);
            return recordPtr;
        }

        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        virtual public global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    // Lazy creation means the getter never returns null, even when called from
                    // Dispose on a peer that never had a handle.
                    m_proxy = new global::Jaltevio.Interop.Template.TextProxyHandle();
                }
                return m_proxy;
            }
        }

        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            // This class declares no resize events; the method only releases e, and an override
            // that skips base leaves e unreleased here.
            NativeMethods.ReleaseNativeHandle(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            // Same as OnResizing: releases e and raises nothing.
            NativeMethods.ReleaseNativeHandle(e);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Dispose(false) does nothing in this class.
            if (disposing)
            {
                // May clear a handle shared with clones made before this call.
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            // Managed cleanup runs first, then finalization is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
