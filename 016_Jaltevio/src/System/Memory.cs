/*
 * Binds a managed Memory object to a native RouteInfo record and forwards its property-change
 * notifications. The constructor allocates a 160-byte block and passes it, with this object and
 * the unmanaged object, to Module1.bmmb. It stores the result in a lazily created
 * MemoryProxyHandle. PropertyChanging and PropertyChanged each keep handlers in a
 * WeakMulticastDelegate and call a paired Module1 hook when the list's bool conversion flips on
 * add or remove. Dispose(true) runs FreeBlock and then clears the handle.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
  public partial class Memory : IProxyContainer, IMemory, IPropertyChangeEvents, IDisposable
  {
    /// <summary>
    /// Created by the ProxyHandle getter during construction, so the event accessors read it
    /// directly.
    /// </summary>
    private MemoryProxyHandle m_proxy;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    internal unsafe Memory(Jaltevio.System.Template.NativeStub19* unmanagedObject)
    {
      // Module1.bmmb receives the block, this object, the unmanaged object, true and 1. Its return
      // value becomes the handle.
      RouteInfo* memory = (RouteInfo*) Module1.@new(160UL);
      bool constructed = false;
      RouteInfo* proxy;
      try
      {
        if (memory != null)
        {
          proxy = Module1.bmmb(memory, this, unmanagedObject, true, 1);
          constructed = true;
        }
        else
        {
          proxy = null;
          constructed = true;
        }
      }
      finally
      {
        // Deletes the raw block only when Module1.bmmb threw. A null allocation instead leaves the
        // handle null.
        if (!constructed)
          Module1.delete((void*) memory, 160UL);
      }
      RouteInfo* handle = proxy;
      // Assigning through ProxyHandle creates m_proxy here, and the event accessors depend on
      // that.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) handle;
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetPropertyChanging()
    {
      if (m_PropertyChanging == null)
        m_PropertyChanging = new WeakMulticastDelegate();
      return m_PropertyChanging;
    }

    public virtual unsafe event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // Module1.bmma runs only when the list's bool conversion was false before this add; later
        // adds skip it.
        bool hadHandlers = (bool) GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if (!hadHandlers)
        {
          Memory memory = this;
          RouteInfo* proxy = memory.m_proxy.Proxy();
          GC.KeepAlive(memory);
          Module1.bmma(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        // Module1.bmlz runs only when that value goes from true to false across this remove.
        if (hadHandlers && !(bool) GetPropertyChanging())
        {
          Memory memory = this;
          RouteInfo* proxy = memory.m_proxy.Proxy();
          GC.KeepAlive(memory);
          Module1.bmlz(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
    {
      // Arguments are packed into an object array for WeakMulticastDelegate.Invoke.
      GetPropertyChanging().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    private WeakMulticastDelegate GetPropertyChanged()
    {
      if (m_PropertyChanged == null)
        m_PropertyChanged = new WeakMulticastDelegate();
      return m_PropertyChanged;
    }

    public virtual unsafe event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        // Follows the same pattern as PropertyChanging, with Module1.bmly on add and Module1.bmlx
        // on remove.
        bool hadHandlers = (bool) GetPropertyChanged();
        GetPropertyChanged().Add(value);
        if (!hadHandlers)
        {
          Memory memory = this;
          RouteInfo* proxy = memory.m_proxy.Proxy();
          GC.KeepAlive(memory);
          Module1.bmly(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if (hadHandlers && !(bool) GetPropertyChanged())
        {
          Memory memory = this;
          RouteInfo* proxy = memory.m_proxy.Proxy();
          GC.KeepAlive(memory);
          Module1.bmlx(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      GetPropertyChanged().Invoke(new object[] { sender, e });
      GC.KeepAlive(this);
    }

    internal unsafe RouteInfo* GetProxy()
    {
      // The KeepAlive holds this object until the raw pointer has been read from m_proxy.
      RouteInfo* intPtr = m_proxy.Proxy();
      GC.KeepAlive(this);
      return intPtr;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [ReadOnly(true)]
    [Browsable(false)]
    public virtual SafeProxyHandle ProxyHandle
    {
      get
      {
        // Lazily created. After Dispose, the same handle object is kept with its Handle cleared.
        if (m_proxy == null)
          m_proxy = new MemoryProxyHandle();
        return (SafeProxyHandle) m_proxy;
      }
    }

    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        // FreeBlock runs while the proxy handle is still set, before the handle is cleared. Only
        // the disposing path does either step.
        FreeBlock();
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
