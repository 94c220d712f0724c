/*
 * Wraps a native collection of extended properties in a managed object that offers enumeration,
 * copying and eight collection events. The constructor builds a native proxy around the unmanaged
 * object and stores it in a lazily created handle. The event accessors and GetProxy later read
 * that handle back as a raw pointer. Each event keeps its subscribers in its own lazily created
 * weak delegate list, attaching or detaching a native hook as that list's bool value changes, and
 * the raise_ methods forward calls into it. Enumerators capture the count and a generation number
 * and throw once the collection is marked dirty or the generation moves on.
 */
using Jaltevio.Interop;
using Jaltevio.System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
  public partial class ExtendedPropertyCollection : IExtendedPropertyCollection, ICollectionEvents, IProxyContainer, global::System.IDisposable
  {
    /// <summary>
    /// Runs Library.Initialize once, before any instance or static member of this class is first
    /// used, as the runtime guarantees for a static constructor.
    /// </summary>
    static ExtendedPropertyCollection()
    {
      Library.Initialize();
    }

    /// <summary>
    /// Index-based cursor that reads each item through the collection's indexer when asked rather
    /// than copying items up front, so its validity rests on the dirty flag and generation checks
    /// below.
    /// </summary>
    internal class Enumerator : global::System.Collections.Generic.IEnumerator<IExtendedProperty>
    {
      private int m_index;

      /// <summary>
      /// Count taken at creation; later growth or shrinkage is not seen here, which is why changes
      /// must be caught through m_dirty and m_generation.
      /// </summary>
      private int m_count;
      /// <summary>
      /// Generation of the collection when this enumerator was made; any mismatch makes MoveNext
      /// and Current throw.
      /// </summary>
      private int m_generation;

      private ExtendedPropertyCollection m_collection;

      public Enumerator(ExtendedPropertyCollection collection)
      {
        // Starts before the first element, so Current throws until MoveNext has been called once.
        m_index = -1;
        m_count = collection.Count;
        m_generation = collection.m_generation;
        m_collection = collection;
      }

      IExtendedProperty global::System.Collections.Generic.IEnumerator<IExtendedProperty>.Current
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

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool MoveNext()
      {
        // Checked before advancing, so even a finished enumerator throws instead of returning
        // false once the collection is dirty or a newer enumerator has moved the generation on.
        if (m_collection.m_dirty || m_collection.m_generation != m_generation)
        {
          throw new global::System.InvalidOperationException();
        }
        // Example: with m_count 3, successive calls set m_index to 0, 1 and 2 and return true,
        // then 3 and return false; further calls keep incrementing and keep returning false.
        int value = m_index + 1;
        m_index = value;
        return value < m_count;
      }

      public virtual void Reset()
      {
        // Only the index goes back; the captured count and generation stay, so a reset enumerator
        // on a changed collection still throws.
        m_index = -1;
      }

      private IExtendedProperty GetCurrent()
      {
        int index = m_index;
        // Index -1 before the first MoveNext, or m_count after the end, fails the range test and
        // throws, as does a dirty or changed collection.
        if (index >= 0 && index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
        {
          IExtendedProperty current = m_collection[index];
          global::System.GC.KeepAlive(this);
          return current;
        }
        throw new global::System.InvalidOperationException();
      }

      /// <summary>
      /// Holds no resources of its own, so disposal does nothing beyond suppressing finalization.
      /// </summary>
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
      }

      public void Dispose()
      {
        Dispose(true);
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Holds the native proxy pointer. It is created through ProxyHandle during construction, so
    /// the event accessors can read the field directly afterwards.
    /// </summary>
    private Jaltevio.Interop.Template.ManagedProxyHandle4 m_proxy;

    /// <summary>
    /// While true, every open enumerator throws; in this class only the two enumerator factories
    /// clear it.
    /// </summary>
    private bool m_dirty;
    /// <summary>
    /// Incremented only when an enumerator is requested while the dirty flag is set, which
    /// invalidates every enumerator created before that request.
    /// </summary>
    private int m_generation;

    /// <summary>
    /// Each event has its own weak delegate list, left null until the event is first subscribed,
    /// unsubscribed or raised.
    /// </summary>
    private WeakMulticastDelegate m_ItemAdding;

    private WeakMulticastDelegate m_ItemAdded;

    private WeakMulticastDelegate m_ItemChanging;

    private WeakMulticastDelegate m_ItemChanged;

    private WeakMulticastDelegate m_ItemRemoving;

    private WeakMulticastDelegate m_ItemRemoved;

    private WeakMulticastDelegate m_Clearing;

    private WeakMulticastDelegate m_Cleared;

    internal unsafe ExtendedPropertyCollection(Jaltevio_.System.Template.NativeCollection2* unmanagedObject)
    {
      m_dirty = false;
      // The 160-byte block is handed to the proxy constructor. If that call throws, constructed stays
      // false and the finally block frees the block, so nothing leaks.
      Jaltevio.Interop.Template.NativeTemplateRecord42* memory = (Jaltevio.Interop.Template.NativeTemplateRecord42*)Module1.@new(160uL);
      bool constructed = false;
      Jaltevio.Interop.Template.NativeTemplateRecord42* proxy;
      try
      {
        if (memory != null)
        {
          // The collection itself and the unmanaged object are passed to the native proxy
          // constructor, which builds the proxy in the freshly allocated block.
          proxy = Module1.ConstructExtendedPropertyCollectionProxy(memory, this, unmanagedObject, 1);
          constructed = true;
        }
        else
        {
          // If allocation returned null, no proxy is built and the handle receives null;
          // constructed is still set so the finally block does not delete the null block.
          proxy = null;
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
        {
          Module1.delete(memory, 160uL);
        }
      }
      // Reading ProxyHandle creates m_proxy on first access, so the field exists before any event
      // accessor uses it directly.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
      // Keeps this object reachable until the proxy pointer has been stored.
      global::System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Copies all items into a, starting at a[index]. Example: with Count 3 and index 2, a[2],
    /// a[3] and a[4] receive items 0, 1 and 2. The array must hold at least index + Count slots.
    /// </summary>
    public virtual void CopyTo(IExtendedProperty[] a, int index)
    {
      // With Count 0 the loop body never runs, so the array is never touched, not even checked for
      // null.
      int position;
      int count = Count;
      position = 0;
      if (position < count)
      {
        int offset = index;
        do
        {
          a[offset + position] = this[position];
          position++;
        }
        while (position < count);
      }
    }

    public virtual bool IsReadOnly
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return false;
      }
    }

    public virtual global::System.Collections.Generic.IEnumerator<IExtendedProperty> GetEnumerator()
    {
      // Getting a new enumerator clears the dirty flag. A change before it moves
      // m_generation on, so an enumerator still open on this collection stays invalid.
      if (m_dirty)
        m_generation++;
      m_dirty = false;
      return new Enumerator(this);
    }

    /// <summary>
    /// Repeats the generic method's dirty and generation step, so both kinds of enumerator share
    /// one counter and invalidate each other's older instances.
    /// </summary>
    public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
    {
      if (m_dirty)
        m_generation++;
      m_dirty = false;
      return new Enumerator(this);
    }

    /// <summary>
    /// The non-generic IEnumerable entry point goes through GetUntypedEnumerator, so it takes the
    /// same generation step.
    /// </summary>
    global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
    {
      return GetUntypedEnumerator();
    }

    /// <summary>
    /// Creates the list on first call, so any accessor or raise method that calls this allocates it
    /// even when nothing subscribes.
    /// </summary>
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
        // The list is converted to bool before the add, and the native hook is attached only when
        // that value was false, so later subscriptions do not attach it again.
        bool hadHandlers = GetItemAdding();
        GetItemAdding().Add(value);
        if (!hadHandlers)
        {
          // The raw pointer is read from m_proxy, and KeepAlive keeps this collection, and with it
          // the handle, reachable until the pointer has been read.
          Jaltevio.Interop.Template.NativeTemplateRecord42* ptr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemAdding(ptr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        // Reads the list's bool value before and after the removal and detaches the native hook
        // only on a change from true to false, so removing an unknown handler leaves the hook
        // attached.
        bool hadHandlers = GetItemAdding();
        GetItemAdding().Remove(value);
        bool hasHandlers = GetItemAdding();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* ptr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemAdding(ptr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
    {
      // Packs sender and e into a two-element array, the form in which the weak list passes
      // arguments on to its targets.
      object[] args = new object[2] { sender, e };
      GetItemAdding().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemAdded
    {
      add
      {
        bool hadHandlers = GetItemAdded();
        GetItemAdded().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemAdded(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetItemAdded();
        GetItemAdded().Remove(value);
        bool hasHandlers = GetItemAdded();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemAdded(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
    {
      // Raises through the ItemAdded list only; the other events' lists are not involved.
      object[] args = new object[2] { sender, e };
      GetItemAdded().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanging
    {
      add
      {
        bool hadHandlers = GetItemChanging();
        GetItemChanging().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemChanging(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetItemChanging();
        GetItemChanging().Remove(value);
        bool hasHandlers = GetItemChanging();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemChanging(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
    {
      object[] args = new object[2] { sender, e };
      GetItemChanging().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanged
    {
      add
      {
        bool hadHandlers = GetItemChanged();
        GetItemChanged().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemChanged(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetItemChanged();
        GetItemChanged().Remove(value);
        bool hasHandlers = GetItemChanged();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemChanged(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
    {
      object[] args = new object[2] { sender, e };
      GetItemChanged().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoving
    {
      add
      {
        bool hadHandlers = GetItemRemoving();
        GetItemRemoving().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemRemoving(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetItemRemoving();
        GetItemRemoving().Remove(value);
        bool hasHandlers = GetItemRemoving();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemRemoving(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
    {
      object[] args = new object[2] { sender, e };
      GetItemRemoving().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoved
    {
      add
      {
        bool hadHandlers = GetItemRemoved();
        GetItemRemoved().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachItemRemoved(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetItemRemoved();
        GetItemRemoved().Remove(value);
        bool hasHandlers = GetItemRemoved();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachItemRemoved(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
    {
      object[] args = new object[2] { sender, e };
      GetItemRemoved().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Clearing
    {
      add
      {
        bool hadHandlers = GetClearing();
        GetClearing().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachClearing(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetClearing();
        GetClearing().Remove(value);
        bool hasHandlers = GetClearing();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachClearing(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
    {
      object[] args = new object[2] { sender, e };
      GetClearing().Invoke(args);
      global::System.GC.KeepAlive(this);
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
    /// Same attach and detach scheme as ItemAdding, with its own list and native hook pair.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Cleared
    {
      add
      {
        bool hadHandlers = GetCleared();
        GetCleared().Add(value);
        if (!hadHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionAttachCleared(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = GetCleared();
        GetCleared().Remove(value);
        bool hasHandlers = GetCleared();
        if (hadHandlers && !hasHandlers)
        {
          Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
          global::System.GC.KeepAlive(this);
          Module1.ExtendedPropertyCollectionDetachCleared(intPtr);
        }
        global::System.GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
    {
      // As with every raise method, calling this with no subscribers still creates the Cleared
      // list before invoking it.
      object[] args = new object[2] { sender, e };
      GetCleared().Invoke(args);
      global::System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the raw proxy pointer without a null check; KeepAlive holds this object reachable
    /// until the pointer has been read.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord42* GetProxy()
    {
      Jaltevio.Interop.Template.NativeTemplateRecord42* intPtr = m_proxy.Proxy();
      global::System.GC.KeepAlive(this);
      return intPtr;
    }

    [Browsable(false)]
    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
      // Created on first access; the constructor's assignment through this getter is what normally
      // creates it.
      get
      {
        if (m_proxy == null)
        {
          m_proxy = new Jaltevio.Interop.Template.ManagedProxyHandle4();
        }
        return m_proxy;
      }
    }

    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only explicit disposal clears the handle; a false argument does nothing here.
      if (disposing)
      {
        ProxyHandle.Handle = null;
        global::System.GC.KeepAlive(this);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // SuppressFinalize follows Dispose(true) so that no finalization runs for this object after
      // explicit disposal.
      global::System.GC.SuppressFinalize(this);
      global::System.GC.KeepAlive(this);
    }
  }
}

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Typed handle whose Proxy method casts the stored Handle back to the native proxy record
  /// pointer used by the event accessors and GetProxy.
  /// </summary>
  internal class ManagedProxyHandle4 : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord42* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord42*)Handle; }
    public ManagedProxyHandle4()
    {
    }
  }
}

namespace Jaltevio.System
{
  /// <summary>
  /// Declares no members of its own beyond an empty parameterless constructor.
  /// </summary>
  internal class IExtendedPropertyCollectionRegistration : Jaltevio.Interop.IConversionRegistration
  {
    public IExtendedPropertyCollectionRegistration()
    {
    }
  }
}
