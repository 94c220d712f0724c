/*
 * Connects a managed Bitmap to a native object through a proxy allocated in native memory, and
 * forwards property-change subscriptions to it. The internal constructor builds the proxy with
 * Module1 and stores its pointer through ProxyHandle. Because m_proxy has no initializer, the
 * getter creates the BitmapProxyHandle on first access. PropertyChanging and PropertyChanged keep
 * handlers in lazily created WeakMulticastDelegate lists and call Module1 only when a list's bool
 * value changes across an add or remove. Dispose(true) clears the handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
	public partial class Bitmap : Jaltevio.Interop.IProxyContainer, Jaltevio.Images.IBitmap, Jaltevio.System.IPropertyChangeEvents, ICloneable, IDisposable
	{
		// Data:
		private Jaltevio.Interop.Template.BitmapProxyHandle m_proxy;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		// Constructors:
		internal unsafe Bitmap(Jaltevio.System.Template.NativeStub13* unmanagedObject)
		{
			// Allocates 160 bytes with Module1.@new for the proxy. If the proxy is abandoned,
			// Module1.delete must be given the same size.
			Jaltevio.Interop.Template.HandleHeader* memory = (Jaltevio.Interop.Template.HandleHeader*)Module1.@new(160ul);
			Jaltevio.Interop.Template.HandleHeader* proxy;
			bool constructed = false;
			try
			{
				// A null allocation skips bffy and leaves proxy null, and that null is what gets
				// stored as the handle.
				if (memory != null)
					proxy = Module1.bffy(memory, this, unmanagedObject, true, 1);
				else
					proxy = null;
				// Reached only if bffy returns without throwing. If it throws, constructed stays
				// false, the finally frees the 160 bytes, and the exception leaves the
				// constructor. A null allocation also sets constructed, so delete is never called
				// on null.
				constructed = true;
			}
			finally
			{
				if (!constructed)
					Module1.delete((void*)memory, 160ul);
			}
			// The ProxyHandle getter creates the BitmapProxyHandle here, since m_proxy starts
			// null. The pointer is cast to IProxy* to fit the Handle property.
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}

		// Methods:
		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (this.m_PropertyChanging == null)
				this.m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_PropertyChanging;
		}

		/// <summary>Occurs before a change in the value a property.</summary>
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool m_PropertyChanging_hasValue;
				m_PropertyChanging_hasValue = (bool)this.GetPropertyChanging();
				this.GetPropertyChanging().Add(value);
				if ((m_PropertyChanging_hasValue == false))
				{
					// bffx gets the header pointer only when the PropertyChanging list was false
					// before this Add. bffw is called when Remove turns it false.
					Jaltevio.Interop.Template.HandleHeader* proxy = this.m_proxy.Proxy();
					Module1.bffx(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_PropertyChanging_hasValue;
				m_PropertyChanging_hasValue = (bool)this.GetPropertyChanging();
				this.GetPropertyChanging().Remove(value);
				if ((m_PropertyChanging_hasValue && ((bool)this.GetPropertyChanging() == false)))
				{
					Jaltevio.Interop.Template.HandleHeader* proxy = this.m_proxy.Proxy();
					Module1.bffw(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (this.m_PropertyChanged == null)
				this.m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_PropertyChanged;
		}

		/// <summary>Occurs after a change in the value a property.</summary>
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool m_PropertyChanged_hasValue;
				m_PropertyChanged_hasValue = (bool)this.GetPropertyChanged();
				this.GetPropertyChanged().Add(value);
				if ((m_PropertyChanged_hasValue == false))
				{
					// PropertyChanged pairs bffv and bffu in the same way.
					Jaltevio.Interop.Template.HandleHeader* proxy = this.m_proxy.Proxy();
					Module1.bffv(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_PropertyChanged_hasValue;
				m_PropertyChanged_hasValue = (bool)this.GetPropertyChanged();
				this.GetPropertyChanged().Remove(value);
				if ((m_PropertyChanged_hasValue && ((bool)this.GetPropertyChanged() == false)))
				{
					Jaltevio.Interop.Template.HandleHeader* proxy = this.m_proxy.Proxy();
					Module1.bffu(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		// Returns the native proxy if it exists.
		internal unsafe Jaltevio.Interop.Template.HandleHeader* GetProxy()
		{
			Jaltevio.Interop.Template.HandleHeader* value;
			// m_proxy stays null until ProxyHandle has run at least once. The constructor shown
			// here sets it that way before any other call.
			value = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return value;
		}

		/// <summary>Representation of the handle to the underlying native object.</summary>
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if ((this.m_proxy == null))
					this.m_proxy = new Jaltevio.Interop.Template.BitmapProxyHandle();
				return this.m_proxy;
			}
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only Dispose(true) clears the handle. It goes through ProxyHandle, so a null field
			// is replaced first.
			if (disposing)
			{
				this.ProxyHandle.Handle = default;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			// Runs the virtual Dispose(true), then asks the runtime to skip finalization for this
			// object.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	} // class Bitmap
} // namespace Jaltevio.Images
