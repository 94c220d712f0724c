// The list members of PointCloudsShaderCollection: its items are held by its native object; each
// change marks the collection dirty, so the enumerators taken before it stop.
using System;
using Jaltevio.System;

namespace Jaltevio.PointClouds
{
	public unsafe partial class PointCloudsShaderCollection
	{
		/// <summary>
		/// Made with its native collection, empty.
		/// </summary>
		public PointCloudsShaderCollection()
		{
			// The native collection is created first, because every other member reaches the items
			// through GetProxy.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.ShaderCollectionNew();
			GC.KeepAlive(this);
		}

		public virtual int Count
		{
			get
			{
				// Each member fetches the items from the native object again; nothing is cached
				// here.
				int result = global::Module1.ShaderCollectionItems(GetProxy()).Count;
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual IPointCloudsShader this[int index]
		{
			get
			{
				IPointCloudsShader result = global::Module1.ShaderCollectionItems(GetProxy())[index];
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ShaderCollectionItems(GetProxy())[index] = value;
				// m_dirty is set after the engine call, so a call that throws leaves it as it was.
				m_dirty = true;
				GC.KeepAlive(this);
			}
		}

		public virtual void Add(IPointCloudsShader item)
		{
			global::Module1.ShaderCollectionItems(GetProxy()).Add(item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Insert(int index, IPointCloudsShader item)
		{
			global::Module1.ShaderCollectionItems(GetProxy()).Insert(index, item);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Remove(IPointCloudsShader item)
		{
			bool result = global::Module1.ShaderCollectionItems(GetProxy()).Remove(item);
			// Marked dirty only when an item was actually removed.
			if (result)
				m_dirty = true;
			GC.KeepAlive(this);
			return result;
		}

		public virtual void RemoveAt(int index)
		{
			global::Module1.ShaderCollectionItems(GetProxy()).RemoveAt(index);
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual void Clear()
		{
			global::Module1.ShaderCollectionItems(GetProxy()).Clear();
			// Marked dirty even when the collection was already empty.
			m_dirty = true;
			GC.KeepAlive(this);
		}

		public virtual bool Contains(IPointCloudsShader item)
		{
			// Going through IndexOf keeps Contains and IndexOf in agreement.
			return IndexOf(item) >= 0;
		}

		public virtual int IndexOf(IPointCloudsShader item)
		{
			int result = global::Module1.ShaderCollectionItems(GetProxy()).IndexOf(item);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// The first shader of that name, or null.
		/// </summary>
		public virtual IPointCloudsShader Find(LIString name)
		{
			// When several shaders share a name, the first in list order is returned.
			foreach (IPointCloudsShader shader in global::Module1.ShaderCollectionItems(GetProxy()))
			{
				if (ExtendedPropertiesHelper.Name[shader] == name)
					return shader;
			}
			return null;
		}
	}
}
