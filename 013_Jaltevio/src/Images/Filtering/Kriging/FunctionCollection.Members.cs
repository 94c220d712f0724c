// The list members of FunctionCollection: its items are held by its native object; each change marks the
// collection dirty, so the enumerators taken before it stop.
using System;

namespace Jaltevio.Images.Filtering.Kriging
{
	public unsafe partial class FunctionCollection
	{
		/// <summary>
		/// Made with its native collection, empty.
		/// </summary>
		public FunctionCollection()
		{
			// The native collection is made here; the managed object only holds its handle.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.AddonsNativeObjectNew();
			// Every member ends with KeepAlive so this object cannot be collected before the
			// native call returns.
			GC.KeepAlive(this);
		}

		public virtual int Count
		{
			get
			{
				int result = global::Module1.FunctionCollectionCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Images.Filtering.Kriging.IFunction this[int index]
		{
			get
			{
				global::Jaltevio.Images.Filtering.Kriging.IFunction result = global::Module1.FunctionCollectionGetItem(GetProxy(), index);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.FunctionCollectionSetItem(GetProxy(), index, value);
				m_dirty = true;
				GC.KeepAlive(this);
			}
		}

		public virtual void Add(global::Jaltevio.Images.Filtering.Kriging.IFunction item)
		{
			global::Module1.FunctionCollectionAdd(GetProxy(), item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Insert(int index, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
		{
			global::Module1.FunctionCollectionInsert(GetProxy(), index, item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Remove(global::Jaltevio.Images.Filtering.Kriging.IFunction item)
		{
			bool result = global::Module1.FunctionCollectionRemove(GetProxy(), item);
			// Only a removal that found the item marks the collection dirty, so a miss leaves open
			// enumerators running.
			if (result)
				m_dirty = true;
			GC.KeepAlive(this);
			return result;
		}

		public virtual void RemoveAt(int index)
		{
			global::Module1.FunctionCollectionRemoveAt(GetProxy(), index);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Clear()
		{
			global::Module1.FunctionCollectionClear(GetProxy());
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Contains(global::Jaltevio.Images.Filtering.Kriging.IFunction item)
		{
			// Contains is IndexOf at zero or above; an absent item gives a negative index.
			bool result = global::Module1.FunctionCollectionIndexOf(GetProxy(), item) >= 0;
			GC.KeepAlive(this);
			return result;
		}

		public virtual int IndexOf(global::Jaltevio.Images.Filtering.Kriging.IFunction item)
		{
			int result = global::Module1.FunctionCollectionIndexOf(GetProxy(), item);
			GC.KeepAlive(this);
			return result;
		}
	}
}
