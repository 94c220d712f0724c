/*
 * Exposes a native attribute as a managed shape collection with change notifications and a
 * fail-fast enumerator. Nine events each use a weak handler list created on first use. Each one
 * attaches its native notification when the first handler subscribes and detaches it when the last
 * leaves. Enumeration rests on two shared fields: m_dirty marks a change, and m_generation
 * advances when a new enumerator is requested while m_dirty is set. Each enumerator records the
 * generation and count at creation, and it throws once m_dirty is set or the generation moves.
 * RemoveReference drops the attribute by name from its owning dictionary's native map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Jaltevio.Geometry;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Jaltevio_.System.Template;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// Represents an attribute holding a set of shapes.
	/// </summary>
	public partial class SpatialAttribute : Attribute, ISpatialAttribute, IShapeSet, Jaltevio.System.Collections.ICollectionEvents
	{
		/// <summary>
		/// While true, every enumerator throws from MoveNext and Current; the two enumerator
		/// factories below clear it.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Advanced when an enumerator is requested while m_dirty is true. Two GetEnumerator calls
		/// with no change between them see the same value, and both enumerators stay valid.
		/// </summary>
		private int m_generation;
        private object m_tag;
        private Jaltevio.System.WeakMulticastDelegate m_Invalidated;
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
		private Jaltevio.System.WeakMulticastDelegate m_Clearing;
		private Jaltevio.System.WeakMulticastDelegate m_Cleared;

        /// <summary>
        /// Caller-owned value that the collection logic here neither reads nor changes.
        /// </summary>
        public virtual object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }

		/// <summary>
		/// Creates the Invalidated handler list on first use, the same way as the eight
		/// collection-event accessors below.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
		{
			if (m_Invalidated == null)
				m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
			return m_Invalidated;
		}

		public virtual unsafe event InvalidateEventHandler Invalidated
		{
			add
			{
				// The native Invalidated hook is attached only when the list converted to false
				// before this add, i.e. for the first subscriber; remove mirrors this for the last
				// one.
				bool hadHandlers = GetInvalidated();
				GetInvalidated().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachInvalidated(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetInvalidated();
				GetInvalidated().Remove(value);
				if (hadHandlers && !GetInvalidated())
					NativeMethods.DetachInvalidated(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_Invalidated(object sender, IInvalidateEventArgs e)
		{
			GetInvalidated().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reports the collection as writable in every case.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Clears the dirty flag so the new enumerator is valid; a change before it moves
		/// m_generation on, so earlier enumerators, which carry their old count, stay invalid.
		/// </summary>
		public virtual IEnumerator<IShapeND> GetEnumerator()
		{
			// Example: with m_dirty true and m_generation 3, this call moves the generation to 4
			// and clears the flag. The new enumerator records 4, while any older one still holding
			// 3 fails its generation check.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		public virtual IEnumerator GetUntypedEnumerator()
		{
			// Uses the same generation step as GetEnumerator, so typed and untyped enumerators
			// follow one validity rule.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// The non-generic interface is served by GetUntypedEnumerator, so overriding that one
		/// method changes this path too.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetUntypedEnumerator();
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
				m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdding;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
		{
			add
			{
				// The first ItemAdding subscriber attaches the native notification; the remove
				// accessor detaches it when the last one leaves.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemAdding(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadHandlers && !GetItemAdding())
					NativeMethods.DetachItemAdding(GetProxy());
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The list is created on demand, so raising with no subscribers still succeeds.
		/// </summary>
		public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemAdding().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
				m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdded;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
		{
			add
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemAdded(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !GetItemAdded())
					NativeMethods.DetachItemAdded(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
				m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanging;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
		{
			add
			{
				// Same attach-on-first, detach-on-last rule, applied to the native ItemChanging
				// notification.
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemChanging(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !GetItemChanging())
					NativeMethods.DetachItemChanging(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
				m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanged;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
		{
			add
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemChanged(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !GetItemChanged())
					NativeMethods.DetachItemChanged(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
				m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoving;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
		{
			add
			{
				// Same pattern for ItemRemoving; each event keeps its own list, so attaching one
				// never attaches another.
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemRemoving(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !GetItemRemoving())
					NativeMethods.DetachItemRemoving(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
				m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoved;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachItemRemoved(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !GetItemRemoved())
					NativeMethods.DetachItemRemoved(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
				m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
			return m_Clearing;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
		{
			add
			{
				// Same pattern for Clearing, which is kept separate from the per-item events.
				bool hadHandlers = GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachClearing(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !GetClearing())
					NativeMethods.DetachClearing(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
				m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
			return m_Cleared;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
		{
			add
			{
				// Same pattern for Cleared, the last of the collection events.
				bool hadHandlers = GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachCleared(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !GetCleared())
					NativeMethods.DetachCleared(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		internal void RemoveReference()
		{
			// Does nothing when there is no owner dictionary. Otherwise it removes the entry keyed
			// by this attribute's Name from that dictionary's native attribute map.
			if (m_ownerDictionary != null)
				NativeMethods.GetAttributeMap(m_ownerDictionary).Remove(Name);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Walks the attribute by index and fetches each shape through the collection indexer on
		/// every Current read, rather than from a copy.
		/// </summary>
		internal class Enumerator
			: IEnumerator<IShapeND>
		{
			private int m_index;
			private int m_count;
			private int m_generation;
			private SpatialAttribute m_collection;

			public Enumerator(SpatialAttribute collection)
			{
				m_index = -1;
				// Count is captured once; MoveNext compares against this snapshot and never
				// rereads collection.Count.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			IShapeND IEnumerator<IShapeND>.Current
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
				// Checks validity before advancing: an enumerator created at generation 4 throws
				// here once the collection is dirty or has moved to 5.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
					throw new InvalidOperationException();
				m_index++;
				// With a count of 2, calls return true at index 0 and 1, then false once the index
				// reaches 2.
				return m_index < m_count;
			}

			public virtual void Reset()
			{
				// Only rewinds: the recorded count and generation are kept, so Reset cannot revive
				// an enumerator invalidated by a change.
				m_index = -1;
			}

			private IShapeND GetCurrent()
			{
				// Throws before the first MoveNext (index -1), past the end (index equal to
				// count), and whenever MoveNext's validity checks would fail.
				if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
				{
					IShapeND current = m_collection[m_index];
					GC.KeepAlive(this);
					return current;
				}
				throw new InvalidOperationException();
			}

			/// <summary>
			/// Holds no resources; the dispose pair only satisfies IEnumerator&lt;T&gt;.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}

	[Jaltevio.System.PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	[Jaltevio.System.PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
	[Jaltevio.System.PropertyPage("Jaltevio.Drawing.TextPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Texts", 3)]
	[Jaltevio.System.PropertyPage("Jaltevio.Drawing.ArrowPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Arrows", 4)]
	[Jaltevio.System.PropertyPage("Jaltevio.Drawing.PointPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Points", 5)]
	[Jaltevio.System.PropertyPage("Jaltevio.ObjectSets.ObjectSetGeneralPropertiesView, Jaltevio.UI.1", "SpatialAttribute.ObjectSet", 6)]
	[Jaltevio.System.PropertyPage("Jaltevio.ObjectSets.ObjectSetAttributesPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Attribute", 7)]
    [Jaltevio.System.PropertyPage("Jaltevio.Drawing.EllipsePropertiesView, Jaltevio.UI.1", "SpatialAttribute.Ellipses", 8)]
	[DefaultMember("Item")]
	public partial class DrawableSpatialAttribute : SpatialAttribute
		, IDrawable, IViewable
	{
		/// <summary>
		/// Passes the native pointer unchanged to the SpatialAttribute base constructor and adds no
		/// state of its own.
		/// </summary>
		internal unsafe DrawableSpatialAttribute(Jaltevio.Interop.Template.NativeBlock28* unmanagedObject)
			: base(unmanagedObject) { }
	}

}
