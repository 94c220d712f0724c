/*
 * Wraps a native Bucket record and offers a per-instance Progress event and a static
 * PropertyChanged event. Progress keeps its handlers in a WeakMulticastDelegate. It calls
 * Module1.bmnr when the list's bool conversion was false before an add, and Module1.bmnq when that
 * value turns false after a remove. The static event is a plain delegate chain guarded by
 * synchronized accessors. Disposing clears the proxy handle and sets the Disposed flag.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
  public partial class ProgressContext : IProxyContainer, IProgressContext, IDisposable
  {
    /// <summary>
    /// The Progress accessors and GetProxy call it directly, so ProxyHandle must have been read at
    /// least once before them, or they meet a null reference.
    /// </summary>
    private ProgressContextProxyHandle m_proxy;
    /// <summary>
    /// Set only by ReleaseProxy, so it stays false unless Dispose(true) has run; it never returns
    /// to false.
    /// </summary>
    private bool m_disposed;
    /// <summary>
    /// Created once by the static constructor and shared by every instance.
    /// </summary>
    private static PropertyChangedEventTargetSafeHandle m_propertyChangedEventTargetSafeHandle;
    private WeakMulticastDelegate m_Progress;
    private static PropertyChangedEventHandler m_PropertyChanged;

    private WeakMulticastDelegate GetProgress()
    {
      if (m_Progress == null)
        m_Progress = new WeakMulticastDelegate();
      return m_Progress;
    }

    public virtual unsafe event EventHandler Progress
    {
      add
      {
        bool hadHandlers = (bool) GetProgress();
        GetProgress().Add(value);
        if (!hadHandlers)
        {
          ProgressContext progressContext = this;
          Bucket* proxy = progressContext.m_proxy.Proxy();
          GC.KeepAlive(progressContext);
          Module1.bmnr(proxy);
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool) GetProgress();
        GetProgress().Remove(value);
        if (hadHandlers && !(bool) GetProgress())
        {
          ProgressContext progressContext = this;
          Bucket* proxy = progressContext.m_proxy.Proxy();
          GC.KeepAlive(progressContext);
          Module1.bmnq(proxy);
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Progress(object sender, EventArgs e)
    {
      // Unlike the collection and Memory events, sender and arguments are passed to Invoke
      // directly rather than in an object array.
      GetProgress().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    internal unsafe Bucket* GetProxy()
    {
      Bucket* intPtr = m_proxy.Proxy();
      GC.KeepAlive(this);
      return intPtr;
    }

    [Browsable(false)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle
    {
      get
      {
        if (m_proxy == null)
          m_proxy = new ProgressContextProxyHandle();
        return (SafeProxyHandle) m_proxy;
      }
    }

    public static event PropertyChangedEventHandler PropertyChanged
    {
      // On static accessors, Synchronized locks on the type, so concurrent adds and removes cannot
      // overwrite each other's Delegate.Combine or Delegate.Remove result.
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        ProgressContext.m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Combine((Delegate) ProgressContext.m_PropertyChanged, (Delegate) value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        ProgressContext.m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Remove((Delegate) ProgressContext.m_PropertyChanged, (Delegate) value);
      }
    }

    [SpecialName]
    protected static void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Copying the field first means a handler removed on another thread between the null check
      // and the call cannot cause a null invocation.
      PropertyChangedEventHandler propertyChangedEventHandler = ProgressContext.m_PropertyChanged;
      if (propertyChangedEventHandler != null)
        propertyChangedEventHandler(sender, e);
    }

    static ProgressContext()
    {
      // Library.Initialize runs before the shared PropertyChangedEventTargetSafeHandle is created,
      // and both happen once, before first use of the type.
      Library.Initialize();
      ProgressContext.m_propertyChangedEventTargetSafeHandle = new PropertyChangedEventTargetSafeHandle();
    }

    private unsafe void ReleaseProxy()
    {
      m_disposed = true;
      ProxyHandle.Handle = null;
      GC.KeepAlive(this);
    }

    public bool Disposed
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return m_disposed;
      }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only the explicit path releases the proxy; a call with false leaves the handle and
      // Disposed unchanged.
      if (disposing)
        ReleaseProxy();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
