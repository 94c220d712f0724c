// The list members of NeuronLayer: its items are held by its native object; each change marks the
// collection dirty, so the enumerators taken before it stop.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class NeuronLayer
	{
		public virtual int Count
		{
			get
			{
				int result = global::Module1.NeuronLayerCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.INeuron this[int index]
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuron result = global::Module1.NeuronLayerGetItem(GetProxy(), index);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuronLayerSetItem(GetProxy(), index, value);
				// m_dirty is set only after the engine call returns, so a call that throws leaves
				// existing enumerators running.
				m_dirty = true;
				GC.KeepAlive(this);
			}
		}

		public virtual void Add(global::Jaltevio.NeuralNetworks.INeuron item)
		{
			global::Module1.NeuronLayerAdd(GetProxy(), item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Insert(int index, global::Jaltevio.NeuralNetworks.INeuron item)
		{
			global::Module1.NeuronLayerInsert(GetProxy(), index, item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Remove(global::Jaltevio.NeuralNetworks.INeuron item)
		{
			bool result = global::Module1.NeuronLayerRemove(GetProxy(), item);
			// A removal that finds nothing changes nothing, so enumerators taken before it stay
			// valid.
			if (result)
				m_dirty = true;
			GC.KeepAlive(this);
			return result;
		}

		public virtual void RemoveAt(int index)
		{
			global::Module1.NeuronLayerRemoveAt(GetProxy(), index);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Clear()
		{
			global::Module1.NeuronLayerClear(GetProxy());
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Contains(global::Jaltevio.NeuralNetworks.INeuron item)
		{
			// Contains goes through the same engine entry point as IndexOf, and any negative index
			// means the item is absent.
			bool result = global::Module1.NeuronLayerIndexOf(GetProxy(), item) >= 0;
			GC.KeepAlive(this);
			return result;
		}

		public virtual int IndexOf(global::Jaltevio.NeuralNetworks.INeuron item)
		{
			int result = global::Module1.NeuronLayerIndexOf(GetProxy(), item);
			GC.KeepAlive(this);
			return result;
		}
	}
}
