/*
 * Exposes a native region growing object through a proxy handle that ProxyHandle creates on first
 * access, and forwards property-change notifications from it. PropertyChanging and PropertyChanged
 * each store weakly held handlers in a list made lazily. Each event turns its native notification
 * on when the first handler arrives and off when the last one goes. Native calls get their pointer
 * from GetProxy, and Dispose sets the handle to null.
 */
using System;
using System.Drawing;

using Jaltevio.Commands;
using Jaltevio.Interop;
using Jaltevio.System;


namespace Jaltevio.Images.Color.Segmentation
{
////////////////////////////////////////////////////////////////////////////////
	public partial class RegionGrowingTool :
		IProxyContainer,
		IRegionGrowingTool,
		IPropertyChangeEvents,
		ICommandContainer,
		IUndoableActionProvider,
		IDisposable
	{
		private Interop.Template.RegionGrowingProxyHandle m_proxy;
		private WeakMulticastDelegate m_PropertyChanging;
		private WeakMulticastDelegate m_PropertyChanged;
////////////////////////////////////////////////////////////////////////////////
		private WeakMulticastDelegate
		GetPropertyChanging ()
		{
			if (m_PropertyChanging == null)
				m_PropertyChanging = new WeakMulticastDelegate ();
			return m_PropertyChanging;
		}
		public virtual unsafe event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// hadHandlers is the list's implicit bool value, taken before adding. Enable is
				// called only if it was false, so a second subscriber costs no native call.
				bool hadHandlers = GetPropertyChanging ();
				GetPropertyChanging ().Add (value);
				if (!hadHandlers)
					NativeMethods.RegionGrowingTool_EnablePropertyChanging (GetProxy ());
				GC.KeepAlive (this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging ();
				GetPropertyChanging ().Remove (value);
				// If there were handlers before the removal and none remain after it, the native
				// notification is disabled; any other outcome skips the call.
				if (hadHandlers && !GetPropertyChanging ())
					NativeMethods.RegionGrowingTool_DisablePropertyChanging (GetProxy ());
				GC.KeepAlive (this);
			}
		}
		public virtual void
		raise_PropertyChanging (object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging ().Invoke (new object [] { sender, e });
			GC.KeepAlive (this);
		}
////////////////////////////////////////////////////////////////////////////////
		private WeakMulticastDelegate
		GetPropertyChanged ()
		{
			if (m_PropertyChanged == null)
				m_PropertyChanged = new WeakMulticastDelegate ();
			return m_PropertyChanged;
		}
		public virtual unsafe event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = GetPropertyChanged ();
				GetPropertyChanged ().Add (value);
				if (!hadHandlers)
					NativeMethods.RegionGrowingTool_EnablePropertyChanged (GetProxy ());
				GC.KeepAlive (this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged ();
				GetPropertyChanged ().Remove (value);
				if (hadHandlers && !GetPropertyChanged ())
					NativeMethods.RegionGrowingTool_DisablePropertyChanged (GetProxy ());
				GC.KeepAlive (this);
			}
		}
		public virtual void
		raise_PropertyChanged (object sender, IPropertyChangedEventArgs e)
		{
			// GetPropertyChanged creates the list first if needed, so raising with no subscribers
			// never reads a null field.
			GetPropertyChanged ().Invoke (new object [] { sender, e });
			GC.KeepAlive (this);
		}
////////////////////////////////////////////////////////////////////////////////
		internal unsafe Interop.Template.TemplateBlockD*
		GetProxy ()
		{
			// Uses the field, not the lazy ProxyHandle getter, so the handle must already exist.
			// GC.KeepAlive keeps this instance from becoming unreachable before the pointer is
			// returned.
			Interop.Template.TemplateBlockD* result = m_proxy.Proxy ();
			GC.KeepAlive (this);
			return result;
		}
		[global::System.ComponentModel.Browsable (false)]
		[global::System.ComponentModel.ReadOnly (true)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
					m_proxy = new Interop.Template.RegionGrowingProxyHandle ();
				return m_proxy;
			}
		}
////////////////////////////////////////////////////////////////////////////////
		// Static constructor
		static RegionGrowingTool ()
		{
			// The static constructor makes library initialization happen before any instance or
			// static member of this type is used.
			Jaltevio.Library.Initialize ();
		}
////////////////////////////////////////////////////////////////////////////////
		private unsafe void
		ReleaseProxy ()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive (this);
		}
		protected virtual void
		Dispose (bool disposing)
		{
			if (disposing)
				ReleaseProxy ();
		}
		public void
		Dispose ()
		{
			// Dispose(true) clears the handle, then SuppressFinalize tells the runtime not to run
			// a finalizer for this instance.
			Dispose (true);
			GC.SuppressFinalize (this);
			GC.KeepAlive (this);
		}
////////////////////////////////////////////////////////////////////////////////
	} // RegionGrowingTool
} // namespace Jaltevio.Images.Color.Segmentation
