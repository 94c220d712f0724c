using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Jaltevio.Images.ThreeD;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.PointClouds
{
	/// <summary>Represents a managed viewer of point clouds backed by a native object.</summary>
	[PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 2)]
	[PropertyPage("Jaltevio.Images.ThreeD.AdvancedViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.Advanced", 8)]
	[PropertyPage("Jaltevio.Images.ThreeD.ViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.General", 5)]
	[PropertyPage("Jaltevio.PointClouds.PointCloudsViewerPropertiesView, Jaltevio.UI.1", "PointCloudsViewer.PointClouds", 1)]
	[PropertyPage("Jaltevio.Images.ThreeD.ClipView, Jaltevio.UI.1", "ThreeD.Viewer.Clip", 6)]
	public partial class PointCloudsViewer : IPointCloudsViewer, IProxyContainer, IPropertyChangeEvents, IExtendedPropertiesContainer, IDisposable
	{
		/// <summary>
		/// Purely a managed slot for caller data; it is never passed to native code.
		/// </summary>
		private object m_tag;

		/// <summary>
		/// Gets or sets the object that contains data associated with the viewer.
		/// </summary>
		public virtual object Tag { get { return m_tag; } set { m_tag = value; } }

		/// <summary>Initializes the <see cref="PointCloudsViewer"/> type.</summary>
		static PointCloudsViewer() {
			Library.Initialize();
		}

		#region Constructors

		#region Interop implementation

		#region IProxyContainer implementation
		private Interop.Template.PointCloudsViewerProxyHandle m_proxy = null;

		/// <summary>
		/// Raw proxy pointer, valid only until Dispose clears the handle.
		/// </summary>
		internal unsafe Interop.Template.LayerChunk* GetProxy() {
			var lproxy = m_proxy.Proxy();
			GC.KeepAlive(this);
			return lproxy;
		}

		/// <summary>Gets the proxy handle used to interact with the underlying native viewer.</summary>
		/// <returns>An <see cref="Interop.SafeProxyHandle"/> used to interact with the underlying native viewer.</returns>
		/// <inheritdoc cref="Interop.IProxyContainer.ProxyHandle"/>
		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Created on first access, so the constructor's assignment below always has a
				// handle to store into.
				if (m_proxy == null) m_proxy = new Interop.Template.PointCloudsViewerProxyHandle();
				return m_proxy;
			}
		}
		#endregion
		#endregion

		internal unsafe PointCloudsViewer(global::Jaltevio.Interop.Template.NativeBlock32* unmanagedObject) {
			// 160-byte native proxy block; the delete call in the catch block must use the same
			// size.
			var lmemory = (Interop.Template.LayerChunk*) Module1.@new(160ul);
			Interop.Template.LayerChunk* lproxy;
			try {
				// If the allocation fails, the handle is given null instead of a proxy.
				lproxy = lmemory != null ? Module1.CreatePointCloudsViewerProxy(lmemory, this, unmanagedObject, 1) : null;
			}
			catch {
				// Frees the raw block only if proxy construction throws, before the handle takes
				// ownership.
				Module1.delete(lmemory, 160ul);
				throw;
			}
			// Ownership of the proxy moves to the safe handle here.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*) lproxy;
			GC.KeepAlive(this);
		}
		/// <summary>Releases the resources used by <see cref="PointCloudsViewer"/>.</summary>
		/// <inheritdoc cref="global::System.IDisposable.Dispose"/>
		/// <seealso cref="Dispose(bool)"/>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) {
				// Releases the native proxy; the finalizer path leaves release to the safe handle.
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <summary>Releases resources used by the <see cref="PointCloudsViewer"/>.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Invalidated Notifications

		private WeakMulticastDelegate m_Invalidated;
		private WeakMulticastDelegate GetInvalidated() {
			if (m_Invalidated == null) m_Invalidated = new WeakMulticastDelegate();
			return m_Invalidated;
		}

		/// <inheritdoc/>
		public virtual unsafe event InvalidateEventHandler Invalidated
		{
			add
			{
				// The native Invalidated callback is advised only when the first handler arrives.
				bool hadSubscribers = GetInvalidated();
				GetInvalidated().Add(value);
				if (!hadSubscribers) {
					Module1.AdvisePointCloudsViewerInvalidated(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetInvalidated();
				GetInvalidated().Remove(value);
				// Unadvised only when the last handler leaves.
				if (hadSubscribers && !GetInvalidated()) {
					Module1.UnadvisePointCloudsViewerInvalidated(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="Invalidated"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="IInvalidateEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_Invalidated(object sender, IInvalidateEventArgs e) {
			GetInvalidated().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region PropertyChanging Notifications

		private WeakMulticastDelegate m_PropertyChanging;
		private WeakMulticastDelegate GetPropertyChanging() {
			if (m_PropertyChanging == null) m_PropertyChanging = new WeakMulticastDelegate();
			return m_PropertyChanging;
		}

		/// <inheritdoc/>
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool hadSubscribers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadSubscribers) {
					// Property-change advice takes the proxy reinterpreted as a TokenLayout
					// pointer; the cast depends on that layout matching the proxy's native type.
					Module1.AdvisePropertyChanging((Interop.Template.TokenLayout*) GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadSubscribers && !GetPropertyChanging()) {
					// Must use the same cast as the advise call so the native side matches the
					// registration.
					Module1.UnadvisePropertyChanging((Interop.Template.TokenLayout*) GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="PropertyChanging"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="IPropertyChangingEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e) {
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region PropertyChanged Notifications

		private WeakMulticastDelegate m_PropertyChanged;
		private WeakMulticastDelegate GetPropertyChanged() {
			if (m_PropertyChanged == null) m_PropertyChanged = new WeakMulticastDelegate();
			return m_PropertyChanged;
		}

		/// <inheritdoc/>
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadSubscribers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadSubscribers) {
					// Same cast and advise-once rule as PropertyChanging.
					Module1.AdvisePropertyChanged((Interop.Template.TokenLayout*) GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadSubscribers && !GetPropertyChanged()) {
					Module1.UnadvisePropertyChanged((Interop.Template.TokenLayout*) GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="PropertyChanged"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="IPropertyChangedEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
	}
}
