/*
 * Wraps natively created drawing objects, a graphic-properties collection and palettes, in managed
 * classes that each keep the native address in a handle object. Each constructor allocates a
 * 160-byte block with Module1.@new, asks Module1 to build a proxy in it and stores the result in
 * the handle; if proxy creation throws, the block is freed with Module1.delete. Every event hooks
 * the native side only on the first subscription, through a Module1 Attach call, and unhooks it
 * only when the last handler goes, through Detach. The collection's enumerator checks a dirty flag
 * and a generation counter that GetEnumerator advances, so any enumerator taken before a change
 * fails from then on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Charts;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Math;
using Jaltevio.Preview;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Generic;
using Jaltevio_.Interop;
using Jaltevio_.System.Template;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Holds a native address and hands it out through Proxy as a typed pointer.
	/// </summary>
	internal class DrawingToolHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored Handle as a NativeInteropRecord04 pointer without any check, so
	    /// the result is only as valid as whatever was last stored in Handle.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.NativeInteropRecord04* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord04*)Handle; }
		public DrawingToolHandle()
		{
		}
	}

	/// <summary>
	/// Same handle pattern as above, typed for NativeTemplateRecord08.
	/// </summary>
	internal class CommandCollectionHandle2 : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord08* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord08*)Handle; }
		public CommandCollectionHandle2()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	internal class IDrawingToolRegistration : IConversionRegistration
	{
		public IDrawingToolRegistration()
		{
		}
	}

	internal class DrawingTool_ICommandCollectionRegistration : IConversionRegistration
	{
		public DrawingTool_ICommandCollectionRegistration()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	public partial class GraphicPropertiesCollection : IGraphicPropertiesCollection, ICollectionEvents, Jaltevio.System.Collections.ICloneable, IProxyContainer, IDisposable
	{
		/// <summary>
		/// Walks the collection by index and reads each item through the collection's indexer. It
		/// fails instead of returning stale data once the collection is dirty or its generation has
		/// moved on from the value captured at construction.
		/// </summary>
		internal class Enumerator : IEnumerator<IGraphicProperties>, IEnumerator, IDisposable
		{
			/// <summary>
			/// Position of the current item. It starts at -1, before the first item, and may grow
			/// past m_count once the walk is over.
			/// </summary>
			private int m_index;

			/// <summary>
			/// Count captured at construction; later changes to the collection are not seen here
			/// but are caught by the generation check.
			/// </summary>
			private int m_count;
			/// <summary>
			/// Copy of the collection's m_generation at construction, compared on every MoveNext
			/// and Current read.
			/// </summary>
			private int m_generation;

			private GraphicPropertiesCollection m_collection;

			IGraphicProperties global::System.Collections.Generic.IEnumerator<IGraphicProperties>.Current
			{
				get
				{
					return this.GetCurrent();
				}
			}

			public virtual object Current
			{
				get
				{
					return GetCurrent();
				}
			}

			/// <summary>
			/// Snapshots Count and m_generation now. GetEnumerator has just cleared m_dirty, so the
			/// snapshot matches a clean collection.
			/// </summary>
			public Enumerator(GraphicPropertiesCollection collection)
			{
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			/// <summary>
			/// Checks validity before moving, so a change to the collection makes the next MoveNext
			/// throw even if the walk has already finished.
			/// </summary>
			public virtual bool MoveNext()
			{
				// m_dirty is checked as well as the generation because the generation only
				// advances when the next GetEnumerator call finds the flag set.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new InvalidOperationException();
				}
				int nextIndex = m_index + 1;
				m_index = nextIndex;
				// With m_count 2, successive calls move the index to 0, 1 and 2 and return true,
				// true and false; further calls keep returning false.
				return nextIndex < m_count;
			}

			/// <summary>
			/// Only rewinds the position; the count and generation snapshots stay, so a changed
			/// collection still makes the next MoveNext throw.
			/// </summary>
			public virtual void Reset()
			{
				m_index = -1;
			}

			/// <summary>
			/// Throws InvalidOperationException before the first MoveNext (index -1), after the end
			/// (index equals m_count) and once the collection is dirty or its generation differs.
			/// </summary>
			private IGraphicProperties GetCurrent()
			{
				int index = m_index;
				if (index >= 0)
				{
					if (index < m_count)
					{
						GraphicPropertiesCollection graphicPropertiesCollection = m_collection;
						if (graphicPropertiesCollection.m_dirty != true && graphicPropertiesCollection.m_generation == m_generation)
						{
							IGraphicProperties item = graphicPropertiesCollection[index];
							// GC.KeepAlive keeps this enumerator reachable until the item has been
							// read.
							GC.KeepAlive(this);
							return item;
						}
					}
				}
				throw new InvalidOperationException();
			}

			/// <summary>
			/// Nothing to release: the enumerator owns no native resource, only a reference to the
			/// collection.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Created lazily by the ProxyHandle getter. The constructor reads ProxyHandle, so the
		/// event accessors can call m_proxy.Proxy() directly afterwards.
		/// </summary>
		private GraphicPropertiesHandle m_proxy;

		/// <summary>
		/// When set, MoveNext and Current on every existing enumerator throw, and the next
		/// GetEnumerator call advances m_generation and clears the flag.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Advances only when GetEnumerator or GetUntypedEnumerator finds m_dirty set, so
		/// enumerators created before that call stay invalid even after the flag is cleared.
		/// </summary>
		private int m_generation;

		/// <summary>
		/// Each event has its own handler list, created on first use by its Get method and left
		/// null until then.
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
		/// Runs Library.Initialize before the first instance is made or any static member is used.
		/// </summary>
		static GraphicPropertiesCollection()
		{
			Library.Initialize();
		}

		/// <summary>
		/// If Module1.@new returns null, no proxy is created and Handle is set to null.
		/// </summary>
		internal unsafe GraphicPropertiesCollection(Jaltevio.System.Template.NativeStub61* unmanagedObject)
		{
			m_dirty = false;
			// The 160-byte size must match the size later passed to Module1.delete.
			NativeTemplateRecord09* native = (NativeTemplateRecord09*)Module1.@new(160uL);
			bool constructed = false;
			NativeTemplateRecord09* proxy;
			try
			{
				if (native != null)
				{
					proxy = Module1.CreateGraphicPropertiesProxy(native, this, unmanagedObject, 1);
				}
				else
				{
					proxy = null;
				}
				constructed = true;
			}
			finally
			{
				// Reached with constructed still false only when CreateGraphicPropertiesProxy
				// throws. The block is freed and the exception carries on, so no half-built proxy
				// is stored.
				if (!constructed)
				{
					Module1.delete(native, 160uL);
				}
			}
			// Reading ProxyHandle here creates m_proxy, which the event accessors rely on, and
			// stores the created proxy in it.
			ProxyHandle.Handle = (IProxy*)proxy;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Here index is the first position in the target. Items 0..Count-1 go to
		/// a[index]..a[index+Count-1]. For example, with Count 3 and index 2, the three items land
		/// in a[2..4]. The array must hold at least index+Count slots.
		/// </summary>
		public virtual void CopyTo(IGraphicProperties[] a, int index)
		{
			// Count is read once, so the loop copies exactly the number of items present when
			// CopyTo starts.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				a[index + i] = this[i];
			}
		}

		public virtual bool IsReadOnly
		{
			// Marshals the returned bool as a single byte.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Clearing m_dirty here and advancing the generation is what ends every older enumerator.
		/// For example, at generation 4 with m_dirty set, this call moves to 5, and enumerators
		/// captured at 4 throw on their next use.
		/// </summary>
		public virtual global::System.Collections.Generic.IEnumerator<IGraphicProperties> GetEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// Same generation and dirty-flag handling as GetEnumerator, returning the non-generic
		/// interface.
		/// </summary>
		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// The non-generic IEnumerable entry goes through GetUntypedEnumerator, so it follows the
		/// same generation rules.
		/// </summary>
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return GetUntypedEnumerator();
		}

		/// <summary>
		/// Creates the handler list on first use, so an event that never gets a subscriber never
		/// allocates one.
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
		/// The bool conversion of the list is read before the change. The native notification is
		/// attached only if it was false before adding, and detached only if it was true before
		/// removing and false afterwards. Any other add or remove only changes the managed list.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					// GC.KeepAlive keeps this object reachable while the raw pointer is used, so
					// the handle is not finalized or released underneath the native call.
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemAdding(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadHandlers && !(bool)GetItemAdding())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemAdding(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Passes sender and args to the handler list as a two-element array; handlers subscribed
		/// to ItemAdding receive them in that order.
		/// </summary>
		[SpecialName]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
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
		/// Same attach-once, detach-on-last pattern as ItemAdding, using the ItemAdded native
		/// hooks.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemAdded(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !(bool)GetItemAdded())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemAdded(proxy);
				}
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
		/// Same attach and detach pattern, for ItemChanging.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemChanging(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !(bool)GetItemChanging())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemChanging(proxy);
				}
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
		/// Same attach and detach pattern, for ItemChanged.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemChanged(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !(bool)GetItemChanged())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemChanged(proxy);
				}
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
		/// Same attach and detach pattern, for ItemRemoving.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemRemoving(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoving())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemRemoving(proxy);
				}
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
		/// Same attach and detach pattern, for ItemRemoved.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesItemRemoved(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoved())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesItemRemoved(proxy);
				}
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
		/// Same attach and detach pattern, for Clearing.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesClearing(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !(bool)GetClearing())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesClearing(proxy);
				}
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
		/// Same attach and detach pattern, for Cleared.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.AttachGraphicPropertiesCleared(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !(bool)GetCleared())
				{
					NativeTemplateRecord09* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DetachGraphicPropertiesCleared(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[2] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the typed native pointer held in m_proxy; m_proxy must already exist, which the
		/// constructor ensures.
		/// </summary>
		internal unsafe NativeTemplateRecord09* GetProxy()
		{
			NativeTemplateRecord09* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first read; later reads return the same instance, so a Handle
			// value stored through it is shared with m_proxy.
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new GraphicPropertiesHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Looks the value up by the type of T and casts it through object. The cast throws
		/// InvalidCastException if the result is not a T, and unboxing a null result into a
		/// value-type T throws NullReferenceException.
		/// </summary>
		public virtual T Find<T>()
		{
			T result = (T)(object)Find(typeof(T));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Only the disposing path clears Handle; a call with false leaves the handle untouched.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for the collection's NativeTemplateRecord09 proxy; Proxy reinterprets Handle
	/// without a check.
	/// </summary>
	internal class GraphicPropertiesHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord09* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord09*)Handle; }
		public GraphicPropertiesHandle()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	internal class IGraphicPropertiesCollectionRegistration : IConversionRegistration
	{
		public IGraphicPropertiesCollectionRegistration()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	public partial class Globals
	{
		/// <summary>
		/// Shared by all callers and filled on the first read of Palettes.
		/// </summary>
		private static PaletteCollection m_palettes;

		public Globals()
		{
		}

		/// <summary>
		/// The palettes the program offers by name (the engine's own ones and those added to it).
		/// </summary>
		public static IPaletteCollection Palettes
		{
			get
			{
				// The first read creates the collection; every later read returns the same
				// instance.
				if (m_palettes == null)
					m_palettes = new PaletteCollection();
				return m_palettes;
			}
		}
	}
}
namespace Jaltevio.Drawing
{
	public partial class Palette : Component, IPalette, global::System.ICloneable, IChartable2D, Jaltevio.System.Serialization.Binary.ISerializable, IExtendedPropertiesContainer, IProxyContainer, IPropertyChangeEvents, IThumbnailsProvider
	{
		/// <summary>
		/// Read-only view that forwards each series index to the owning palette's GetSeries, so
		/// each lookup goes back to the palette.
		/// </summary>
		public class SeriesIndexer : IReadOnlyIndexer<double[], int>
		{
			private Palette m_owner;

			public virtual double[] this[int seriesIndex] => m_owner.GetSeries(seriesIndex);

			public SeriesIndexer(Palette owner)
			{
				m_owner = owner;
			}
		}

		/// <summary>
		/// Same forwarding as SeriesIndexer, using GetXSeries.
		/// </summary>
		public class XSeriesIndexer : IReadOnlyIndexer<double[], int>
		{
			private Palette m_owner;

			public virtual double[] this[int seriesIndex] => m_owner.GetXSeries(seriesIndex);

			public XSeriesIndexer(Palette owner)
			{
				m_owner = owner;
			}
		}

		/// <summary>
		/// Read-write view. The getter forwards to GetBounds and the setter to SetBounds on the
		/// owner, so the indexer holds no data of its own.
		/// </summary>
		public class BoundsIndexer : IIndexer<IRangeD, int>
		{
			private Palette m_owner;

			public virtual IRangeD this[int seriesIndex]
			{
				get
				{
					IRangeD result = m_owner.GetBounds(seriesIndex);
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					m_owner.SetBounds(seriesIndex, value);
				}
			}

			public BoundsIndexer(Palette owner)
			{
				m_owner = owner;
			}
		}

		/// <summary>
		/// Same read-write forwarding as BoundsIndexer, for the X bounds.
		/// </summary>
		public class XBoundsIndexer : IIndexer<IRangeD, int>
		{
			private Palette m_owner;

			public virtual IRangeD this[int seriesIndex]
			{
				get
				{
					IRangeD result = m_owner.GetXBounds(seriesIndex);
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					m_owner.SetXBounds(seriesIndex, value);
				}
			}

			public XBoundsIndexer(Palette owner)
			{
				m_owner = owner;
			}
		}

		internal static bool m_initialized;

		/// <summary>
		/// Unlike the collection's handle, this one is created with the object, so GetProxy can be
		/// called in the constructor.
		/// </summary>
		internal PaletteHandle m_proxy = new PaletteHandle();

		private WeakMulticastDelegate m_ThumbnailsChanged;

		private SeriesIndexer m_seriesIndexer;

		private XSeriesIndexer m_xSeriesIndexer;

		private BoundsIndexer m_boundsIndexer;

		private XBoundsIndexer m_xBoundsIndexer;

		private WeakMulticastDelegate m_PropertyChanging;

		private WeakMulticastDelegate m_PropertyChanged;

		private WeakMulticastDelegate GetThumbnailsChanged()
		{
			if (m_ThumbnailsChanged == null)
			{
				m_ThumbnailsChanged = new WeakMulticastDelegate();
			}
			return m_ThumbnailsChanged;
		}

		/// <summary>
		/// Hooks the native thumbnail notification only when the list's bool conversion was false
		/// before adding, and unhooks it only when it changes from true to false on removal.
		/// </summary>
		public virtual unsafe event PreviewsChangedEventHandler ThumbnailsChanged
		{
			add
			{
				bool hadHandlers = (bool)GetThumbnailsChanged();
				GetThumbnailsChanged().Add(value);
				if (!hadHandlers)
				{
					Module1.AttachPaletteThumbnailsChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetThumbnailsChanged();
				GetThumbnailsChanged().Remove(value);
				if (hadHandlers && !(bool)GetThumbnailsChanged())
				{
					Module1.DetachPaletteThumbnailsChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ThumbnailsChanged(object sender, IPreviewsChangedEventArgs e)
		{
			GetThumbnailsChanged().Invoke(new object[2] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Null until InitializeIndexers has run in the constructor; the same applies to XSeries,
		/// Bounds and XBounds.
		/// </summary>
		public virtual IReadOnlyIndexer<double[], int> Series => m_seriesIndexer;

		public virtual IReadOnlyIndexer<double[], int> XSeries => m_xSeriesIndexer;

		public virtual IIndexer<IRangeD, int> Bounds => m_boundsIndexer;

		public virtual IIndexer<IRangeD, int> XBounds => m_xBoundsIndexer;

		/// <summary>
		/// Each indexer keeps a reference back to this palette and reads through it on every
		/// access.
		/// </summary>
		private void InitializeIndexers()
		{
			m_seriesIndexer = new SeriesIndexer(this);
			m_xSeriesIndexer = new XSeriesIndexer(this);
			m_boundsIndexer = new BoundsIndexer(this);
			m_xBoundsIndexer = new XBoundsIndexer(this);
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
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					// The same native address is passed on with its pointer type changed to
					// BufferHeader*.
					Module1.AttachPalettePropertyChanging((BufferHeader*)GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanging())
				{
					Module1.DetachPalettePropertyChanging((BufferHeader*)GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[2] { sender, e });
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
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Module1.AttachPalettePropertyChanged((BufferHeader*)GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged())
				{
					Module1.DetachPalettePropertyChanged((BufferHeader*)GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[2] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// GC.KeepAlive keeps the palette reachable until the pointer has been read from its
		/// handle.
		/// </summary>
		internal unsafe NativeInteropRecord11* GetProxy()
		{
			NativeInteropRecord11* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new PaletteHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Runs Library.Initialize before the first Palette is created or any static member is
		/// used.
		/// </summary>
		static Palette()
		{
			Library.Initialize();
		}

		/// <summary>
		/// Proxy creation and cleanup follow the same steps as the collection's constructor. The
		/// outer try also covers storing the handle and InitializeIndexers.
		/// </summary>
		internal unsafe Palette(Jaltevio.System.Template.NativeStub63* unmanagedObject)
		{
			bool initialized = false;
			try
			{
				NativeInteropRecord11* native = (NativeInteropRecord11*)Module1.@new(160uL);
				bool constructed = false;
				NativeInteropRecord11* proxy;
				try
				{
					if (native != null)
					{
						proxy = Module1.CreatePaletteProxy(native, this, unmanagedObject, 1);
					}
					else
					{
						proxy = null;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete(native, 160uL);
					}
				}
				ProxyHandle.Handle = (IProxy*)proxy;
				InitializeIndexers();
				initialized = true;
			}
			finally
			{
				// On any failure before the end of construction, the base Component's
				// Dispose(true) is called directly, so this class's override and its ReleaseProxy
				// are not run here.
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clearing Handle makes later Proxy and GetProxy calls return null instead of the old
		/// address.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Uses the palette's localized name when ExtendedPropertiesHelper has one; otherwise it
		/// falls back to Component's own ToString.
		/// </summary>
		public override string ToString()
		{
			LIString lIString = ExtendedPropertiesHelper.Name[this];
			// Casting to object compares references directly and skips any overloaded inequality
			// operator on LIString.
			if ((object)lIString != null)
			{
				return lIString.LocalizedString;
			}
			return base.ToString();
		}

		/// <summary>
		/// When disposing, the base class is disposed in a finally block, so it runs even if
		/// ReleaseProxy throws. Finalizer-path calls skip ReleaseProxy and only dispose the base.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for the palette's NativeInteropRecord11 proxy; Proxy reinterprets Handle
	/// without a check.
	/// </summary>
	internal class PaletteHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeInteropRecord11* Proxy() { return (global::Jaltevio.Interop.Template.NativeInteropRecord11*)Handle; }
		public PaletteHandle()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	internal class IPaletteRegistration : IConversionRegistration
	{
		public IPaletteRegistration()
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	[DefaultMember("Item")]
	public partial class InterpolatedPalette : Palette, IInterpolatedPalette
	{
		/// <summary>
		/// Reinterprets the native pointer as the Palette stub type, so proxy creation, handle
		/// setup and indexer setup all happen in the Palette constructor.
		/// </summary>
		internal unsafe InterpolatedPalette(Block8Part06* unmanagedObject)
			: base((Jaltevio.System.Template.NativeStub63*)unmanagedObject)
		{
		}
	}
}
namespace Jaltevio.Drawing
{
	internal class IInterpolatedPaletteRegistration : IConversionRegistration
	{
		public IInterpolatedPaletteRegistration()
		{
		}
	}
}
