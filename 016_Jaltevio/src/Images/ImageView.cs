/*
 * Hosts a native image view in a Windows Forms scrollable control. The internal constructor
 * allocates and initializes a native proxy that refers back to this control, stores it in a lazily
 * created proxy handle, and disposes the base control if setup fails. Property change events keep
 * managed handlers in weak delegate lists and subscribe to the native side only for the first
 * handler. Data collection callbacks mirror added, changed, removed and cleared ISaveable items
 * into Saveables, and Dispose releases the proxy before base cleanup.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Collections;
using Jaltevio.System.Template;

namespace Jaltevio.Images
{
	/// <summary>
	///  A user control for two-dimensional image rendering and viewing. 
	/// </summary>
	[Jaltevio.System.PropertyPage("Jaltevio.Windows.ViewersView, Jaltevio.UI.1", "ImageView.Content", 1)]
	[Description("2D Image Display Control")]
	public partial class ImageView
		: ScrollableControl, IImageView, Jaltevio.System.ISuspendUpdate, IProxyContainer,
		  Jaltevio.Commands.IInputEventsSource, Jaltevio.IO.ISaveableContainer,
		  Jaltevio.System.IExtendedPropertiesContainer, Jaltevio.System.IPropertyChangeEvents
	{
		static bool m_initialized;
		/// <summary>
		/// Created on first access to ProxyHandle; GetProxy reads the field directly.
		/// </summary>
		private ImageViewProxyHandle m_proxy;
		private Jaltevio.IO.SaveableCollection m_saveables;
		private Cursor m_savedCursor;
		private unsafe Jaltevio_.Windows.IMouseEvents* m_mouseEvents;
		private unsafe Jaltevio_.Windows.IKeyEvents* m_keyEvents;
		private MouseArgsHandle m_mouseArgs;
		private KeyArgsHandle m_keyArgs;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		#region Initialization

		static ImageView()
		{
			Library.Initialize();
		}

		internal unsafe ImageView(NativeCell34* unmanagedObject)
		{
			bool succeeded = false;
			try
			{
				// 160 bytes are allocated for the proxy record; a null result skips initialization
				// and leaves the proxy null.
				NativeInteropRecord09* memory = (NativeInteropRecord09*)Module1.@new(160ul);
				NativeInteropRecord09* proxy;
				bool constructed = false;
				try
				{
					proxy = memory != null
						? Module1.InitializeImageViewProxy(memory, this, unmanagedObject, 1)
						: null;
					constructed = true;
				}
				finally
				{
					// If InitializeImageViewProxy throws, constructed is still false, and the raw
					// 160-byte block is freed here before the exception propagates.
					if (!constructed)
						Module1.delete(memory, 160ul);
				}

				// Going through the property creates m_proxy if needed, so the pointer lands in
				// the same handle that GetProxy later reads.
				ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

				Initialize();
				succeeded = true;
			}
			finally
			{
				// Any failure after allocation, including one in Initialize, disposes the base
				// control directly rather than through this class's Dispose override.
				if (!succeeded)
					base.Dispose(true);
			}
		}

		#endregion // Initialization

		#region Interop

		internal unsafe NativeInteropRecord09* GetProxy()
			=> m_proxy.Proxy();

		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
					m_proxy = new ImageViewProxyHandle();
				return m_proxy;
			}
		}

		#endregion // Interop

		#region Layout/Drawing

		/// <summary>Gets or sets this view's size.</summary>
		/// <value>The size of the view.</value>
		public new virtual Size Size
		{
			get
				=> base.Size;
			set
				=> base.Size = value;
		}
		/// <inheritdoc/>
		protected override void OnLayout(LayoutEventArgs e)
		{
			// Every layout pass repaints the whole control; the base layout logic is not run.
			Invalidate();
		}
		/// <inheritdoc/>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Canceling background painting helps to avoid flickering.
		}
		#endregion // Layout/Drawing

		#region Input Events

		/// <summary>
		///  Allows any input key as input.
		/// </summary>
		/// <param name="keyData">Input key that can be preprocessed by this method. </param>
		/// <returns><see langword="true"/></returns>
		protected override bool IsInputKey(Keys keyData)
			=> true;

		#endregion // Input Events

		#region Property Change Events

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_PropertyChanging;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The proxy pointer is passed to the native hook as a RecordDescriptor pointer;
				// the native subscription is made only for the first handler and dropped when the
				// last is removed.
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
					Module1.SubscribePropertyChanging((RecordDescriptor*)GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanging())
					Module1.UnsubscribePropertyChanging((RecordDescriptor*)GetProxy());
			}
		}
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
			=> GetPropertyChanging().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_PropertyChanged;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Same first-handler and last-handler scheme as PropertyChanging, for the native
				// property-changed hook.
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
					Module1.SubscribePropertyChanged((RecordDescriptor*)GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged())
					Module1.UnsubscribePropertyChanged((RecordDescriptor*)GetProxy());
			}
		}
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
			=> GetPropertyChanged().Invoke(new object[] { sender, e });

		#endregion // Property Change Events

		#region Contained Object Dependency

		internal void OnDataItemAdded(ICollectionEventArgs e)
		{
			// Items that are not ISaveable are ignored, and the Contains check keeps each item in
			// m_saveables at most once.
			if (!(e.Item is Jaltevio.IO.ISaveable item))
				return;

			if (m_saveables.Contains(item))
				return;

			m_saveables.Add(item);
		}
		internal void OnDataItemRemoved(ICollectionEventArgs e)
		{
			if (!(e.Item is Jaltevio.IO.ISaveable item))
				return;

			// Removing an item that was never tracked is skipped rather than passed to Remove.
			if (!m_saveables.Contains(item))
				return;

			m_saveables.Remove(item);
		}
		internal void OnDataItemChanged(ICollectionEventArgs e)
		{
			var currentItem = e.Item as Jaltevio.IO.ISaveable;
			var previousItem = e.PreviousItem as Jaltevio.IO.ISaveable;

			// The new item is added before the previous one is removed; a side that is null or not
			// ISaveable is skipped.
			if (currentItem != null && !m_saveables.Contains(currentItem))
				m_saveables.Add(currentItem);

			if (previousItem != null && m_saveables.Contains(previousItem))
				m_saveables.Remove(previousItem);
		}
		internal void OnDataCleared(ICollectionEventArgs e)
		{
			// Empties the whole collection, whichever path added the items.
			m_saveables.Clear();
		}

		#endregion// Contained Object Dependency

		#region Nested Objects

		public virtual Jaltevio.IO.ISaveableCollection Saveables
			=> m_saveables;
		#endregion // Nested Objects

		#region Event Listeners
		/// <inheritdoc/>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Same order as PointFSet: ReleaseProxy in try, base.Dispose(true) in finally, and
			// only base cleanup on the finalizer path.
			if (disposing)
			{
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
		#endregion // Event Listeners
	}

	internal class IImageViewRegistration
		: IConversionRegistration
	{
		public IImageViewRegistration()
		{
		}
	}
}
