using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.PointClouds
{
	/// <summary>Represents a collection of <see cref="IPointCloudsShader"/> items.</summary>
	public partial class PointCloudsShaderCollection : IPointCloudsShaderCollection, ICollectionEvents, IProxyContainer, IDisposable
	{
		/// <summary>Initializes the <see cref="PointCloudsShaderCollection"/> type.</summary>
		static PointCloudsShaderCollection() {
			Library.Initialize();
		}

		private bool m_dirty = false;
		private int m_generation;

		#region ICollection implementation

		/// <summary>
		/// Copies Count items starting at array[index]; the caller must supply an array with at
		/// least index + Count slots, or the indexed store throws. An empty collection writes
		/// nothing.
		/// </summary>
		public virtual void CopyTo(IPointCloudsShader[] array, int index)
		{
			int lcount = this.Count;
			for (int i = 0; i < lcount; ++i) {
				// Items are read one at a time through the indexer, so each element comes from the
				// native collection at the time it is copied.
				IPointCloudsShader litem = this[i];

				array[index + i] = litem;
			}
		}

		/// <summary>
		/// Always false: the collection can be edited, so the Item* and Clearing/Cleared events can
		/// fire during its lifetime.
		/// </summary>
		public virtual bool IsReadOnly { [return: MarshalAs(UnmanagedType.U1)] get { return false; } }

		#endregion

		#region IEnumerable implementation

		/// <summary>Returns an enumerator that iterates through the collection.</summary>
		/// <returns>A new <see cref="PointCloudsShaderCollection.Enumerator"/> for iterating over the collection.</returns>
		/// <inheritdoc cref="global::System.Collections.IEnumerable.GetEnumerator"/>
		public virtual global::System.Collections.Generic.IEnumerator<IPointCloudsShader> GetEnumerator() {
			// Clearing the dirty flag here is what lets the new enumerator run; once m_dirty is
			// set again, MoveNext and Current throw InvalidOperationException on any enumerator
			// that is still live.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new PointCloudsShaderCollection.Enumerator(this);
		}

		/// <summary>Returns an enumerator that iterates through the collection.</summary>
		/// <returns>A new <see cref="PointCloudsShaderCollection.Enumerator"/> for iterating over the collection.</returns>
		/// <inheritdoc cref="global::System.Collections.IEnumerable.GetEnumerator"/>
		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator() {
			// Same reset as the typed enumerator, so untyped and typed enumeration share the one
			// dirty flag.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new PointCloudsShaderCollection.Enumerator(this);
		}

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
			return this.GetUntypedEnumerator();
		}

		#endregion

		#region ItemAdding Notifications

		private WeakMulticastDelegate m_ItemAdding;
		/// <summary>
		/// Lazily created, so a collection with no subscribers allocates no delegate list.
		/// </summary>
		private WeakMulticastDelegate GetItemAdding() {
			if (m_ItemAdding == null) m_ItemAdding = new WeakMulticastDelegate();
			return m_ItemAdding;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// The delegate list converts to bool, telling whether it already had subscribers
				// before this add. The native side is advised only on the first subscriber, so
				// repeated adds never register twice.
				bool hadSubscribers = GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadSubscribers) {
					// Native code starts forwarding ItemAdding through the proxy from here on;
					// GetProxy requires the proxy handle to exist, which the constructor
					// guarantees.
					Module1.AdviseShaderCollectionItemAdding(GetProxy());
				}
				// Keeps this wrapper reachable until the native call above has returned, so the
				// proxy cannot be finalized mid-call.
				GC.KeepAlive(this);
			}
			remove
			{
				// Unadvise happens only on the transition from some subscribers to none. Removing
				// a handler that was never added leaves the count unchanged and sends no native
				// call.
				bool hadSubscribers = GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadSubscribers && !GetItemAdding()) {
					Module1.UnadviseShaderCollectionItemAdding(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemAdding"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e) {
			// Invoked from the native proxy. Handlers live in a weak delegate list, so a
			// subscriber that has been collected is not called and is not kept alive by this
			// event.
			GetItemAdding().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region ItemAdded Notifications

		private WeakMulticastDelegate m_ItemAdded;
		private WeakMulticastDelegate GetItemAdded() {
			if (m_ItemAdded == null) m_ItemAdded = new WeakMulticastDelegate();
			return m_ItemAdded;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				// Same advise-once rule as ItemAdding: only the first subscriber registers the
				// native callback.
				bool hadSubscribers = GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionItemAdded(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetItemAdded();
				GetItemAdded().Remove(value);
				// The native ItemAdded callback is dropped only when the last handler goes away.
				if (hadSubscribers && !GetItemAdded()) {
					Module1.UnadviseShaderCollectionItemAdded(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemAdded"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e) {
			GetItemAdded().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region ItemChanging Notifications

		private WeakMulticastDelegate m_ItemChanging;
		private WeakMulticastDelegate GetItemChanging() {
			if (m_ItemChanging == null) m_ItemChanging = new WeakMulticastDelegate();
			return m_ItemChanging;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				// First subscriber advises the native side; later ones only join the managed list.
				bool hadSubscribers = GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionItemChanging(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetItemChanging();
				GetItemChanging().Remove(value);
				// Last-subscriber removal unadvises, which keeps the native advise count at one or
				// zero.
				if (hadSubscribers && !GetItemChanging()) {
					Module1.UnadviseShaderCollectionItemChanging(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemChanging"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e) {
			GetItemChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region ItemChanged Notifications

		private WeakMulticastDelegate m_ItemChanged;
		private WeakMulticastDelegate GetItemChanged() {
			if (m_ItemChanged == null) m_ItemChanged = new WeakMulticastDelegate();
			return m_ItemChanged;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				// Advise-once pattern, the same as the other collection events.
				bool hadSubscribers = GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionItemChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetItemChanged();
				GetItemChanged().Remove(value);
				// Unadvise only when the list goes from non-empty to empty.
				if (hadSubscribers && !GetItemChanged()) {
					Module1.UnadviseShaderCollectionItemChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemChanged"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e) {
			GetItemChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region ItemRemoving Notifications

		private WeakMulticastDelegate m_ItemRemoving;
		private WeakMulticastDelegate GetItemRemoving() {
			if (m_ItemRemoving == null) m_ItemRemoving = new WeakMulticastDelegate();
			return m_ItemRemoving;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				// The native callback is registered only on the first handler.
				bool hadSubscribers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionItemRemoving(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				// Unadvised only when the last handler is removed.
				if (hadSubscribers && !GetItemRemoving()) {
					Module1.UnadviseShaderCollectionItemRemoving(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemRemoving"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e) {
			GetItemRemoving().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region ItemRemoved Notifications

		private WeakMulticastDelegate m_ItemRemoved;
		private WeakMulticastDelegate GetItemRemoved() {
			if (m_ItemRemoved == null) m_ItemRemoved = new WeakMulticastDelegate();
			return m_ItemRemoved;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				// The native callback is registered only on the first handler.
				bool hadSubscribers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionItemRemoved(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				// Unadvised only when the last handler is removed.
				if (hadSubscribers && !GetItemRemoved()) {
					Module1.UnadviseShaderCollectionItemRemoved(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="ItemRemoved"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e) {
			GetItemRemoved().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region Clearing Notifications

		private WeakMulticastDelegate m_Clearing;
		private WeakMulticastDelegate GetClearing() {
			if (m_Clearing == null) m_Clearing = new WeakMulticastDelegate();
			return m_Clearing;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				// The native callback is registered only on the first handler.
				bool hadSubscribers = GetClearing();
				GetClearing().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionClearing(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetClearing();
				GetClearing().Remove(value);
				// Unadvised only when the last handler is removed.
				if (hadSubscribers && !GetClearing()) {
					Module1.UnadviseShaderCollectionClearing(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="Clearing"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e) {
			GetClearing().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion
		#region Cleared Notifications

		private WeakMulticastDelegate m_Cleared;
		private WeakMulticastDelegate GetCleared() {
			if (m_Cleared == null) m_Cleared = new WeakMulticastDelegate();
			return m_Cleared;
		}

		/// <inheritdoc/>
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				// The native callback is registered only on the first handler.
				bool hadSubscribers = GetCleared();
				GetCleared().Add(value);
				if (!hadSubscribers) {
					Module1.AdviseShaderCollectionCleared(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadSubscribers = GetCleared();
				GetCleared().Remove(value);
				// Unadvised only when the last handler is removed.
				if (hadSubscribers && !GetCleared()) {
					Module1.UnadviseShaderCollectionCleared(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}
		/// <summary>Raises the <see cref="Cleared"/> event using unmanaged event arguments.</summary>
		/// <param name="sender">The <see cref="object"/> raising the event.</param>
		/// <param name="e">The <see cref="ICollectionEventArgs"/>.</param>
		/// <inheritdoc/>
		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e) {
			GetCleared().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		#endregion

		#region Interop implementation

		#region IProxyContainer implementation
		private Interop.Template.ShaderCollectionProxyHandle m_proxy = null;

		/// <summary>
		/// Returns the raw native proxy pointer. It is valid only while the handle holds it, so
		/// callers must not keep it past Dispose.
		/// </summary>
		internal unsafe Interop.Template.NativeTemplateRecord38* GetProxy() {
			var lproxy = m_proxy.Proxy();
			GC.KeepAlive(this);
			return lproxy;
		}

		/// <summary>Gets the proxy handle used to interact with the underlying native shader collection.</summary>
		/// <returns>An <see cref="Interop.SafeProxyHandle"/> used to interact with the underlying native shader collection.</returns>
		/// <inheritdoc cref="Interop.IProxyContainer.ProxyHandle"/>
		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Created on first access. The constructor goes through this getter, so m_proxy is
				// set before any event accessor calls GetProxy.
				if (m_proxy == null) m_proxy = new Interop.Template.ShaderCollectionProxyHandle();
				return m_proxy;
			}
		}
		#endregion
		#endregion

		internal unsafe PointCloudsShaderCollection(global::Jaltevio.System.Template.NativeHandleD* unmanagedObject) {
			m_dirty = false;
			// Reserves 160 bytes for the native proxy object. The same size must be passed to
			// delete below, so the two numbers must be kept in step.
			var lmemory = (Interop.Template.NativeTemplateRecord38*) Module1.@new(160ul);
			Interop.Template.NativeTemplateRecord38* lproxy;
			try {
				// If the allocation returned null, no proxy is created and the handle receives
				// null.
				lproxy = lmemory != null ? Module1.CreateShaderCollectionProxy(lmemory, this, unmanagedObject, 1) : null;
			}
			catch {
				// If proxy construction throws, the raw block is freed here, because ownership has
				// not yet passed to the handle.
				Module1.delete(lmemory, 160ul);
				throw;
			}
			// From this point the safe handle owns the proxy and releases it when the handle is
			// cleared or released.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*) lproxy;
			GC.KeepAlive(this);
		}
		/// <summary>Releases the resources used by <see cref="PointCloudsShaderCollection"/>.</summary>
		/// <inheritdoc cref="global::System.IDisposable.Dispose"/>
		/// <seealso cref="Dispose(bool)"/>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) {
				// Clearing the handle releases the native proxy. On the finalizer path (disposing
				// false) nothing is done here and release is left to the safe handle itself.
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <summary>Releases resources used by the <see cref="PointCloudsShaderCollection"/>.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A snapshot enumerator: the count is captured at creation, and any collection change that
		/// sets m_dirty makes it throw instead of returning stale items.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<IPointCloudsShader>
		{
			private int m_index;
			private int m_count;
			private int m_generation;
			private PointCloudsShaderCollection m_collection;

			/// <inheritdoc cref="global::System.Collections.Generic.IEnumerator{T}.Current"/>
			IPointCloudsShader global::System.Collections.Generic.IEnumerator<IPointCloudsShader>.Current { get { return GetCurrent(); } }

			/// <inheritdoc cref="global::System.Collections.IEnumerator.Current"/>
			public virtual object Current { get { return GetCurrent(); } }

			/// <summary>Initializes a new instance of the <see cref="PointCloudsShaderCollection.Enumerator"/> class.</summary>
			/// <param name="collection">The <see cref="PointCloudsShaderCollection"/> to be enumerated.</param>
			public Enumerator(PointCloudsShaderCollection collection)
			{
				m_index = -1;
				// Count is read once, so items added after creation are not visited even if the
				// dirty flag stays clear.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			/// <inheritdoc cref="global::System.Collections.IEnumerator.MoveNext"/>
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				if (m_collection.m_dirty || m_collection.m_generation != m_generation) {
					// The enumerator is invalid once the collection has been marked dirty.
					throw new InvalidOperationException();
				}
				// The index advances even on the last call, so Current past the end throws rather
				// than returning the last item.
				int lnext = ++m_index;
				return lnext < m_count;
			}

			/// <inheritdoc cref="global::System.Collections.IEnumerator.Reset"/>
			public virtual void Reset()
			{
				// Reset does not re-read Count or clear the dirty flag, so it reuses the original
				// snapshot.
				m_index = -1;
			}

			private IPointCloudsShader GetCurrent()
			{
				int lcurrent = m_index;
				// Before the first MoveNext (index -1) or past the end, this throws
				// InvalidOperationException.
				if (lcurrent >= 0 && lcurrent < m_count) {
					var lcollection = m_collection;
					if (!lcollection.m_dirty && lcollection.m_generation == m_generation) {
						return lcollection[lcurrent];
					}
				}
				throw new InvalidOperationException();
			}
			#region Disposable code

			/// <summary>Releases the resources used by <see cref="PointCloudsShaderCollection.Enumerator"/>.</summary>
			/// <inheritdoc cref="global::System.IDisposable.Dispose"/>
			/// <seealso cref="Dispose(bool)"/>
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
			#endregion
		}
	}
}
