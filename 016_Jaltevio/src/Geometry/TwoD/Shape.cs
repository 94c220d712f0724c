using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.ObjectSets;
using Jaltevio.Windows;

namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Provides properties an methods for manupulation a two-dimensional shape.
	///
	/// </summary>
	public abstract partial class GraphicShape : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, global::System.ICloneable, global::System.IDisposable
	{
	/// <summary>
	/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
	/// work, which is not here: the shapes whose coordinates are held here override it.
	/// </summary>
	public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
	{
		throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
	}

	private object m_tag;
	
	public abstract AxisEnum Axes { get; }
	
	public abstract IBoxD BoundingBoxND { get; }
	
	public abstract IShapeSet ShapeSet { get; }
	
	/// <summary>
	/// Created on first use; the Moving and Moved handler lists are kept separately from each
	/// other.
	/// </summary>
	private WeakMulticastDelegate GetMoving()
	{
        if (m_Moving == null)
		{
            m_Moving = new WeakMulticastDelegate();
        }

		return m_Moving;
    }
	
	/// <summary>
	/// Occurs just before the bounds of the shape changes.
    /// </summary>
    public virtual unsafe event MoveEventHandler Moving
    {
        add
		{
			// Whether any handler existed before this add decides if the native move notification
			// is hooked; it is hooked only on the first one.
			bool g = (bool)GetMoving();
			GetMoving().Add(value);
			if (!g) Module1.beok(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetMoving();
			GetMoving().Remove(value);
			// The native hook is removed only when the last handler goes.
			if (g && !(bool)GetMoving()) Module1.beoj(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Moving(object sender, IMoveEventArgs e)
	{
        // Handlers are called with the sender and args; the lists hold them weakly.
        GetMoving().Invoke(new object[2] { sender, e });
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
	
    /// <summary>
	/// Occurs just after the bounds of the shape changes.
    /// </summary>
	public virtual unsafe event MoveEventHandler Moved
    {
        add
		{
			bool g = (bool)GetMoved();
			GetMoved().Add(value);
			if (!g) Module1.beoi(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetMoved();
			GetMoved().Remove(value);
			if (g && !(bool)GetMoved()) Module1.beoh(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Moved(object sender, IMoveEventArgs e)
	{
        GetMoved().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
	/// <summary>
	/// Gets a rectangle that contains this shape bounds.
	/// </summary>
	public abstract Jaltevio.Drawing.RectangleD BoundingBox { get; }
	
	/// <summary>
	/// Gets the smallest rectangle that contains all data in this shape.
	/// </summary>
	public abstract Jaltevio.Drawing.RectangleD DataBounds { get; }
	
	/// <summary>
	/// Gets or sets a user-defined object.
	/// </summary>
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
	
	private WeakMulticastDelegate GetInvalidated()
	{
        if (m_Invalidated == null)
		{
            m_Invalidated = new WeakMulticastDelegate();
        }

		return m_Invalidated;
    }
	
    /// <summary>
	/// Occurs after a shapes bounds or outline has modified.
    /// </summary>
	public virtual unsafe event InvalidateEventHandler Invalidated
    {
        add
		{
			// Same first-handler hook pattern, applied to invalidation notifications.
			bool g = (bool)GetInvalidated();
			GetInvalidated().Add(value);
			if (!g) Module1.beoc(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetInvalidated();
			GetInvalidated().Remove(value);
			if (g && !(bool)GetInvalidated()) Module1.beob(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Invalidated(object sender, IInvalidateEventArgs e)
	{
        GetInvalidated().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
	/// <summary>
	/// Gets the collection of GraphicProperties for this shape.
	/// </summary>
	public abstract Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
	
	/// <summary>
	/// Gets the standard shape properties for this shape.
	/// </summary>
	public abstract Jaltevio.Drawing.IStandardProperties StandardProperties { get; }
	
	/// <summary>
	/// Gets or sets a value indicating how this shape reacts to user input
	/// from the mouse.
	/// </summary>
	public abstract EditingModeEnum EditingMode { get; set; }
	
	/// <summary>
	/// Gets a byte array containing run-lengths that describe the shape.
	/// </summary>
	public abstract byte[] Runs { get; }
	
	private WeakMulticastDelegate GetPropertyChanging()
	{
        if (m_PropertyChanging == null)
		{
            m_PropertyChanging = new WeakMulticastDelegate();
        }

		return m_PropertyChanging;
    }
	
    /// <summary>
	/// Occurs just before the value of any property belonging to this
	/// instance changes.
	/// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
        add
		{
			bool g = (bool)GetPropertyChanging();
			GetPropertyChanging().Add(value);
			// The proxy pointer is cast to the slot layout that the property-change hooks take.
			if (!g) Module1.beoo((Jaltevio.Interop.Template.SlotInfo*)this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetPropertyChanging();
			GetPropertyChanging().Remove(value);
			// Unhooked only on the move from one handler to none.
			if (g && !(bool)GetPropertyChanging()) Module1.beon((Jaltevio.Interop.Template.SlotInfo*)this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
	{
        GetPropertyChanging().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs just after the value of any property belonging to this
	/// instance changes.
	/// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
        add
		{
			bool g = (bool)GetPropertyChanged();
			GetPropertyChanged().Add(value);
			if (!g) Module1.beom((Jaltevio.Interop.Template.SlotInfo*)this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetPropertyChanged();
			GetPropertyChanged().Remove(value);
			if (g && !(bool)GetPropertyChanged()) Module1.beol((Jaltevio.Interop.Template.SlotInfo*)this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
	{
        GetPropertyChanged().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
	public abstract Jaltevio.ObjectSets.IAttribute Attribute { get; }
	
	/// <summary>
	/// Gets an object identifying a shape.
	/// </summary>
	public abstract Jaltevio.ObjectSets.Key Key { get; }
	
    internal Jaltevio.Interop.Template.ShapeProxyHandle4 m_proxy = null;
	
    /// <summary>
    /// A copy of this peer with the same values, over the same native object.
    /// </summary>
    public virtual object Clone()
    {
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
    /// Creates m_proxy here if ProxyHandle has never been read, because m_proxy is created
    /// lazily there. Every event add and remove goes through this.
    /// </summary>
    internal unsafe Jaltevio.Interop.NativeInteropRecord30* GetProxy()
	{
        Jaltevio.Interop.Template.ShapeProxyHandle4 m;
        m = this.m_proxy ?? (this.m_proxy = new Jaltevio.Interop.Template.ShapeProxyHandle4());
        // The pointer stays valid only while the handle is alive; KeepAlive holds this object
        // until the pointer has been read.
        Jaltevio.Interop.NativeInteropRecord30* i = m.Proxy();
        GC.KeepAlive(this);
        return i;
    }
	
    /// <summary>
	/// Gets the object that represents this instance as an unmanaged proxy.
	/// </summary>
	[ReadOnly(true), Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public virtual SafeProxyHandle ProxyHandle
    {
        get
		{
            // The handle is created on first access, so a fresh instance has no proxy until then.
            if (m_proxy == null)
			{
                m_proxy = new Jaltevio.Interop.Template.ShapeProxyHandle4();
            }

			return m_proxy;
        }
    }
	
#pragma warning disable
    private WeakMulticastDelegate m_Moving;
    private WeakMulticastDelegate m_Moved;
    private WeakMulticastDelegate m_Invalidated;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    /// <summary>
    /// Resizing and Resized do the same work on the native args, which lets a derived class
    /// override each one on its own.
    /// </summary>
    internal virtual unsafe void OnResizing(Jaltevio_.System.Template.NativeHandle63* e)
	{
		Module1.bovy(e);
		GC.KeepAlive(this);
    }
	
    internal virtual unsafe void OnResized(Jaltevio_.System.Template.NativeHandle63* e)
	{
		Module1.bovy(e);
		GC.KeepAlive(this);
    }
	
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Reading ProxyHandle here creates a handle if none exists yet, and then zeroes it.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
    }
	
    public void Dispose()
	{
		Dispose(true);
		// After explicit disposal the finalizer is not run.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
    }
	
#pragma warning restore
	}

	/// <summary>
	/// A shape with a resizable box given by the two corners (X1,Y1) and (X2,Y2).
	/// </summary>
	public abstract class BoundedShape : GraphicShape, ISizeable
	{
#pragma warning disable
    private WeakMulticastDelegate m_Resizing;
    private WeakMulticastDelegate m_Resized;
	
#pragma warning restore
	
	private WeakMulticastDelegate GetResizing()
	{
        if (m_Resizing == null)
		{
            m_Resizing = new WeakMulticastDelegate();
        }

		return m_Resizing;
    }
	
    public virtual unsafe event ResizeEventHandler Resizing
    {
        add
		{
			// Same first-handler hook pattern as Moving, using the resize native pair.
			bool g = (bool)GetResizing();
			GetResizing().Add(value);
			if (!g) Module1.beog(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetResizing();
			GetResizing().Remove(value);
			if (g && !(bool)GetResizing()) Module1.beof(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Resizing(object sender, IResizeEventArgs e)
	{
        GetResizing().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
	private WeakMulticastDelegate GetResized()
	{
        if (m_Resized == null)
		{
            m_Resized = new WeakMulticastDelegate();
        }

		return m_Resized;
    }
	
    /// <summary>
	/// Occurs just after the bounds of the shape changes.
    /// </summary>
	public virtual unsafe event ResizeEventHandler Resized
    {
        add
		{
			bool g = (bool)GetResized();
			// Hooked natively only when the first Resized handler is added.
			GetResized().Add(value);
			if (!g) Module1.beoe(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetResized();
			GetResized().Remove(value);
			if (g && !(bool)GetResized()) Module1.beod(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Resized(object sender, IResizeEventArgs e)
	{
        GetResized().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
	public abstract float X1 { get; set; }
	
	public abstract float Y1 { get; set; }
	
	public abstract float X2 { get; set; }
	
	public abstract float Y2 { get; set; }
	
	}
}
