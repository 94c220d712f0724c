/*
 * Wraps a native collection of point loops. The constructor allocates and constructs the native
 * peer, and the pointer is kept in a lazily created LoopsProxyHandle. Eight collection events
 * follow one pattern: handlers sit in a WeakMulticastDelegate created on first use, and the first
 * add or the last removal makes a native call with the proxy pointer. Enumeration relies on
 * m_dirty and m_generation. GetEnumerator advances the generation when the dirty flag is set, and
 * each Enumerator keeps the count and generation it started with and throws
 * InvalidOperationException once its checks fail.
 */
using System;
using System.Collections.Generic;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type whose Proxy reads the stored Handle back as a NativeTemplateRecord21 pointer.
	/// </summary>
	internal class LoopsProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord21* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord21*)Handle; }
		public LoopsProxyHandle()
			: base(629, false)
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Collection of point loops backed by a native object.
	/// </summary>
	public unsafe partial class Loops : ILoops, global::Jaltevio.System.Collections.ICollectionEvents, global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
	{
		private global::Jaltevio.Interop.Template.LoopsProxyHandle m_proxy;
		/// <summary>
		/// Read by the enumeration checks and cleared by GetEnumerator; while it is true, MoveNext
		/// and Current of any existing enumerator throw.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Copied into each Enumerator; it moves on only when an enumerator is requested while
		/// m_dirty is set.
		/// </summary>
		private int m_generation;
		/// <summary>
		/// Handler lists for the eight collection events, each null until its Get accessor first
		/// runs.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
		private global::Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
		private global::Jaltevio.System.WeakMulticastDelegate m_Clearing;
		private global::Jaltevio.System.WeakMulticastDelegate m_Cleared;

		internal Loops(global::Jaltevio.System.Template.NativeHandleReleaser10* unmanagedObject)
		{
			// Allocates 160 bytes of native memory for the peer before constructing it in place.
			global::Jaltevio.Interop.Template.NativeTemplateRecord21* memory = (global::Jaltevio.Interop.Template.NativeTemplateRecord21*)global::Module1.@new(160ul);
			// constructed is set only after the construction call returns, so the finally block
			// frees the block exactly when that call throws; on success the block is kept.
			bool constructed = false;
			global::Jaltevio.Interop.Template.NativeTemplateRecord21* proxy;
			try
			{
				// A failed allocation yields a null proxy without making the call, and the handle
				// then receives null.
				proxy = memory != null ? global::Module1.becd(memory, this, unmanagedObject, 1) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					global::Module1.delete((void*)memory, 160ul);
				}
			}
			// This read of ProxyHandle creates m_proxy, which GetProxy relies on because it does
			// not create the handle itself.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				// Always false, whatever the native collection holds.
				return false;
			}
		}

		/// <summary>
		/// Clears the dirty flag so that a new enumerator starts valid. A change before it moves
		/// m_generation on, so any enumerator taken earlier stays invalid.
		/// </summary>
		public virtual global::System.Collections.Generic.IEnumerator<global::Jaltevio.Drawing.IPointFCollection> GetEnumerator()
		{
			// For example, generation 4 with m_dirty set becomes 5, so an enumerator still holding
			// 4 throws on its next MoveNext.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
		{
			// Same step as GetEnumerator, so the typed and untyped paths invalidate older
			// enumerators alike.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic IEnumerable path is routed here so it gets the same dirty and
			// generation handling.
			return GetUntypedEnumerator();
		}

		internal global::Jaltevio.Interop.Template.NativeTemplateRecord21* GetProxy()
		{
			// m_proxy is used directly here and is non-null only because the constructor has
			// already read ProxyHandle.
			global::Jaltevio.Interop.Template.NativeTemplateRecord21* proxy = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return proxy;
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.LoopsProxyHandle();
				}
				return m_proxy;
			}
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
			{
				m_ItemAdding = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdding
		{
			add
			{
				// The list's bool conversion before Add decides the native call: it runs only when
				// the value was false before this add, so later subscribers cause no native call.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
				{
					global::Module1.becc(GetProxy());
				}
				// KeepAlive holds this object reachable until the native call has returned.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// Removal makes the matching native call only when the list was true before and is
				// false after, undoing the first add's call.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadHandlers && !GetItemAdding())
				{
					global::Module1.becb(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Handlers receive sender and e in an object array, in that order; raising with no
			// subscribers first creates the empty list.
			GetItemAdding().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
			{
				m_ItemAdded = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdded
		{
			add
			{
				// Same subscription rule as ItemAdding, with this event's own pair of native
				// calls.
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
				{
					global::Module1.beca(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !GetItemAdded())
				{
					global::Module1.bebz(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
			{
				m_ItemChanging = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanging
		{
			add
			{
				// Same first-add and last-removal rule, with the native pair for ItemChanging.
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bebu(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !GetItemChanging())
				{
					global::Module1.bebt(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
			{
				m_ItemChanged = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanged
		{
			add
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bebs(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !GetItemChanged())
				{
					global::Module1.bebr(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
			{
				m_ItemRemoving = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
		{
			add
			{
				// Same first-add and last-removal rule, with the native pair for ItemRemoving.
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
				{
					global::Module1.beby(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !GetItemRemoving())
				{
					global::Module1.bebx(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
			{
				m_ItemRemoved = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bebw(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !GetItemRemoved())
				{
					global::Module1.bebv(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
			{
				m_Clearing = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Clearing;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler Clearing
		{
			add
			{
				// Same first-add and last-removal rule, with the native pair for Clearing.
				bool hadHandlers = GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bebq(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !GetClearing())
				{
					global::Module1.bebp(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
			{
				m_Cleared = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Cleared;
		}

		public virtual event global::Jaltevio.System.Collections.CollectionEventHandler Cleared
		{
			add
			{
				bool hadHandlers = GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bebo(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !GetCleared())
				{
					global::Module1.bebn(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the disposing path clears the handle's pointer; the handle object itself
				// stays in m_proxy.
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// SuppressFinalize keeps the runtime from finalizing this object once it has been
			// disposed explicitly.
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Enumerates the loops of a collection.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<global::Jaltevio.Drawing.IPointFCollection>
		{
			private int m_index;
			private int m_count;
			private int m_generation;
			private Loops m_collection;

			public Enumerator(Loops collection)
			{
				m_index = -1;
				// Count is read once here; MoveNext compares against this snapshot, not the live
				// count.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			global::Jaltevio.Drawing.IPointFCollection global::System.Collections.Generic.IEnumerator<global::Jaltevio.Drawing.IPointFCollection>.Current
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

			public virtual bool MoveNext()
			{
				// Checked before advancing, so a stale enumerator throws even where it would
				// otherwise have reported the end.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new global::System.InvalidOperationException();
				}
				// For example, with a count of 3, calls return true at indexes 0, 1 and 2 and
				// false once the index reaches 3.
				m_index++;
				return m_index < m_count;
			}

			public virtual void Reset()
			{
				// Reset rewinds only the index; the saved count and generation stay, so resetting
				// does not make a stale enumerator usable again.
				m_index = -1;
			}

			private global::Jaltevio.Drawing.IPointFCollection GetCurrent()
			{
				// Current is valid only after a true MoveNext; before the first MoveNext (index
				// -1), after the last item, or once the checks fail, it throws
				// InvalidOperationException.
				if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
				{
					// Each read of Current fetches the item through the collection's indexer again
					// rather than caching it.
					global::Jaltevio.Drawing.IPointFCollection current = m_collection[m_index];
					global::System.GC.KeepAlive(this);
					return current;
				}
				throw new global::System.InvalidOperationException();
			}

			/// <summary>
			/// The enumerator holds no resources, so there is nothing to release here.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				global::System.GC.SuppressFinalize(this);
				global::System.GC.KeepAlive(this);
			}
		}
	}

internal class ILoopsRegistration : global::Jaltevio.Interop.IConversionRegistration
{
	/// <summary>
	/// Gives the base class ILoops's Interface property and its static non-public FromPointer
	/// method, found by reflection; a member that is not found is passed as null.
	/// </summary>
	public ILoopsRegistration()
		: base(typeof(global::Jaltevio.Geometry.TwoD.ILoops).GetProperty("Interface"), typeof(global::Jaltevio.Geometry.TwoD.ILoops).GetMethod("FromPointer", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic))
	{
	}
}
}
