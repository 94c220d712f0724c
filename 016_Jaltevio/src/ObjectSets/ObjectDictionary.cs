/*
 * Managed side of a dictionary of IObject values paired with a native proxy. The constructor
 * allocates a 160-byte native block, builds the proxy in it and stores the pointer in a lazily
 * created TemplateProxyHandle4, from which GetProxy and the event accessors read it back. Each of
 * the ten events keeps handlers in its own lazily created WeakMulticastDelegate; a native function
 * is called on the proxy when the list's bool value was false before an add, and another when it
 * turns from true to false on a remove. The raise_ methods pass sender and args to Invoke, and
 * Values exposes the read-only ValuesCollection view.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.ObjectSets
{
	internal partial class ObjectDictionary : IObjectDictionary, IProxyContainer, ICollectionEvents, IPropertyChangeEvents, IDisableEvents
	{
		/// <summary>
		/// Assigned once at the end of the constructor from the ObjectSet property.
		/// </summary>
		internal IObjectSet m_objectSet;

		internal Dictionary<Key, IObject> m_objects = new Dictionary<Key, IObject>();

		/// <summary>
		/// Created on first read of ProxyHandle; the constructor reads it there, so accessors that
		/// use m_proxy directly find it set after construction.
		/// </summary>
		private TemplateProxyHandle4 m_proxy;

		/// <summary>
		/// Each handler list starts null and is created by its Get method on first use, including a
		/// raise_ call made before any handler was added.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;

		private WeakMulticastDelegate m_ItemAdded;

		private WeakMulticastDelegate m_ItemChanging;

		private WeakMulticastDelegate m_ItemChanged;

		private WeakMulticastDelegate m_ItemRemoving;

		private WeakMulticastDelegate m_ItemRemoved;

		private WeakMulticastDelegate m_Clearing;

		private WeakMulticastDelegate m_Cleared;

		/// <summary>
		/// Read-only view over this dictionary; it stays null until the constructor's last steps.
		/// </summary>
		internal ValuesCollection m_values;

		private WeakMulticastDelegate m_PropertyChanging;

		private WeakMulticastDelegate m_PropertyChanged;

		internal unsafe PageChunk* GetProxy()
		{
			PageChunk* proxy = m_proxy.Proxy();
			// KeepAlive keeps this object reachable until the pointer has been read, so its handle
			// is not collected mid-call.
			GC.KeepAlive(this);
			return proxy;
		}

		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					// The new handle gets its pointer only when the constructor assigns Handle.
					m_proxy = new TemplateProxyHandle4();
				}
				return m_proxy;
			}
		}

		private WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
			{
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}

		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// The list's bool value is taken before Add, so the native call below runs only
				// when it was false beforehand; later adds skip it.
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					// The pointer is read through m_proxy, and the KeepAlive calls hold this
					// object reachable across the native call that uses it.
					GC.KeepAlive(this);
					Module1.bkfi((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdding();
				GetItemAdding().Remove(value);
				// The native release runs only when the bool value was true before Remove and
				// false after it; a remove that leaves it true, or one on a list already false,
				// makes no native call.
				if (hadHandlers && !GetItemAdding())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfh((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			// Handlers receive sender and e as a two-element argument array; if no handler was
			// ever added, GetItemAdding creates the list first, so Invoke never sees null.
			object[] args = new object[2] { sender, e };
			GetItemAdding().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				// Same add and remove pattern as ItemAdding, with its own pair of native calls.
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfg((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !GetItemAdded())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkff((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetItemAdded().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				// Same pattern again; each event has a distinct native function for add and for
				// remove.
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfa((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !GetItemChanging())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkez((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetItemChanging().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				// Same pattern as the other collection events, casting the proxy to FrameLayout
				// for the native call.
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkey((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !GetItemChanged())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkex((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetItemChanged().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				// Same add and remove pattern, with its own native pair.
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfe((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !GetItemRemoving())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfd((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetItemRemoving().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				// Same add and remove pattern, with its own native pair.
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfc((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !GetItemRemoved())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkfb((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetItemRemoved().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				// Same add and remove pattern for the clearing notification.
				bool hadHandlers = GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkew((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !GetClearing())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkev((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetClearing().Invoke(args);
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

		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				// Same add and remove pattern for the cleared notification.
				bool hadHandlers = GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkeu((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !GetCleared())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bket((FrameLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetCleared().Invoke(args);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the view created in the constructor, so reads before that point would return
		/// null.
		/// </summary>
		public virtual IList<IObject> Values => m_values;

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool Contains(IObject item)
		{
			foreach (IObject value in m_values)
			{
				// Compares by reference, so a distinct object that is only equal by value is not
				// found; the loop runs through the ValuesCollection enumerator, which reads
				// GetItem from position 0 up to the count taken when the loop starts.
				if ((object)value == (object)item)
				{
					GC.KeepAlive(this);
					return true;
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The property events keep the same pattern, but cast the proxy to PageLayout
				// rather than FrameLayout before the native call.
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkep((PageLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !GetPropertyChanging())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkeo((PageLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetPropertyChanging().Invoke(args);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Same PageLayout-cast pattern as PropertyChanging, with its own native pair.
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bken((PageLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !GetPropertyChanged())
				{
					PageChunk* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bkem((PageLayout*)proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			object[] args = new object[2] { sender, e };
			GetPropertyChanged().Invoke(args);
			GC.KeepAlive(this);
		}

		internal unsafe ObjectDictionary(NativeObject3* unmanagedObject)
		{
			// Native memory for the proxy object; the same size is given back to delete on
			// failure.
			PageChunk* memory = (PageChunk*)Module1.@new(160ul);
			bool constructed = false;
			PageChunk* proxy;
			try
			{
				if (memory != null)
				{
					// The native builder receives the new memory, this object and the unmanaged
					// object; if it throws, constructed stays false.
					proxy = Module1.bkel(memory, this, unmanagedObject, 1);
				}
				else
				{
					// A null allocation leaves proxy null, and that null is still stored in the
					// handle below.
					proxy = null;
				}
				constructed = true;
			}
			finally
			{
				// Frees the block only when construction threw, so a built proxy is not released
				// here.
				if (!constructed)
				{
					Module1.delete(memory, 160ul);
				}
			}
			// Going through ProxyHandle creates m_proxy before the pointer is stored, which the
			// event accessors later read directly.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			// Values and Contains use this view, and until this line m_values is null.
			m_values = new ValuesCollection(this);
			m_objectSet = ObjectSet;
		}
	}
}
