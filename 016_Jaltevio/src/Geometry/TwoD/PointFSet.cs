/*
 * A set of IPointF items that can be enumerated and that raises eight collection events.
 * Enumerators are checked against two fields, m_dirty and m_generation. Each GetEnumerator call
 * that finds the set dirty moves it to a new generation, which makes every older enumerator throw.
 * Each event keeps its handlers in a WeakMulticastDelegate that is created on first use. When the
 * first handler is added or the last is removed, the event passes the proxy to a Module1 call.
 * Dispose clears the proxy handle before the base disposal runs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;

namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// A standard collection of unique and unordered objects.
	///
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public partial class PointFSet : GeometryBase, ICollectionEvents, IPointFSet
	{
		/// <summary>
		/// While this is true, every live enumerator throws on MoveNext and Current, and the next
		/// GetEnumerator call clears it.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Raised only by GetEnumerator or GetUntypedEnumerator after a dirty period; an enumerator
		/// stays usable only while its saved copy still matches.
		/// </summary>
		private int m_generation;
		/// <summary>
		/// The eight event stores stay null until their Get accessor is first called, and after
		/// that the same instance is reused.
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
		/// Reads items by index through the collection's indexer, up to a count saved at
		/// construction.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<IPointF>
		{
			int m_index;
			int m_count;
			int m_generation;
			PointFSet m_collection;

			public Enumerator(PointFSet collection)
			{
				this.m_index = -1;
				// Items added later are not visited, because the count is fixed here.
				this.m_count = collection.Count;
				this.m_generation = collection.m_generation;
				this.m_collection = collection;
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
			}

			IPointF global::System.Collections.Generic.IEnumerator<IPointF>.Current
			{
				get
				{
					return  GetCurrent();
				}
			}

			public virtual object Current
			{
				get
				{
					return  GetCurrent();
				}
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				// Checked before the index moves, so a stale enumerator throws rather than
				// returning false.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new global::System.InvalidOperationException();
				}

				// The index keeps rising past the end: with a count of 2, it goes from -1 to 0
				// (true), 1 (true) and 2 (false).
				int i = m_index + 1;
				m_index = i;
				if (i >= m_count)
				{
					return false;
				}
				else
				{
					return true;
				}
			}

			/// <summary>
			/// The saved generation is kept, so after Reset a stale enumerator still throws.
			/// </summary>
			public virtual void Reset()
			{
				m_index = -1;
			}

			IPointF GetCurrent()
			{
				int i = this.m_index;

				// Current before the first MoveNext (index -1) or after the end throws
				// InvalidOperationException.
				if (i >= 0 && i < this.m_count)
				{
					PointFSet collection = m_collection;

					// This repeats the MoveNext check, because the set may have become dirty
					// between MoveNext and this read.
					if (!collection.m_dirty && collection.m_generation == m_generation)
					{
						IPointF o = collection[i];
						GC.KeepAlive(this);
						return o;
					}
				}

				throw new global::System.InvalidOperationException();
			}

			/// <summary>
			/// Dispose(true) does nothing here, so this only suppresses finalization.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}
	
	/// <summary>
	/// Library.Initialize runs once, before the first instance is created or any static member is
	/// used.
	/// </summary>
	static PointFSet()
	{
        Library.Initialize();
    }

	/// <summary>
	/// Copies the elements of the ICollection to an Array, starting at a
	/// particular Array index.
	///
	/// <param name="a">
	/// The one-dimensional Array that is the destination of the elements
	/// copied from  ICollection. The Array must have zero-based indexing.
	/// </param>
	/// <param name="index">
	/// The zero-based index in array at which copying begins.
	/// </param>
	/// </summary>
    public virtual void CopyTo(IPointF[] a, int index)
	{
        // No range check is made: with Count 3 and index 2, it writes a[2] to a[4], so the array
        // needs length 5 or more. A shorter array throws partway through. With Count 0, nothing is
        // written and a is never read.
        for (int e = 0, f = Count; e < f; e++)
		{
            a[index + e] = this[e];
        }
    }
	
	/// <summary>
	/// Gets a value indicating whether this collection is immutable.
	/// </summary>
    public virtual bool IsReadOnly
	{
        [return: MarshalAs(UnmanagedType.U1)]
        get
		{
            return false;
        }
    }
	
	/// <summary>
	/// Returns an enumerator that iterates through the collection.
	/// </summary>
    public virtual global::System.Collections.Generic.IEnumerator<IPointF> GetEnumerator()
	{
		// If the set is dirty, moving to a new generation makes enumerators created earlier stay
		// invalid. Example: an enumerator made at generation 3 throws while the set is dirty, and
		// still throws once this call has made it 4 and cleared the flag.
		if (m_dirty)
			m_generation++;
		m_dirty = false;
		return new Enumerator(this);
    }
	
	/// <summary>
	/// Returns an enumerator that iterates through the collection.
	/// </summary>
    public virtual IEnumerator GetUntypedEnumerator()
	{
		// Same steps as GetEnumerator, so both entry points invalidate old enumerators in the same
		// way.
		if (m_dirty)
			m_generation++;
		m_dirty = false;
		return new Enumerator(this);
    }
	
    /// <summary>
    /// The non-generic IEnumerable path goes through GetUntypedEnumerator, so it gets the same
    /// generation handling.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
	{
		return GetUntypedEnumerator();
    }
	
	/// <summary>
	/// Created lazily, so the add, remove and raise paths never see a null store.
	/// </summary>
	private WeakMulticastDelegate GetItemAdding()
	{
		if (m_ItemAdding == null)
		{
            m_ItemAdding = new WeakMulticastDelegate();
        }

		return m_ItemAdding;
    }
	
	/// <summary>
	/// Occurs before an item is added to this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemAdding
	{
		add
		{
			// The store's bool conversion is read before the change, so the Module1 call below
			// runs only when that value was false beforehand, not on every subscription.
			bool g = (bool)GetItemAdding();
			GetItemAdding().Add(value);
			if (!g) Module1.beka(this.GetProxy());
			GC.KeepAlive(this);
		}
		remove
		{
			// beka runs only when the add finds this value false. bejz runs only when the remove
			// turns it from true to false.
			bool g = (bool)GetItemAdding();
			GetItemAdding().Remove(value);
			if (g && !(bool)GetItemAdding()) Module1.bejz(this.GetProxy());
			GC.KeepAlive(this);
		}
	}
	
    [SpecialName]
    public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
	{
        // Handlers get the sender and args in this order. GC.KeepAlive keeps this instance alive
        // until the invoke returns.
        GetItemAdding().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs after an item is added to this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemAdded
    {
        add
		{
			// Same add and remove pattern as ItemAdding, using the bejy and bejx pair.
			bool g = (bool)GetItemAdded();
			GetItemAdded().Add(value);
			if (!g) Module1.bejy(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetItemAdded();
			GetItemAdded().Remove(value);
			if (g && !(bool)GetItemAdded()) Module1.bejx(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
	{
        GetItemAdded().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs before an item replaces another item in this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemChanging
	{
		add
		{
			// Same pattern, using bejs and bejr.
			bool g = (bool)GetItemChanging();
			GetItemChanging().Add(value);
			if (!g) Module1.bejs(this.GetProxy());
			GC.KeepAlive(this);
		}
		remove
		{
			bool g = (bool)GetItemChanging();
			GetItemChanging().Remove(value);
			if (g && !(bool)GetItemChanging()) Module1.bejr(this.GetProxy());
			GC.KeepAlive(this);
		}
	}
	
    [SpecialName]
    public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
	{
        GetItemChanging().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs after an item replaces another item in this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemChanged
    {
        add
		{
			// Same pattern, using bejq and bejp.
			bool g = (bool)GetItemChanged();
			GetItemChanged().Add(value);
			if (!g) Module1.bejq(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetItemChanged();
			GetItemChanged().Remove(value);
			if (g && !(bool)GetItemChanged()) Module1.bejp(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
	{
        GetItemChanged().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs before an item is removed from this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemRemoving
	{
		add
		{
			// Same pattern, using bejw and bejv.
			bool g = (bool)GetItemRemoving();
			GetItemRemoving().Add(value);
			if (!g) Module1.bejw(this.GetProxy());
			GC.KeepAlive(this);
		}
		remove
		{
			bool g = (bool)GetItemRemoving();
			GetItemRemoving().Remove(value);
			if (g && !(bool)GetItemRemoving()) Module1.bejv(this.GetProxy());
			GC.KeepAlive(this);
		}
	}
	
    [SpecialName]
    public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
	{
        GetItemRemoving().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs after an item is removed from this collection.
	/// </summary>
	public virtual unsafe event CollectionEventHandler ItemRemoved
    {
        add
		{
			// Same pattern, using beju and bejt.
			bool g = (bool)GetItemRemoved();
			GetItemRemoved().Add(value);
			if (!g) Module1.beju(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetItemRemoved();
			GetItemRemoved().Remove(value);
			if (g && !(bool)GetItemRemoved()) Module1.bejt(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
	{
        GetItemRemoved().Invoke(new object[2] { sender, e });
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
	
	/// <summary>
	/// Occurs before this collection is cleared.
	/// </summary>
	public virtual unsafe event CollectionEventHandler Clearing
	{
		add
		{
			// Same pattern, using bejo and bejn.
			bool g = (bool)GetClearing();
			GetClearing().Add(value);
			if (!g) Module1.bejo(this.GetProxy());
			GC.KeepAlive(this);
		}
		remove
		{
			bool g = (bool)GetClearing();
			GetClearing().Remove(value);
			if (g && !(bool)GetClearing()) Module1.bejn(this.GetProxy());
			GC.KeepAlive(this);
		}
	}
	
    [SpecialName]
    public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
	{
        GetClearing().Invoke(new object[2] { sender, e });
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
	
    /// <summary>
	/// Occurs after this collection is cleared.
	/// </summary>
	public virtual unsafe event CollectionEventHandler Cleared
    {
        add
		{
			// Same pattern, using bejm and bejl.
			bool g = (bool)GetCleared();
			GetCleared().Add(value);
			if (!g) Module1.bejm(this.GetProxy());
			GC.KeepAlive(this);
        }
        remove
		{
			bool g = (bool)GetCleared();
			GetCleared().Remove(value);
			if (g && !(bool)GetCleared()) Module1.bejl(this.GetProxy());
			GC.KeepAlive(this);
        }
    }
	
    [SpecialName]
    public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
	{
        GetCleared().Invoke(new object[2] { sender, e });
		GC.KeepAlive(this);
    }
	
#pragma warning disable
    /// <summary>
    /// Sets the handle to null through the ProxyHandle property, which is inherited from the base
    /// type.
    /// </summary>
    private unsafe void ResetProxyHandle()
	{
		ProxyHandle.Handle = null;
		GC.KeepAlive(this);
    }
	
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				// The handle is cleared before the base disposal. The finally block makes
				// base.Dispose(true) run even if clearing the handle throws.
				ResetProxyHandle();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			// On the finalizer path, the proxy handle is not touched and only the base disposal
			// runs.
			base.Dispose(false);
		}
    }
#pragma warning restore
	}
}

namespace Jaltevio.Interop.Template
{
internal partial class PointFSetProxyHandle : SafeProxyHandle
{
}
}

namespace Jaltevio.Geometry.TwoD
{
internal partial class IPointFSetRegistration : IConversionRegistration
{
}
}
