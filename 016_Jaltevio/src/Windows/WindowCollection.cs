/*
 * Wraps a native collection object behind a proxy handle and exposes it as a managed window
 * collection with change events and enumeration. The constructor allocates a 160-byte native
 * block, builds the proxy in it and stores the pointer in the lazily created handle; Dispose and
 * ReleaseProxy later set that pointer to null. Each of the eight events keeps its handlers in a
 * lazily created weak delegate list. It hooks native notification when its first handler arrives
 * and unhooks it when its last handler leaves, and its raise_ method invokes the list. Enumerators
 * capture Count and a generation number, and they fail once the dirty flag is set or the
 * generation changes.
 */
using global::Jaltevio;
using global::Jaltevio.Interop;
using global::Jaltevio.System;
using global::Jaltevio.System.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace Jaltevio.Windows
{
	public partial class WindowCollection : IWindowCollection, ICollectionEvents, global::Jaltevio.Interop.IProxyContainer, IDisposable
	{
		/// <summary>
		/// Forward-only cursor that captures Count and the generation when it is created, and reads
		/// each item through the collection's indexer when asked.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<Jaltevio.Windows.IWindow>
		{
			private int m_index;
			/// <summary>
			/// Item count captured at construction; items added later are not visited, and Reset
			/// does not refresh it.
			/// </summary>
			private int m_count;
			/// <summary>
			/// Generation seen at construction; any later bump by GetEnumerator on a dirty
			/// collection makes this cursor throw.
			/// </summary>
			private int m_generation;
			private Jaltevio.Windows.WindowCollection m_collection;
			/// <summary>
			/// Both Current properties go through GetCurrent, so reading before the first MoveNext
			/// or after the end throws rather than returning null.
			/// </summary>
			public virtual object Current
			{
				get
				{
					return GetCurrent();
				}
			}
			Jaltevio.Windows.IWindow global::System.Collections.Generic.IEnumerator<Jaltevio.Windows.IWindow>.Current
			{
				get
				{
					return GetCurrent();
				}
			}
			public Enumerator(Jaltevio.Windows.WindowCollection collection)
			{
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}
			public unsafe virtual bool MoveNext()
			{
				// Checked before advancing, so a stale cursor fails on its next step even when it
				// is already past the end.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new InvalidOperationException();
				}
				int index = m_index;
				index = index + 1;
				m_index = index;
				// With m_count 2, successive calls leave m_index at 0, 1 and 2 and return true,
				// true, false; further calls keep incrementing and keep returning false.
				return index < m_count;
			}
			private Jaltevio.Windows.IWindow GetCurrent()
			{
				int index = m_index;
				// Valid only for 0 <= m_index < m_count on an unchanged, non-dirty collection;
				// every other state, including index -1 before the first MoveNext, falls through
				// to the throw.
				if (index >= 0)
				{
					if (index < m_count)
					{
						Jaltevio.Windows.WindowCollection windowCollection = m_collection;
						if (windowCollection.m_dirty != true && windowCollection.m_generation == m_generation)
						{
							Jaltevio.Windows.IWindow result = windowCollection[index];
							global::System.GC.KeepAlive(this);
							return result;
						}
					}
				}
				throw new InvalidOperationException();
			}
			public virtual void Reset()
			{
				// Only rewinds the position; the captured count and generation stay as they were.
				m_index = -1;
			}
			/// <summary>
			/// Holds no resources, so disposing does nothing beyond suppressing finalization.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
				global::System.GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Created on first read of ProxyHandle; holds the raw pointer to the native proxy built in
		/// the constructor.
		/// </summary>
		private Jaltevio.Interop.Template.ManagedProxyHandle3 m_proxy;
		/// <summary>
		/// When set, the next GetEnumerator or GetUntypedEnumerator bumps m_generation and clears
		/// the flag, which invalidates every enumerator made earlier.
		/// </summary>
		private bool m_dirty;
		private int m_generation;
		/// <summary>
		/// One weak delegate list per event, each created on first use by its Get accessor.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;
		private WeakMulticastDelegate m_ItemAdded;
		private WeakMulticastDelegate m_ItemChanging;
		private WeakMulticastDelegate m_ItemChanged;
		private WeakMulticastDelegate m_ItemRemoving;
		private WeakMulticastDelegate m_ItemRemoved;
		private WeakMulticastDelegate m_Clearing;
		private WeakMulticastDelegate m_Cleared;
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// The list's bool value is read before adding, so the native hook is installed
				// only when that value was false; later handlers just join the list.
				bool func = (bool)GetItemAdding();
				GetItemAdding().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					// Keeps the collection reachable until the pointer has been read from its
					// handle.
					global::System.GC.KeepAlive(this);
					Module1.HookItemAdding(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// Unhooks only when the list was true before and false after the removal, so
				// removing a handler from an empty list makes no native unhook call.
				bool func = (bool)GetItemAdding();
				GetItemAdding().Remove(value);
				if (func && !(bool)GetItemAdding())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemAdding(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Same first-handler hook and last-handler unhook pattern as ItemAdding.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				bool func = (bool)GetItemAdded();
				GetItemAdded().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookItemAdded(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetItemAdded();
				GetItemAdded().Remove(value);
				if (func && !(bool)GetItemAdded())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemAdded(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				bool func = (bool)GetItemChanging();
				GetItemChanging().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookItemChanging(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetItemChanging();
				GetItemChanging().Remove(value);
				if (func && !(bool)GetItemChanging())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemChanging(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				bool func = (bool)GetItemChanged();
				GetItemChanged().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookItemChanged(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetItemChanged();
				GetItemChanged().Remove(value);
				if (func && !(bool)GetItemChanged())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemChanged(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				bool func = (bool)GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookItemRemoving(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (func && !(bool)GetItemRemoving())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemRemoving(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				bool func = (bool)GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookItemRemoved(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (func && !(bool)GetItemRemoved())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookItemRemoved(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				bool func = (bool)GetClearing();
				GetClearing().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookClearing(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetClearing();
				GetClearing().Remove(value);
				if (func && !(bool)GetClearing())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookClearing(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				bool func = (bool)GetCleared();
				GetCleared().Add(value);
				if (!func)
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.HookCleared(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool func = (bool)GetCleared();
				GetCleared().Remove(value);
				if (func && !(bool)GetCleared())
				{
					global::Jaltevio.Interop.Template.PageState* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.UnhookCleared(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Hidden from designers and the debugger; reading it creates the handle on first access,
		/// which the constructor relies on to store the proxy pointer.
		/// </summary>
		[ReadOnly(true), Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				return m_proxy ?? (m_proxy = new global::Jaltevio.Interop.Template.ManagedProxyHandle3());
			}
		}
		public virtual bool IsReadOnly
		{
			get
			{
				// Reports the collection as writable in every state.
				return false;
			}
		}
		static WindowCollection()
		{
			// Runs once before the first instance is created or a static member is used, so
			// library setup precedes any proxy construction.
			Library.Initialize();
		}
		internal unsafe WindowCollection(global::Jaltevio.Interop.Template.NativeBlock64* unmanagedObject)
		{
			m_dirty = false;
			// Raw 160-byte native allocation that will hold the proxy; a null result leaves the
			// proxy pointer null rather than throwing here.
			global::Jaltevio.Interop.Template.PageState* ptr = (global::Jaltevio.Interop.Template.PageState*)Module1.@new(160uL);
			// Stays false if ConstructProxy throws, so the finally block frees the block with the
			// same 160-byte size before the exception propagates.
			bool constructed = false;
			global::Jaltevio.Interop.Template.PageState* proxy;
			try
			{
				if (ptr != null)
				{
					// Builds the proxy inside the allocated block from this collection and the
					// wrapped native object.
					proxy = Module1.ConstructProxy(ptr, this, unmanagedObject, 1);
				}
				else
				{
					proxy = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, 160uL);
				}
			}
			// Reading ProxyHandle here creates the handle, which then takes the proxy pointer;
			// that pointer is null if the allocation returned null.
			SafeProxyHandle handle = ProxyHandle;
			handle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Copies items 0 through Count-1 to a from slot index. For example, with Count 3 and index
		/// 2, a[2..4] gets items 0, 1 and 2.
		/// </summary>
		public virtual void CopyTo(IWindow[] a, int index)
		{
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				// Bounds are checked only by the array store: a destination shorter than index +
				// Count throws IndexOutOfRangeException after the earlier slots are written.
				a[index + i] = this[i];
			}
		}
		global::System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration goes through GetUntypedEnumerator, so it gets the same
			// generation handling as the typed path.
			IEnumerator enumerator = GetUntypedEnumerator();
			global::System.GC.KeepAlive(this);
			return enumerator;
		}
		public virtual IEnumerator<IWindow> GetEnumerator()
		{
			// Bumping only when dirty keeps enumerators made since the last change valid: two
			// calls with m_dirty false share one generation.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			IEnumerator<IWindow> result = new Jaltevio.Windows.WindowCollection.Enumerator(this);
			global::System.GC.KeepAlive(this);
			return result;
		}
		/// <summary>
		/// Same steps as GetEnumerator, returning the cursor through the non-generic interface.
		/// </summary>
		public virtual IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			IEnumerator result = new Jaltevio.Windows.WindowCollection.Enumerator(this);
			global::System.GC.KeepAlive(this);
			return result;
		}
		/// <summary>
		/// Creates the list on first use, so the event accessors and raise methods never see a null
		/// list.
		/// </summary>
		private WeakMulticastDelegate GetItemAdding()
		{
			return m_ItemAdding ?? (m_ItemAdding = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			// Handlers receive the sender and event arguments packed as a two-element array, in
			// that order.
			GetItemAdding().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetItemAdded()
		{
			return m_ItemAdded ?? (m_ItemAdded = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetItemChanging()
		{
			return m_ItemChanging ?? (m_ItemChanging = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetItemChanged()
		{
			return m_ItemChanged ?? (m_ItemChanged = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetItemRemoving()
		{
			return m_ItemRemoving ?? (m_ItemRemoving = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetItemRemoved()
		{
			return m_ItemRemoved ?? (m_ItemRemoved = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetClearing()
		{
			return m_Clearing ?? (m_Clearing = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		private WeakMulticastDelegate GetCleared()
		{
			return m_Cleared ?? (m_Cleared = new WeakMulticastDelegate());
		}
		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[2]
			{
				sender,
				e
			});
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Returns the raw proxy pointer currently stored in the handle.
		/// </summary>
		internal unsafe global::Jaltevio.Interop.Template.PageState* GetProxy()
		{
			global::Jaltevio.Interop.Template.PageState* result = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return result;
		}
		/// <summary>
		/// Only the explicit path detaches the proxy pointer; a call with disposing false does
		/// nothing.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				SafeProxyHandle handle = ProxyHandle;
				handle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
		private unsafe void ReleaseProxy()
		{
			// Detaches the pointer without the disposing check or the SuppressFinalize call that
			// Dispose adds.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type that exposes its stored pointer typed as the proxy state structure.
	/// </summary>
	internal class ManagedProxyHandle3 : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.PageState* Proxy() { return (global::Jaltevio.Interop.Template.PageState*)Handle; }
	}
}
