/*
 * Wraps a native collection of weighted coordinates as a managed peer. The internal constructor
 * allocates 160 bytes, builds a native collection proxy tied to this peer and the given native
 * object, and stores it in m_proxy's handle; GetProxy and the event accessors read the pointer
 * back from there. Enumeration runs on a snapshot of Count plus a generation number: an enumerator
 * request made while m_dirty is set bumps m_generation, and each earlier enumerator then throws
 * InvalidOperationException on its next MoveNext or Current. The eight collection events share one
 * pattern: a lazy weak handler list plus a native hook that Module1 connects and disconnects.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_;
using Jaltevio_.System.Template;

namespace Jaltevio.Geometry
{
	public partial class WeightedCoordinatesCollection : IWeightedCoordinatesCollection, ICollectionEvents, Jaltevio.Interop.IProxyContainer, IDisposable
	{
		/// <summary>
		/// Runs Library.Initialize once, before the first instance is created or any static member
		/// is used.
		/// </summary>
		static unsafe WeightedCoordinatesCollection()
		{
			Library.Initialize();
		}
		
		internal unsafe WeightedCoordinatesCollection(NativeHandle51* unmanagedObject)
		{
			{
				m_dirty = false;
				NativeTemplateRecord22* temporaryObject;
				// The 160 bytes come from Module1.@new, and Module1.delete gets them back, with
				// the same size, if construction fails.
				NativeTemplateRecord22* temp = ((NativeTemplateRecord22*) Module1.@new(160ul));
				// Stays true unless ConstructCollectionProxy returns, so the finally block frees
				// temp when that call throws and keeps the memory once it succeeds.
				bool threwException = true;
				try 
				{
					{
						// A null allocation skips construction and leaves a null handle instead of
						// throwing.
						if ((temp) != null)
						{
							temporaryObject = Module1.ConstructCollectionProxy(temp, this, unmanagedObject, 1);
						}
						else
						{
							temporaryObject = (null);
						}
						threwException = false;
					}
				}
				finally
				{
					if (threwException)
					{
						Module1.delete(temp, 160ul);
					}
				}
				// m_proxy already holds a handle from its field initializer, which runs before
				// this body, so ProxyHandle returns that one rather than creating another.
				ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) temporaryObject;
				GC.KeepAlive(this);
				return;
			}
		}
		/// <summary>
		/// Holds the native proxy pointer for this peer; DefaultProxyHandle2.Proxy reads it back as
		/// a NativeTemplateRecord22*.
		/// </summary>
		private DefaultProxyHandle2 m_proxy = new DefaultProxyHandle2();
		/// <summary>
		/// While true, existing enumerators fail their checks; the next enumerator request advances
		/// m_generation and clears the flag.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Each enumerator copies this value at creation and compares it on every MoveNext and
		/// Current. For example, enumerators made at generation 0 fail once a request made while
		/// dirty moves it to 1.
		/// </summary>
		private int m_generation;
		/// <summary>
		/// Copies items 0 to Count-1 into a, starting at a[index]. With index 2
		/// and Count 5, a[2..6] receives this[0..4]. Nothing is copied when the collection is
		/// empty.
		/// </summary>
		public virtual void CopyTo(IWeightedCoordinates[] a, int index)
		{
			{
				int i;
				// Count is read once. With index 2 and Count 5, a needs at least 7 elements; a
				// shorter array throws IndexOutOfRangeException after the items that fit have
				// already been written.
				int n = Count;
				i = 0;
				// With Count 0 or less the loop is skipped, so a is never touched and may even be
				// null.
				if (i < n)
				{
					// Shifts the source position to a destination position that starts at index.
					int offset = index;
					do
					{
						a[(offset) + (i)] = this[i];
						i = i+1;
					} while ((i) < (n));
				}
			}
		}
		public virtual bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Constant false; the native collection is not asked.
				return false;
			}
		}
		public virtual global::System.Collections.Generic.IEnumerator<IWeightedCoordinates> GetEnumerator()
		{
			// A request made while dirty raises the generation by one, so earlier enumerators fail
			// their next check. Clearing the flag lets the new enumerator start valid.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}
		/// <summary>
		/// Same generation step as GetEnumerator. The explicit IEnumerable.GetEnumerator routes
		/// here, so untyped foreach loops get the same checks.
		/// </summary>
		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{ return this.GetUntypedEnumerator(); }private WeakMulticastDelegate m_ItemAdding;
		
		/// <summary>
		/// Lazily created handler list; the same getter pattern repeats for each of the eight
		/// events.
		/// </summary>
		private WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
			{
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				bool proxyBound;
				// Read before Add: ConnectItemAdding runs only when the list converted to false
				// here, so adds made while it converts to true do not connect again.
				proxyBound = ((bool) GetItemAdding());
				GetItemAdding().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemAdding(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				// removed is simply the constant true, compared with the value read before Remove.
				// DisconnectItemAdding runs only when that value was true and the list converts to
				// false after the removal.
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemAdding());
				GetItemAdding().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemAdding()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemAdding(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			// sender and e are passed, in that order, in an object array.
			GetItemAdding().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_ItemAdded;
		
		private WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
			{
				m_ItemAdded = new WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}
		/// <summary>
		/// Same connect and disconnect rule as ItemAdding, for the native ItemAdded hook.
		/// ItemChanging, ItemChanged, ItemRemoving, ItemRemoved, Clearing and Cleared repeat it
		/// with their own Module1 calls.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetItemAdded());
				GetItemAdded().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemAdded(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemAdded());
				GetItemAdded().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemAdded()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemAdded(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_ItemChanging;
		
		private WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
			{
				m_ItemChanging = new WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetItemChanging());
				GetItemChanging().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemChanging(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemChanging());
				GetItemChanging().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemChanging()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemChanging(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_ItemChanged;
		
		private WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
			{
				m_ItemChanged = new WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetItemChanged());
				GetItemChanged().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemChanged(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemChanged());
				GetItemChanged().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemChanged()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemChanged(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_ItemRemoving;
		
		private WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
			{
				m_ItemRemoving = new WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetItemRemoving());
				GetItemRemoving().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemRemoving(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemRemoving());
				GetItemRemoving().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemRemoving()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemRemoving(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_ItemRemoved;
		
		private WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
			{
				m_ItemRemoved = new WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetItemRemoved());
				GetItemRemoved().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectItemRemoved(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetItemRemoved());
				GetItemRemoved().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetItemRemoved()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectItemRemoved(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_Clearing;
		
		private WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
			{
				m_Clearing = new WeakMulticastDelegate();
			}
			return m_Clearing;
		}
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetClearing());
				GetClearing().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectClearing(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetClearing());
				GetClearing().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetClearing()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectClearing(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_Cleared;
		
		private WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
			{
				m_Cleared = new WeakMulticastDelegate();
			}
			return m_Cleared;
		}
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetCleared());
				GetCleared().Add(value);
				if (!(proxyBound))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectCleared(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool removed = true;
				bool proxyBound;
				proxyBound = ((bool) GetCleared());
				GetCleared().Remove(value);
				if ((((proxyBound == removed)) && (!((bool) GetCleared()))))
				{
					NativeTemplateRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectCleared(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		internal unsafe NativeTemplateRecord22* GetProxy()
		{
			NativeTemplateRecord22* proxy;
			{
				// Reads the field directly, without the null check that ProxyHandle does.
				proxy = m_proxy.Proxy();
				GC.KeepAlive(this);
				return proxy;
			}
		}
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Recreates an empty handle when the field is null, so Dispose and
				// ClearProxyHandle always have an object to clear.
				if (m_proxy == null)
				{
					m_proxy = new DefaultProxyHandle2();
				}
				return m_proxy;
			}
		}
		/// <summary>Clears out the reference to the wrapped object, rendering the .NET peer unusable.</summary>
		private unsafe void ClearProxyHandle()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		/// <summary>
		/// disposing true clears the native handle. disposing false does nothing, so the proxy handle is left
		/// untouched in that case.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Walks indexes 0 to Count-1, as Count stood when the enumerator was built, and reads each
		/// item through the collection indexer only when Current is asked for.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<IWeightedCoordinates>
		{
			public Enumerator(WeightedCoordinatesCollection collection)
			{
				// Starts before the first item, so Current throws until MoveNext has returned true
				// once.
				m_index = -1;
				// Snapshot: MoveNext never re-reads Count, so items added later are not visited.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}
			private int m_index;
			private int m_count;
			private int m_generation;
			private WeightedCoordinatesCollection m_collection;
			private void ClearProxyHandle()
			{
			}
			IWeightedCoordinates global::System.Collections.Generic.IEnumerator<IWeightedCoordinates>.Current
			{
				get
				{
					return GetCurrent();
				}
			}
			public virtual object Current
			{
				get
				{
					return GetCurrent();
				}
			}
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				// Checked before the index moves, so a failed call leaves m_index unchanged.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new InvalidOperationException();
				}
				int index = m_index+1;
				m_index = index;
				// With a count of 3, calls return true at indexes 0, 1 and 2 and false at 3;
				// further calls keep raising m_index and keep returning false.
				return ((index) < (m_count));
			}
			public virtual void Reset()
			{
				// Only rewinds the index and keeps the generation copied at creation, so an
				// invalidated enumerator stays invalid after Reset.
				m_index = -1;
			}
			private IWeightedCoordinates GetCurrent()
			{
				// removed holds true, so the test below requires m_dirty to be false.
				bool removed = true;
				int index = m_index;
				// Index -1 before the first MoveNext, or m_count after the last, falls through to
				// the throw.
				if ((((index >= 0)) && ((index < m_count))))
				{
					WeightedCoordinatesCollection collection = m_collection;
					if (((collection.m_dirty) != (removed)) && collection.m_generation == m_generation)
					{
						IWeightedCoordinates current;
						// Read from the collection's indexer on each Current access rather than
						// cached.
						current = collection[index];
						GC.KeepAlive(this);
						return current;
					}
				}
				throw new InvalidOperationException();
			}
			/// <summary>
			/// Nothing to release: the enumerator holds only the collection reference and integers.
			/// </summary>
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}
	}
}

namespace Jaltevio.Interop.Template
{
	internal class DefaultProxyHandle2 : Jaltevio.Interop.SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets Handle as a NativeTemplateRecord22* without checks; the
	    /// WeightedCoordinatesCollection constructor stores an IProxy* there.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord22* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord22*)Handle; }
		public DefaultProxyHandle2()
		{
		}
	}
}
