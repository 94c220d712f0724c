/*
 * Wraps a native dictionary of color spaces in a managed object that holds a native proxy, and
 * exposes the dictionary's values through a read-only list view. The internal constructor builds
 * the proxy over the native dictionary and stores it in ProxyHandle, then creates the
 * ValuesCollection, which forwards Count, indexing and IndexOf back to the dictionary on every
 * call. Eight collection events keep their handlers in weak multicast lists that are created on
 * first use. The first subscription to an event and the removal of its last subscriber each call
 * one Module1 function with the proxy pointer. The matching raise_ method passes the sender and
 * event args to those handlers.
 */
using global::Jaltevio.Interop;
using global::Jaltevio.Interop.Template;
using global::Jaltevio.System;
using global::Jaltevio.System.Collections;
using global::Jaltevio_.System.Template;
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace Jaltevio.Images.Color;

public partial class ColorSpaceDictionary : IColorSpaceDictionary, IProxyContainer, ICollectionEvents
{
	/// <summary>
	/// A live read-only view: each read goes back to the owning dictionary, so it shows the
	/// dictionary's current contents. Every mutating member throws, either through ThrowReadOnly or
	/// in the indexer setter.
	/// </summary>
	public class ValuesCollection : IList<IColorSpace>, ICollection<IColorSpace>, IEnumerable<IColorSpace>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Walks indices 0 to Count-1 and reads each item through the collection indexer when it is
		/// asked for, rather than copying the items up front.
		/// </summary>
		internal class Enumerator : IEnumerator<IColorSpace>, IEnumerator, IDisposable
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0; Reset puts it back there.
			/// </summary>
			private int m_index;

			/// <summary>
			/// Count is taken once at construction and MoveNext stops against this snapshot, so
			/// items added to the dictionary afterwards are not visited.
			/// </summary>
			private int m_count;

			private ValuesCollection m_collection;

			public virtual object Current
			{
				get
				{
					return GetCurrent()!;
				}
			}

			IColorSpace IEnumerator<IColorSpace>.Current
			{
				get
				{
					return GetCurrent();
				}
			}

			public Enumerator(ValuesCollection collection)
			{
				m_index = -1;
				m_count = collection.Count;
				m_collection = collection;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				m_index++;
				// With m_count 2, successive calls move the index to 0, 1, 2 and return true,
				// true, false; further calls keep returning false as the index grows.
				return m_index < m_count;
			}

			public virtual void Reset()
			{
				m_index = -1;
			}

			private IColorSpace GetCurrent()
			{
				// Reading Current before the first MoveNext (index -1) or after MoveNext has
				// returned false (index >= m_count) throws InvalidOperationException.
				if ((m_index < 0) || (m_index >= m_count))
				{
					throw new InvalidOperationException();
				}
				IColorSpace result = m_collection[m_index];
				// GC.KeepAlive(this) keeps this object reachable until this point, so it cannot be
				// collected while work through its fields is still running; the same call recurs
				// throughout the file.
				GC.KeepAlive(this);
				return result;
			}

			/// <summary>
			/// Nothing to release here, because the enumerator holds only managed references.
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

		private ColorSpaceDictionary m_dictionary;

		public virtual IColorSpace? this[int index]
		{
			get
			{
				// Each read goes to the dictionary's GetItem, so the value is looked up afresh at
				// every access.
				IColorSpace? item = m_dictionary.GetItem(index);
				GC.KeepAlive(this);
				return item;
			}
			set
			{
				// The setter always throws, which matches IsReadOnly returning true.
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}
		}

		public virtual int Count
		{
			get
			{
				int count = m_dictionary.Count;
				GC.KeepAlive(this);
				return count;
			}
		}

		public virtual bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		public virtual void Add(IColorSpace? item)
		{
			ThrowReadOnly();
		}

		public virtual void Clear()
		{
			ThrowReadOnly();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Contains(IColorSpace? item)
		{
			// Membership is decided by the dictionary's Contains, which compares by reference.
			bool result = m_dictionary.Contains(item);
			GC.KeepAlive(this);
			return result;
		}

		public virtual int IndexOf(IColorSpace? item)
		{
			int result = m_dictionary.IndexOf(item);
			GC.KeepAlive(this);
			return result;
		}

		public virtual void Insert(int index, IColorSpace? item)
		{
			ThrowReadOnly();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Remove(IColorSpace? item)
		{
			// ThrowReadOnly always throws, so the return false below is never reached; it is there
			// only to satisfy the bool signature.
			ThrowReadOnly();
			return false;
		}

		public virtual void RemoveAt(int index)
		{
			ThrowReadOnly();
		}

		public virtual void CopyTo(IColorSpace?[] _array, int index)
		{
			// The array must have room for Count items starting at index. With Count 3 and index
			// 2, end is 5: an array of length 4 throws, while one of length 5 is filled at
			// positions 2, 3 and 4.
			int end = Count + index;
			if (_array.Length < end)
			{
				throw new global::System.Exception(Library.LocalizedString("Array is too small"));
			}
			int position = index;
			// Items are copied by enumerating, so each one is read through the indexer; the
			// finally disposes the enumerator even if a read throws.
			IEnumerator<IColorSpace?> enumerator = ((IEnumerable<IColorSpace>)this).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IColorSpace? current = enumerator.Current;
					_array[position] = current;
					position++;
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			GC.KeepAlive(this);
		}

		public virtual IEnumerator<IColorSpace?> GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// The non-generic GetEnumerator goes through the virtual GetUntypedEnumerator, so a
		/// subclass that overrides GetUntypedEnumerator also changes untyped enumeration.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetUntypedEnumerator()!;
		}

		public virtual IEnumerator? GetUntypedEnumerator()
		{
			return new Enumerator(this);
		}

		internal ValuesCollection(ColorSpaceDictionary dictionary)
		{
			m_dictionary = dictionary;
		}

		/// <summary>
		/// Shared by every mutating member; it throws a plain System.Exception with a localized
		/// message, not NotSupportedException.
		/// </summary>
		internal void ThrowReadOnly()
		{
			throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
		}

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

	/// <summary>
	/// Created lazily by ProxyHandle. The event accessors read this field directly and rely on the
	/// constructor having already gone through ProxyHandle.
	/// </summary>
	private DictionaryProxyHandle m_proxy;

	/// <summary>
	/// Each event has its own handler list, and each list stays null until its Get method first
	/// creates it.
	/// </summary>
	private WeakMulticastDelegate? m_ItemAdding;

	private WeakMulticastDelegate? m_ItemAdded;

	private WeakMulticastDelegate? m_ItemChanging;

	private WeakMulticastDelegate? m_ItemChanged;

	private WeakMulticastDelegate? m_ItemRemoving;

	private WeakMulticastDelegate? m_ItemRemoved;

	private WeakMulticastDelegate? m_Clearing;

	private WeakMulticastDelegate? m_Cleared;

	/// <summary>
	/// Created once in the constructor, after the proxy handle is set, and returned unchanged by
	/// Values.
	/// </summary>
	internal ValuesCollection m_values;

	public virtual IList<IColorSpace> Values
	{
		get
		{
			return m_values;
		}
	}

	[Browsable(false)]
	[ReadOnly(true)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new DictionaryProxyHandle();
			}
			return m_proxy;
		}
	}

	public virtual event CollectionEventHandler? ItemAdding
	{
		add
		{
			// The explicit bool conversion of the handler list is read as whether it already has
			// handlers. Only the change from none to some calls Module1.bhom with the proxy
			// pointer, so later subscribers do not repeat the native call.
			bool hadHandlers = (bool)GetItemAdding();
			GetItemAdding().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhom(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemAdding();
			GetItemAdding().Remove(value);
			// Module1.bhol runs only when this removal empties a list that had handlers; removing
			// from an empty list, or leaving other subscribers in place, makes no native call.
			// Every other event follows this pattern with its own pair of Module1 functions.
			if (hadHandlers && !(bool)GetItemAdding())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhol(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? ItemAdded
	{
		add
		{
			bool hadHandlers = (bool)GetItemAdded();
			GetItemAdded().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhok(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemAdded();
			GetItemAdded().Remove(value);
			if (hadHandlers && !(bool)GetItemAdded())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoj(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? ItemChanging
	{
		add
		{
			bool hadHandlers = (bool)GetItemChanging();
			GetItemChanging().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoe(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemChanging();
			GetItemChanging().Remove(value);
			if (hadHandlers && !(bool)GetItemChanging())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhod(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? ItemChanged
	{
		add
		{
			bool hadHandlers = (bool)GetItemChanged();
			GetItemChanged().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoc(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemChanged();
			GetItemChanged().Remove(value);
			if (hadHandlers && !(bool)GetItemChanged())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhob(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? ItemRemoving
	{
		add
		{
			bool hadHandlers = (bool)GetItemRemoving();
			GetItemRemoving().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoi(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemRemoving();
			GetItemRemoving().Remove(value);
			if (hadHandlers && !(bool)GetItemRemoving())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoh(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? ItemRemoved
	{
		add
		{
			bool hadHandlers = (bool)GetItemRemoved();
			GetItemRemoved().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhog(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetItemRemoved();
			GetItemRemoved().Remove(value);
			if (hadHandlers && !(bool)GetItemRemoved())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhof(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? Clearing
	{
		add
		{
			bool hadHandlers = (bool)GetClearing();
			GetClearing().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhoa(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetClearing();
			GetClearing().Remove(value);
			if (hadHandlers && !(bool)GetClearing())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhnz(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	public virtual event CollectionEventHandler? Cleared
	{
		add
		{
			bool hadHandlers = (bool)GetCleared();
			GetCleared().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhny(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetCleared();
			GetCleared().Remove(value);
			if (hadHandlers && !(bool)GetCleared())
			{
				unsafe
				{
					FrameChunk* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhnx(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Returns the raw pointer held by the proxy handle, typed as FrameChunk*; it is null if the
	/// constructor's allocation returned null.
	/// </summary>
	internal unsafe FrameChunk* GetProxy()
	{
		FrameChunk* result = m_proxy.Proxy();
		GC.KeepAlive(this);
		return result;
	}

	private WeakMulticastDelegate GetItemAdding()
	{
		if (m_ItemAdding == null)
		{
			m_ItemAdding = new WeakMulticastDelegate();
		}
		return m_ItemAdding;
	}

	/// <summary>
	/// SpecialName marks this as the raise method of ItemAdding, and the other raise_ methods have
	/// the same form.
	/// </summary>
	[SpecialName]
	public virtual void raise_ItemAdding(object? sender, ICollectionEventArgs e)
	{
		// Handlers receive the sender and args, in that order, packed as a two-element object
		// array. Raising before any subscription still creates an empty list through
		// GetItemAdding.
		object[] array = new object[2] { sender!, e };
		GetItemAdding().Invoke(array);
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

	[SpecialName]
	public virtual void raise_ItemAdded(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetItemAdded().Invoke(array);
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

	[SpecialName]
	public virtual void raise_ItemChanging(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetItemChanging().Invoke(array);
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

	[SpecialName]
	public virtual void raise_ItemChanged(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetItemChanged().Invoke(array);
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

	[SpecialName]
	public virtual void raise_ItemRemoving(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetItemRemoving().Invoke(array);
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

	[SpecialName]
	public virtual void raise_ItemRemoved(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetItemRemoved().Invoke(array);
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

	[SpecialName]
	public virtual void raise_Clearing(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetClearing().Invoke(array);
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

	[SpecialName]
	public virtual void raise_Cleared(object? sender, ICollectionEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetCleared().Invoke(array);
		GC.KeepAlive(this);
	}

	internal unsafe ColorSpaceDictionary(NativeDictionary* unmanagedObject)
	{
		FrameChunk* ptr;
		// Reserves 160 bytes and passes them to Module1.bhon, together with this wrapper and
		// unmanagedObject; bhon's return value becomes the proxy pointer.
		FrameChunk* memory = (FrameChunk*)Module1.@new(160uL);
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				ptr = Module1.bhon(memory, this, unmanagedObject, 1);
				constructed = true;
			}
			else
			{
				// If the allocation returned null, no proxy is built and the handle becomes null.
				// constructed is still set, so the finally does not try to free a null block.
				ptr = null;
				constructed = true;
			}
		}
		finally
		{
			// If constructing the proxy throws, constructed stays false and the raw 160-byte block is
			// freed, so it does not leak.
			if (!constructed)
			{
				Module1.delete(memory, 160uL);
			}
		}
		// Reading ProxyHandle here creates m_proxy, which the event accessors later use directly.
		ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
		// The Values view is created last, once the proxy is in place.
		m_values = new ValuesCollection(this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal bool Contains(IColorSpace? item)
	{
		IEnumerator<IColorSpace?> enumerator = ((IEnumerable<IColorSpace>)m_values).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				IColorSpace? current = enumerator.Current;
				if (current == item)
				{
					GC.KeepAlive(this);
					return true;
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
		GC.KeepAlive(this);
		return false;
	}
}
