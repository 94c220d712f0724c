/*
 * Holds a command's description, tooltip and bitmap, and relays four events whose subscribers are
 * kept in lazily created WeakMulticastDelegate lists. Each property setter stores the new value
 * and, when the PropertyChanged list converts to true, raises PropertyChanged with the property
 * name and the old value. The add and remove accessors of each event call a native routine on the
 * proxy only when the list goes from empty to non-empty or back. As a result, the native side is
 * called once per transition rather than once per handler. The internal constructor allocates a
 * 160-byte native block, binds it through Module1.barz and stores it in ProxyHandle; Dispose
 * clears it.
 */
using System;

using Jaltevio.Interop;
using Jaltevio.System; // LIString
using Jaltevio.System.Collections;

using Proxy_ = Jaltevio.Interop.NativeInteropRecord02;

namespace Jaltevio.Commands
{
  using Drawing = global::System.Drawing;

  public partial class Command
    : ICommand, ICollectionItem, Jaltevio.System.IPropertyChangeEvents, IProxyContainer, global::System.IDisposable
  {
    #region Management

    Drawing.Bitmap m_bitmap;

    LIString m_toolTip;

    LIString m_description;

    /// <summary>
    /// Each list is created on the first call to its Get method. The setters call
    /// GetPropertyChanged, so that list exists after any property change, even with no subscribers.
    /// </summary>
    WeakMulticastDelegate m_Executing;
    WeakMulticastDelegate m_Executed;
    WeakMulticastDelegate m_PropertyChanging;
    WeakMulticastDelegate m_PropertyChanged;

    public virtual LIString Description
    {
      get
      {
        return m_description;
      }
      set
      {
        // The object cast makes this a reference comparison, so an equal but distinct LIString is
        // still stored and reported.
        if (value == (object)m_description)
        {
          global::System.GC.KeepAlive(this);
          return;
        }
        LIString oldValue = m_description;
        m_description = value;
        // GetPropertyChanged creates the list if needed. The event is raised only when the list
        // converts to true, which the event accessors treat as having handlers.
        if ((WeakMulticastDelegate)GetPropertyChanged())
        {
          // The args are built from the name, the old value and default(LIString) as the third
          // argument.
          raise_PropertyChanged(this, Module1.CreatePropertyChangedEventArgs("Description", oldValue, default(LIString)));
        }
        global::System.GC.KeepAlive(this);
      }
    }

    public virtual LIString ToolTip
    {
      get
      {
        return m_toolTip;
      }
      set
      {
        if (value == (object)m_toolTip)
        {
          global::System.GC.KeepAlive(this);
          return;
        }
        LIString oldValue = m_toolTip;
        m_toolTip = value;
        if ((WeakMulticastDelegate)GetPropertyChanged())
        {
          // The reported name is "Tooltip", not the property's spelling ToolTip, so handlers that
          // match on the name must use this string.
          raise_PropertyChanged(this, Module1.CreatePropertyChangedEventArgs("Tooltip", oldValue, default(LIString)));
        }
        global::System.GC.KeepAlive(this);
      }
    }

    public virtual Drawing.Bitmap Bitmap
    {
      get
      {
        return m_bitmap;
      }
      set
      {
        Drawing.Bitmap oldValue = m_bitmap;
        // Bitmap overloads no equality operator, so this compares references. An unchanged
        // reference skips the store, the event and the KeepAlive.
        if (value != oldValue)
        {
          Drawing.Bitmap previous = oldValue;
          m_bitmap = value;
          if ((WeakMulticastDelegate)GetPropertyChanged())
          {
            raise_PropertyChanged(this, Module1.CreatePropertyChangedEventArgs("Bitmap", previous, default(Drawing.Bitmap)));
          }
          global::System.GC.KeepAlive(this);
        }
      }
    }

    /// <summary>
    /// Creates the Executing list on first use. Both accessors and raise_Executing go through here.
    /// </summary>
    WeakMulticastDelegate GetExecuting()
    {
      if (m_Executing == null)
      {
        m_Executing = new WeakMulticastDelegate();
      };
      return m_Executing;
    }

    public virtual event ExecutionEventHandler Executing
    {
      add
      {
        // The list's bool conversion is read before the add, so barw runs only for the first
        // handler. For example, adding A and then B calls barw once.
        bool wasSubscribed = GetExecuting();
        GetExecuting().Add(value);
        if (!wasSubscribed)
        {
          unsafe
          {
            // The pointer comes from m_proxy directly, so the constructor must already have
            // created the handle object.
            var _native = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            Module1.barw(_native);
          }
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        // barv runs only when the list had handlers before the removal and has none after it, so
        // removing from an empty list makes no native call. For example, with A and B added,
        // removing A makes no native call and removing B calls barv.
        bool wasSubscribed = GetExecuting();
        GetExecuting().Remove(value);
        if (wasSubscribed)
        {
          if (!GetExecuting())
          {
            unsafe
            {
              var _native = m_proxy.Proxy();
              global::System.GC.KeepAlive(this);
              Module1.barv(_native);
            }
          }
        }
        global::System.GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Creates the list if it is absent, then invokes every handler with sender and e packed into
    /// an object array.
    /// </summary>
    public virtual void raise_Executing(object sender, IExecutionEventArgs e)
    {
      GetExecuting().Invoke(new object[]{sender, e});
      global::System.GC.KeepAlive(this);
    }

    WeakMulticastDelegate GetExecuted()
    {
      if (m_Executed == null)
      {
        m_Executed = new WeakMulticastDelegate();
      };
      return m_Executed;
    }

    public virtual event ExecutionEventHandler Executed
    {
      add
      {
        // Same first-handler and last-handler rule as Executing: baru runs on the first add and
        // bart once the list empties.
        bool wasSubscribed = GetExecuted();
        GetExecuted().Add(value);
        if (!wasSubscribed)
        {
          unsafe
          {
            var _native = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            Module1.baru(_native);
          }
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool wasSubscribed = GetExecuted();
        GetExecuted().Remove(value);
        if (wasSubscribed)
        {
          if (!GetExecuted())
          {
            unsafe
            {
              var _native = m_proxy.Proxy();
              global::System.GC.KeepAlive(this);
              Module1.bart(_native);
            }
          }
        }
        global::System.GC.KeepAlive(this);
      }
    }

    public virtual void raise_Executed(object sender, IExecutionEventArgs e)
    {
      GetExecuted().Invoke(new object[]{sender, e});
      global::System.GC.KeepAlive(this);
    }

    WeakMulticastDelegate GetPropertyChanging()
    {
      if (m_PropertyChanging == null)
      {
        m_PropertyChanging = new WeakMulticastDelegate();
      };
      return m_PropertyChanging;
    }

    public virtual event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // Same rule: bash runs on the first handler and basg when the last one is removed. The
        // proxy pointer is cast to CacheInfo* for both calls.
        bool wasSubscribed = GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if (!wasSubscribed)
        {
          unsafe
          {
            var _native = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            Module1.bash((Interop.Template.CacheInfo*)_native);
          }
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool wasSubscribed = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        if (wasSubscribed)
        {
          if (!GetPropertyChanging())
          {
            unsafe
            {
              var _native = m_proxy.Proxy();
              global::System.GC.KeepAlive(this);
              Module1.basg((Interop.Template.CacheInfo*)_native);
            }
          }
        }
        global::System.GC.KeepAlive(this);
      }
    }

    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
    {
      GetPropertyChanging().Invoke(new object[]{sender, e});
      global::System.GC.KeepAlive(this);
    }

    WeakMulticastDelegate GetPropertyChanged()
    {
      if (m_PropertyChanged == null)
      {
        m_PropertyChanged = new WeakMulticastDelegate();
      };
      return m_PropertyChanged;
    }

    public virtual event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        // Same rule with basf and basd. The property setters also read this list, so a setter call
        // creates it without subscribing anything.
        bool wasSubscribed = GetPropertyChanged();
        GetPropertyChanged().Add(value);
        if (!wasSubscribed)
        {
          unsafe
          {
            var _native = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            Module1.basf((Interop.Template.CacheInfo*)_native);
          }
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool wasSubscribed = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if (wasSubscribed)
        {
          if (!GetPropertyChanged())
          {
            unsafe
            {
              var _native = m_proxy.Proxy();
              global::System.GC.KeepAlive(this);
              Module1.basd((Interop.Template.CacheInfo*)_native);
            }
          }
        }
        global::System.GC.KeepAlive(this);
      }
    }

    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      GetPropertyChanged().Invoke(new object[]{sender, e});
      global::System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the pointer typed as NativeInteropRecord02. Requires m_proxy to exist, which the
    /// constructor ensures by assigning ProxyHandle.Handle.
    /// </summary>
    unsafe internal Proxy_* GetProxy()
    {
      var _value = m_proxy.Proxy();
      global::System.GC.KeepAlive(this);
      return _value;
    }

    #region Proxy

    Interop.Template.CommandHandle m_proxy;

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.ReadOnly(true)]
    #region Methods

    public virtual Interop.SafeProxyHandle ProxyHandle
    {
      get
      {
        // The handle object is created lazily, on the constructor's first assignment through
        // ProxyHandle.
        if (m_proxy == null)
        {
          m_proxy = new Interop.Template.CommandHandle();
        }

        return m_proxy;
      }
    }

    #endregion
    #endregion

    #endregion

    #region Data Type Conversion

    static Command()
    {
      Library.Initialize();
    }

    unsafe internal Command(Jaltevio.System.Template.NativeStub10* unmanagedObject)
    {
      // Allocates a 160-byte block. The finally block frees the same size only if barz throws
      // before retraction is set.
      var _native = (Proxy_*)Module1.@new(160);
      var retraction = false;
      Proxy_* proxy;
      try
      {
        if (_native != null)
        {
          proxy = Module1.barz(_native, this, unmanagedObject, 1);
          retraction = true;
        }
        else
        {
          // A null allocation stores a null handle.
          proxy = default(Proxy_*);
          retraction = true;
        }
      }
      finally
      {
        if (!retraction)
        {
          Module1.delete(_native, 160);
        };
      };
      // Nothing else is built here. The fields and event lists start null and are created on
      // demand.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

      global::System.GC.KeepAlive(this);
    }

    unsafe private void DetachProxy()
    {
      ProxyHandle.Handle = null;
      global::System.GC.KeepAlive(this);
    }
    #endregion Data Type Conversion

    #region IDisposable Members

    unsafe protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // Only the disposing path clears the handle, and the managed fields and event lists are left
      // as they are.
      if (disposing)
      {
        ProxyHandle.Handle = null;
        global::System.GC.KeepAlive(this);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      global::System.GC.SuppressFinalize(this);
      global::System.GC.KeepAlive(this);
    }
    #endregion

  }
}
