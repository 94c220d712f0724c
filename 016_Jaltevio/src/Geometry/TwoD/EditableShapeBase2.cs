/*
 * Wraps native shapes in managed peers that reach their native object through m_proxy, whose Proxy
 * method turns the stored handle into a record pointer for NativeMethods and Module1. Each event
 * keeps its own WeakMulticastDelegate, created on first use. An add accessor attaches the native
 * notification only when the list's bool conversion goes from false to true, and a remove accessor
 * detaches it only on the change back. The matching raise_ method hands sender and arguments to
 * that list. SizeableShapeBase adds resize events and four coordinates on the same pattern, and
 * disposal sets the handle's Handle to null.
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
    /// The getter-only auto-properties in this class are never assigned, since it has no
    /// constructor, so they return their type's default unless a derived class overrides them.
    /// </summary>
    public abstract class EditableShapeBase2 : IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, IAttributeValue, ICloneable, IDisposable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            // Always throws in this base, so a caller gets an exception unless the runtime type
            // overrides Move.
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        /// <summary>
        /// Null until the ProxyHandle getter first runs or internal code sets it; the event
        /// accessors call m_proxy.Proxy() directly, so it must be non-null before the first handler
        /// is added.
        /// </summary>
        internal global::Jaltevio.Interop.Template.ShapeProxyHandle5 m_proxy;
        public virtual AxisEnum Axes { get; }
        public virtual IBoxD BoundingBoxND { get; }
        public virtual IShapeSet ShapeSet { get; }
        /// <summary>
        /// Created by GetMoving on first use, either by an accessor or by raise_Moving, so a shape
        /// that never touches Moving allocates no list.
        /// </summary>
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
                // The list's bool conversion is read before adding; the native Moving hook is
                // attached only when it was false, so further adds make no native call.
                bool hadHandlers = GetMoving();
                GetMoving().Add(value);
                if (!hadHandlers)
                {
                    NativeMethods.AttachShapeMoving(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetMoving();
                GetMoving().Remove(value);
                // Detaches only when the conversion was true before removal and false after it,
                // which pairs each native attach with at most one detach.
                if (hadHandlers && !GetMoving())
                {
                    NativeMethods.DetachShapeMoving(m_proxy.Proxy());
                }
            }
        }

        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            // Packs sender and e into an object array for the list's Invoke; calling this before
            // any subscription creates an empty list.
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
                // Same attach-on-first-handler pattern as Moving, against the native Moved hook.
                bool hadHandlers = GetMoved();
                GetMoved().Add(value);
                if (!hadHandlers)
                {
                    NativeMethods.AttachShapeMoved(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetMoved();
                GetMoved().Remove(value);
                // Detaches the native Moved hook only on the true-to-false change, as for Moving.
                if (hadHandlers && !GetMoved())
                {
                    NativeMethods.DetachShapeMoved(m_proxy.Proxy());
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
        /// Held only in this peer and never sent to the engine; Clone copies the reference, so a
        /// clone shares the same tag object.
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
                // Same pattern for Invalidated, using the Windows handler and argument types.
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!hadHandlers)
                {
                    NativeMethods.AttachShapeInvalidated(m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetInvalidated();
                GetInvalidated().Remove(value);
                if (hadHandlers && !GetInvalidated())
                {
                    NativeMethods.DetachShapeInvalidated(m_proxy.Proxy());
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
                    // The native PropertyChanging hook takes a SlotChunk pointer, so the record
                    // pointer is only reinterpreted by the cast; no data is converted.
                    NativeMethods.AttachShapePropertyChanging((global::Jaltevio.Interop.Template.SlotChunk*) m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging())
                {
                    NativeMethods.DetachShapePropertyChanging((global::Jaltevio.Interop.Template.SlotChunk*) m_proxy.Proxy());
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
                    // PropertyChanged uses the same SlotChunk cast and the same attach-once rule.
                    NativeMethods.AttachShapePropertyChanged((global::Jaltevio.Interop.Template.SlotChunk*) m_proxy.Proxy());
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    NativeMethods.DetachShapePropertyChanged((global::Jaltevio.Interop.Template.SlotChunk*) m_proxy.Proxy());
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
            // MemberwiseClone is shallow: the clone shares m_proxy, m_tag and any handler lists
            // already created, so disposing either clears the shared handle's Handle and handlers
            // added through one are seen by both.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            // The cast throws InvalidCastException when the engine returns an object that does not
            // implement IBitmapShapeND; a null result passes through as null.
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        internal unsafe NativeInteropRecord31* GetProxy()
        {
            // Throws NullReferenceException when m_proxy has not been created yet.
            NativeInteropRecord31* recordPtr = m_proxy.Proxy();
            // Keeps this object reachable until the pointer has been read, so the collector cannot
            // reclaim it partway through the call.
            GC.KeepAlive(this);
            return recordPtr;
        }

        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        virtual public global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Created lazily so the getter never returns null; Dispose reads through here, so
                // disposing a peer that has no handle creates one only to set its Handle to null.
                if (m_proxy == null)
                {
                    m_proxy = new global::Jaltevio.Interop.Template.ShapeProxyHandle5();
                }
                return m_proxy;
            }
        }

        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            // This base only releases the native handle it receives and raises no managed event;
            // an override that does not call base leaves e unreleased by this code.
            NativeMethods.ReleaseNativeHandle(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            // Same as OnResizing: releases e and raises nothing, not even Resized on
            // SizeableShapeBase.
            NativeMethods.ReleaseNativeHandle(e);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Only the disposing path touches the handle; Dispose(false) does nothing in this
            // class.
            if (disposing)
            {
                // After a Clone this handle may be shared, so clearing it here affects every copy
                // that holds the same m_proxy.
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            // Managed cleanup runs through the virtual overload first, then finalization is
            // suppressed for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Adds Resizing and Resized events and four float coordinates to the editable base.
    /// </summary>
    public abstract class SizeableShapeBase : EditableShapeBase2, ISizeable
    {
        private WeakMulticastDelegate m_Resizing;
        private WeakMulticastDelegate GetResizing()
        {
            if (this.m_Resizing == null)
            {
                this.m_Resizing = new WeakMulticastDelegate();
            }
            return this.m_Resizing;
        }

        public virtual unsafe event ResizeEventHandler Resizing
        {
            add
            {
                bool hadHandlers = GetResizing();
                GetResizing().Add(value);
                if (!hadHandlers)
                {
                    // Unlike the base events, this accessor goes through GetProxy, which also
                    // keeps the object alive while the pointer is read.
                    NativeMethods.AttachShapeResizing(GetProxy());
                }
            }
            remove
            {
                bool hadHandlers = GetResizing();
                GetResizing().Remove(value);
                if (hadHandlers && !GetResizing())
                {
                    // Detaches only when the last handler leaves, mirroring the attach above.
                    NativeMethods.DetachShapeResizing(GetProxy());
                }
            }
        }

        public virtual void raise_Resizing(object sender, IResizeEventArgs e)
        {
            // OnResizing in the base does not call this, so handlers run only when something calls
            // raise_Resizing directly.
            GetResizing().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate m_Resized;
        private WeakMulticastDelegate GetResized()
        {
            if (this.m_Resized == null)
            {
                this.m_Resized = new WeakMulticastDelegate();
            }
            return this.m_Resized;
        }

        public virtual unsafe event ResizeEventHandler Resized
        {
            add
            {
                bool hadHandlers = GetResized();
                GetResized().Add(value);
                if (!hadHandlers)
                {
                    // Same attach-once pattern as Resizing, against the native Resized hook.
                    NativeMethods.AttachShapeResized(GetProxy());
                }
            }
            remove
            {
                bool hadHandlers = GetResized();
                GetResized().Remove(value);
                if (hadHandlers && !GetResized())
                {
                    NativeMethods.DetachShapeResized(GetProxy());
                }
            }
        }

        public virtual void raise_Resized(object sender, IResizeEventArgs e)
        {
            // Like raise_Resizing, this is not called from the base's OnResized.
            GetResized().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// Plain managed storage in this class; setting these coordinates does not reach the engine
        /// unless a derived class overrides them.
        /// </summary>
        public virtual float X1 { get; set; }
        public virtual float Y1 { get; set; }
        public virtual float X2 { get; set; }
        public virtual float Y2 { get; set; }
    }
}
