/*
 * Wraps a native morphological partition object behind a proxy handle that is created lazily, and
 * relays its property-change notifications to managed subscribers. Each event keeps its
 * subscribers in a WeakMulticastDelegate that is built on first use. The add and remove accessors
 * switch the matching native notification on or off through NativeMethods, passing the raw pointer
 * from GetProxy. Disposing clears the handle's value through ProxyHandle.
 */
using System;
using System.Drawing;

using Jaltevio.Commands;
using Jaltevio.Interop;
using Jaltevio.System;


namespace Jaltevio.Images.Color.Segmentation
{
////////////////////////////////////////////////////////////////////////////////
	public partial class MorphologicalPartitionTool :
		IProxyContainer,
		IMorphologicalPartitionTool,
		IPropertyChangeEvents,
		ICommandContainer,
		IUndoableActionProvider,
		IDisposable
	{
		private Interop.Template.MorphologicalPartitionProxyHandle m_proxy;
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
				// The delegate list converts implicitly to bool. It is read before Add, so the
				// native side is enabled only on the change from false to true, not once per
				// subscriber.
				bool hadHandlers = GetPropertyChanging ();
				GetPropertyChanging ().Add (value);
				if (!hadHandlers)
					NativeMethods.MorphologicalPartitionTool_EnablePropertyChanging (GetProxy ());
				GC.KeepAlive (this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging ();
				GetPropertyChanging ().Remove (value);
				// Disabling needs both checks: true before Remove and false after. Removing from
				// an empty list, or removing one of several handlers, leaves the native
				// notification as it was.
				if (hadHandlers && !GetPropertyChanging ())
					NativeMethods.MorphologicalPartitionTool_DisablePropertyChanging (GetProxy ());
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
					NativeMethods.MorphologicalPartitionTool_EnablePropertyChanged (GetProxy ());
				GC.KeepAlive (this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged ();
				GetPropertyChanged ().Remove (value);
				if (hadHandlers && !GetPropertyChanged ())
					NativeMethods.MorphologicalPartitionTool_DisablePropertyChanged (GetProxy ());
				GC.KeepAlive (this);
			}
		}
		public virtual void
		raise_PropertyChanged (object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged ().Invoke (new object [] { sender, e });
			GC.KeepAlive (this);
		}
////////////////////////////////////////////////////////////////////////////////
		internal unsafe Interop.Template.TemplateBlockC*
		GetProxy ()
		{
			// Reads m_proxy directly rather than through ProxyHandle, so it never creates the
			// handle. KeepAlive holds this instance reachable until the pointer has been read.
			Interop.Template.TemplateBlockC* result = m_proxy.Proxy ();
			GC.KeepAlive (this);
			return result;
		}
		[global::System.ComponentModel.ReadOnly (true)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.Browsable (false)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				// The handle is created on first read. ReleaseProxy also reaches the handle
				// through this getter, so disposing an instance whose handle was never read
				// creates one just to clear it.
				if (m_proxy == null)
					m_proxy = new Interop.Template.MorphologicalPartitionProxyHandle ();
				return m_proxy;
			}
		}
////////////////////////////////////////////////////////////////////////////////
		// Static constructor
		static MorphologicalPartitionTool ()
		{
			// Runs once before the type is first used, so the library is initialized before any
			// native call made by these members.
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
			// Clears the handle only on an explicit Dispose; the false path does nothing here.
			if (disposing)
				ReleaseProxy ();
		}
		public void
		Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
			GC.KeepAlive (this);
		}
////////////////////////////////////////////////////////////////////////////////
	} // MorphologicalPartitionTool
} // namespace Jaltevio.Images.Color.Segmentation
