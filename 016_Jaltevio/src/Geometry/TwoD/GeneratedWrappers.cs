/*
 * Wraps native shape objects in managed classes that hold a proxy handle and pass its raw pointer
 * to Module1 calls. Each event keeps its handlers in a WeakMulticastDelegate list created on first
 * use. The add accessor makes a Module1 call only when the list's bool value was false before the
 * Add, and the remove accessor makes the matching call only when that value turns from true to
 * false. The raise_ methods hand a (sender, e) array to the list. ShapeBase4 and GeometryBase
 * repeat the same members over PointFProxyHandle and PointFSetProxyHandle, and PointF adds managed
 * X and Y to ShapeBase4.
 */
using System;

using System.Drawing;

using Jaltevio.Interop;
using Jaltevio_.System.Template;

using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;


using Jaltevio.ObjectSets;
namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// Base class for shapes that can be resized.
    /// </summary>
    public abstract class ResizableShape2 : ShapeBase3, ISizeable
    {
        /// <summary>
        /// Handler list for Resizing; it stays null until GetResizing first runs, so a shape that
        /// is never subscribed to or raised never allocates one.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_Resizing = null;
        /// <summary>
        /// All reads of the list go through this getter, which creates the list on the first call
        /// and returns that same instance afterwards; code that read m_Resizing directly would see
        /// null before then.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetResizing()
        {
            if(m_Resizing == null)
            {
                m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Resizing;
        }
        /// <summary>
        /// Handlers go into the WeakMulticastDelegate list rather than a compiler-made delegate
        /// field, and only the first add and the last remove reach the native side, through Module1
        /// with the pointer from GetProxy.
        /// </summary>
        public virtual unsafe event ResizeEventHandler Resizing
        {
            add
            {
                // The list's bool value is read before Add; if it was already true, no Module1
                // call is made. Example: subscribing A and then B makes one Module1.beew call,
                // during A's add, and none for B.
                bool oldHasSubscribers = GetResizing();
                GetResizing().Add(value);
                if (!oldHasSubscribers)
                {
                    // Comes after Add, so the new handler is already in the list when the native
                    // call is made.
                    Module1.beew(GetProxy());
                }
                // Keeps this wrapper reachable up to here, so the collector cannot reclaim it
                // while the native call that used its pointer was running.
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                // Both the value before Remove and the value after it are needed, because
                // Module1.beev runs only when the list goes from true to false. Example: with A
                // and B subscribed, removing B leaves it true and calls nothing; removing A then
                // turns it false and Module1.beev runs once.
                bool oldHasSubscribers = GetResizing();
                GetResizing().Remove(value);
                if (oldHasSubscribers == true && !GetResizing())
                {
                    Module1.beev(GetProxy());
                }
                global::System.GC.KeepAlive(this);


            }
        }
        /// <summary>
        /// Packs sender and e into a two-element array in that order and gives it to the list's
        /// Invoke; if nobody ever subscribed, GetResizing creates an empty list just for this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Resizing(object sender, IResizeEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetResizing().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Handler list for Resized, created lazily by GetResized in the same way as m_Resizing.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_Resized = null;
        private Jaltevio.System.WeakMulticastDelegate GetResized()
        {
            if(m_Resized == null)
            {
                m_Resized = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Resized;
        }
        public virtual unsafe event ResizeEventHandler Resized
        {
            add
            {
                // Same first-add rule as Resizing, but the native call on first subscription is
                // Module1.beeu.
                bool oldHasSubscribers = GetResized();
                GetResized().Add(value);
                if (!oldHasSubscribers)
                {
                    Module1.beeu(GetProxy());
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                // Same last-remove rule as Resizing; here the call on the true-to-false change is
                // Module1.beet.
                bool oldHasSubscribers = GetResized();
                GetResized().Remove(value);
                if (oldHasSubscribers == true && !GetResized())
                {
                    Module1.beet(GetProxy());
                }
                global::System.GC.KeepAlive(this);


            }
        }
        /// <summary>
        /// Resized handlers receive the same array layout as Resizing handlers: index 0 is sender,
        /// index 1 is e.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Resized(object sender, IResizeEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetResized().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets or sets the first X coordinate.
        /// </summary>
        public virtual float X1
        {
            // X1, Y1, X2 and Y2 are plain auto-properties stored in this managed object; setting
            // them makes no Module1 call and raises neither Resizing nor Resized.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the first Y coordinate.
        /// </summary>
        public virtual float Y1
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the second X coordinate.
        /// </summary>
        public virtual float X2
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the second Y coordinate.
        /// </summary>
        public virtual float Y2
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Base class for shapes defined by a set of points.
    /// </summary>
    public abstract class PointSetShape : ResizableShape2
    {
        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>The points.</value>
        public virtual Jaltevio.Drawing.IPointFCollection Points
        {
            // Held only in the wrapper; this class neither copies it to nor reads it from the
            // native shape, and it stays null until set.
            get;
            set;
        }
    }

    /// <summary>
    /// Managed peer over a native object reached through a PointFProxyHandle. It offers five events
    /// built on the same first-add, last-remove pattern, converts itself to a bitmap shape through
    /// Module1, and clears its handle on Dispose.
    /// </summary>
    public abstract class ShapeBase4 : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, IDisposable, ICloneable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            // The message passes through Library.LocalizedString before the exception is built, so
            // callers see the localized text.
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        /// <summary>
        /// Holds the native handle. It is created with the shape, so the event accessors can read
        /// it before ProxyHandle has run.
        /// </summary>
        internal Jaltevio.Interop.Template.PointFProxyHandle m_proxy = new Jaltevio.Interop.Template.PointFProxyHandle();
        /// <summary>
        /// Gets the axes (dimensions) used to determine spatial orientation.
        /// </summary>
        /// <value>The axes used to determine spatial orientation.</value>
        public virtual AxisEnum Axes
        {
            // Nothing in this class assigns Axes, not even the empty constructor, so here it
            // yields default(AxisEnum) unless a derived class overrides it.
            get;
        }
        /// <summary>
        /// Gets the bounding ND box.
        /// </summary>
        /// <value>The bounding ND box.</value>
        public virtual IBoxD BoundingBoxND
        {
            // Likewise unassigned, so it is null here; the same holds for ShapeSet below.
            get;
        }
        /// <summary>
        /// Gets the shape set.
        /// </summary>
        /// <value>The shape set.</value>
        public virtual IShapeSet ShapeSet
        {
            get;
        }
        /// <summary>
        /// Handler list for Moving; null until GetMoving first runs.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_Moving = null;
        private Jaltevio.System.WeakMulticastDelegate GetMoving()
        {
            if(m_Moving == null)
            {
                m_Moving = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Moving;
        }
        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                // Captured before Add; Module1.beic below runs only if this was false.
                bool oldHasSubscribers = GetMoving();
                GetMoving().Add(value);
                if (!oldHasSubscribers)
                {
                    // Reads the pointer straight from m_proxy instead of through ProxyHandle, so
                    // m_proxy must not be null here; the field initializer is what provides it.
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    // The KeepAlive after the if block keeps this reachable through the native
                    // call as well.
                    global::System.GC.KeepAlive(this);

                    Module1.beic(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetMoving();
                GetMoving().Remove(value);
                // Module1.beib runs only on the true-to-false change, when the list read true
                // before this Remove and reads false after it.
                if (oldHasSubscribers == true && !GetMoving())
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beib(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        /// <summary>
        /// Same array layout as raise_Resizing: index 0 is sender, index 1 is e.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoving().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Handler list for Moved, created on first use by GetMoved.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_Moved = null;
        private Jaltevio.System.WeakMulticastDelegate GetMoved()
        {
            if(m_Moved == null)
            {
                m_Moved = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Moved;
        }
        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                // First add calls Module1.beia and last remove calls Module1.behz, by the same
                // before-and-after test as Moving.
                bool oldHasSubscribers = GetMoved();
                GetMoved().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beia(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetMoved();
                GetMoved().Remove(value);
                if (oldHasSubscribers == true && !GetMoved())
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.behz(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoved().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>A rectangle indicating the object's bounding box.</value>
        public virtual Jaltevio.Drawing.RectangleD BoundingBox
        {
            // Unassigned here like Axes, so it returns default(RectangleD) unless a derived class
            // overrides it; DataBounds below is the same.
            get;
        }
        /// <summary>
        /// Gets the bounds of the data.
        /// </summary>
        /// <value>The data bounds.</value>
        public virtual Jaltevio.Drawing.RectangleD DataBounds
        {
            get;
        }
        /// <summary>
        /// Caller-owned value that the wrapper only stores. Nothing here sends it to the native
        /// side, and Clone copies the reference, so the original and the copy share one tag object.
        /// </summary>
        object m_tag;
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public virtual object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        /// <summary>
        /// Handler list for Invalidated, created lazily like the others.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_Invalidated = null;
        private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if(m_Invalidated == null)
            {
                m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Invalidated;
        }
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // First add calls Module1.behy, last remove Module1.behx.
                bool oldHasSubscribers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.behy(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetInvalidated();
                GetInvalidated().Remove(value);
                if (oldHasSubscribers == true && !GetInvalidated())
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.behx(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetInvalidated().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets or sets the graphic properties collection.
        /// </summary>
        /// <value>The graphic properties collection.</value>
        public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection
        {
            // Auto-property stored in the wrapper; setting it does not raise PropertyChanging or
            // PropertyChanged.
            get;
            set;
        }
        /// <summary>
        /// Gets the standard properties.
        /// </summary>
        /// <value>The standard properties.</value>
        public virtual Jaltevio.Drawing.IStandardProperties StandardProperties
        {
            get;
        }

        /// <summary>
        /// Gets or sets the editing mode.
        /// </summary>
        /// <value>The editing mode.</value>
        public virtual EditingModeEnum EditingMode
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the runs.
        /// </summary>
        /// <value>The runs.</value>
        public virtual byte[] Runs
        {
            // Unassigned, so null here unless overridden.
            get;
        }
        /// <summary>
        /// Handler list for PropertyChanging.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_PropertyChanging = null;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if(m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool oldHasSubscribers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    // The pointer is reinterpreted as SlotHeader* for this call. The address is
                    // unchanged and only its static type differs, which also holds for the other
                    // SlotHeader* casts in this class.
                    Module1.beig((Jaltevio.Interop.Template.SlotHeader*)proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Last remove calls Module1.beif under the same true-to-false test.
                if (oldHasSubscribers == true && !GetPropertyChanging())
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beif((Jaltevio.Interop.Template.SlotHeader*)proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Handler list for PropertyChanged. Its first add calls Module1.beie and its last remove
        /// calls Module1.beid, both with the pointer cast to SlotHeader*.
        /// </summary>
        Jaltevio.System.WeakMulticastDelegate m_PropertyChanged = null;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if(m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool oldHasSubscribers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beie((Jaltevio.Interop.Template.SlotHeader*)proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (oldHasSubscribers == true && !GetPropertyChanged())
                {
                    Jaltevio.Interop.NativeInteropRecord28* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beid((Jaltevio.Interop.Template.SlotHeader*)proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <value>The attribute.</value>
        public virtual Jaltevio.ObjectSets.IAttribute Attribute
        {
            // Unassigned here, so null unless overridden; Key below yields default(Key) in the
            // same way.
            get;
        }
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public virtual Jaltevio.ObjectSets.Key Key
        {
            get;
        }
        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone is a shallow copy: the clone shares this object's m_proxy, so both
            // wrappers use the same handle and native object, and disposing either clears Handle
            // for both. Handler lists already created are shared too, so a handler added through
            // one is raised by the other; a list not yet created is later created separately in
            // each copy.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            // GetProxy keeps this alive only until it returns the pointer. The explicit cast
            // throws InvalidCastException if Module1 returns an object that does not implement
            // IBitmapShapeND, while a null result comes back as null.
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        /// <summary>
        /// Returns the pointer m_proxy holds, typed NativeInteropRecord28*, with no check on the
        /// handle. Its KeepAlive covers this wrapper only up to the return, so a caller using the
        /// pointer later must keep the wrapper reachable itself.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord28* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord28* returnValue = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return returnValue;
        }
        /// <summary>
        /// Gets the proxy handle.
        /// </summary>
        /// <value>The proxy handle.</value>
[Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
[ComponentModel.ReadOnly(true)]
[ComponentModel.Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
				// Re-creates the handle if m_proxy was set to null, so this getter never returns
				// null; nothing here gives the new handle a native object.
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.PointFProxyHandle();
				}
				return m_proxy;
            }
        }
/// <summary>
/// Goes through ProxyHandle, so a null m_proxy is replaced by a fresh handle before its Handle is
/// cleared; it does the same work as Dispose(true) without SuppressFinalize.
/// </summary>
private unsafe void ClearProxyHandle()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}
        /// <summary>
        /// OnResizing and OnResized both pass e unchanged to Module1.bovy; a derived class can
        /// override either one separately.
        /// </summary>
        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }
        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeBase4"/> class.
        /// </summary>
        public ShapeBase4()
        {
        }
        /// <inheritdoc />
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false</param>
        protected virtual unsafe void Dispose(bool disposing)
        {
            // Only the disposing path clears the handle; a call with false does nothing here. A
            // second Dispose sets Handle to null again.
            if (disposing)
            {
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Runs Dispose(true) before SuppressFinalize, so cleanup is done before finalization
            // is turned off. Because this method is not virtual, derived classes extend cleanup by
            // overriding Dispose(bool).
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Provides a single point in 2D space.
    /// </summary>
    [Jaltevio.System.PropertyPage("Jaltevio.Drawing.PointPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Points", 2)]
    [Jaltevio.System.PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
    public partial class PointF : ShapeBase4, IPointF
    {
        /// <summary>
        /// X and Y live in this managed object, not in the native point; ToString reads them from
        /// here.
        /// </summary>
        public virtual float X { get; set; }
        public virtual float Y { get; set; }
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Argument 0 is the separator, placed between X and Y. Example: X = 1.5, Y = -2 and a
            // separator of ";" give "(1.5;-2)". With no format provider the numbers follow the
            // current culture, so their decimal mark can differ between machines.
            string returnValue = String.Format("({1}{0}{2})", Jaltevio.System.StringConversionHelper.ListSeparator, X, Y);
            global::System.GC.KeepAlive(this);
            return returnValue;
        }
    }

    /// <summary>
    /// Implements IConversionRegistration and declares nothing but a parameterless constructor.
    /// </summary>
    internal class IPointFRegistration : Jaltevio.Interop.IConversionRegistration
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="IPointFRegistration"/> class.
        /// </summary>
        public IPointFRegistration()
        {
        }
    }

}
namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// Holds the same members as ShapeBase4 with the same behavior, but over a PointFSetProxyHandle
    /// whose pointer is typed NativeInteropRecord29*. Each event has its own Module1 calls, and
    /// SlotState* takes the place of SlotHeader*. The two classes share no code, so a change to one
    /// does not reach the other.
    /// </summary>
    public abstract class GeometryBase : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, IDisposable, ICloneable
    {
        /// <summary>
        /// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
        /// work, which is not here: the shapes whose coordinates are held here override it.
        /// </summary>
        public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
        {
            throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
        }

        /// <summary>
        /// Created with the object, so the event accessors, which read m_proxy directly, find it
        /// before ProxyHandle is ever called.
        /// </summary>
        internal Jaltevio.Interop.Template.PointFSetProxyHandle m_proxy = new Jaltevio.Interop.Template.PointFSetProxyHandle();
        /// <summary>
        /// Gets the axes (dimensions) used to determine spatial orientation.
        /// </summary>
        /// <value>The axes used to determine spatial orientation.</value>
        public virtual AxisEnum Axes
        {
            // Unassigned like ShapeBase4's; Axes, BoundingBoxND and ShapeSet here all return their
            // defaults unless overridden.
            get;
        }
        /// <summary>
        /// Gets the bounding ND box.
        /// </summary>
        /// <value>The bounding ND box.</value>
        public virtual IBoxD BoundingBoxND
        {
            get;
        }
        /// <summary>
        /// Gets the shape set.
        /// </summary>
        /// <value>The shape set.</value>
        public virtual IShapeSet ShapeSet
        {
            get;
        }
        Jaltevio.System.WeakMulticastDelegate m_Moving = null;
        private Jaltevio.System.WeakMulticastDelegate GetMoving()
        {
            if(m_Moving == null)
            {
                m_Moving = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Moving;
        }
        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                // First add calls Module1.belq, last remove Module1.belp.
                bool oldHasSubscribers = GetMoving();
                GetMoving().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belq(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetMoving();
                GetMoving().Remove(value);
                if (oldHasSubscribers == true && !GetMoving())
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belp(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoving().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        Jaltevio.System.WeakMulticastDelegate m_Moved = null;
        private Jaltevio.System.WeakMulticastDelegate GetMoved()
        {
            if(m_Moved == null)
            {
                m_Moved = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Moved;
        }
        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                // First add calls Module1.belo, last remove Module1.beln.
                bool oldHasSubscribers = GetMoved();
                GetMoved().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belo(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetMoved();
                GetMoved().Remove(value);
                if (oldHasSubscribers == true && !GetMoved())
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.beln(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetMoved().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>A rectangle indicating the object's bounding box.</value>
        public virtual Jaltevio.Drawing.RectangleD BoundingBox
        {
            get;
        }
        /// <summary>
        /// Gets the bounds of the data.
        /// </summary>
        /// <value>The data bounds.</value>
        public virtual Jaltevio.Drawing.RectangleD DataBounds
        {
            get;
        }
        object m_tag;
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public virtual object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        Jaltevio.System.WeakMulticastDelegate m_Invalidated = null;
        private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if(m_Invalidated == null)
            {
                m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_Invalidated;
        }
        public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // First add calls Module1.belm, last remove Module1.bell.
                bool oldHasSubscribers = GetInvalidated();
                GetInvalidated().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belm(proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetInvalidated();
                GetInvalidated().Remove(value);
                if (oldHasSubscribers == true && !GetInvalidated())
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.bell(proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetInvalidated().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets or sets the graphic properties collection.
        /// </summary>
        /// <value>The graphic properties collection.</value>
        public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the standard properties.
        /// </summary>
        /// <value>The standard properties.</value>
        public virtual Jaltevio.Drawing.IStandardProperties StandardProperties
        {
            get;
        }

        /// <summary>
        /// Gets or sets the editing mode.
        /// </summary>
        /// <value>The editing mode.</value>
        public virtual EditingModeEnum EditingMode
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the runs.
        /// </summary>
        /// <value>The runs.</value>
        public virtual byte[] Runs
        {
            get;
        }
        Jaltevio.System.WeakMulticastDelegate m_PropertyChanging = null;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if(m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool oldHasSubscribers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    // Reinterpreted as SlotState* for this call, not SlotHeader* as in ShapeBase4;
                    // the address itself is unchanged. PropertyChanging's first add calls
                    // Module1.belu and its last remove calls Module1.belt.
                    Module1.belu((Jaltevio.Interop.Template.SlotState*)proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (oldHasSubscribers == true && !GetPropertyChanging())
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belt((Jaltevio.Interop.Template.SlotState*)proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        Jaltevio.System.WeakMulticastDelegate m_PropertyChanged = null;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if(m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // First add calls Module1.bels, last remove Module1.belr, both with the SlotState*
                // cast.
                bool oldHasSubscribers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!oldHasSubscribers)
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.bels((Jaltevio.Interop.Template.SlotState*)proxy);
                }
                global::System.GC.KeepAlive(this);

            }
            remove
            {
                bool oldHasSubscribers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (oldHasSubscribers == true && !GetPropertyChanged())
                {
                    Jaltevio.Interop.NativeInteropRecord29* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);

                    Module1.belr((Jaltevio.Interop.Template.SlotState*)proxy);
                }
                global::System.GC.KeepAlive(this);


            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <value>The attribute.</value>
        public virtual Jaltevio.ObjectSets.IAttribute Attribute
        {
            get;
        }
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public virtual Jaltevio.ObjectSets.Key Key
        {
            get;
        }
        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // Shallow copy as in ShapeBase4.Clone: the copy shares the PointFSetProxyHandle, the
            // tag and any handler lists already created.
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
        /// Same as ShapeBase4.GetProxy but typed NativeInteropRecord29*; the caller must keep the
        /// wrapper reachable while it uses the pointer.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord29* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord29* returnValue = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return returnValue;
        }
        /// <summary>
        /// Gets the proxy handle.
        /// </summary>
        /// <value>The proxy handle.</value>
[ComponentModel.Browsable(false)]
[Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
[ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
				// Replaces a null m_proxy with a new PointFSetProxyHandle, so the getter never
				// returns null.
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.PointFSetProxyHandle();
				}
				return m_proxy;
            }
        }
private unsafe void ClearProxyHandle()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}
        /// <summary>
        /// Both resize callbacks forward e to Module1.bovy, the same call ShapeBase4 makes.
        /// </summary>
        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }
        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            Module1.bovy(e);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryBase"/> class.
        /// </summary>
        public GeometryBase()
        {
        }
        /// <inheritdoc />
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false</param>
        protected virtual unsafe void Dispose(bool disposing)
        {
            // As in ShapeBase4, only the disposing path clears the handle.
            if (disposing)
            {
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs first, then SuppressFinalize.
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }

}
namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// Implements IConversionRegistration with only a parameterless constructor.
    /// </summary>
    internal class IMultiPolygonFRegistration : Jaltevio.Interop.IConversionRegistration
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="IMultiPolygonFRegistration"/> class.
        /// </summary>
        public IMultiPolygonFRegistration()
        {
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy() reinterprets the inherited Handle as NativeInteropRecord27* without any check, so
    /// the result is valid only while Handle refers to a live native object of that layout.
    /// </summary>
    internal class MultiPolygonFProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord27* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord27*)Handle; }
        public MultiPolygonFProxyHandle()
        {
        }
    }
    /// <summary>
    /// The handle type ShapeBase4 holds. Its Proxy() gives the NativeInteropRecord28* that GetProxy
    /// and the event accessors pass to Module1, under the same no-check rule as
    /// MultiPolygonFProxyHandle.
    /// </summary>
    internal class PointFProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord28* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord28*)Handle; }
        public PointFProxyHandle()
        {
        }
    }
}
