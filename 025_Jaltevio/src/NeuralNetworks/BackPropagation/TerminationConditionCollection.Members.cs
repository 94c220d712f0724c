// The list members of TerminationConditionCollection: its items are held by its native object; each change marks the
// collection dirty, so the enumerators taken before it stop.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class TerminationConditionCollection
	{
		public virtual int Count
		{
			get
			{
				int result = global::Module1.TerminationConditionCollectionCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition this[int index]
		{
			// Reads never touch m_dirty, so enumerators taken earlier keep running across them.
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition result = global::Module1.TerminationConditionCollectionGetItem(GetProxy(), index);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.TerminationConditionCollectionSetItem(GetProxy(), index, value);
				// m_dirty is set only after the native call returns, so a call that throws leaves
				// it, and any open enumerators, as they were.
				m_dirty = true;
				GC.KeepAlive(this);
			}
		}

		public virtual void Add(global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
		{
			global::Module1.TerminationConditionCollectionAdd(GetProxy(), item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Insert(int index, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
		{
			global::Module1.TerminationConditionCollectionInsert(GetProxy(), index, item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Remove(global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
		{
			bool result = global::Module1.TerminationConditionCollectionRemove(GetProxy(), item);
			// Only a removal that took place marks the collection dirty; removing an absent item
			// leaves open enumerators running.
			if (result)
				m_dirty = true;
			GC.KeepAlive(this);
			return result;
		}

		public virtual void RemoveAt(int index)
		{
			global::Module1.TerminationConditionCollectionRemoveAt(GetProxy(), index);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Clear()
		{
			// Clear marks the collection dirty even when it was already empty.
			global::Module1.TerminationConditionCollectionClear(GetProxy());
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Contains(global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
		{
			// Contains goes through IndexOf, and any index from zero up counts as found.
			bool result = global::Module1.TerminationConditionCollectionIndexOf(GetProxy(), item) >= 0;
			GC.KeepAlive(this);
			return result;
		}

		public virtual int IndexOf(global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
		{
			int result = global::Module1.TerminationConditionCollectionIndexOf(GetProxy(), item);
			GC.KeepAlive(this);
			return result;
		}
	}
}
