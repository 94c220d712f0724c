/*
 * Wraps a native measurer list as a managed collection, joined to a native proxy block that the
 * constructor builds and stores in ProxyHandle. Enumeration is guarded by a dirty flag and a
 * generation counter: each enumerator takes a snapshot of count and generation and throws once
 * either no longer matches. Each of the eight collection events keeps its handlers in a
 * WeakMulticastDelegate made on first use. Adding the first handler or removing the last one
 * triggers one Module1 call on the proxy. The raise_ methods pass sender and arguments to the
 * stored handlers.
 */
using System;
using Jaltevio.Interop;
using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.System.Collections;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
	public partial class MeasurerCollection : IMeasurerCollection, ICollectionEvents, IProxyContainer, IDisposable
	{
		/// <summary>
		/// Copies every item, in index order, into a starting at position index. For Count 3 and
		/// index 2 it fills a[2], a[3] and a[4], and for Count 0 it writes nothing. The array needs
		/// room for Count items from index on, or the array access throws.
		/// </summary>
		public virtual void CopyTo(IMeasurer[] a, int index)
		{
			// Count is read once, so the number of copies is fixed before the loop starts.
			int j, i = Count;
			j = 0;
			if(j < i)
			{
				int offset = index;
				do
				{
					a[offset + j] = this[j];
					j = j + 1;
				}
				while(j < i);
			}
		}

		/// <summary>
		/// The collection always reports itself as writable.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// A pending dirty flag becomes a new generation here. Enumerators made earlier then see a
		/// mismatch and throw, while the new one starts from the current generation with the flag
		/// cleared.
		/// </summary>
		public virtual global::System.Collections.Generic.IEnumerator<IMeasurer> GetEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// The non-generic interface route gets the same generation handling through
		/// GetUntypedEnumerator.
		/// </summary>
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetUntypedEnumerator();
		}

		/// <summary>
		/// Does the same generation bump and flag reset as the generic GetEnumerator and returns
		/// the same Enumerator type.
		/// </summary>
		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// Walks the collection by index from a snapshot of its count and generation taken at
		/// construction. It copies no items and reads each one through the collection's indexer
		/// when asked.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<IMeasurer>
		{
			/// <summary>
			/// Moves back before the first item. The generation snapshot is kept, so a reset
			/// enumerator still fails if the collection changed.
			/// </summary>
			public virtual void Reset()
			{
				m_index = -1;
			}

			public virtual object Current
			{
				get
				{
					return GetCurrent();
				}
			}

			IMeasurer global::System.Collections.Generic.IEnumerator<IMeasurer>.Current
			{
				get
				{
					return GetCurrent();
				}
			}

			/// <summary>
			/// Advances first, then reports whether the new index is inside the snapshot count.
			/// With a count of 3 it returns true for indexes 0, 1 and 2, and false once the index
			/// reaches 3. It throws InvalidOperationException if the collection is dirty or its
			/// generation has moved since construction.
			/// </summary>
			public virtual bool MoveNext()
			{
				if(!(m_collection.m_dirty) && m_collection.m_generation == m_generation)
				{
					int index = m_index;
					m_index = index + 1;
					return index + 1 < m_count;
				}
				else
				{
					throw new InvalidOperationException();
				}
			}

			/// <summary>
			/// Throws before the first MoveNext (index -1), past the end, or once the collection is
			/// dirty or in a new generation. Otherwise it reads the item live from the collection.
			/// </summary>
			private IMeasurer GetCurrent()
			{
				MeasurerCollection collection = m_collection;
				int index = m_index;
				if(index >= 0 && index < m_count)
				{
					if(collection.m_dirty != true && collection.m_generation == m_generation)
					{
						IMeasurer current = collection[index];
						// Keeps the enumerator reachable until the item has been fetched.
						GC.KeepAlive(this);
						return current;
					}
					else
					{
						throw new InvalidOperationException();
					}
				}
				else
				{
					throw new InvalidOperationException();
				}
			}

			/// <summary>
			/// The enumerator holds nothing to release; the method exists to satisfy
			/// IEnumerator&lt;T&gt;.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Count and generation are captured now, so items added later are not visited, and any
			/// later generation change makes MoveNext and Current throw.
			/// </summary>
			public Enumerator(MeasurerCollection collection)
			{
				m_collection = collection;
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
			}

			private int m_index;

			private int m_count;
			private int m_generation;

			private MeasurerCollection m_collection;
		}

		/// <summary>
		/// Wrapper around the native proxy pointer, created on the first read of ProxyHandle, which
		/// the constructor does.
		/// </summary>
		private Interop.Template.MeasurerProxyHandle m_proxy;

		/// <summary>
		/// When true, the collection counts as changed: live enumerators throw, and the next
		/// GetEnumerator call turns the flag into a new m_generation.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Enumerators compare this counter against their own snapshot.
		/// </summary>
		private int m_generation;

		/// <summary>
		/// Each event's handler list stays null until its Get method creates it on first use.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;

		private WeakMulticastDelegate m_ItemAdded;

		private WeakMulticastDelegate m_ItemChanging;

		private WeakMulticastDelegate m_ItemChanged;

		private WeakMulticastDelegate m_ItemRemoving;

		private WeakMulticastDelegate m_ItemRemoved;

		private WeakMulticastDelegate m_Clearing;

		private WeakMulticastDelegate m_Cleared;

		/// <summary>
		/// Runs before the type is first used, so the library is initialized before any proxy is
		/// built.
		/// </summary>
		static MeasurerCollection()
		{
			Jaltevio.Library.Initialize();
		}

		/// <summary>
		/// Builds the native proxy that links this object to unmanagedObject. If the allocation
		/// returns null, the handle is just set to null. If a later step throws, the block is freed
		/// with the same size it was allocated with and the exception is rethrown.
		/// </summary>
		internal unsafe MeasurerCollection(Jaltevio_.System.Template.UnmanagedMeasurer* unmanagedObject)
		{
			m_dirty = false;
			var nativeMemory = (Jaltevio.Interop.Template.NativeTemplateRecord34*)Module1.@new(160u);
			try
			{
				Jaltevio.Interop.Template.NativeTemplateRecord34* proxy;
				if(nativeMemory != null)
				{
					proxy = Module1.badx(nativeMemory, this, unmanagedObject, 1);
				}
				else
				{
					proxy = null;
				}
				// Reading ProxyHandle here creates m_proxy, which the event accessors later read
				// directly.
				ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
				// Keeps this reachable until the handle is stored, since this was handed to native
				// code above.
				GC.KeepAlive(this);
			}
			catch
			{
				if(nativeMemory != null)
				{
					Module1.delete((void*)nativeMemory, 160u);
				}
				throw;
			}
		}

		/// <summary>
		/// The finally runs after the return value is computed, so this stays alive across the
		/// handle read.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord34 * GetProxy()
		{
			Jaltevio.Interop.Template.NativeTemplateRecord34 * proxy = m_proxy.Proxy();
			try
			{
				return proxy;
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Hidden from debuggers and designers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Creates the wrapper on demand so it exists before a pointer is assigned to it.
				if(m_proxy == null)
				{
					m_proxy = new Interop.Template.MeasurerProxyHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Clears the stored pointer the same way Dispose does, but leaves finalization alone.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only a call with disposing true clears the handle; a call with false does nothing.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if(disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Follows the standard dispose pattern: clears the handle, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Creates the ItemAdding handler list on first use; the other seven Get methods follow the
		/// same pattern.
		/// </summary>
		private WeakMulticastDelegate GetItemAdding()
		{
			if(m_ItemAdding == null)
			{
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}

		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// The list's bool conversion is read before the add. When it was false, this is
				// the first handler, and the native proxy is told once through Module1.badw; later
				// additions skip the native call.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badw(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				// Module1.badv is called only when the list had handlers before removal and has
				// none after, so removing a handler that was never added does not trigger it.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Remove(value);
				if(hadHandlers && !GetItemAdding())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badv(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			// Handlers get sender and e packed into an object array in that order. With no
			// handlers, this call first creates an empty list.
			object[] args = new object[2]{sender, e};
			GetItemAdding().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemAdded()
		{
			if(m_ItemAdded == null)
			{
				m_ItemAdded = new WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}

		/// <summary>
		/// Follows the ItemAdding first-add and last-remove pattern, with Module1.badu and
		/// Module1.badt as the native calls.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badu(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Remove(value);
				if(hadHandlers && !GetItemAdded())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badt(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetItemAdded().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanging()
		{
			if(m_ItemChanging == null)
			{
				m_ItemChanging = new WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}

		/// <summary>
		/// Calls Module1.bado when the first handler is added and Module1.badn after the last one
		/// is removed.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.bado(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Remove(value);
				if(hadHandlers && !GetItemChanging())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badn(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetItemChanging().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanged()
		{
			if(m_ItemChanged == null)
			{
				m_ItemChanged = new WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}

		/// <summary>
		/// Pairs Module1.badm on the first add with Module1.badl on the last remove.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badm(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Remove(value);
				if(hadHandlers && !GetItemChanged())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badl(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetItemChanged().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoving()
		{
			if(m_ItemRemoving == null)
			{
				m_ItemRemoving = new WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}

		/// <summary>
		/// Pairs Module1.bads on the first add with Module1.badr on the last remove.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.bads(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if(hadHandlers && !GetItemRemoving())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badr(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetItemRemoving().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoved()
		{
			if(m_ItemRemoved == null)
			{
				m_ItemRemoved = new WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}

		/// <summary>
		/// Pairs Module1.badq on the first add with Module1.badp on the last remove.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badq(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if(hadHandlers && !GetItemRemoved())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badp(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetItemRemoved().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetClearing()
		{
			if(m_Clearing == null)
			{
				m_Clearing = new WeakMulticastDelegate();
			}
			return m_Clearing;
		}

		/// <summary>
		/// Pairs Module1.badk on the first add with Module1.badj on the last remove.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				bool hadHandlers = GetClearing();
				GetClearing().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badk(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetClearing();
				GetClearing().Remove(value);
				if(hadHandlers && !GetClearing())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badj(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2]{sender, e};
			GetClearing().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetCleared()
		{
			if(m_Cleared == null)
			{
				m_Cleared = new WeakMulticastDelegate();
			}
			return m_Cleared;
		}

		/// <summary>
		/// Pairs Module1.badi on the first add with Module1.badh on the last remove.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				bool hadHandlers = GetCleared();
				GetCleared().Add(value);
				if(!hadHandlers)
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badi(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetCleared();
				GetCleared().Remove(value);
				if(hadHandlers && !GetCleared())
				{
					Jaltevio.Interop.Template.NativeTemplateRecord34* proxy = m_proxy.Proxy();
					try
					{
						Module1.badh(proxy);
					}
					finally
					{
						GC.KeepAlive(this);
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			// Uses the same argument order as the other raise methods: sender, then e.
			object[] args = new object[2]{sender, e};
			GetCleared().Invoke(args);
			GC.KeepAlive(this);
		}
	}
}

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed view of SafeProxyHandle. Proxy reinterprets the stored handle as the record pointer
	/// without any check.
	/// </summary>
	internal class MeasurerProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord34* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord34*)Handle; }
		public MeasurerProxyHandle()
		{
		}
	}
}
