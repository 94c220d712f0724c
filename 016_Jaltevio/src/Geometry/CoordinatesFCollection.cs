using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System.Template;


namespace Jaltevio.Geometry
{
  /// <summary>
  /// Represents a mutable collection of items.
  /// </summary>
  public partial class CoordinatesFCollection : ICoordinatesFCollection, ICollectionEvents, ISerializable, IProxyContainer, IDisposable
  {
    private TemplateProxyHandle2 m_proxy;
    
    /// <summary>
    /// Runs once before any instance is built or any static member is used, so the native library
    /// is ready before a native object is constructed.
    /// </summary>
    static CoordinatesFCollection()
    {
      Library.Initialize();
    }
    
    /// <summary>
    /// Wraps an existing native object; the 0xA0-byte native record allocated here is owned by the
    /// proxy handle once construction succeeds.
    /// </summary>
    internal unsafe CoordinatesFCollection(NativeHandle45* unmanagedObject)
    {
      this.m_dirty = false;
      // The allocation size must match the size passed to delete in the finally block.
      var proxy = (NativeTemplateRecord15*) Module1.@new(0xA0UL);
      // The flag is set only after construction returns, so an exception from the native
      // constructor frees the record instead of leaking it.
      bool isSuccess = false;
      NativeTemplateRecord15* nativeHandle;
      try
      {
        if (proxy != null)
        {
          nativeHandle = Module1.ConstructCoordinatesFCollection(proxy, this, unmanagedObject, 1);
          isSuccess = true;
        }
        else
        {
          // A failed allocation leaves the handle null rather than throwing here.
          nativeHandle = null;
          isSuccess = true;
        }
      }
      finally
      {
        if (!isSuccess)
          Module1.delete(proxy, 0xA0UL);
      }
      // The handle is assigned only after the try block, so a partly built record is never handed
      // to the proxy.
      this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)nativeHandle;
      // Default XML names; ItemsName falls back to "Items" only when this is later set to null or
      // empty.
      m_itemsName = "CoordinatesCollection";
      m_itemName = "Coordinates";
    }
    
    #region IList<ICoordinatesF> Members
    /// <summary>
    /// Copies the elements of the collection to an array, starting at a particular array index.
    /// </summary>
    /// <param name="a">The array.</param>
    /// <param name="index">The zero-based index in the array at which copying begins.</param>
    public virtual void CopyTo(ICoordinatesF[] a, int index)
    {
      // Count is read once, so items added while copying are not copied.
      int h = this.Count;
      int i = 0;
      // With an empty collection nothing is copied; a negative index is not rejected here.
      if (i < h)
      {
        // The offset moves each item to the start index, so the first item lands at a[index]; with
        // index 2 and Count 3, items 0 to 2 go to a[2] to a[4].
        var offset = index;
        do
        {
          a[offset + i] = this[i];
          i++;
        }
        while (i < h);
      }
    }
    #endregion
    
    
    #region ICollection<ICoordinatesF> Members
    /// <summary>
    /// Determines whether the collection is read-only.
    /// </summary>
    public virtual bool IsReadOnly
    {
      get
      {
        return false;
      }
    }
    #endregion
    
    #region IEnumerable<ICoordinatesF> Members
    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    public virtual IEnumerator<ICoordinatesF> GetEnumerator()
    {
      // Clearing the dirty flag lets the new enumerator run; a change before it moves
      // m_generation on, so an enumerator still open stays invalid.
      if (this.m_dirty)
        this.m_generation++;
      this.m_dirty = false;
      return (IEnumerator<ICoordinatesF>) new Enumerator(this);
    }
    #endregion
    
    #region IEnumerable Members
    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
    {
      if (this.m_dirty)
        this.m_generation++;
      this.m_dirty = false;
      return (global::System.Collections.IEnumerator) new Enumerator(this);
    }
    
    global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetUntypedEnumerator();
    }
    #endregion
    
    #region ICollection Members
    private string m_itemsName;
    /// <summary>
    /// Gets the sequence name for items in the collection.
    /// </summary>
    public virtual string ItemsName
    {
      get
      {
        // Null or empty falls back to "Items", so WriteXml and ReadXml, which read the field
        // directly, can use a different name from this property.
        var a = m_itemsName;
        if (String.IsNullOrEmpty(a))
          return "Items";
        else
          return a;
      }
      set
      {
        this.m_itemsName = value;
        return;
      }
    }
    
    private string m_itemName;
    /// <summary>
    /// Gets or sets the element name for the collection.
    /// </summary>
    public virtual string ItemName
    {
      get
      {
        return this.m_itemName;
      }
      set
      {
        // The old sequence name is read before the assignment so it can be derived only when none
        // was set; setting ItemName "Point" with no sequence name gives "Points".
        var a = m_itemsName;
        this.m_itemName = value;
        if ((a == null) && (value != null))
          this.m_itemsName = m_itemName + "s";
        // Keeps this object reachable until the setter finishes.
        GC.KeepAlive(this);
        return;
      }
    }
    
    private WeakMulticastDelegate m_ItemAdding;
    /// <summary>
    /// Created on first use, so an event never subscribed to costs no delegate list.
    /// </summary>
    private WeakMulticastDelegate GetItemAdding()
    {
      var a = m_ItemAdding;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemAdding = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs before a collection element is added.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemAdding
    {
      add
      {
        // The cast tells whether any handler was present before this one, so the native hook is
        // attached only on the first subscription.
        var b = (bool) GetItemAdding();
        GetItemAdding().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          // KeepAlive comes before the native call so the collection stays reachable while its
          // proxy pointer is in use.
          Module1.AttachItemAdding(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        // The native hook is detached only when this removal empties a list that had handlers, so
        // removing an unknown handler from an empty list does not detach twice.
        bool c = true;
        bool b = false;
        b = (bool) GetItemAdding();
        GetItemAdding().Remove(value);
        if ((b == c) & !(bool) GetItemAdding())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemAdding(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemAdding event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemAdding(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemAdding();
      // Handlers are held weakly, so a subscriber that has been collected is not called and is not
      // kept alive by this collection.
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_ItemAdded;
    private WeakMulticastDelegate GetItemAdded()
    {
      var a = m_ItemAdded;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemAdded = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs after a collection element is added.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemAdded
    {
      add
      {
        // Same first-subscriber rule as ItemAdding: only the first handler attaches the native
        // notification.
        var b = (bool) GetItemAdded();
        GetItemAdded().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachItemAdded(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetItemAdded();
        GetItemAdded().Remove(value);
        // Detaches only on the change from some handlers to none.
        if ((b == c) & !(bool) GetItemAdded())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemAdded(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemAdded event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemAdded(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemAdded();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_ItemChanging;
    private WeakMulticastDelegate GetItemChanging()
    {
      var a = m_ItemChanging;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemChanging = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs before a collection element changes.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanging
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetItemChanging();
        GetItemChanging().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachItemChanging(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetItemChanging();
        GetItemChanging().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetItemChanging())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemChanging(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemChanging event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemChanging(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemChanging();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_ItemChanged;
    private WeakMulticastDelegate GetItemChanged()
    {
      var a = m_ItemChanged;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemChanged = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs after a collection element changes.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanged
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetItemChanged();
        GetItemChanged().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachItemChanged(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetItemChanged();
        GetItemChanged().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetItemChanged())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemChanged(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemChanged event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemChanged(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemChanged();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_ItemRemoving;
    private WeakMulticastDelegate GetItemRemoving()
    {
      var a = m_ItemRemoving;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemRemoving = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs before a collection element is removed.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoving
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetItemRemoving();
        GetItemRemoving().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachItemRemoving(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetItemRemoving();
        GetItemRemoving().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetItemRemoving())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemRemoving(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemRemoving event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemRemoving(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemRemoving();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_ItemRemoved;
    private WeakMulticastDelegate GetItemRemoved()
    {
      var a = m_ItemRemoved;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_ItemRemoved = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs after a collection element is removed.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoved
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetItemRemoved();
        GetItemRemoved().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachItemRemoved(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetItemRemoved();
        GetItemRemoved().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetItemRemoved())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachItemRemoved(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the ItemRemoved event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_ItemRemoved(Object sender, ICollectionEventArgs e)
    {
      var a = GetItemRemoved();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_Clearing;
    private WeakMulticastDelegate GetClearing()
    {
      var a = m_Clearing;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_Clearing = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs before clearing the collection.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Clearing
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetClearing();
        GetClearing().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachClearing(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetClearing();
        GetClearing().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetClearing())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachClearing(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the Clearing event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_Clearing(Object sender, ICollectionEventArgs e)
    {
      var a = GetClearing();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    
    
    private WeakMulticastDelegate m_Cleared;
    private WeakMulticastDelegate GetCleared()
    {
      var a = m_Cleared;
      if (a == null)
      {
        a = new WeakMulticastDelegate();
        this.m_Cleared = a;
      }
      return a;
    }
    /// <summary>
    /// Occurs after clearing the collection.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Cleared
    {
      add
      {
        // Same first-subscriber rule as ItemAdding.
        var b = (bool) GetCleared();
        GetCleared().Add(value);
        if (!b)
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.AttachCleared(a);
        }
        GC.KeepAlive(this);
        return;
      }
      remove
      {
        bool c = true;
        bool b = false;
        b = (bool) GetCleared();
        GetCleared().Remove(value);
        // Detaches only when the last handler goes.
        if ((b == c) & !(bool) GetCleared())
        {
          var a = m_proxy.Proxy();
          GC.KeepAlive(this);
          Module1.DetachCleared(a);
        }
        GC.KeepAlive(this);
        return;
      }
    }
    
    
    /// <summary>
    /// Raises the Cleared event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event arguments.</param>
    public virtual void raise_Cleared(Object sender, ICollectionEventArgs e)
    {
      var a = GetCleared();
      a.Invoke(new object[] {sender, e});
      GC.KeepAlive(this);
      return;
    }
    #endregion
    #region IProxyContainer Members
    /// <summary>
    /// While true, any enumerator throws on MoveNext and Current; getting a new enumerator sets it
    /// back to false.
    /// </summary>
    private bool m_dirty;
    private int m_generation;
    
    internal unsafe NativeTemplateRecord15* GetProxy()
    {
      var a = m_proxy.Proxy();
      GC.KeepAlive(this);
      return a;
    }
    #endregion
    #region IHandleContainer Members
    /// <summary>
    /// Gets a safe handle object for the underlying unmanaged object.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(true)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle
    {
      get
      {
        // Created lazily, so the constructor can assign the native handle through this property
        // before m_proxy exists.
        if (m_proxy == null)
          m_proxy = new TemplateProxyHandle2();
        return m_proxy;
      }
    }
    #endregion
    
    #region ISerializable Members
    /// <summary>
    /// Writes a serialized representation to an XML stream.
    /// </summary>
    /// <param name="w">The stream.</param>
    public virtual void WriteXml(XmlWriter w)
    {
      // Uses the field, not ItemsName, so the "Items" fallback does not apply here.
      var i = this.m_itemsName;
      w.WriteStartElement(i);
      var h = ((IEnumerable<ICoordinatesF>) this).GetEnumerator();
      try
      {
        while (h.MoveNext())
        {
          var a = h.Current;
          // A null format provider leaves number formatting to Helper.
          Jaltevio.System.Serialization.Xml.Helper.Write(w, a, this.ItemName, (IFormatProvider) null);
        }
      }
      finally
      {
        if (h != null)
          ((IDisposable) h).Dispose();
      }
      // A full end tag is written even for an empty collection, so ReadXml sees a separate end
      // element.
      w.WriteFullEndElement();
      GC.KeepAlive(this);
      return;
    }
    
    /// <summary>
    /// Reads a serialized representation from an XML stream.
    /// </summary>
    /// <param name="r">The stream.</param>
    public virtual void ReadXml(XmlReader r)
    {
      var g = this.m_itemsName;
      ICoordinatesF a = default(ICoordinatesF);
      // Reading replaces the contents; existing items are cleared first, which raises the clearing
      // events.
      this.Clear();
      r.ReadStartElement(g);
      // An empty sequence element is skipped straight to its end tag.
      if (r.NodeType != XmlNodeType.EndElement)
        do
        {
          // Each item starts as a fresh object for Helper.Read to fill.
          a = new CoordinatesF(AxisEnum.X);
          Jaltevio.System.Serialization.Xml.Helper.Read(r, ref a, this.ItemName, (IFormatProvider) null);
          this.Add(a);
        }
        while (r.NodeType != XmlNodeType.EndElement);
      r.ReadEndElement();
      GC.KeepAlive(this);
      return;
    }
    #endregion
    #region IDisposable Members
    /// <summary>
    /// Performs the main task of the Dispose method.
    /// </summary>
    /// <param name="disposing">true if Dispose was called directly, false if it was called by the garbage collector.</param>
    protected virtual unsafe void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Only a direct Dispose releases the native handle; finalization leaves it to the safe
        // handle.
        this.ProxyHandle.Handle = null;
        GC.KeepAlive(this);
      }
      return;
    }
    
    /// <summary>
    /// Releases all resources used by this object.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // The finalizer is suppressed since the native handle has already been released.
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
      return;
    }
    #endregion
    
    #region Enumerator type
    internal class Enumerator : IEnumerator<ICoordinatesF>
    {
      public Enumerator(CoordinatesFCollection collection)
      {
        this.m_index = -1;
        // Count is taken once; items added afterward are not visited.
        this.m_count = collection.Count;
        this.m_generation = collection.m_generation;
        this.m_collection = collection;
      }
      
      #region IEnumerator<ICoordinatesF> Members
      ICoordinatesF IEnumerator<ICoordinatesF>.Current
      {
        get
        {
          return this.GetCurrent();
        }
      }
      #endregion
      #region IEnumerator Members
      /// <summary>
      /// Gets the element in the collection at the current position of the enumerator.
      /// </summary>
      public virtual object Current
      {
        get
        {
          return this.GetCurrent();
        }
      }
      
      /// <summary>
      /// Advances the enumerator to the next element of the collection.
      /// </summary>
      public virtual bool MoveNext()
      {
        // Throws once the collection has been marked dirty, even partway through.
        if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
          throw new InvalidOperationException();
        var i = this.m_index + 1;
        this.m_index = i;
        // With an empty collection the first MoveNext already returns false.
        return (i < this.m_count) ? true : false;
      }
      
      /// <summary>
      /// Sets the enumerator to its initial position, which is before the first element in the collection.
      /// </summary>
      public virtual void Reset()
      {
        this.m_index = -1;
        return;
      }
      #endregion
      
      private ICoordinatesF GetCurrent()
      {
        bool c = true;
        var b = this.m_index;
        var a = b;
        // Before MoveNext or after the end, the index is out of range and Current throws.
        if ((a >= 0) && (a < this.m_count))
        {
          global::Jaltevio.Geometry.CoordinatesFCollection d = this.m_collection;
          if (d.m_dirty != c && d.m_generation == m_generation)
          {
            // Each read goes to the collection indexer, so it reflects the current item at that
            // position.
            var f = d[a];
            GC.KeepAlive(this);
            return f;
          }
        }
        throw new InvalidOperationException();
      }
      
      #region IDisposable Members
      /// <summary>
      /// Performs the main task of the Dispose method.
      /// </summary>
      /// <param name="disposing">true if Dispose was called directly, false if it was called by the garbage collector.</param>
      protected virtual void Dispose(bool disposing)
      {
        return;
      }
      
      /// <summary>
      /// Releases all resources used by this object.
      /// </summary>
      public void Dispose()
      {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
        return;
      }
      #endregion
      
      private int m_index;
      
      private int m_count;
      private int m_generation;
      
      private CoordinatesFCollection m_collection;
    }
    #endregion
  }
}
