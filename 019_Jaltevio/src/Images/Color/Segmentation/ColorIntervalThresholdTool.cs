using System;
using System.Diagnostics;
using System.ComponentModel;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.Commands;
using Jaltevio.Interop;
using System.Security.Permissions;

namespace Jaltevio.Images.Color.Segmentation
{
  /// <summary>
  /// Provides methods for managing color interval threshold tool parameters and undo histories.
  /// </summary>
  public partial class ColorIntervalThresholdTool: IProxyContainer, IColorIntervalThresholdTool, IPropertyChangeEvents, ICommandContainer, IUndoableActionProvider, IDisposable
  {
    private Jaltevio.Interop.Template.DefaultProxyHandle m_proxy;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    private ToleranceIndexer m_toleranceIndexer;

    /// <summary>
    /// Accesses the components of the interval thresholding tolerance vector.
    /// </summary>
    public virtual IIndexer<Double, Int32> Tolerance { get { return m_toleranceIndexer; } }

    /// <summary>
    /// Get the list of currently registered PropertyChanging event handlers using a lazy instantiation.
    /// </summary>
    /// <returns>The list of currently registered PropertyChanging event handlers.</returns>
    private WeakMulticastDelegate GetPropertyChanging()
    {
      // The list is created on first use, so a tool with no subscribers never allocates one.
      if ((Object)m_PropertyChanging == null)
        m_PropertyChanging = new WeakMulticastDelegate();
      return m_PropertyChanging;
    }

    /// <summary>
    /// Provides notification before a property value has been changed.
    /// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // The list's Boolean conversion is read before the add. The native notification is enabled
        // only when that value was false, so repeated subscriptions don't enable it again.
        Boolean __empty = GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if (!__empty)
        NativeMethods.enabler_PropertyChanging(GetProxy());
        // Keeps this instance reachable until the native call returns, so its handle cannot be
        // released mid-call.
        GC.KeepAlive(this);
      }
      remove
      {
        // Native notification is disabled only when the Boolean value goes from true before the
        // removal to false after it. Removing a handler that was never added leaves it unchanged.
        Boolean __empty = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        if (__empty && !GetPropertyChanging())
        NativeMethods.disabler_PropertyChanging(GetProxy());
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Raises the PropertyChanging event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A Jaltevio.System.PropertyChangingEventArgs that contains the event data.</param>
    public virtual void raise_PropertyChanging(Object sender, IPropertyChangingEventArgs e)
    {
      // Handlers are held weakly, so a subscriber that has been collected is not called and is not
      // kept alive by this tool.
      GetPropertyChanging().Invoke(new Object[] { sender, e });
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Get the list of currently registered PropertyChanged event handlers using a lazy instantiation.
    /// </summary>
    /// <returns>The list of currently registered PropertyChanged event handlers.</returns>
    private WeakMulticastDelegate GetPropertyChanged()
    {
      if ((Object)m_PropertyChanged == null)
        m_PropertyChanged = new WeakMulticastDelegate();
      return m_PropertyChanged;
    }

    /// <summary>
    /// Provides notification after a property value has been changed.
    /// </summary>
    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        Boolean __empty = GetPropertyChanged();
        GetPropertyChanged().Add(value);
        if (!__empty)
        NativeMethods.enabler_PropertyChanged(GetProxy());
        GC.KeepAlive(this);
      }
      remove
      {
        Boolean __empty = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if (__empty && !GetPropertyChanged())
        NativeMethods.disabler_PropertyChanged(GetProxy());
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Raises the PropertyChanged event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A Jaltevio.System.PropertyChangedEventArgs that contains the event data.</param>
    public virtual void raise_PropertyChanged(Object sender, IPropertyChangedEventArgs e)
    {
      GetPropertyChanged().Invoke(new Object[] { sender, e });
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets a pointer to the underlying interop object.
    /// </summary>
    /// <returns>A pointer to the underlying interop object.</returns>
    internal unsafe Jaltevio.Interop.Template.TemplateBlockB* GetProxy()
    {
      // The pointer is read from m_proxy, which ProxyHandle creates lazily. KeepAlive stops the
      // owner from being finalized before the pointer is returned.
      Jaltevio.Interop.Template.TemplateBlockB* __ret = m_proxy.Proxy();
      GC.KeepAlive(this);
      return __ret;
    }

    /// <summary>
    /// Gets the handle to the underlying interop object.
    /// </summary>
    /// <value>A Jaltevio.Interop.SafeProxyHandle object representing the handle to the underlying interop object.</value>
    [Browsable(false)]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    [ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle { get { if ((Object)m_proxy == null) m_proxy = new Jaltevio.Interop.Template.DefaultProxyHandle(); return m_proxy; } }

    /// <summary>
    /// Runs once per type before any member is used, so the native library is ready before the
    /// first proxy exists.
    /// </summary>
    static ColorIntervalThresholdTool() { Library.Initialize(); }
    /// <summary>
    /// Setting the handle to zero releases the native object the handle owns.
    /// </summary>
    private unsafe void KeepAliveRelease() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
    /// <summary>
    /// Releases resources used by the Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool instance.
    /// </summary>
    /// <param name="disposing">true to release resources used by the Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool instance; false to release only unmanaged resources.</param>
    protected virtual void Dispose(Boolean disposing) { if (disposing) KeepAliveRelease(); }
    /// <summary>
    /// Releases resources used by the Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool instance.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // Finalization is suppressed after the handle has already been released above.
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
    #region MEMBERS
    /// <summary>
    /// Supports indexers with a 32-bit integer as its indices.
    /// </summary>
    public class ToleranceIndexer: IIndexer<Double, Int32>
    {
      /// <summary>
      /// Holds a strong reference to the owner, so the indexer keeps the tool alive while it is in
      /// use.
      /// </summary>
      ColorIntervalThresholdTool m_owner;
      /// <summary>
      /// Initializes a new instance of the Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool.ToleranceIndexer class.
      /// </summary>
      /// <param name="owner">The instance providing the indexer.</param>
      public ToleranceIndexer(ColorIntervalThresholdTool owner) { m_owner = owner; }
      /// <summary>
      /// Gets or sets the color interval threshold tolerance with the specified band.
      /// </summary>
      /// <param name="band">The tolerance band index.</param>
      /// <returns>The tolerance value at the specified band index.</returns>
      public virtual Double this[Int32 band]
      {
        // Each read goes to the owner. The band index is passed through unchecked, so range rules
        // are those of GetTolerance.
        get { Double __ret = m_owner.GetTolerance(band); GC.KeepAlive(this); return __ret; }
        // Writes also go through the owner, which can raise the property change events.
        set { m_owner.SetTolerance(band, value); }
      }

    }
    #endregion MEMBERS
  }
}
