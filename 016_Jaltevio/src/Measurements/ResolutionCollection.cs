/*
 * Wraps a native collection of resolutions behind a proxy handle and adds enumeration, XML reading
 * and writing, and eight collection events. The constructor allocates a 160-byte native block,
 * binds it to this object with bajn and stores the result through ProxyHandle; that read creates
 * the m_proxy that the event accessors and GetProxy later use. Each event keeps its handlers in a
 * lazily created WeakMulticastDelegate and calls a pair of native hooks as that list's bool
 * conversion turns from false to true and back. Enumerators copy Count and m_generation when
 * created, and they throw once m_dirty is set or the generation moves on. ReadXml clears the
 * collection and rebuilds it from the reader, and WriteXml emits the matching element layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Helper = Jaltevio.System.Xml.Helper;
namespace Jaltevio.Measurements
{
  public partial class ResolutionCollection : IResolutionCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
  {
    /// <summary>
    /// Key under which each item's magnification is stored in ExtendedPropertiesHelper.Value;
    /// WriteXml reads it and ReadXml sets it.
    /// </summary>
    private static LIString m_resolutionMagnificationPropertyName;
    /// <summary>
    /// Created on the first ProxyHandle read, which the constructor performs; the event accessors
    /// and GetProxy call m_proxy.Proxy() without a null check, so they depend on that read having
    /// happened.
    /// </summary>
    private Jaltevio.Interop.Template.CollectionProxyHandle m_proxy;
    /// <summary>
    /// While true, every enumerator's MoveNext and Current throw InvalidOperationException;
    /// GetEnumerator and GetUntypedEnumerator clear it after advancing m_generation.
    /// </summary>
    private bool m_dirty;
    /// <summary>
    /// Version stamp copied by each Enumerator; it advances only when an enumerator is requested
    /// while m_dirty is true.
    /// </summary>
    private int m_generation;
    /// <summary>
    /// Element names that WriteXml and ReadXml use for the collection and for each item; the
    /// constructor sets them to "Resolutions" and "Resolution".
    /// </summary>
    private string m_itemsName;
    private string m_itemName;
    /// <summary>
    /// One handler list per event, each null until its Get method first runs.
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
    /// Runs once before the type is first used: it builds the magnification key and then calls
    /// Library.Initialize.
    /// </summary>
    static ResolutionCollection()
      {
        m_resolutionMagnificationPropertyName = new LIString("Property.Resolution.Magnification", false);
        Library.Initialize();
      }

    /// <summary>
    /// Binds a new native proxy block to this object and to the given native object, then sets the
    /// XML element names.
    /// </summary>
    internal unsafe ResolutionCollection(Jaltevio_.System.Template.NativeBlock14* unmanagedObject)
    {
      this.m_dirty = false;
      // The same 160-byte size is passed to delete in the finally block, so the two values must
      // match.
      Jaltevio.Interop.Template.NativeTemplateRecord35* memory = (Jaltevio.Interop.Template.NativeTemplateRecord35*)(IntPtr)Module1.@new(160UL);
      // constructed stays false only if bajn throws; the finally block then frees the block, so a failed
      // construction leaves no native allocation behind.
      bool constructed = false;
      Jaltevio.Interop.Template.NativeTemplateRecord35* proxy;
      try
      {
        // If the allocation returns null, bajn is skipped and a null pointer becomes the handle,
        // which Proxy() then returns as null.
        if (memory != null)
        {
          proxy = (Jaltevio.Interop.Template.NativeTemplateRecord35*)Module1.bajn(memory, (object)this, unmanagedObject, 1);
          constructed = true;
        }
        else
        {
          proxy = (Jaltevio.Interop.Template.NativeTemplateRecord35*)null;
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
          Module1.delete((void*)memory, 160UL);
      }
      // Reading ProxyHandle here creates m_proxy, so later event accessors and GetProxy find it
      // non-null.
      this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
      // Because m_itemsName is set here, the ItemName setter derives no plural until ItemsName is
      // set to null.
      this.m_itemsName = "Resolutions";
      this.m_itemName = "Resolution";
    }

    /// <summary>
    /// Copies all items into a starting at index. For example, Count 3 and index 2
    /// fill a[2..4]. The array must hold index + Count items.
    /// </summary>
    public virtual void CopyTo(IResolution[] a, int index)
      {
        int count = this.Count;
        // There is no check here: a null array throws NullReferenceException, and an array shorter
        // than index + Count throws IndexOutOfRangeException after the earlier slots have been
        // written.
        for (int i = 0; i < count; i++)
          a[index + i] = this[i];
      }

    /// <summary>
    /// Always reports false, so callers treat the collection as writable.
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
    /// If m_dirty is set, the generation advances before the new enumerator copies it. For example,
    /// with m_dirty true and m_generation 4, the counter becomes 5 and m_dirty becomes false; an
    /// older enumerator still holding 4 throws on its next MoveNext, while the new one holds 5 and
    /// runs.
    /// </summary>
    public virtual IEnumerator<IResolution> GetEnumerator()
      {
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        return (IEnumerator<IResolution>) new ResolutionCollection.Enumerator(this);
      }

    /// <summary>
    /// Applies the same generation rule as GetEnumerator; the non-generic IEnumerable.GetEnumerator
    /// below routes here.
    /// </summary>
    public virtual IEnumerator GetUntypedEnumerator()
      {
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        return (IEnumerator) new ResolutionCollection.Enumerator(this);
      }

    IEnumerator IEnumerable.GetEnumerator() => this.GetUntypedEnumerator();

    /// <summary>
    /// The getter falls back to "Items" when the field is null or empty, but WriteXml and ReadXml
    /// read m_itemsName directly and do not get that fallback.
    /// </summary>
    public virtual string ItemsName
      {
        get
          {
            return !string.IsNullOrEmpty(this.m_itemsName) ? this.m_itemsName : "Items";
          }
        set
          {
            this.m_itemsName = value;
          }
      }

    public virtual string ItemName
      {
        get
          {
            return this.m_itemName;
          }
        set
          {
            this.m_itemName = value;
            // When no collection name is set, one is derived by appending "s", so ItemName "Point"
            // gives ItemsName "Points"; an empty-string m_itemsName is not null and stays as it
            // is.
            if (this.m_itemsName == null && value != null)
              this.m_itemsName = string.Concat(this.m_itemName, "s");
            global::System.GC.KeepAlive(this);
          }
      }

    /// <summary>
    /// Creates the handler list on first use, so the event accessors always convert and change an
    /// existing instance.
    /// </summary>
    private WeakMulticastDelegate GetItemAdding()
      {
        if (this.m_ItemAdding == null)
          this.m_ItemAdding = new WeakMulticastDelegate();
        return this.m_ItemAdding;
      }

    /// <summary>
    /// The add accessor reads the list's bool conversion before adding and calls bajm on the native
    /// proxy if it was false. The remove accessor calls bajl only when the conversion was true
    /// before the removal and false after it, so each hook fires on a change of state and not on
    /// every call.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemAdding
      {
        add
          {
            // The conversion is taken before Add so it reflects the list as it was before this
            // handler joined.
            bool hadHandlers = (bool) this.GetItemAdding();
            this.GetItemAdding().Add((Delegate) value);
            if (!hadHandlers)
              Module1.bajm(this.m_proxy.Proxy());
            // GC.KeepAlive keeps this object reachable until here, so it cannot be collected while
            // the native call that uses its proxy pointer runs.
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemAdding();
            this.GetItemAdding().Remove((Delegate) value);
            // A removal that leaves the conversion true, or one made while it was already false,
            // does not call bajl.
            if (hadHandlers == expected && !(bool) this.GetItemAdding())
              Module1.bajl(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    /// <summary>
    /// Calls the ItemAdding handlers with sender and e packed into a two-element argument array.
    /// </summary>
    [SpecialName]
    public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
      {
        this.GetItemAdding().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetItemAdded()
      {
        if (this.m_ItemAdded == null)
          this.m_ItemAdded = new WeakMulticastDelegate();
        return this.m_ItemAdded;
      }

    /// <summary>
    /// Follows the ItemAdding pattern: bajk runs when an add finds the list's conversion false, and
    /// bajj runs when a remove turns it from true to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemAdded
      {
        add
          {
            bool hadHandlers = (bool) this.GetItemAdded();
            this.GetItemAdded().Add((Delegate) value);
            if (!hadHandlers)
              Module1.bajk(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemAdded();
            this.GetItemAdded().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetItemAdded())
              Module1.bajj(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    /// <summary>
    /// Passes sender and e to the ItemAdded handlers the same way raise_ItemAdding does.
    /// </summary>
    [SpecialName]
    public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
      {
        this.GetItemAdded().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetItemChanging()
      {
        if (this.m_ItemChanging == null)
          this.m_ItemChanging = new WeakMulticastDelegate();
        return this.m_ItemChanging;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with baje on the first transition and bajd when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanging
      {
        add
          {
            bool hadHandlers = (bool) this.GetItemChanging();
            this.GetItemChanging().Add((Delegate) value);
            if (!hadHandlers)
              Module1.baje(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemChanging();
            this.GetItemChanging().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetItemChanging())
              Module1.bajd(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
      {
        this.GetItemChanging().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetItemChanged()
      {
        if (this.m_ItemChanged == null)
          this.m_ItemChanged = new WeakMulticastDelegate();
        return this.m_ItemChanged;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with bajc on the first transition and bajb when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemChanged
      {
        add
          {
            bool hadHandlers = (bool) this.GetItemChanged();
            this.GetItemChanged().Add((Delegate) value);
            if (!hadHandlers)
              Module1.bajc(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemChanged();
            this.GetItemChanged().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetItemChanged())
              Module1.bajb(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
      {
        this.GetItemChanged().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetItemRemoving()
      {
        if (this.m_ItemRemoving == null)
          this.m_ItemRemoving = new WeakMulticastDelegate();
        return this.m_ItemRemoving;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with baji on the first transition and bajh when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoving
      {
        add
          {
            bool hadHandlers = (bool) this.GetItemRemoving();
            this.GetItemRemoving().Add((Delegate) value);
            if (!hadHandlers)
              Module1.baji(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemRemoving();
            this.GetItemRemoving().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetItemRemoving())
              Module1.bajh(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
      {
        this.GetItemRemoving().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetItemRemoved()
      {
        if (this.m_ItemRemoved == null)
          this.m_ItemRemoved = new WeakMulticastDelegate();
        return this.m_ItemRemoved;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with bajg on the first transition and bajf when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler ItemRemoved
      {
        add
          {
            bool hadHandlers = (bool) this.GetItemRemoved();
            this.GetItemRemoved().Add((Delegate) value);
            if (!hadHandlers)
              Module1.bajg(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetItemRemoved();
            this.GetItemRemoved().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetItemRemoved())
              Module1.bajf(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
      {
        this.GetItemRemoved().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetClearing()
      {
        if (this.m_Clearing == null)
          this.m_Clearing = new WeakMulticastDelegate();
        return this.m_Clearing;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with baja on the first transition and baiz when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Clearing
      {
        add
          {
            bool hadHandlers = (bool) this.GetClearing();
            this.GetClearing().Add((Delegate) value);
            if (!hadHandlers)
              Module1.baja(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetClearing();
            this.GetClearing().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetClearing())
              Module1.baiz(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
      {
        this.GetClearing().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    private WeakMulticastDelegate GetCleared()
      {
        if (this.m_Cleared == null)
          this.m_Cleared = new WeakMulticastDelegate();
        return this.m_Cleared;
      }

    /// <summary>
    /// Same pattern as ItemAdding, with baiy on the first transition and baix when the conversion
    /// returns to false.
    /// </summary>
    public virtual unsafe event CollectionEventHandler Cleared
      {
        add
          {
            bool hadHandlers = (bool) this.GetCleared();
            this.GetCleared().Add((Delegate) value);
            if (!hadHandlers)
              Module1.baiy(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }

        remove
          {
            bool expected = true;
            bool hadHandlers = (bool) this.GetCleared();
            this.GetCleared().Remove((Delegate) value);
            if (hadHandlers == expected && !(bool) this.GetCleared())
              Module1.baix(this.m_proxy.Proxy());
            global::System.GC.KeepAlive(this);
          }
      }

    [SpecialName]
    public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
      {
        this.GetCleared().Invoke(new object[2]
        {
          sender,
          e
        });
        global::System.GC.KeepAlive(this);
      }

    /// <summary>
    /// Returns the raw native record pointer held by m_proxy; KeepAlive keeps this object reachable
    /// until the pointer has been read.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord35* GetProxy()
      {
        Jaltevio.Interop.Template.NativeTemplateRecord35* dlgPtr = this.m_proxy.Proxy();
        global::System.GC.KeepAlive(this);
        return dlgPtr;
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [Browsable(false)]
    [ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle
      {
        get
          {
            if (this.m_proxy == null)
              this.m_proxy = new Jaltevio.Interop.Template.CollectionProxyHandle();
            return (SafeProxyHandle) this.m_proxy;
          }
      }

    /// <summary>
    /// Writes one element named by m_itemsName that holds one element per item. Each item element
    /// carries a Name attribute, then any attributes from WriteAttributes, then an optional
    /// Magnification attribute, and then the item's own XML, in that order.
    /// </summary>
    public virtual void WriteXml(XmlWriter w)
      {
        w.WriteStartElement(this.m_itemsName);
        // foreach calls GetEnumerator, so a dirty collection has its generation advanced here.
        foreach (IResolution itResolution in (IEnumerable<IResolution>) this)
        {
          double magnification = Convert.ToDouble(ExtendedPropertiesHelper.Value[itResolution, ResolutionCollection.m_resolutionMagnificationPropertyName]);
          w.WriteStartElement(this.m_itemName);
          Helper.WriteAttributeLIString(w, "Name", ExtendedPropertiesHelper.Name[itResolution]);
          this.WriteAttributes(w, itResolution);
          // A magnification of 2.5 is written as Magnification="2.5" using the invariant culture,
          // so the decimal separator is always a dot; a value of exactly 0 is left out.
          if (magnification != 0.0)
            w.WriteAttributeString("Magnification", magnification.ToString((IFormatProvider) CultureInfo.InvariantCulture));
          ((Jaltevio.System.Serialization.Xml.ISerializable) itResolution).WriteXml(w);
          // WriteFullEndElement writes an explicit end tag even when the element has no content.
          w.WriteFullEndElement();
        }
        w.WriteFullEndElement();
        global::System.GC.KeepAlive(this);
      }

    /// <summary>
    /// Reads the layout that WriteXml produces and replaces the current items with the ones it
    /// reads.
    /// </summary>
    public virtual void ReadXml(XmlReader r)
      {
        // The collection is cleared first, so the old items are gone even if reading throws later.
        this.Clear();
        r.ReadStartElement(this.m_itemsName);
        // The item loop runs only if the collection element has content; otherwise the reader is
        // already on its end tag.
        if (r.NodeType != XmlNodeType.EndElement)
        {
          do
          {
            Resolution resolution = new Resolution();
            // Attributes are read while the reader is still on the item's start tag, because
            // ReadStartElement below moves past that tag.
            this.ReadAttributes(r, (IResolution) resolution);
            LIString liString = Helper.ReadAttributeLIString(r, "Name");
            string attribute = r.GetAttribute("Magnification");
            r.ReadStartElement(this.m_itemName);
            ((Jaltevio.System.Serialization.Xml.ISerializable) resolution).ReadXml(r);
            // The base resolution is looked up by name among the items already added, so a base
            // item must appear earlier in the document than any item that refers to it.
            if (resolution.m_baseResolutionName != (object) null)
              resolution.BaseResolution = ExtendedPropertiesHelper.Find<IResolution>((ICollection<IResolution>) this, resolution.m_baseResolutionName);
            ExtendedPropertiesHelper.Name[resolution] = liString;
            // A missing or empty Magnification attribute leaves no value stored, while a
            // non-numeric one makes double.Parse throw FormatException.
            if (!string.IsNullOrEmpty(attribute))
              ExtendedPropertiesHelper.Value[resolution, ResolutionCollection.m_resolutionMagnificationPropertyName] = (object) double.Parse(attribute, (IFormatProvider) CultureInfo.InvariantCulture);
            // The item is added only after its content, base link, name and magnification have
            // been set.
            this.Add((IResolution) resolution);
            // Consumes the item's end tag; the loop stops once the next node is the collection's
            // end tag.
            r.ReadEndElement();
          }
          while (r.NodeType != XmlNodeType.EndElement);
        }
        r.ReadEndElement();
        global::System.GC.KeepAlive(this);
      }

    /// <summary>
    /// Hook for extra per-item attributes; it runs after Name is written and before Magnification,
    /// and it does nothing here.
    /// </summary>
    public virtual void WriteAttributes(XmlWriter writer, IResolution item)
      {
      }

    /// <summary>
    /// Hook for extra per-item attributes; it runs while the reader is on the item's start tag,
    /// before Name and Magnification are read, and it does nothing here.
    /// </summary>
    public virtual void ReadAttributes(XmlReader reader, IResolution item)
      {
      }

    /// <summary>
    /// With disposing true, sets the proxy handle's pointer to null; with false it does nothing.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
        if (disposing)
        {
          this.ProxyHandle.Handle = null;
          global::System.GC.KeepAlive(this);
        }
      }

    /// <summary>
    /// Disposes this object and suppresses its finalization.
    /// </summary>
    public void Dispose()
      {
        this.Dispose(true);
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
      }

    /// <summary>
    /// Iterates by index over a count taken at creation and fails fast once the collection is dirty
    /// or its generation has moved on.
    /// </summary>
    internal class Enumerator : IEnumerator<IResolution>
    {
      private int m_index;
      private int m_count;
      private int m_generation;
      private ResolutionCollection m_collection;

      public Enumerator(ResolutionCollection collection)
      {
        // -1 places the enumerator before the first item, so Current throws until MoveNext has
        // run.
        this.m_index = -1;
        // Count is read only once, so the enumerator visits at most this many items.
        this.m_count = collection.Count;
        this.m_generation = collection.m_generation;
        this.m_collection = collection;
      }

      IResolution IEnumerator<IResolution>.Current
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
              return this.GetCurrent();
            }
        }

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool MoveNext()
        {
          // Throws when the collection is dirty or its generation differs from the copy, and
          // otherwise advances. For example, with a count of 2 the calls return true at index 0,
          // true at index 1, and then false at index 2.
          return this.m_collection.m_dirty || this.m_collection.m_generation != this.m_generation ? throw new InvalidOperationException() : ++this.m_index < this.m_count;
        }

      /// <summary>
      /// Only the index is reset; the copied count and generation stay, so an enumerator that has
      /// become invalid stays invalid.
      /// </summary>
      public virtual void Reset()
        {
          this.m_index = -1;
        }

      /// <summary>
      /// Returns the item at the current index only when the index lies in 0..count-1, the
      /// collection is not dirty and the generation matches; otherwise throws
      /// InvalidOperationException.
      /// </summary>
      private IResolution GetCurrent()
        {
          bool dirty = true;
          int mIndex = this.m_index;
          if (mIndex >= 0 && mIndex < this.m_count)
          {
            ResolutionCollection mCollection = this.m_collection;
            // dirty is the constant true, so this condition holds only when m_dirty is false.
            if (mCollection.m_dirty != dirty && mCollection.m_generation == m_generation)
            {
              IResolution resolution = mCollection[mIndex];
              global::System.GC.KeepAlive(this);
              return resolution;
            }
          }
          throw new InvalidOperationException();
        }

      /// <summary>
      /// There is nothing to release, because the enumerator holds only a reference to the
      /// collection.
      /// </summary>
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

      public void Dispose()
        {
          this.Dispose(true);
          global::System.GC.SuppressFinalize(this);
          global::System.GC.KeepAlive(this);
        }
    }
  }
}
