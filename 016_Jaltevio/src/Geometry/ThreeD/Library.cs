/*
 * Wraps a native point collection in a managed class. Its enumerators check a generation counter
 * before each step. Its eight collection events keep handlers in lazily created weak delegate
 * lists, subscribing to the native side when a list gains its first handler and unsubscribing when
 * it loses its last. Disposal clears the proxy handle before base cleanup. The file also holds
 * handles that destroy and free 8-byte native mouse and key argument blocks, two scopes that set
 * SuspendUpdate for their lifetime and put the earlier value back on Dispose, and the opaque
 * native structs those handles point to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.System.Collections;
using Jaltevio.System.Template;

namespace Jaltevio.Geometry.ThreeD
{
	public partial class PointFSet
		: ProxiedShapeBaseSecondary, ICollectionEvents, IPointFSet
	{
		/// <summary>
		/// Read by GetEnumerator and by every Enumerator check; while it is set, MoveNext and
		/// Current throw, and the next GetEnumerator call bumps m_generation and clears it.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Copied into each Enumerator when it is created; any later increment makes that
		/// enumerator throw on its next MoveNext or Current.
		/// </summary>
		private int m_generation;
		/// <summary>
		/// Each event keeps its handlers in its own list, created on first use by the matching Get
		/// method, so an event that is never touched allocates nothing.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
		private Jaltevio.System.WeakMulticastDelegate m_Clearing;
		private Jaltevio.System.WeakMulticastDelegate m_Cleared;

		/// <summary>
		/// Runs Library.Initialize before the first use of the type, so that setup precedes any
		/// instance or static member.
		/// </summary>
		static PointFSet()
		{
			Library.Initialize();
		}

		public virtual void CopyTo(IPointF[] a, int index)
		{
			// All items land at a[index] onward, so the array needs index + Count slots; with
			// index 3 and Count 10, the ten items fill a[3]..a[12].
			int count = Count;
			for (int i = 0; i < count; i++)
				a[index + i] = this[i];
		}

		public virtual bool IsReadOnly
			=> false;

		public virtual IEnumerator<IPointF> GetEnumerator()
		{
			// Clearing the dirty flag here lets only the returned enumerator run; a change
			// before it moves m_generation on, so enumerators created earlier stay invalid.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// Same generation step as the generic GetEnumerator, so both enumerator kinds share one
		/// validity rule.
		/// </summary>
		public virtual IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
			=> GetUntypedEnumerator();

		#region Collection Events

		private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
				m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdding;
		}
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				// The bool conversion is read before and after Add, so the native subscribe call
				// happens only on the false-to-true change; further adds keep a single native
				// subscription.
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemAdding(GetProxy());
			}
			remove
			{
				// Unsubscribes natively only when the conversion goes from true to false, so
				// removing one of several handlers, or one never added, leaves the native
				// subscription in place.
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Remove(value);
				if (hadHandlers && !(bool)GetItemAdding())
					Module1.UnsubscribeItemAdding(GetProxy());
			}
		}
		/// <summary>
		/// Raising goes through GetItemAdding, so it creates an empty list if no handler was ever
		/// added; sender and e are passed as an argument array.
		/// </summary>
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
			=> GetItemAdding().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
				m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdded;
		}
		/// <summary>
		/// Same subscribe-on-first, unsubscribe-on-last scheme as ItemAdding, against the native
		/// ItemAdded hooks.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemAdded(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !(bool)GetItemAdded())
					Module1.UnsubscribeItemAdded(GetProxy());
			}
		}
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
			=> GetItemAdded().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
				m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanging;
		}
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemChanging(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !(bool)GetItemChanging())
					Module1.UnsubscribeItemChanging(GetProxy());
			}
		}
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
			=> GetItemChanging().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
				m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanged;
		}
		/// <summary>
		/// Same scheme again; every event in this region differs only in its list field and its
		/// pair of Module1 hooks.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemChanged(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !(bool)GetItemChanged())
					Module1.UnsubscribeItemChanged(GetProxy());
			}
		}
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
			=> GetItemChanged().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
				m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoving;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemRemoving(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoving())
					Module1.UnsubscribeItemRemoving(GetProxy());
			}
		}
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
			=> GetItemRemoving().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
				m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoved;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers)
					Module1.SubscribeItemRemoved(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoved())
					Module1.UnsubscribeItemRemoved(GetProxy());
			}
		}
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
			=> GetItemRemoved().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
				m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
			return m_Clearing;
		}
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers)
					Module1.SubscribeClearing(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !(bool)GetClearing())
					Module1.UnsubscribeClearing(GetProxy());
			}
		}
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
			=> GetClearing().Invoke(new object[] { sender, e });

		private Jaltevio.System.WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
				m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
			return m_Cleared;
		}
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers)
					Module1.SubscribeCleared(GetProxy());
			}
			remove
			{
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !(bool)GetCleared())
					Module1.UnsubscribeCleared(GetProxy());
			}
		}
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
			=> GetCleared().Invoke(new object[] { sender, e });

		#endregion // Collection Events

		/// <summary>
		/// Clears the native pointer held by the inherited ProxyHandle; only the disposing path of
		/// Dispose calls this.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
		}

		/// <inheritdoc/>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// ReleaseProxy runs inside try so base.Dispose(true) still runs if clearing the
				// handle throws; on the finalizer path the proxy is left alone.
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
				base.Dispose(false);
		}

		/// <summary>
		/// Enumerator that fails fast: it snapshots Count and m_generation at creation and reads
		/// items by index through the collection's indexer.
		/// </summary>
		internal class Enumerator
			: IEnumerator<IPointF>
		{
			private int m_index;
			private int m_count;
			private int m_generation;
			private PointFSet m_collection;

			public Enumerator(PointFSet collection)
			{
				m_index = -1;
				// Count is read once, so items added later are not visited by this enumerator;
				// rejecting such changes is left to the generation check.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			IPointF IEnumerator<IPointF>.Current
				=> GetCurrent();

			public virtual object Current
				=> GetCurrent();

			public virtual bool MoveNext()
			{
				// Checked before advancing, so a stale enumerator throws InvalidOperationException
				// even after it has run past the end.
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
					throw new InvalidOperationException();

				m_index++;
				// With m_count 3, calls return true for indexes 0, 1 and 2 and false once m_index
				// reaches 3; an empty collection returns false on the first call.
				return m_index < m_count;
			}

			public virtual void Reset()
			{
				// Only the index is rewound; the generation snapshot stays, so Reset does not
				// revive an enumerator invalidated by a change.
				m_index = -1;
			}

			private IPointF GetCurrent()
			{
				// Throws before the first MoveNext (index -1), after the end, or once the
				// collection is dirty or its generation has moved.
				if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
					return m_collection[m_index];

				throw new InvalidOperationException();
			}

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

	internal class IPointFSetRegistration
		: IConversionRegistration
	{
		public IPointFSetRegistration()
		{
		}
	}
}

namespace Jaltevio.Interop.Template
{
	internal class PointFSetProxyHandle2
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the raw handle as a NativeInteropRecord20 pointer with no null check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeInteropRecord20* Proxy() { return (global::Jaltevio.Interop.Template.NativeInteropRecord20*)Handle; }
		public PointFSetProxyHandle2()
		{
		}
	}

	internal class ImageViewProxyHandle
		: SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeInteropRecord09* Proxy() { return (global::Jaltevio.Interop.Template.NativeInteropRecord09*)Handle; }
		public ImageViewProxyHandle()
		{
		}
	}

	/// <summary>
	/// Owns a native mouse argument block: the base constructor gets IntPtr.Zero as the invalid
	/// value and true for ownsHandle, so the runtime calls ReleaseHandle when the wrapper is
	/// released.
	/// </summary>
	internal class MouseArgsHandle
		: SafeHandle
	{
		public MouseArgsHandle()
			: base(IntPtr.Zero, true)
		{
		}

		public override bool IsInvalid => handle == IntPtr.Zero;

		public unsafe NativeMouseArgs* Value()
			=> (NativeMouseArgs*)handle.ToPointer();

		protected override unsafe bool ReleaseHandle()
		{
			if (!IsInvalid)
			{
				NativeMouseArgs* args = (NativeMouseArgs*)handle.ToPointer();
				if (args != null)
				{
					NativeMouseArgs.Destroy(args);
					// Destroy runs first, then the 8 bytes are freed, matching the Size = 8 layout
					// of NativeMouseArgs.
					Module1.delete(args, 8ul);
				}
			}
			// Returning true reports the release as successful, including when the handle was zero
			// and nothing was freed.
			return true;
		}
	}

	/// <summary>
	/// Same ownership and release order as MouseArgsHandle, for NativeKeyArgs.
	/// </summary>
	internal class KeyArgsHandle
		: SafeHandle
	{
		public KeyArgsHandle()
			: base(IntPtr.Zero, true)
		{
		}

		public override bool IsInvalid => handle == IntPtr.Zero;

		public unsafe NativeKeyArgs* Value()
			=> (NativeKeyArgs*)handle.ToPointer();

		protected override unsafe bool ReleaseHandle()
		{
			if (!IsInvalid)
			{
				NativeKeyArgs* args = (NativeKeyArgs*)handle.ToPointer();
				if (args != null)
				{
					NativeKeyArgs.Destroy(args);
					Module1.delete(args, 8ul);
				}
			}
			return true;
		}
	}
}

namespace Jaltevio.System
{
	/// <summary>
	/// Scope helper: the constructor saves SuspendUpdate and sets it true, and Dispose writes the
	/// saved value back, so nested scopes keep updates suspended until the outermost one ends.
	/// </summary>
	public class SuspendUpdateRestorer
		: IDisposable
	{
		private ISuspendUpdate m_object;
		private bool m_previousValue;

		public SuspendUpdateRestorer(ISuspendUpdate @object)
		{
			m_object = @object;
			// With a null object, neither the constructor nor Dispose does anything.
			if (m_object != null)
			{
				m_previousValue = m_object.SuspendUpdate;
				m_object.SuspendUpdate = true;
			}
		}

		private void Restore()
		{
			if (m_object != null)
			{
				// PopMemoryNoWait sits in finally so it pairs with PushMemoryNoWait even when the
				// SuspendUpdate setter throws.
				try
				{
					Module1.PushMemoryNoWait();
					m_object.SuspendUpdate = m_previousValue;
				}
				finally
				{
					Module1.PopMemoryNoWait();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose restores the flag; the finalizer path leaves SuspendUpdate
			// untouched.
			if (disposing)
				Restore();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Same save, set and restore steps as SuspendUpdateRestorer.
	/// </summary>
	public class SuspendUpdatePopper
		: IDisposable
	{
		private ISuspendUpdate m_object;
		private bool m_previousValue;

		public SuspendUpdatePopper(ISuspendUpdate @object)
		{
			m_object = @object;
			if (m_object != null)
			{
				m_previousValue = m_object.SuspendUpdate;
				m_object.SuspendUpdate = true;
			}
		}

		private void Restore()
		{
			if (m_object != null)
			{
				try
				{
					Module1.PushMemoryNoWait();
					m_object.SuspendUpdate = m_previousValue;
				}
				finally
				{
					Module1.PopMemoryNoWait();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				Restore();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace Jaltevio.System.Template
{
	/// <summary>
	/// Opaque 8-byte block reached only through Module1; Destroy hands the pointer to native
	/// teardown without freeing its memory, which MouseArgsHandle does afterward.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeMouseArgs
	{
		private long m_value;

		public static unsafe void Destroy(NativeMouseArgs* args)
			=> Module1.DestroyMouseArgs(args);
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeKeyArgs
	{
		private long m_value;

		public static unsafe void Destroy(NativeKeyArgs* args)
			=> Module1.DestroyKeyArgs(args);
	}

	/// <summary>
	/// Same 8-byte layout and Destroy forwarding as NativeMouseArgs, here for buffer, surface and
	/// state handles.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeBufferHandle
	{
		private long m_value;

		public static unsafe void Destroy(NativeBufferHandle* handle)
			=> Module1.DestroyBufferHandle(handle);
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeSurfaceHandle
	{
		private long m_value;

		public static unsafe void Destroy(NativeSurfaceHandle* handle)
			=> Module1.DestroySurfaceHandle(handle);
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeStateHandle
	{
		private long m_value;

		public static unsafe void Destroy(NativeStateHandle* handle)
			=> Module1.DestroyStateHandle(handle);
	}
}
