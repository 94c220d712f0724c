/*
 * Wraps a native collection record (NativeTemplateRecord44) as an ILIStringCollection of LIString
 * values, with eight item and clear events and XML serialization. The constructor allocates a
 * 160-byte block and hands it to Module1.bmkd together with this object. It stores the result in a
 * lazily created CollectionProxyHandle5, which every event accessor later reads through m_proxy.
 * Each event keeps its handlers in a WeakMulticastDelegate. It calls one Module1 hook when the
 * list's bool conversion turns from false to true on an add, and its pair when it turns from true
 * to false on a remove. Enumerators snapshot Count and m_generation, and they fail once the
 * collection is dirty or a newer enumeration has bumped the generation.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Jaltevio.System
{
  public partial class LIStringCollection : ILIStringCollection, ICollectionEvents, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.Interop.IProxyContainer, global::System.ICloneable, IDisposable
  {
    /// <summary>
    /// Created by the ProxyHandle getter, which the constructor goes through, so event accessors
    /// can read it directly. Dispose clears its Handle but keeps the object.
    /// </summary>
    private CollectionProxyHandle5 m_proxy;
    /// <summary>
    /// Stays null until ItemsName is set or the ItemName setter derives it; while it is null or
    /// empty, the getter answers "Items".
    /// </summary>
    private string m_itemsName;
    private string m_itemName;
    /// <summary>
    /// Works with m_generation: while it is true, every enumerator throws. The next GetEnumerator
    /// or GetUntypedEnumerator clears it and bumps the generation.
    /// </summary>
    private bool m_dirty;
    private int m_generation;
    /// <summary>
    /// There is one lazily created handler list per event. Each stays null until its Get method
    /// first runs, which every add, remove and raise does.
    /// </summary>
    private WeakMulticastDelegate m_ItemAdding;
    private WeakMulticastDelegate m_ItemAdded;
    private WeakMulticastDelegate m_ItemChanging;
    private WeakMulticastDelegate m_ItemChanged;
    private WeakMulticastDelegate m_ItemRemoving;
    private WeakMulticastDelegate m_ItemRemoved;
    private WeakMulticastDelegate m_Clearing;
    private WeakMulticastDelegate m_Cleared;

    public virtual string ItemsName
    {
      // Null and empty both map to "Items", so clearing the name restores the default element name
      // used by ReadXml and WriteXml.
      get => string.IsNullOrEmpty(m_itemsName) ? "Items" : m_itemsName;
      set => m_itemsName = value;
    }

    public virtual string ItemName
    {
      get => m_itemName;
      set
      {
        m_itemName = value;
        // The plural is derived only while m_itemsName is still null. Setting ItemName to "Entry"
        // yields "Entrys", but a later ItemName change keeps that earlier plural.
        if (m_itemsName == null && value != null)
          m_itemsName = m_itemName + "s";
        GC.KeepAlive(this);
      }
    }

    public virtual void CopyTo(LIString[] _array, int arrayIndex)
    {
      if (_array == null)
        throw new ArgumentNullException();
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException();
      // Room is checked item by item, so an overflow throws only after the earlier items are
      // written. With a length-3 array, arrayIndex 2 and two items, slot 2 gets the first item;
      // the second reaches index 3, which is greater than lastIndex 2, and throws.
      int lastIndex = _array.Length - 1;
      int index = arrayIndex;
      // Goes through GetEnumerator, so a pending dirty flag is cleared and the generation is
      // bumped before copying, which invalidates other live enumerators.
      using (IEnumerator<LIString> enumerator = this.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          LIString current = enumerator.Current;
          if (index > lastIndex)
            throw new ArgumentException();
          _array[index] = current;
          ++index;
        }
      }
      GC.KeepAlive(this);
    }

    public virtual bool IsReadOnly => false;

    public virtual IEnumerator<LIString> GetEnumerator()
    {
      // Starting an enumeration after a change invalidates every earlier enumerator. With m_dirty
      // true and m_generation 3, the counter becomes 4, so an enumerator created at 3 throws on
      // its next MoveNext. With no pending change the generation is kept, and several enumerators
      // can run side by side.
      if (m_dirty)
        m_generation++;
      m_dirty = false;
      return (IEnumerator<LIString>) new LIStringCollection.Enumerator(this);
    }

    public virtual IEnumerator GetUntypedEnumerator()
    {
      // Uses the same dirty and generation handling as GetEnumerator, so both paths invalidate
      // older enumerators in the same way.
      if (m_dirty)
        m_generation++;
      m_dirty = false;
      return (IEnumerator) new LIStringCollection.Enumerator(this);
    }

    /// <summary>
    /// Non-generic enumeration routes through the virtual GetUntypedEnumerator, so overrides of it
    /// apply here too.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => (IEnumerator) this.GetUntypedEnumerator();

    /// <summary>
    /// Creates the ItemAdding list on first use. Add, remove and raise all go through here, so none
    /// of them sees a null list.
    /// </summary>
    private WeakMulticastDelegate GetItemAdding()
    {
      if (m_ItemAdding == null)
        m_ItemAdding = new WeakMulticastDelegate();
      return m_ItemAdding;
    }

    public virtual unsafe event CollectionEventHandler ItemAdding
    {
      add
      {
        // The list's bool conversion is read before the add. Module1.bmkc runs only when that
        // value was false, so further adds do not call it again.
        bool hadHandlers = (bool) GetItemAdding();
        GetItemAdding().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          // The KeepAlive holds the collection, and with it the proxy handle, reachable until the
          // raw record pointer has been read for the native hook.
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmkc(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemAdding();
        GetItemAdding().Remove(value);
        // Module1.bmkb runs only when the bool conversion changes from true to false across this
        // remove, mirroring the add side.
        if (hadHandlers && !(bool) GetItemAdding())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmkb(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
    {
      // Handlers receive sender and arguments packed into an object array for
      // WeakMulticastDelegate.Invoke.
      GetItemAdding().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetItemAdded()
    {
      if (m_ItemAdded == null)
        m_ItemAdded = new WeakMulticastDelegate();
      return m_ItemAdded;
    }

    public virtual unsafe event CollectionEventHandler ItemAdded
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmka on add is paired with Module1.bmjz
        // on remove.
        bool hadHandlers = (bool) GetItemAdded();
        GetItemAdded().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmka(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemAdded();
        GetItemAdded().Remove(value);
        if (hadHandlers && !(bool) GetItemAdded())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjz(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
    {
      GetItemAdded().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetItemChanging()
    {
      if (m_ItemChanging == null)
        m_ItemChanging = new WeakMulticastDelegate();
      return m_ItemChanging;
    }

    public virtual unsafe event CollectionEventHandler ItemChanging
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmju on add is paired with Module1.bmjt
        // on remove.
        bool hadHandlers = (bool) GetItemChanging();
        GetItemChanging().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmju(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemChanging();
        GetItemChanging().Remove(value);
        if (hadHandlers && !(bool) GetItemChanging())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjt(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
    {
      GetItemChanging().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetItemChanged()
    {
      if (m_ItemChanged == null)
        m_ItemChanged = new WeakMulticastDelegate();
      return m_ItemChanged;
    }

    public virtual unsafe event CollectionEventHandler ItemChanged
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmjs on add is paired with Module1.bmjr
        // on remove.
        bool hadHandlers = (bool) GetItemChanged();
        GetItemChanged().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjs(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemChanged();
        GetItemChanged().Remove(value);
        if (hadHandlers && !(bool) GetItemChanged())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjr(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
    {
      GetItemChanged().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetItemRemoving()
    {
      if (m_ItemRemoving == null)
        m_ItemRemoving = new WeakMulticastDelegate();
      return m_ItemRemoving;
    }

    public virtual unsafe event CollectionEventHandler ItemRemoving
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmjy on add is paired with Module1.bmjx
        // on remove.
        bool hadHandlers = (bool) GetItemRemoving();
        GetItemRemoving().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjy(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemRemoving();
        GetItemRemoving().Remove(value);
        if (hadHandlers && !(bool) GetItemRemoving())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjx(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
    {
      GetItemRemoving().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetItemRemoved()
    {
      if (m_ItemRemoved == null)
        m_ItemRemoved = new WeakMulticastDelegate();
      return m_ItemRemoved;
    }

    public virtual unsafe event CollectionEventHandler ItemRemoved
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmjw on add is paired with Module1.bmjv
        // on remove.
        bool hadHandlers = (bool) GetItemRemoved();
        GetItemRemoved().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjw(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetItemRemoved();
        GetItemRemoved().Remove(value);
        if (hadHandlers && !(bool) GetItemRemoved())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjv(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
    {
      GetItemRemoved().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetClearing()
    {
      if (m_Clearing == null)
        m_Clearing = new WeakMulticastDelegate();
      return m_Clearing;
    }

    public virtual unsafe event CollectionEventHandler Clearing
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmjq on add is paired with Module1.bmjp
        // on remove.
        bool hadHandlers = (bool) GetClearing();
        GetClearing().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjq(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetClearing();
        GetClearing().Remove(value);
        if (hadHandlers && !(bool) GetClearing())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjp(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
    {
      GetClearing().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetCleared()
    {
      if (m_Cleared == null)
        m_Cleared = new WeakMulticastDelegate();
      return m_Cleared;
    }

    public virtual unsafe event CollectionEventHandler Cleared
    {
      add
      {
        // Follows the same pattern as ItemAdding: Module1.bmjo on add is paired with Module1.bmjn
        // on remove.
        bool hadHandlers = (bool) GetCleared();
        GetCleared().Add(value);
        if (!hadHandlers)
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjo(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetCleared();
        GetCleared().Remove(value);
        if (hadHandlers && !(bool) GetCleared())
        {
          LIStringCollection stringCollection = this;
          NativeTemplateRecord44* proxy = stringCollection.m_proxy.Proxy();
          GC.KeepAlive(stringCollection);
          Module1.bmjn(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
    {
      GetCleared().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    public virtual void ReadXml(XmlReader r)
    {
      // The reader must be at an element named ItemsName. Otherwise XmlReader.ReadStartElement
      // throws XmlException; when it succeeds, the reader moves past the start tag.
      r.ReadStartElement(ItemsName);
      // An immediate end tag skips the loop and adds no items. WriteXml produces that form for an
      // empty collection through WriteFullEndElement.
      if (r.NodeType != XmlNodeType.EndElement)
      {
        do
        {
          // Each child is read as an element named m_itemName and appended through Add. The loop
          // stops only at an end tag, so the helper must advance the reader past every item it
          // reads.
          this.Add(Jaltevio.System.Xml.Helper.ReadElementLIString(r, m_itemName));
        }
        while (r.NodeType != XmlNodeType.EndElement);
      }
      // Consumes the closing ItemsName tag, leaving the reader after this collection's element.
      r.ReadEndElement();
      GC.KeepAlive(this);
    }

    public virtual void WriteXml(XmlWriter w)
    {
      w.WriteStartElement(ItemsName);
      // Enumerating this goes through GetEnumerator, so writing also clears a pending dirty flag
      // and invalidates older enumerators.
      foreach (LIString lsString in (IEnumerable<LIString>) this)
        Jaltevio.System.Xml.Helper.WriteElementLIString(w, m_itemName, lsString);
      // A full end tag is written even for an empty collection, giving <Items></Items> rather than
      // a self-closing element, which is the form ReadXml's end-tag check handles.
      w.WriteFullEndElement();
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Reads the pointer from m_proxy at call time; the KeepAlive holds the collection until that
    /// read is done.
    /// </summary>
    internal unsafe NativeTemplateRecord44* GetProxy()
    {
      NativeTemplateRecord44* intPtr = m_proxy.Proxy();
      GC.KeepAlive(this);
      return intPtr;
    }

    /// <summary>
    /// Runs Library.Initialize once, before any static or instance member of this type is first
    /// used.
    /// </summary>
    static LIStringCollection() => Library.Initialize();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [ReadOnly(true)]
    [Browsable(false)]
    public virtual SafeProxyHandle ProxyHandle
    {
      get
      {
        // Created on first access. The constructor assigns Handle through this getter, so m_proxy
        // exists before any event accessor reads it directly.
        if (m_proxy == null)
          m_proxy = new CollectionProxyHandle5();
        return (SafeProxyHandle) m_proxy;
      }
    }

    internal unsafe LIStringCollection(Jaltevio_.System.Template.yv* unmanagedObject)
    {
      // Writes the field and bypasses the ItemName setter, so no ItemsName is derived.
      m_itemName = "Item";
      m_dirty = false;
      // The 160-byte block goes to Module1.bmkd with this object, the unmanaged object and 1. The
      // return value, not the raw block, becomes the handle.
      NativeTemplateRecord44* memory = (NativeTemplateRecord44*) Module1.@new(160UL);
      bool constructed = false;
      NativeTemplateRecord44* proxy;
      try
      {
        if (memory != null)
        {
          proxy = Module1.bmkd(memory, this, unmanagedObject, 1);
          constructed = true;
        }
        else
        {
          // A null allocation leaves the proxy handle null instead of throwing.
          proxy = null;
          constructed = true;
        }
      }
      finally
      {
        // constructed is still false only when Module1.bmkd threw, so the raw block is deleted
        // before the exception propagates.
        if (!constructed)
          Module1.delete((void*) memory, 160UL);
      }
      NativeTemplateRecord44* handle = proxy;
      // Assigning through ProxyHandle creates the CollectionProxyHandle5 here. The cast stores the
      // record as a general proxy pointer.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) handle;
      GC.KeepAlive(this);
    }

    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only the explicit path clears the handle; a call with false does nothing.
      if (disposing)
      {
        // Clears the Handle but keeps m_proxy itself, so later accessors still reach the handle
        // object.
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

    /// <summary>
    /// A forward-only cursor that reads items through the collection's indexer. It holds no native
    /// state, so its Dispose has nothing to release.
    /// </summary>
    internal class Enumerator : IEnumerator<LIString>, IEnumerator, IDisposable
    {
      private int m_index;
      private int m_count;
      private int m_generation;
      private LIStringCollection m_collection;

      public Enumerator(LIStringCollection collection)
      {
        m_index = -1;
        // Count is captured once, and only indexes below this snapshot are visited. Changes are
        // caught only through the dirty flag and the generation check.
        m_count = collection.Count;
        m_generation = collection.m_generation;
        m_collection = collection;
      }

      LIString IEnumerator<LIString>.Current => this.GetCurrent();

      public virtual object Current => this.GetCurrent();

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool MoveNext()
      {
        // Fails as soon as the collection is dirty or a newer enumeration has bumped the
        // generation, even if the item count is unchanged.
        if (m_collection.m_dirty || m_collection.m_generation != m_generation)
          throw new InvalidOperationException();
        // The index keeps growing past the end, so calls after the last item keep returning false.
        // With m_count 2, the calls return true, true, false, false.
        int index = m_index + 1;
        m_index = index;
        return index < m_count;
      }

      /// <summary>
      /// Only rewinds the index. Count and the generation are not re-read, so a stale enumerator
      /// stays stale.
      /// </summary>
      public virtual void Reset() => m_index = -1;

      private LIString GetCurrent()
      {
        int mIndex = m_index;
        // Current is valid only after a MoveNext that returned true. Index -1 before the first
        // MoveNext, or an index at or past m_count, throws InvalidOperationException.
        if (mIndex >= 0 && mIndex < m_count)
        {
          LIStringCollection mCollection = m_collection;
          // Repeats MoveNext's staleness check, so Current cannot read a changed collection
          // through the indexer.
          if (!mCollection.m_dirty && mCollection.m_generation == m_generation)
          {
            LIString lsString = mCollection[mIndex];
            GC.KeepAlive(this);
            return lsString;
          }
        }
        throw new InvalidOperationException();
      }

      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
      }
    }
  }
}
