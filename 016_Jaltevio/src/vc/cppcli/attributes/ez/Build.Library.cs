// ReSharper disable All

namespace vc.cppcli.attributes.ez
{
	using System;

	/// <summary>
	/// Lets the attribute be placed on an assembly several times; the constructor keeps nothing of
	/// its argument.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	class CppInlineNamespaceAttribute
		: Attribute
	{
		public CppInlineNamespaceAttribute(String nameSpace) { }
	}
}

namespace Jaltevio.System
{
	using global::System.Runtime.InteropServices;

	/// <summary>
	/// The layout is fixed at 8 bytes, which the single long field fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=8)] [global::System.Runtime.CompilerServices.NativeCppClass] struct IntPtr
	{
		private long value;
	};
} /* namespace Jaltevio.System */

namespace std
{
	using System;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size=8)] [System.Runtime.CompilerServices.NativeCppClass] struct _Basic_container_proxy_ptr12
	{
		private long pointer;
	};
	/// <summary>
	/// The declared size reserves 16 bytes, although the one field takes only 8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=16)] [System.Runtime.CompilerServices.NativeCppClass] struct _Container_proxy
	{
		private long storage;
	};
} /* namespace std */

namespace Jaltevio.System.Collections.Generic
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using global::System.IO;
	using global::System.Reflection;
	using Jaltevio.System;
	using global::System.Runtime.InteropServices;

	[DefaultMember("Item")]
	public partial class WeakCollectionImpl<T_Item>
		: global::System.Collections.Generic.List<WeakReference>
		, global::System.Collections.Generic.IList<T_Item>
	{
		partial class Enumerator
			: IEnumerator<T_Item>
		{
			public T_Item GenericCurrent { get { T_Item __ret = this.GetCurrent(); return __ret; } }
			T_Item IEnumerator<T_Item>.Current { get { return GenericCurrent; } }
			public object Current { get { object __ret = (object)this.GetCurrent(); return __ret; } }

			public Enumerator(WeakCollectionImpl<T_Item> collection)
			{
				m_collection = collection;
				// Compacting before the count is taken means the walk starts over only the entries
				// that were left after compaction; it is skipped while another walk is open, as its
				// count must stay valid.
				if(m_collection.m_enumeratorCount == 0)
					m_collection.Compress();
				// While this count is above zero, later enumerators skip compaction; Detach lowers
				// it again.
				m_collection.m_enumeratorCount++;
				m_index = 0;
				// The bound is taken once, so entries added during the walk are not visited.
				m_count = m_collection.Count;
				global::System.GC.KeepAlive(this);
			}

			private void Detach()
			{
				m_collection.m_enumeratorCount--;
				m_collection = default(WeakCollectionImpl<T_Item>);
			}

			/// <summary>
			/// Skips entries the collection indexer gives as null. For example, with a count of 3
			/// over [a, null, c], the first call returns a and leaves the index at 1. The second
			/// call skips index 1, returns c and leaves the index at 3. The third call returns
			/// false.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)] public virtual bool MoveNext()
			{
				if(m_collection.m_dirty)
					throw new InvalidOperationException();
				for(;;)
				{
					if(m_index >= m_count)
						break;
					m_currentItem = m_collection[m_index];
					if(m_currentItem != null)
					{
						m_index++;
						return true;
					}
					m_index++;
				}
				return false;
			}

			/// <summary>
			/// The index is not rewound, so a walk cannot be restarted.
			/// </summary>
			public virtual void Reset()
			{
				return;
			}

			private T_Item GetCurrent()
			{
				bool e = true;
				// Since e is true, this throws before the first MoveNext or once the collection is
				// marked dirty.
				if(m_currentItem == null || m_collection.m_dirty == e)
					throw new InvalidOperationException();
				T_Item currentItem = m_currentItem;
				return currentItem;
			}

			/// <summary>
			/// Only the true path detaches and so releases this walk's hold on compaction.
			/// </summary>
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if(disposing)
					Detach();
				return;
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		};
	};
} /* namespace Jaltevio::System::Collections::Generic */
