using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.System.Collections.Generic;
using System.Collections.Generic;
using System.Reflection;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// Implements a list of <see cref="WeakReference"/> objects holding the passed <typeparamref name="T_Item"/> objects.
	/// </summary>
	[DefaultMemberAttribute("Item")]
	public partial class WeakCollectionImpl<T_Item> : 
		global::System.Collections.Generic.List<global::System.WeakReference>, 
		global::System.Collections.Generic.IList<T_Item>
	{
		/// <summary>
		/// Counts live enumerators; nothing in this class changes it after the constructor.
		/// </summary>
		private int m_enumeratorCount = 0;
		/// <summary>
		/// Set by Add, Insert and Remove, and cleared by GetEnumerator.
		/// </summary>
		private bool m_dirty = false;
		private int m_generation;

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual T_Item get_Item(int index) 
		{
			global::System.WeakReference weakRef = 
				((global::System.WeakReference)this[index]);
			// Target is null once the item has been collected, so this returns the default of
			// T_Item for a dead slot rather than throwing.
			T_Item ret =  (T_Item)weakRef.Target;
			// Keeps this list reachable until the target has been read out of its weak reference.
			global::System.GC.KeepAlive(this);
			return ret;
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void set_Item(int index, T_Item value) 
		{
			// Only a weak reference is stored, so the list never keeps the value alive.
			this[index] = new global::System.WeakReference(value);
		}

		T_Item global::System.Collections.Generic.IList<T_Item>.this[int index]
		{
			get
			{
				// The explicit interface indexer routes through the virtual accessors so that
				// overrides of get_Item and set_Item are honoured.
				return get_Item(index);
			}
			set
			{
				set_Item(index, value);
			}
		}

		public virtual bool IsReadOnly 
		{		
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Jaltevio.System.Collections.Generic.WeakCollectionImpl`1"/>
		/// class.
		/// </summary>
		public WeakCollectionImpl() 
		{
			m_dirty = false;
			m_enumeratorCount = 0;
		}

		/// <summary>
		/// Searches for the specified item and returns the first matching item's index,
		/// or -1 if no element was found.
		/// This method uses the reference equality operator to compare the items.
		/// </summary>
		public virtual int IndexOf(T_Item item) 
		{
			int index = 0;
			foreach (global::System.WeakReference weakRef in ((global::System.Collections.Generic.List<global::System.WeakReference>)this))
			{
				// Compares by reference, so an equal but distinct instance is not found. A null
				// item matches the first collected slot, because a dead Target is also null.
				if (((object) item) == weakRef.Target)
				{
					return index;
				}
				index += 1;
			}
			return -1;
		}

		/// <summary>
		/// Inserts a new element at the specified position.
		/// </summary>
		public virtual void Insert(int index, T_Item item) 
		{
			// Resolves to the base List insert that takes a WeakReference, not back to this
			// overload.
			this.Insert(index, new WeakReference(item));
			this.m_dirty = true;
		}

		/// <summary>
		/// Adds an item to the end of this list.
		/// </summary>
		public virtual void Add(T_Item item) 
		{
			// Resolves to the base List.Add taking a WeakReference, so this does not recurse.
			this.Add(new global::System.WeakReference(item));
			this.m_dirty = true;
		}

		/// <summary>
		/// Determines whether the list contains the specified item.
		/// This method uses the reference equality operator to compare the items.
		/// </summary>
		/// <param name="item">The item to search for.</param>
		/// <returns><c>true</c> when the item is contained; otherwise <b>false</b>.</returns>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual bool Contains(T_Item item) 
		{
			// Returns false early so that null does not match collected slots whose Target is
			// null.
			if (((object) item)==null)
			{
				return false;
			}
			WeakReference weakRef;

			foreach (WeakReference tempRef in ((global::System.Collections.Generic.List<global::System.WeakReference>)this))
			{
				weakRef = tempRef;
				if (((object) item) == weakRef.Target)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Copies a value to an array.
		/// </summary>
		public virtual void CopyTo(T_Item[] array, int arrayIndex) 
		{
			if (array == null)
			{
				throw new global::System.ArgumentNullException();
			}
			if (arrayIndex < 0)
			{
				throw new global::System.ArgumentOutOfRangeException();
			}
			int index = arrayIndex;
			// Bounds are checked per element, so entries before an overflow are already written
			// when the exception is thrown.
			int maxIndex =array.Length - 1;
			T_Item item;
			foreach (WeakReference tempRef in ((global::System.Collections.Generic.List<global::System.WeakReference>)this))
			{
				// A collected slot is copied as the default of T_Item.
				item = (T_Item)tempRef.Target;
				if (index > maxIndex)
				{
					throw new global::System.ArgumentException();
				}
				array[index] = item;
				index += 1;
			}
		}

		/// <summary>
		/// Removes an item from the collection.
		/// Returns true if the item was removed; otherwise false.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual bool Remove(T_Item item) 
		{
			bool modified = false;			
			// Remove the item from the target item list.
			for (int index = Count - 1; index >= 0; --index)
			{
				WeakReference weakRef = this[index];
				if (((object) item) == weakRef.Target)
				{
					// Removes by WeakReference instance through the base list; the reference just
					// read from the list is the one that gets removed.
					Remove(weakRef);
					modified = true;
				}
			}
			// An unsuccessful remove leaves a dirty state left by an earlier Add.
			this.m_dirty |= modified;
			return modified;
		}

		/// <summary>
		/// Clears the contents of the list.
		/// </summary>
		public virtual void Clear() 
		{
			base.Clear();
		}

		/// <summary>
		/// Returns an enumerator to iterate through the collection.
		/// </summary>
		public virtual global::System.Collections.Generic.IEnumerator<T_Item> GetEnumerator() 
		{
			// Handing out an enumerator resets the dirty flag.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new WeakCollectionImpl<T_Item>.Enumerator(this);
		}

		/// <summary>
		/// Compresses the weak collection by removing references that
		/// are no longer valid because the item has already been collected.
		/// </summary>
		public void Compress() 
		{
			// Iterates from the end so that RemoveAt does not skip the element that moves into the
			// freed index.
			int index = Count - 1;
			while (index >= 0)
			{
				// Null here means the item was collected. A null item that was added also lands
				// here and is dropped.
				if (this[index].Target == null)
				{
					RemoveAt(index);
				}
				--index;
			}
		}
	}
}
