/*
 * Wraps a native collection as a managed collection of IMeasurement items, with eight before/after
 * change events and a versioned enumerator. The constructor builds a 160-byte native block through
 * Module1.azxl and stores the result in a MeasurementCollectionProxyHandle, which later native
 * calls read back through m_proxy. Each event keeps its handlers in a lazily created
 * WeakMulticastDelegate. It calls one Module1 function when that list's bool value turns from
 * false to true, and another when it turns back. Enumerators snapshot Count and m_generation;
 * GetEnumerator advances the generation when m_dirty is set, so earlier enumerators then throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Template;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Represents a collection of measurement objects.
	/// </summary>
	public partial class MeasurementCollection : IMeasurementCollection, ICollectionEvents, Jaltevio.Interop.IProxyContainer, IDisposable
	{
		/// <summary>
		/// Set only through the ProxyHandle getter, which the constructor calls, so it is non-null
		/// for any constructed instance. The event accessors and GetProxy read it directly.
		/// </summary>
		private MeasurementCollectionProxyHandle m_proxy;

		/// <summary>
		/// When true, the next GetEnumerator or GetUntypedEnumerator call increments m_generation
		/// and clears this flag. While it stays true, every open enumerator throws from MoveNext
		/// and Current.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Version stamp copied by each Enumerator. It is only incremented, by one for each
		/// enumerator request that finds m_dirty set: for example, 3 becomes 4 and every enumerator
		/// still holding 3 becomes invalid.
		/// </summary>
		private int m_generation;

		/// <summary>
		/// Handler list for ItemAdding, left null until the first add, remove or raise goes through
		/// GetItemAdding. The seven fields below follow the same pattern for their own events.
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
		/// Runs before the first instance is built or any static member is used, so
		/// Library.Initialize has completed before any native call this class makes.
		/// </summary>
		static MeasurementCollection()
		{
			Library.Initialize();
		}

		/// <summary>
		/// Builds the native counterpart for unmanagedObject and binds it to this wrapper. Because
		/// m_dirty starts false and m_generation starts at 0, the first enumerator keeps generation
		/// 0.
		/// </summary>
		internal unsafe MeasurementCollection(NativeCollectionHandle* unmanagedObject)
		{
			m_dirty = false;
			// The 160-byte block goes back to Module1.delete with the same size only if
			// Module1.azxl throws. The constructed flag is set right after the call returns, so
			// the finally block leaves a returned handle alone.
			NativeTemplateRecord33* memory = (NativeTemplateRecord33*)Module1.@new(160uL);
			NativeTemplateRecord33* handle = default(NativeTemplateRecord33*);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					handle = Module1.azxl(memory, this, unmanagedObject, 1);
					constructed = true;
				}
				else
				{
					// A null block skips construction and passes null to ProxyHandle.Handle
					// instead of throwing.
					handle = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 160uL);
				}
			}
			// Assigned only after the try/finally, so a constructor that throws never stores a
			// pointer to a freed block. KeepAlive keeps this wrapper reachable until the handle is
			// set.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copies the contents of this collection to the given array, starting at the given index.
		/// </summary>
		/// <param name="a">A one-dimensional array to which to copy this collection.</param>
		/// <param name="index">The index of the target array at which copying begins.</param>
		public virtual void CopyTo(IMeasurement[] a, int index)
		{
			// Count is read once, so the writes go to a[index] through a[index + Count - 1]. For
			// example, index 2 with three items fills a[2], a[3] and a[4]. An array too short for
			// that raises IndexOutOfRangeException after the earlier slots are written, and a null
			// array raises NullReferenceException unless Count is 0.
			int count = Count;
			for (int position = 0; position < count; position++)
			{
				a[index + position] = this[position];
			}
		}

		/// <inheritdoc />
		public virtual bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Constant false, whatever the state of the native collection.
				return false;
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		public virtual IEnumerator<IMeasurement> GetEnumerator()
		{
			// Starting a new enumeration commits a pending change. A dirty flag bumps the
			// generation once and is cleared, which invalidates older enumerators but lets the new
			// one, built after the bump, run.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new MeasurementCollection.Enumerator(this);
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		public virtual IEnumerator GetUntypedEnumerator()
		{
			// Performs the same generation step as GetEnumerator, so the typed and untyped paths
			// invalidate older enumerators in the same way.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new MeasurementCollection.Enumerator(this);
		}

		IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic IEnumerable path goes through GetUntypedEnumerator, so a foreach
			// over the collection typed as IEnumerable also applies the dirty-flag step.
			return this.GetUntypedEnumerator();
		}

		private WeakMulticastDelegate GetItemAdding()
		{
			// Creates the list on first request, so an event with no add, remove or raise
			// allocates nothing. The other Get methods repeat this lazy pattern.
			if (m_ItemAdding == null)
			{
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}

		/// <summary>
		/// Occurs immediately before an item is added to the collection.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// Reads the list's bool conversion before adding. Only when it was false does
				// Module1.azxk run on the native proxy, so later adds leave the native side
				// untouched.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
				{
					// The KeepAlive calls around the native call keep this wrapper, and with it
					// m_proxy, reachable until the call has been made.
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxk(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				// Module1.azxj runs only when Remove turns the bool conversion from true to false.
				// Removing a handler that was never added, or one of several, makes no native call
				// unless that change happens.
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadHandlers == expected && !GetItemAdding())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxj(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			// Packs sender and e into the object array that WeakMulticastDelegate.Invoke receives.
			// Raising with no handler added still creates the list.
			GetItemAdding().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
			{
				m_ItemAdded = new WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}

		/// <summary>
		/// Occurs immediately after an item is added to the collection.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				// Follows the same first-change rule as ItemAdding, with Module1.azxi as the call
				// made on a false-to-true change.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxi(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				// Module1.azxh is called only when Remove turns the list's bool value from true to
				// false.
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers == expected && !GetItemAdded())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxh(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			// Passes [sender, e] to the ItemAdded list's Invoke, creating the list here if nothing
			// has created it yet.
			GetItemAdded().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
			{
				m_ItemChanging = new WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}

		/// <summary>
		/// Occurs immediately before the value of an item is changed.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				// ItemChanging pairs Module1.azxc, called on a false-to-true change here, with
				// Module1.azxb on the reverse change in remove.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxc(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers == expected && !GetItemChanging())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxb(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			// Passes [sender, e] to the ItemChanging list's Invoke.
			GetItemChanging().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
			{
				m_ItemChanged = new WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}

		/// <summary>
		/// Occurs immediately after the value of an item is changed.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				// ItemChanged calls Module1.azxa on the change to true here, and Module1.azwz when
				// remove turns the value back to false.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxa(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers == expected && !GetItemChanged())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azwz(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			GetItemChanged().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
			{
				m_ItemRemoving = new WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}

		/// <summary>
		/// Occurs immediately before an item is removed from the collection.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				// ItemRemoving pairs Module1.azxg here with Module1.azxf in remove, following the
				// same transition rule.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxg(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers == expected && !GetItemRemoving())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxf(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			GetItemRemoving().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
			{
				m_ItemRemoved = new WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}

		/// <summary>
		/// Occurs immediately after an item is removed from the collection.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				// ItemRemoved pairs Module1.azxe here with Module1.azxd in remove, under the same
				// transition rule.
				bool hadHandlers = default(bool);
				hadHandlers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxe(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers == expected && !GetItemRemoved())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azxd(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			GetItemRemoved().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
			{
				m_Clearing = new WeakMulticastDelegate();
			}
			return m_Clearing;
		}

		/// <summary>
		/// Occurs immediately before the collection is cleared.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				// Clearing pairs Module1.azwy here with Module1.azwx in remove, under the same
				// transition rule.
				bool hadHandlers = default(bool);
				hadHandlers = GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azwy(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers == expected && !GetClearing())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azwx(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			GetClearing().Invoke(parameters);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
			{
				m_Cleared = new WeakMulticastDelegate();
			}
			return m_Cleared;
		}

		/// <summary>
		/// Occurs immediately after the collection is cleared.
		/// </summary>
		/// <remarks>
		/// <para>
		///  For information about event handlers, see  <see href="https://msdn.microsoft.com/en-us/library/550332db(v=vs.110).aspx">Handling and Raising Events</see>.
		/// </para>
		/// </remarks>
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				// Cleared pairs Module1.azww here with Module1.azwv in remove, under the same
				// transition rule.
				bool hadHandlers = default(bool);
				hadHandlers = GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azww(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool hadHandlers = default(bool);
				hadHandlers = GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers == expected && !GetCleared())
				{
					NativeTemplateRecord33* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.azwv(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			object[] parameters = new object[]
			{
				sender,
				e
			};
			GetCleared().Invoke(parameters);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the native pointer held by m_proxy. KeepAlive keeps this wrapper reachable until
		/// the pointer has been read.
		/// </summary>
		internal unsafe NativeTemplateRecord33* GetProxy()
		{
			NativeTemplateRecord33* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first access. The constructor relies on this to have a handle
			// in which to store its pointer.
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new MeasurementCollectionProxyHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Clears the stored pointer through ProxyHandle, the same step that Dispose(true)
		/// performs.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only a call with disposing true clears the handle; a call with disposing false does
			// nothing here.
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <inheritdoc />
		public void Dispose()
		{
			// SuppressFinalize follows Dispose(true), so the runtime skips any finalizer for an
			// already-disposed wrapper.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Walks indices 0 to Count-1, as fixed when the enumerator was created, and fetches each
		/// item through the collection indexer on demand. It fails fast once the collection's
		/// generation moves or its dirty flag is set.
		/// </summary>
		internal class Enumerator : IEnumerator<IMeasurement>
		{
			private int m_index;

			private int m_count;
			private int m_generation;

			private MeasurementCollection m_collection;

			public Enumerator(MeasurementCollection collection)
			{
				// Starts before the first item, so MoveNext must be called before Current. Count
				// is captured now, so items added later are never reached.
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			IMeasurement global::System.Collections.Generic.IEnumerator<IMeasurement>.Current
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
				// The check runs before advancing, so a stale enumerator throws
				// InvalidOperationException even when it has already passed the end.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new InvalidOperationException();
				}
				// The index keeps growing past the end. With three items, the fourth call sets it
				// to 3 and returns false, and further calls keep returning false.
				int index = m_index + 1;
				m_index = index;
				return index < m_count;
			}

			public virtual void Reset()
			{
				// Rewinds without checking the generation, so the next MoveNext still throws if
				// the collection has changed.
				m_index = -1;
			}

			private IMeasurement GetCurrent()
			{
				bool expected = true;
				int index = m_index;
				// Throws before the first MoveNext (index -1), after the end (index equal to the
				// snapshot count), or when the collection is dirty or in a different generation.
				// Otherwise it reads the item through the indexer at call time.
				if (index >= 0 && index < m_count)
				{
					MeasurementCollection collection = m_collection;
					if (collection.m_dirty != expected && collection.m_generation == m_generation)
					{
						IMeasurement result = collection[index];
						GC.KeepAlive(this);
						return result;
					}
				}
				throw new InvalidOperationException();
			}

			/// <summary>
			/// The enumerator holds no resources, so nothing is released and Dispose only
			/// suppresses finalization.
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
