/*
 * Wraps a native attribute dictionary in a managed object and exposes change events and a
 * read-only, index-based view of its attributes. The constructor allocates a native proxy block,
 * initializes it with this instance and the unmanaged object, and stores the resulting pointer in
 * a lazily created DefaultProxyHandle4. Each event keeps its handlers in a lazily created
 * WeakMulticastDelegate. The native notification is connected only when the first handler arrives
 * and disconnected when the last one leaves. ValuesCollection and its Enumerator read items by
 * position through the dictionary's Count and GetItem, so enumeration is a counted index loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using Jaltevio.System;
using Jaltevio.Interop.Template;
using Exception = System.Exception;

namespace Jaltevio.ObjectSets
{
  internal partial class AttributeDictionary
  : IAttributeDictionary
  , Jaltevio.Interop.IProxyContainer
  , Jaltevio.System.Collections.ICollectionEvents
  , Jaltevio.System.IDisableEvents
  {
    /// <summary>
    /// Filled at the end of the constructor from the ObjectSet property, after the proxy handle and
    /// the values view exist.
    /// </summary>
    internal IObjectSet m_objectSet;
    /// <summary>
    /// Created first in the constructor, before this instance is passed to InitializeProxy, so the
    /// map already exists during that call.
    /// </summary>
    internal Dictionary<Jaltevio.System.LIString, IAttribute> m_attributes;
    /// <summary>
    /// Created on first read of ProxyHandle. The constructor reads ProxyHandle, so this field is
    /// non-null once construction finishes.
    /// </summary>
    private DefaultProxyHandle4 m_proxy;
    
    /// <summary>
    /// Returns the native frame pointer held by the handle; each event accessor casts it to
    /// FrameEntry* before passing it to Module1.
    /// </summary>
    internal unsafe FrameState* GetProxy()
    {
      FrameState* proxy = m_proxy.Proxy();
      // Keeps this instance reachable until after the pointer has been read from its handle.
      GC.KeepAlive( this );
      return proxy;
    }
    
    [global::System.ComponentModel.Browsable( false )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [global::System.ComponentModel.ReadOnly( true )]
    virtual public Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
      get 
      {
        // Lazy creation means the first access, here always from the constructor, decides which
        // handle object owns the native pointer.
        if ( m_proxy == null )
        {
          m_proxy = new DefaultProxyHandle4();
        }
        
        return m_proxy;
      }
    }
    
    /// <summary>
    /// Occurs when adding items.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
    {
      add
      {
        // Reads the handler list's bool conversion, used here as "has handlers", before adding, so
        // the native side is wired only on the first subscription.
        bool hadHandlers = GetItemAdding();
        GetItemAdding().Add( value );
        
        if ( hadHandlers == false )
        {
          // Native notification is connected once per empty-to-non-empty transition. Adding a
          // second handler leaves the existing connection in place.
          Module1.ConnectItemAdding( (FrameEntry*)GetProxy() );
        }
        
        // Keeps this instance alive across the native call, which receives only a raw pointer
        // derived from it.
        GC.KeepAlive( this );
      }
      remove
      {
        // The bool value is sampled before and after removal. Only a true-to-false change
        // disconnects, so removing an unknown handler from an empty list does nothing natively.
        bool hadHandlers = GetItemAdding();
        GetItemAdding().Remove( value );
        bool hasHandlers = GetItemAdding();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemAdding( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    /// <summary>
    /// Handler list for ItemAdding, created on demand by GetItemAdding so that events nobody
    /// subscribes to allocate nothing.
    /// </summary>
    private WeakMulticastDelegate m_ItemAdding;
    private WeakMulticastDelegate GetItemAdding() 
    { 
      if ( m_ItemAdding == null ) 
      { 
        m_ItemAdding = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemAdding; 
    }
    
    /// <summary>
    /// Marks this method as the event's raise accessor by name. Every raise_ method in this class
    /// follows the same shape.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      // Arguments are packed as an object array in handler-signature order, sender first and then
      // e, because Invoke takes them untyped.
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      // Creates the handler list if it is missing, so raising before any subscription invokes an
      // empty list and does not fail on null.
      GetItemAdding().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when item is added to the dictionary.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
    {
      add
      {
        // Same first-subscriber rule as ItemAdding, here connecting the native ItemAdded
        // notification.
        bool hadHandlers = GetItemAdded();
        GetItemAdded().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectItemAdded( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects ItemAdded natively only when the last handler has been removed.
        bool hadHandlers = GetItemAdded();
        GetItemAdded().Remove( value );
        bool hasHandlers = GetItemAdded();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemAdded( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_ItemAdded;
    private WeakMulticastDelegate GetItemAdded() 
    { 
      if ( m_ItemAdded == null ) 
      { 
        m_ItemAdded = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemAdded; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetItemAdded().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when item is replaced.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
    {
      add
      {
        // Same first-subscriber rule, here connecting the native ItemChanging notification.
        bool hadHandlers = GetItemChanging();
        GetItemChanging().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectItemChanging( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects ItemChanging natively only on the transition to no handlers.
        bool hadHandlers = GetItemChanging();
        GetItemChanging().Remove( value );
        bool hasHandlers = GetItemChanging();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemChanging( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_ItemChanging;
    private WeakMulticastDelegate GetItemChanging() 
    { 
      if ( m_ItemChanging == null ) 
      { 
        m_ItemChanging = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemChanging; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetItemChanging().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when item is replaced.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
    {
      add
      {
        // Same first-subscriber rule, here connecting the native ItemChanged notification.
        bool hadHandlers = GetItemChanged();
        GetItemChanged().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectItemChanged( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects ItemChanged natively only on the transition to no handlers.
        bool hadHandlers = GetItemChanged();
        GetItemChanged().Remove( value );
        bool hasHandlers = GetItemChanged();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemChanged( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_ItemChanged;
    private WeakMulticastDelegate GetItemChanged() 
    { 
      if ( m_ItemChanged == null ) 
      { 
        m_ItemChanged = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemChanged; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetItemChanged().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when item is removed.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
    {
      add
      {
        // Same first-subscriber rule, here connecting the native ItemRemoving notification.
        bool hadHandlers = GetItemRemoving();
        GetItemRemoving().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectItemRemoving( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects ItemRemoving natively only on the transition to no handlers.
        bool hadHandlers = GetItemRemoving();
        GetItemRemoving().Remove( value );
        bool hasHandlers = GetItemRemoving();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemRemoving( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_ItemRemoving;
    private WeakMulticastDelegate GetItemRemoving() 
    { 
      if ( m_ItemRemoving == null ) 
      { 
        m_ItemRemoving = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemRemoving; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetItemRemoving().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when item is removed.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
    {
      add
      {
        // Same first-subscriber rule, here connecting the native ItemRemoved notification.
        bool hadHandlers = GetItemRemoved();
        GetItemRemoved().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectItemRemoved( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects ItemRemoved natively only on the transition to no handlers.
        bool hadHandlers = GetItemRemoved();
        GetItemRemoved().Remove( value );
        bool hasHandlers = GetItemRemoved();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectItemRemoved( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_ItemRemoved;
    private WeakMulticastDelegate GetItemRemoved() 
    { 
      if ( m_ItemRemoved == null ) 
      { 
        m_ItemRemoved = new WeakMulticastDelegate(); 
      } 
      
      return m_ItemRemoved; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetItemRemoved().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when clearing the dictionary.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
    {
      add
      {
        // Same first-subscriber rule, here connecting the native Clearing notification.
        bool hadHandlers = GetClearing();
        GetClearing().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectClearing( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects Clearing natively only on the transition to no handlers.
        bool hadHandlers = GetClearing();
        GetClearing().Remove( value );
        bool hasHandlers = GetClearing();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectClearing( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_Clearing;
    private WeakMulticastDelegate GetClearing() 
    { 
      if ( m_Clearing == null ) 
      { 
        m_Clearing = new WeakMulticastDelegate(); 
      } 
      
      return m_Clearing; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      GetClearing().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// Occurs when dictionary is cleared.
    /// </summary>
    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
    {
      add
      {
        // Same first-subscriber rule, here connecting the native Cleared notification.
        bool hadHandlers = GetCleared();
        GetCleared().Add( value );
        
        if ( hadHandlers == false )
        {
          Module1.ConnectCleared( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
      remove
      {
        // Disconnects Cleared natively only on the transition to no handlers.
        bool hadHandlers = GetCleared();
        GetCleared().Remove( value );
        bool hasHandlers = GetCleared();
        
        if ( hadHandlers == true && hasHandlers == false )
        {
          Module1.DisconnectCleared( (FrameEntry*)GetProxy() );
        }
        
        GC.KeepAlive( this );
      }
    }

    private WeakMulticastDelegate m_Cleared;
    private WeakMulticastDelegate GetCleared() 
    { 
      if ( m_Cleared == null ) 
      { 
        m_Cleared = new WeakMulticastDelegate(); 
      } 
      
      return m_Cleared; 
    }
    
    [global::System.Runtime.CompilerServices.SpecialName]
    virtual public void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      
      object[] parameters = new object[ 2 ] 
      { 
        sender, 
        e 
      };
      
      // Like the other raise methods, creates the list on demand, so raising with no subscribers
      // is a no-op invoke.
      GetCleared().Invoke( parameters );
      
      GC.KeepAlive( this );
    }
    /// <summary>
    /// All attributes in the dictionary. Please see remarks
    /// </summary>
    /// <remarks>
    /// Using this collection is slower than using the indexer of the dictionary itself and this collection is read-only. Use this collection e.g. for displaying but not for iteration on large number of attributes.
    /// </remarks>
    public virtual IList<IAttribute> Values { get{ return m_values; } } internal AttributeDictionary.ValuesCollection m_values;

    /// <summary>
    /// Linear search over the values view. Cost grows with Count because each step fetches one item
    /// by index through GetItem.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal bool Contains(IAttribute item)
    {
      foreach (IAttribute attribute in this.m_values)
      {
        // Comparison through the interface type is reference identity, so an equal but distinct
        // attribute object is not found.
        if (attribute == item)
        {
          GC.KeepAlive(this);
          return true;
        }
      }
      GC.KeepAlive(this);
      return false;
    }
    
    /// <summary>
    /// Builds the native proxy for the unmanaged object and binds it to this managed instance. The
    /// order is map, then proxy, then handle, then values view, then object set.
    /// </summary>
    internal unsafe AttributeDictionary(Jaltevio_.System.Template.yj* unmanagedObject)
    {
      this.m_attributes = new Dictionary<Jaltevio.System.LIString, IAttribute>();
      // Allocates a 160-byte native block. Module1.delete later releases the same size if
      // initialization does not complete.
      FrameState* memory = (FrameState*) Module1.@new(160uL);
      // Stays false only if InitializeProxy throws. In that case the finally block frees the block
      // so the allocation does not leak.
      bool constructed = false;
      FrameState* framePtr;
      try
      {
        if (memory != null)
        {
          // Receives this instance, so the native proxy can refer back to the managed dictionary.
          framePtr = Module1.InitializeProxy(memory, this, unmanagedObject, 1);
          constructed = true;
        }
        else
        {
          // A null allocation is not treated as an error here: the handle is set to a null pointer
          // and construction continues.
          framePtr = null;
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
        {
          Module1.delete((void*) memory, 160uL);
        }
      }
      
      
      // Reading ProxyHandle creates m_proxy, and the native frame pointer is stored into it as an
      // IProxy pointer.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) framePtr;
      this.m_values = new AttributeDictionary.ValuesCollection(this);
      // Runs last, after the handle holds the proxy pointer.
      this.m_objectSet = this.ObjectSet;
    }
    
    /// <summary>
    /// Read-only IList view backed by the owning dictionary. Reads delegate to it, and every
    /// mutating member throws.
    /// </summary>
    public class ValuesCollection
    : IList<IAttribute>
    , IDisposable
    {
      private AttributeDictionary m_dictionary;

      public virtual int Count
      {
        get
        {
          // Taken from the dictionary on each call, so it always reflects the current size rather
          // than a cached one.
          int count = m_dictionary.Count;
          
          GC.KeepAlive(this);
          
          return count;
        }
      }
      
      public virtual void Add(IAttribute item)
      {
        // Mutators throw a general Exception with a localized message, not NotSupportedException.
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      public virtual void Clear()
      {
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool Contains(IAttribute item)
      {
        bool result = m_dictionary.Contains(item);
        
        GC.KeepAlive(this);
        return result;
      }
      
      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool Remove(IAttribute item)
      {
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      /// <summary>
      /// The array must hold Count items starting at index. For example, Count 3 and index 2 give
      /// end 5, so an array of length 4 throws and length 5 is filled at 2, 3 and 4.
      /// </summary>
      public virtual void CopyTo(IAttribute[] _array, int index)
      {
        int end = this.Count + index;
        if (_array.Length < end)
        {
          throw new Exception(Library.LocalizedString("Array is too small"));
        }
        int position = index;
        // Copies through this collection's own enumerator, which uses the count snapshot taken
        // when enumeration starts.
        foreach (IAttribute attribute in ((IEnumerable<IAttribute>)this))
        {
          _array[position] = attribute;
          position++;
        }
        
        GC.KeepAlive(this);
      }
      
      virtual public bool IsReadOnly
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // Always true, which matches the throwing Add, Clear, Insert, Remove, RemoveAt and
          // setter.
          return true;
        }
      }
      
      virtual public IAttribute this[int index]
      {
        get
        {
          // Positional access is forwarded to the dictionary's GetItem. Index range handling is
          // left to that method.
          IAttribute attribute = m_dictionary.GetItem(index);
          
          GC.KeepAlive(this);
          return attribute;
        }
        set
        {
          throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
        }
      }
      
      public virtual IEnumerator<IAttribute> GetEnumerator()
      {
        // Each call returns a fresh enumerator holding its own count snapshot.
        return new AttributeDictionary.ValuesCollection.Enumerator(this);
      }
      
      public virtual IEnumerator GetUntypedEnumerator()
      {
        return new AttributeDictionary.ValuesCollection.Enumerator(this);
      }
      
      /// <summary>
      /// The non-generic interface routes through GetUntypedEnumerator, so both enumeration paths
      /// share one Enumerator type.
      /// </summary>
      IEnumerator IEnumerable.GetEnumerator()
      {
        return this.GetUntypedEnumerator();
      }
      
      public virtual void Insert(int index, IAttribute item)
      {
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      public virtual int IndexOf(IAttribute item)
      {
        // Forwarded to the dictionary's IndexOf, unlike Contains, which scans here.
        int index = m_dictionary.IndexOf(item);
        
        GC.KeepAlive(this);
        return index;
      }
      
      public virtual void RemoveAt(int index)
      {
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      internal ValuesCollection(AttributeDictionary dictionary)
      {
        this.m_dictionary = dictionary;
      }
      internal void ThrowReadOnly()
      {
        // Throws the same localized read-only message as the individual mutators.
        throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
      }
      
      /// <summary>
      /// Holds no resources. The dispose pattern exists only to satisfy IDisposable.
      /// </summary>
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
      }
      public void Dispose()
      {
        Dispose( true );
        GC.SuppressFinalize( this );
        GC.KeepAlive( this );
      }
      /// <summary>
      /// Index-based enumerator that starts before the first item and reads each position through
      /// the collection indexer.
      /// </summary>
      internal class Enumerator : IEnumerator<IAttribute>
      {
        private int m_index;
        
        private int m_count;
        
        private AttributeDictionary.ValuesCollection m_collection;
        
        public Enumerator(AttributeDictionary.ValuesCollection collection)
        {
          this.m_index = -1;
          // The count is fixed at creation, so items added or removed later do not change how many
          // positions are visited.
          this.m_count = collection.Count;
          this.m_collection = collection;
        }
        
        IAttribute IEnumerator<IAttribute>.Current
        {
          get
          {
            return this.GetCurrent();
          }
        }
        
        virtual public object Current
        {
          get
          {
            return this.GetCurrent();
          }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
          // Advances first and then tests against the snapshot. With a count of 2, calls return
          // true for 0, true for 1 and false for 2.
          int index = this.m_index + 1;
          this.m_index = index;
          return index < this.m_count;
        }
        
        public virtual void Reset()
        {
          this.m_index = -1;
        }
        
        private IAttribute GetCurrent()
        {
          int index = this.m_index;
          // Throws InvalidOperationException before the first MoveNext (index -1) and after the
          // end (index equal to the count), for example at index 2 with a count of 2.
          if (index < 0 || index >= this.m_count)
          {
            throw new InvalidOperationException();
          }
          
          // Each Current read fetches again through the indexer and is not cached between reads.
          IAttribute current = this.m_collection[index];
          
          GC.KeepAlive(this);
          return current;
        }
        /// <summary>
        /// Nothing to release. Dispose exists only to satisfy IEnumerator's IDisposable.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        public void Dispose()
        {
          Dispose( true );
          GC.SuppressFinalize( this );
          GC.KeepAlive( this );
        }
      }
      
    }
  }
}
