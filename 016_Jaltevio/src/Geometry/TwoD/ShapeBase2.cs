/*
 * These types wrap native shape objects: each keeps a pointer to a native record and passes event
 * subscriptions, queries and conversions to Module1 functions. Every event stores its handlers in
 * a WeakMulticastDelegate that is created on first use. An add calls a Module1 function when the
 * list's bool value was false beforehand. A remove calls another when that value goes from true to
 * false. The raise_ methods pack the sender and arguments into an object array and pass it to
 * Invoke. ShapeBase2 and ChainShapeBase share one layout but use different handle and record
 * types; SizedShape and PolygonShape add resize events and coordinates on ShapeBase2, as
 * ResizableShape does on ShapeBase.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Jaltevio.System;
using Jaltevio.System.Generic;
namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Adds resize events and four corner coordinates to ShapeBase; the native pointer for its
	/// Module1 calls comes from the inherited GetProxy.
	/// </summary>
	public abstract class ResizableShape
		:Jaltevio.Geometry.TwoD.ShapeBase
		,Jaltevio.Geometry.ISizeable
	{
		/// <summary>
		/// Holds the Resizing handlers; it stays null until an add, remove or raise first needs it.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_Resizing;
		/// <summary>
		/// Creates the list when first needed, so every later call sees the same instance and reads
		/// the same bool value.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resizing
		{
			add
			{
				bool hasTarget;
				// WeakMulticastDelegate converts to bool here, and the value is read before Add.
				// If the value is false, bdpd runs after adding the first handler; if it is
				// already true, a second handler adds no native call.
				hasTarget = GetResizing();
				GetResizing().Add(value);
				if (!hasTarget)
					Module1.bdpd(GetProxy());
				// Keeps this object reachable until the accessor ends, so it cannot be collected
				// while its native pointer is in use.
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hasTarget;
				hasTarget = GetResizing();
				GetResizing().Remove(value);
				// Reads the bool value before and after Remove; bdpc runs only on a true-to-false
				// change. Removing from a list that was already false makes no native call.
				if (hasTarget == expected && !GetResizing())
					Module1.bdpc(GetProxy());
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Resizing(object sender, Jaltevio.Geometry.IResizeEventArgs e)
        {
            // Invoke takes the arguments as one object array in sender, e order. Raising before
            // any subscription first creates an empty list, which is then invoked.
            object[] args = new object[] { sender, e };
            GetResizing().Invoke(args);
            GC.KeepAlive(this);
        }
		/// <summary>
		/// Same pattern as Resizing, with bdpb on the add side and bdpa on the remove side.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_Resized;
		private Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resized
		{
			add
			{
				bool hasTarget;
				hasTarget = GetResized();
				GetResized().Add(value);
				if (!hasTarget)
					Module1.bdpb(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hasTarget;
				hasTarget = GetResized();
				GetResized().Remove(value);
				if (hasTarget == expected && !GetResized())
					Module1.bdpa(GetProxy());
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Resized(object sender, Jaltevio.Geometry.IResizeEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetResized().Invoke(args);
            GC.KeepAlive(this);
        }
		/// <summary>
		/// Plain auto-properties held only in this managed object; nothing shown here passes them
		/// to the native side.
		/// </summary>
		public virtual float X1 { get; set; }
		public virtual float Y1 { get; set; }
		public virtual float X2 { get; set; }
		public virtual float Y2 { get; set; }
	}
    [PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
    [PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
	public partial class BitmapShape
		:Jaltevio.Geometry.TwoD.ResizableShape
		,Jaltevio.Geometry.TwoD.IBitmapShape
		,Jaltevio.Geometry.TwoD.IMultiPolygonF
		,Jaltevio.Images.IBitmapAccessProvider
	{
        /// <summary>
        /// Exposes the owner's per-loop hole flag through an int-indexed bool indexer, so callers
        /// read and write flags without touching the proxy.
        /// </summary>
        public class IsHoleIndexer
            :Jaltevio.System.Generic.IIndexer<bool, int>
        {
            /// <summary>
            /// Set once by the constructor; every access goes to this shape, so the indexer is only
            /// valid while its owner's proxy is valid.
            /// </summary>
            private Jaltevio.Geometry.TwoD.BitmapShape m_owner;
            public IsHoleIndexer(Jaltevio.Geometry.TwoD.BitmapShape owner)
            {
                this.m_owner = owner;
            }
            public virtual bool this[int loopIndex]
            {
                // The getter returns its bool marshalled as a one-byte value, and the setter's
                // value uses the same one-byte form.
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Keeps the indexer, and through m_owner its shape, reachable until the native
                    // read has returned.
                    bool result = this.m_owner.GetIsHole(loopIndex);
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    // Forwards index and value unchanged; this code checks no range.
                    this.m_owner.SetIsHole(loopIndex, value);
                }
            }
        }
        /// <summary>
        /// IsHole creates this field on first use, the way the handler lists are.
        /// </summary>
        private BitmapShape.IsHoleIndexer m_isHoleIndexer;
        /// <summary>
        /// Passes loopIndex straight to Module1 with the native pointer; any range rule on the
        /// index belongs to that call.
        /// </summary>
        internal unsafe bool GetIsHole(int loopIndex)
        {
            return Module1.GetIsHole(GetProxy(), loopIndex);
        }
        internal unsafe void SetIsHole(int loopIndex, bool value)
        {
            Module1.SetIsHole(GetProxy(), loopIndex, value);
        }
        /// <summary>
        /// Module1 returns an object that this method casts to IBitmapAccess. A non-null result of
        /// another type throws InvalidCastException; a null passes through as null.
        /// </summary>
        public virtual unsafe Jaltevio.Images.IBitmapAccess BitmapAccess(Jaltevio.Images.IBitmapAccessProperties properties)
        {
            return (Jaltevio.Images.IBitmapAccess)Module1.ShapeBitmapAccess(GetProxy(), properties);
        }
        public virtual Jaltevio.System.Generic.IIndexer<bool, int> IsHole
        {
            get
            {
                // The ?? assignment builds the indexer on the first read and returns that same
                // instance on every later read.
                return this.m_isHoleIndexer ?? (this.m_isHoleIndexer = new BitmapShape.IsHoleIndexer(this));
            }
        }
	}
}
namespace Jaltevio.Interop.Template
{
	internal partial class ResizableShapeProxyHandle
		:Jaltevio.Interop.SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored Handle as a NativeInteropRecord22 pointer without any check, so
	    /// a null handle gives a null pointer.
	    /// </summary>
	    internal unsafe global::Jaltevio_.System.Collections.Template.NativeInteropRecord22* Proxy() { return (global::Jaltevio_.System.Collections.Template.NativeInteropRecord22*)Handle; }
		public ResizableShapeProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
	internal partial class IBitmapShapeRegistration
		:Jaltevio.Interop.IConversionRegistration
	{
		public IBitmapShapeRegistration()
		{
		}
	}
	public abstract partial class ShapeBase2
		:Jaltevio.Geometry.TwoD.IBitmapShapeConvertible
		,Jaltevio.Geometry.TwoD.IEditableShape
		,IRunsProvider
		,Jaltevio.Interop.IProxyContainer
		,Jaltevio.ObjectSets.IAttributeValue
		,global::System.ICloneable
		,global::System.IDisposable
        ,Jaltevio.System.IPropertyChangeEvents
	{
  		/// <summary>
  		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
  		/// work, which is not here: the shapes whose coordinates are held here override it.
  		/// </summary>
  		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
  		{
  			// A derived class that does not override Move makes every call throw this localized
  			// exception, even for a zero offset.
  			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
  		}

  		/// <summary>
  		/// The handle whose Handle value GetProxy and the event accessors turn into a native
  		/// pointer. It stays null until ProxyHandle is read or internal code assigns it, and
  		/// reading events or GetProxy before that dereferences null.
  		/// </summary>
  		internal Jaltevio.Interop.Template.ShapeProxyHandle m_proxy;
  		/// <summary>
  		/// Handler lists for the move, invalidate and property-change events, each created on first
  		/// use by its Get method.
  		/// </summary>
  		private Jaltevio.System.WeakMulticastDelegate m_Moving;
  		private Jaltevio.System.WeakMulticastDelegate m_Moved;
  		/// <summary>
  		/// Stored only in managed memory and returned unchanged; Clone copies the reference, not
  		/// the object.
  		/// </summary>
  		private object m_tag;
  		private Jaltevio.System.WeakMulticastDelegate m_Invalidated;
  		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
  		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
		/// <summary>
		/// Get-only auto-properties that nothing here assigns, so they read as their type's default
		/// unless a derived class overrides them.
		/// </summary>
		public virtual Jaltevio.Geometry.AxisEnum Axes { get; }
		public virtual Jaltevio.Geometry.IBoxD BoundingBoxND { get; }
		public virtual Jaltevio.Geometry.IShapeSet ShapeSet { get; }
  		private Jaltevio.System.WeakMulticastDelegate GetMoving()
  		{
  			if (m_Moving == null)
  			{
  				m_Moving = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Moving;
  		}
       	public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moving
       	{
			add
			{
				bool hasTarget;
				// The bool value read before Add decides whether bdsk runs: it runs only when the
				// value was false, so a second subscriber makes no native call.
				hasTarget = GetMoving();
				GetMoving().Add(value);
				if(hasTarget == false)
				{
				    // The pointer is read from m_proxy directly and not through ProxyHandle, so no
				    // handle is created here.
				    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    Module1.bdsk(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetMoving();
				GetMoving().Remove(value);
				// The nested checks match the remove pattern: bdsj runs only when the value was
				// true before Remove and false after it.
				if(hasTarget == expected)
				{
					if(!GetMoving())
					{
					    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdsj(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Moving(object sender, Jaltevio.Geometry.IMoveEventArgs e)
        {
            // Handlers get the array from Invoke as sender then e; there are no subscribers to
            // receive it until an add has run.
            object[] args = new object[] { sender, e };
            GetMoving().Invoke(args);
            GC.KeepAlive(this);
        }
  		private Jaltevio.System.WeakMulticastDelegate GetMoved()
  		{
  			if (m_Moved == null)
  			{
  				m_Moved = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Moved;
  		}
       	public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moved
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetMoved();
				GetMoved().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    Module1.bdsi(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetMoved();
				GetMoved().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetMoved())
					{
					    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdsh(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Moved(object sender, Jaltevio.Geometry.IMoveEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetMoved().Invoke(args);
            GC.KeepAlive(this);
        }
		/// <summary>
		/// Like Axes, these read as default RectangleD values unless overridden.
		/// </summary>
		public virtual Jaltevio.Drawing.RectangleD BoundingBox { get; }
		public virtual Jaltevio.Drawing.RectangleD DataBounds { get; }
		/// <summary>
		/// Free-form caller data with no native part; a set replaces the reference and nothing
		/// else.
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
  		private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
  		{
  			if (m_Invalidated == null)
  			{
  				m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Invalidated;
  		}
       	public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetInvalidated();
				GetInvalidated().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    Module1.bdsc(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetInvalidated();
				GetInvalidated().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetInvalidated())
					{
					    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdsb(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetInvalidated().Invoke(args);
            GC.KeepAlive(this);
        }
		public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
		public virtual Jaltevio.Drawing.IStandardProperties StandardProperties { get; }
		public virtual Jaltevio.Geometry.TwoD.EditingModeEnum EditingMode { get; set; }
		/// <summary>
		/// Get-only with no assignment here, so it returns null unless a derived class supplies the
		/// bytes.
		/// </summary>
		public virtual byte[] Runs { get; }
  		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
  		{
  			if (m_PropertyChanging == null)
  			{
  				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_PropertyChanging;
  		}
       	public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    // The pointer cast keeps the same address and only changes its static type to
				    // what bdso takes; bdsn below gets the same address.
				    Module1.bdso((Jaltevio.Interop.Template.IndexChunk*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetPropertyChanging())
					{
					    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdsn((Jaltevio.Interop.Template.IndexChunk*)proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetPropertyChanging().Invoke(args);
            GC.KeepAlive(this);
        }
  		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
  		{
  			if (m_PropertyChanged == null)
  			{
  				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_PropertyChanged;
  		}
       	public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    Module1.bdsm((Jaltevio.Interop.Template.IndexChunk*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetPropertyChanged())
					{
					    Jaltevio.Interop.NativeInteropRecord23* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdsl((Jaltevio.Interop.Template.IndexChunk*)proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetPropertyChanged().Invoke(args);
            GC.KeepAlive(this);
        }
		/// <summary>
		/// Get-only defaults: null for Attribute, and the default Key unless overridden.
		/// </summary>
		public virtual Jaltevio.ObjectSets.IAttribute Attribute { get; }
		public virtual Jaltevio.ObjectSets.Key Key { get; }
        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies the fields, so the clone shares m_proxy, the tag and any
            // handler lists already created. Example: if Moved had handlers before Clone, both
            // objects use one list, and disposing either sets Handle to null on their shared
            // handle.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            // The native result is cast to IBitmapShapeND; a non-null object of another type
            // throws InvalidCastException.
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        /// <summary>
        /// Reads the pointer and keeps this object alive until the read is done. It needs m_proxy
        /// to be non-null, because it does not go through ProxyHandle.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord23* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord23* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            // Creates a ShapeProxyHandle on the first read and returns the same one afterwards, so
            // Dispose and ReleaseProxy always have an object to clear.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.ShapeProxyHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Sets the handle's Handle to null through ProxyHandle; if no handle existed yet, one is
        /// created first and then cleared.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
        }
        /// <summary>
        /// Both hooks hand the native argument pointer e to Module1.bovy and nothing else; neither
        /// raises the managed Resizing or Resized event.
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
		/// <summary>
		/// Leaves m_proxy null; a handle appears only through ProxyHandle or an internal
		/// assignment.
		/// </summary>
		public ShapeBase2()
		{
		}
		/// <summary>
		/// Only the disposing path clears the handle; with false nothing happens. A repeated
		/// Dispose repeats the same null assignment.
		/// </summary>
		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            // Runs the disposing path, then SuppressFinalize stops the runtime from finalizing
            // this object, so a finalizer-driven Dispose(false) does not follow.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
	}
	/// <summary>
	/// Adds resize events and corner coordinates to ShapeBase2, using ShapeBase2.GetProxy, so
	/// m_proxy must be set before any resize subscription.
	/// </summary>
	public abstract class SizedShape
		:Jaltevio.Geometry.TwoD.ShapeBase2
		,Jaltevio.Geometry.ISizeable
	{
		private Jaltevio.System.WeakMulticastDelegate m_Resizing;
		private Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resizing
		{
			add
			{
				bool hasTarget;
				hasTarget = GetResizing();
				GetResizing().Add(value);
				// bdsg runs only when the list's bool value was false before this add; later adds
				// make no native call.
				if (!hasTarget)
					Module1.bdsg(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hasTarget;
				hasTarget = GetResizing();
				GetResizing().Remove(value);
				// bdsf runs only when this remove turns the bool value from true to false.
				if (hasTarget == expected && !GetResizing())
					Module1.bdsf(GetProxy());
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Resizing(object sender, Jaltevio.Geometry.IResizeEventArgs e)
        {
            object[] args = new object[] { sender, e };
            // Passing sender and e in one object array; the list is created here if no add or
            // remove ran first.
            GetResizing().Invoke(args);
            GC.KeepAlive(this);
        }
		private Jaltevio.System.WeakMulticastDelegate m_Resized;
		private Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resized
		{
			add
			{
				bool hasTarget;
				hasTarget = GetResized();
				GetResized().Add(value);
				// Same first-subscription rule as Resizing, with bdse on add and bdsd on the
				// matching remove.
				if (!hasTarget)
					Module1.bdse(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hasTarget;
				hasTarget = GetResized();
				GetResized().Remove(value);
				if (hasTarget == expected && !GetResized())
					Module1.bdsd(GetProxy());
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Resized(object sender, Jaltevio.Geometry.IResizeEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetResized().Invoke(args);
            GC.KeepAlive(this);
        }
		/// <summary>
		/// Managed-only coordinates, just as in ResizableShape; nothing shown here passes them to
		/// the native object.
		/// </summary>
		public virtual float X1 { get; set; }
		public virtual float Y1 { get; set; }
		public virtual float X2 { get; set; }
		public virtual float Y2 { get; set; }
	}
	/// <summary>
	/// A SizedShape that also carries a point collection.
	/// </summary>
	public abstract class PolygonShape
		:Jaltevio.Geometry.TwoD.SizedShape
	{
		/// <summary>
		/// An auto-property: the collection reference assigned is the one returned, and nothing is
		/// copied or checked.
		/// </summary>
		public virtual Jaltevio.Drawing.IPointFCollection Points { get; set; }
	}
}
namespace Jaltevio.Interop.Template
{
	internal partial class ShapeProxyHandle
		:Jaltevio.Interop.SafeProxyHandle
	{
	    /// <summary>
	    /// Turns Handle into the NativeInteropRecord23 pointer that ShapeBase2 passes to every
	    /// Module1 call, without any check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.NativeInteropRecord23* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord23*)Handle; }
		public ShapeProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
	internal partial class IChainFRegistration
		:Jaltevio.Interop.IConversionRegistration
	{
		public IChainFRegistration()
		{
		}
	}
	public abstract partial class ChainShapeBase
		:Jaltevio.Geometry.TwoD.IBitmapShapeConvertible
		,Jaltevio.Geometry.TwoD.IEditableShape
		,IRunsProvider
		,Jaltevio.Interop.IProxyContainer
		,Jaltevio.ObjectSets.IAttributeValue
		,global::System.ICloneable
		,global::System.IDisposable
        ,Jaltevio.System.IPropertyChangeEvents
	{
  		/// <summary>
  		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
  		/// work, which is not here: the shapes whose coordinates are held here override it.
  		/// </summary>
  		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
  		{
  			// As in ShapeBase2, this throws for every offset unless a derived class overrides
  			// Move.
  			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
  		}

  		/// <summary>
  		/// Same role as ShapeBase2's m_proxy, but a ShapeProxyHandle2 whose Proxy gives
  		/// NativeInteropRecord24 pointers. It is null until ProxyHandle is read or internal code
  		/// sets it.
  		/// </summary>
  		internal Jaltevio.Interop.Template.ShapeProxyHandle2 m_proxy;
  		private Jaltevio.System.WeakMulticastDelegate m_Moving;
  		private Jaltevio.System.WeakMulticastDelegate m_Moved;
  		private object m_tag;
  		private Jaltevio.System.WeakMulticastDelegate m_Invalidated;
  		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
  		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
		public virtual Jaltevio.Geometry.AxisEnum Axes { get; }
		public virtual Jaltevio.Geometry.IBoxD BoundingBoxND { get; }
		public virtual Jaltevio.Geometry.IShapeSet ShapeSet { get; }
  		private Jaltevio.System.WeakMulticastDelegate GetMoving()
  		{
  			if (m_Moving == null)
  			{
  				m_Moving = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Moving;
  		}
       	public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moving
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetMoving();
				// Add goes before the native call, and bduz runs only if the bool value read
				// before it was false.
				GetMoving().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    Module1.bduz(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetMoving();
				// bduy runs only when the value read before Remove was true and the one after is
				// false.
				GetMoving().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetMoving())
					{
					    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bduy(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Moving(object sender, Jaltevio.Geometry.IMoveEventArgs e)
        {
            object[] args = new object[] { sender, e };
            // Invoke receives sender and e as one object array.
            GetMoving().Invoke(args);
            GC.KeepAlive(this);
        }
  		private Jaltevio.System.WeakMulticastDelegate GetMoved()
  		{
  			if (m_Moved == null)
  			{
  				m_Moved = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Moved;
  		}
       	public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moved
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetMoved();
				GetMoved().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    // Subscribing to Moved when its list's bool value was false calls bdux; bduw
				    // is the remove counterpart below.
				    Module1.bdux(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetMoved();
				GetMoved().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetMoved())
					{
					    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bduw(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Moved(object sender, Jaltevio.Geometry.IMoveEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetMoved().Invoke(args);
            GC.KeepAlive(this);
        }
		public virtual Jaltevio.Drawing.RectangleD BoundingBox { get; }
		public virtual Jaltevio.Drawing.RectangleD DataBounds { get; }
		/// <summary>
		/// Caller data kept in managed memory only; Clone shares the reference.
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
  		private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
  		{
  			if (m_Invalidated == null)
  			{
  				m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_Invalidated;
  		}
       	public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetInvalidated();
				GetInvalidated().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    // Invalidated follows the same rule with bdur on the false-before-add case and
				    // bduq on the true-to-false remove.
				    Module1.bdur(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetInvalidated();
				GetInvalidated().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetInvalidated())
					{
					    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bduq(proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetInvalidated().Invoke(args);
            GC.KeepAlive(this);
        }
		public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
		public virtual Jaltevio.Drawing.IStandardProperties StandardProperties { get; }
		public virtual Jaltevio.Geometry.TwoD.EditingModeEnum EditingMode { get; set; }
		public virtual byte[] Runs { get; }
  		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
  		{
  			if (m_PropertyChanging == null)
  			{
  				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_PropertyChanging;
  		}
       	public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    // The cast to IndexMap changes only the pointer's static type, not its
				    // address; bdvc on the remove side gets the same reinterpreted pointer.
				    Module1.bdvd((Jaltevio.Interop.Template.IndexMap*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetPropertyChanging())
					{
					    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdvc((Jaltevio.Interop.Template.IndexMap*)proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetPropertyChanging().Invoke(args);
            GC.KeepAlive(this);
        }
  		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
  		{
  			if (m_PropertyChanged == null)
  			{
  				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
  			}
  			return m_PropertyChanged;
  		}
       	public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
       	{
			add
			{
				bool hasTarget;
				hasTarget = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if(hasTarget == false)
				{
				    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
				    GC.KeepAlive(this);
				    // bdvb runs when PropertyChanged's list had a false bool value before this
				    // add; bdva undoes it on the remove that turns it false.
				    Module1.bdvb((Jaltevio.Interop.Template.IndexMap*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				var expected = true;
				bool hasTarget;
				hasTarget = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if(hasTarget == expected)
				{
					if(!GetPropertyChanged())
					{
					    Jaltevio.Interop.NativeInteropRecord24* proxy = m_proxy.Proxy();
					    GC.KeepAlive(this);
					    Module1.bdva((Jaltevio.Interop.Template.IndexMap*)proxy);
					}
				}
				GC.KeepAlive(this);
			}
		}
        [SpecialName]
        public virtual unsafe void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[] { sender, e };
            GetPropertyChanged().Invoke(args);
            GC.KeepAlive(this);
        }
		public virtual Jaltevio.ObjectSets.IAttribute Attribute { get; }
		public virtual Jaltevio.ObjectSets.Key Key { get; }
        /// <summary>
        /// A copy of this peer with the same values, over the same native object.
        /// </summary>
        public virtual object Clone()
        {
            // A shallow copy: both objects share the ShapeProxyHandle2, so disposing one sets
            // Handle to null for the other as well.
            return MemberwiseClone();
        }
        /// <summary>
        /// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
        /// </summary>
        public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
        {
            // Casts the native result to IBitmapShapeND; a non-null object of another type throws
            // InvalidCastException.
            return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
        }
        internal unsafe Jaltevio.Interop.NativeInteropRecord24* GetProxy()
        {
            // Reads m_proxy directly, so it needs the field to be non-null; ProxyHandle is the
            // path that creates it.
            Jaltevio.Interop.NativeInteropRecord24* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    // Built on the first read only; every later read returns this same
                    // ShapeProxyHandle2.
                    m_proxy = new Jaltevio.Interop.Template.ShapeProxyHandle2();
                }
                return m_proxy;
            }
        }
        private unsafe void ReleaseProxy()
        {
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
        }
        /// <summary>
        /// Hands e to Module1.bovy only; no managed resize event is raised from here.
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
		public ChainShapeBase()
		{
		}
		/// <summary>
		/// With disposing false nothing is cleared; with true the handle's Handle becomes null,
		/// first creating the handle through ProxyHandle if none existed.
		/// </summary>
		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            // Clears the handle, then stops finalization of this object so Dispose(false) is not
            // reached through a finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
	}
}
