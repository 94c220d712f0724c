/*
 * Exposes NgbGraph's eight collection events (adding, added, changing, changed, removing, removed,
 * clearing, cleared), each backed by its own lazily created WeakMulticastDelegate. Native raising
 * is switched per event: the add that turns a list's bool conversion from false to true calls the
 * matching NgbGraph_raise_* in Module1 with the native proxy. The remove that turns it back calls
 * NgbGraph_removeRaise_*. Native code then reaches managed handlers through the raise_* methods,
 * which invoke the list with sender and args. GC.KeepAlive keeps the graph reachable until the
 * native call returns.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio.System;
	using Jaltevio.System.Collections;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbGraph
	{
		private WeakMulticastDelegate m_ItemAdding;

		private WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null) { m_ItemAdding = new WeakMulticastDelegate(); }
			return m_ItemAdding;
		}

		/// <summary>
		/// Example: subscribing A then B calls NgbGraph_raise_ItemAdding once, on A. Removing A
		/// leaves the list non-empty, so nothing happens; removing B then calls
		/// NgbGraph_removeRaise_ItemAdding.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
		{
			add
			{
				// The state must be read before Add, because reading it after would always see at
				// least one handler and never hook the native side.
				bool hasDelegates = GetItemAdding();
				GetItemAdding().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemAdding(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemAdding();
				GetItemAdding().Remove(value);

				// Both the before and after states are needed, so a remove that leaves handlers,
				// or one on an already empty list, keeps the native hook as it was.
				if (hasDelegates && !GetItemAdding())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemAdding(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			// Arguments go into the object array as sender then e, the order the
			// CollectionEventHandler delegates expect.
			GetItemAdding().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_ItemAdded;

		private WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null) { m_ItemAdded = new WeakMulticastDelegate(); }
			return m_ItemAdded;
		}

		/// <summary>
		/// Same hook pattern for ItemAdded, switched through NgbGraph_raise_ItemAdded and
		/// NgbGraph_removeRaise_ItemAdded. It is independent of the ItemAdding list.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
		{
			add
			{
				bool hasDelegates = GetItemAdded();
				GetItemAdded().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemAdded(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemAdded();
				GetItemAdded().Remove(value);

				if (hasDelegates && !GetItemAdded())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemAdded(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_ItemChanging;

		private WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null) { m_ItemChanging = new WeakMulticastDelegate(); }
			return m_ItemChanging;
		}

		/// <summary>
		/// Same hook pattern for ItemChanging, using NgbGraph_raise_ItemChanging when the first
		/// handler arrives and NgbGraph_removeRaise_ItemChanging when the last leaves.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
		{
			add
			{
				bool hasDelegates = GetItemChanging();
				GetItemChanging().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemChanging(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemChanging();
				GetItemChanging().Remove(value);

				if (hasDelegates && !GetItemChanging())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemChanging(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_ItemChanged;

		private WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null) { m_ItemChanged = new WeakMulticastDelegate(); }
			return m_ItemChanged;
		}

		/// <summary>
		/// Same hook pattern for ItemChanged. Its own m_ItemChanged list decides when
		/// NgbGraph_raise_ItemChanged and NgbGraph_removeRaise_ItemChanged are called.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
		{
			add
			{
				bool hasDelegates = GetItemChanged();
				GetItemChanged().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemChanged(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemChanged();
				GetItemChanged().Remove(value);

				if (hasDelegates && !GetItemChanged())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemChanged(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_ItemRemoving;

		private WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null) { m_ItemRemoving = new WeakMulticastDelegate(); }
			return m_ItemRemoving;
		}

		/// <summary>
		/// Same hook pattern for ItemRemoving, switched through NgbGraph_raise_ItemRemoving and
		/// NgbGraph_removeRaise_ItemRemoving on the first add and the emptying remove.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
		{
			add
			{
				bool hasDelegates = GetItemRemoving();
				GetItemRemoving().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemRemoving(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemRemoving();
				GetItemRemoving().Remove(value);

				if (hasDelegates && !GetItemRemoving())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemRemoving(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_ItemRemoved;

		private WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null) { m_ItemRemoved = new WeakMulticastDelegate(); }
			return m_ItemRemoved;
		}

		/// <summary>
		/// Same hook pattern for ItemRemoved. Its native switch is NgbGraph_raise_ItemRemoved and
		/// NgbGraph_removeRaise_ItemRemoved.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hasDelegates = GetItemRemoved();
				GetItemRemoved().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_ItemRemoved(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetItemRemoved();
				GetItemRemoved().Remove(value);

				if (hasDelegates && !GetItemRemoved())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_ItemRemoved(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_Clearing;

		private WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null) { m_Clearing = new WeakMulticastDelegate(); }
			return m_Clearing;
		}

		/// <summary>
		/// Same hook pattern for Clearing, using NgbGraph_raise_Clearing and
		/// NgbGraph_removeRaise_Clearing. Subscribing here does not hook any item-level event.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler Clearing
		{
			add
			{
				bool hasDelegates = GetClearing();
				GetClearing().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_Clearing(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetClearing();
				GetClearing().Remove(value);

				if (hasDelegates && !GetClearing())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_Clearing(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_Cleared;

		private WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null) { m_Cleared = new WeakMulticastDelegate(); }
			return m_Cleared;
		}

		/// <summary>
		/// Same hook pattern for Cleared, switched through NgbGraph_raise_Cleared and
		/// NgbGraph_removeRaise_Cleared from the m_Cleared list.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler Cleared
		{
			add
			{
				bool hasDelegates = GetCleared();
				GetCleared().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NgbGraph_raise_Cleared(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetCleared();
				GetCleared().Remove(value);

				if (hasDelegates && !GetCleared())
				{
					unsafe
					{
						Module1.NgbGraph_removeRaise_Cleared(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}
	}
}
