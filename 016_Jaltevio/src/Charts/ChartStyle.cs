/*
 * Binds a native object to this managed instance through a proxy handle and exposes per-series
 * settings through four small indexer objects. The internal constructor allocates a 96-byte native
 * block, binds it to this instance and the given unmanaged object through Module1.baqu, stores the
 * result in ProxyHandle, then calls Initialize to build the indexers. Each indexer holds only its
 * owner and forwards reads and writes for a series index to the owner's matching Get and Set
 * methods. The four indexer properties therefore return null until Initialize has run.
 * Dispose(true) clears the stored handle.
 */
using System.Drawing;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Interop = Jaltevio.Interop;

namespace Jaltevio.Charts
{
  public partial class ChartStyle
    : Interop.IProxyContainer, IChartStyle, global::System.ICloneable, global::System.IDisposable
  {
    #region Indexers

    #region Series Title

    /// <summary>
    /// Forwards each read and write for one series index to the owner's GetSeriesTitle and
    /// SetSeriesTitle, holding no state beyond the owner reference.
    /// </summary>
    public class SeriesTitleIndexer
      : IIndexer<string, long>
    #region Members

    {
      ChartStyle m_owner;

      public SeriesTitleIndexer(ChartStyle owner)
      {
        m_owner = owner;
      }

      public virtual string this[long seriesIndex]
      {
        get
        {
          string title = m_owner.GetSeriesTitle(seriesIndex);
          // Keeps this indexer reachable until the owner's call has returned, and through m_owner
          // the owner as well.
          global::System.GC.KeepAlive(this);
          return title;
        }
        set
        {
          m_owner.SetSeriesTitle(seriesIndex, value);
        }
      }
    }

    #endregion

    private SeriesTitleIndexer m_seriesTitleIndexer;

    /// <summary>
    /// Returns the single indexer created in Initialize, not a new one per access.
    /// </summary>
    public virtual IIndexer<string, long> SeriesTitle
    {
      get
      {
        return m_seriesTitleIndexer;
      }
    }

    #endregion

    #region X - Series Title

    /// <summary>
    /// Same forwarding pattern as SeriesTitleIndexer, routed to GetXSeriesTitle and
    /// SetXSeriesTitle.
    /// </summary>
    public class XSeriesTitleIndexer
      : IIndexer<string, long>
    #region Members

    {
      ChartStyle m_owner;

      public XSeriesTitleIndexer(ChartStyle owner)
      {
        m_owner = owner;
      }

      public virtual string this[long seriesIndex]
      {
        get
        {
          string title = m_owner.GetXSeriesTitle(seriesIndex);
          global::System.GC.KeepAlive(this);
          return title;
        }
        set
        {
          m_owner.SetXSeriesTitle(seriesIndex, value);
        }
      }
    }

    #endregion

    private XSeriesTitleIndexer m_xSeriesTitleIndexer;

    public virtual IIndexer<string, long> XSeriesTitle
    {
      get
      {
        return m_xSeriesTitleIndexer;
      }
    }

    #endregion

    #region Series Color

    public class SeriesColorIndexer
      : IIndexer<Color?, long>
    #region Members

    {
      ChartStyle m_owner;

      public SeriesColorIndexer(ChartStyle owner)
      {
        m_owner = owner;
      }

      /// <summary>
      /// Values are Color?, so the type admits null in both directions.
      /// </summary>
      public virtual Color? this[long seriesIndex]
      {
        get
        {
          Color? color = m_owner.GetSeriesColor(seriesIndex);
          global::System.GC.KeepAlive(this);
          return color;
        }
        set
        {
          m_owner.SetSeriesColor(seriesIndex, value);
        }
      }
    }

    #endregion

    private SeriesColorIndexer m_seriesColorIndexer;

    public virtual IIndexer<Color?, long> SeriesColor
    {
      get
      {
        return m_seriesColorIndexer;
      }
    }

    #endregion

    #region Series Visible

    public class SeriesVisibleIndexer
      : IIndexer<bool, long>
    #region Members
    {
      ChartStyle m_owner;

      public SeriesVisibleIndexer(ChartStyle owner)
      {
        m_owner = owner;
      }

      public virtual bool this[long seriesIndex]
      {
        // The getter's return value and the setter's value are marshaled as one-byte booleans.
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
          bool visible = m_owner.GetSeriesVisible(seriesIndex);
          global::System.GC.KeepAlive(this);
          return visible;
        }
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
          m_owner.SetSeriesVisible(seriesIndex, value);
        }
      }
    }  

    #endregion

    private SeriesVisibleIndexer m_seriesVisibleIndexer;

    public virtual IIndexer<bool, long> SeriesVisible
    {
      get
      {
        return m_seriesVisibleIndexer;
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// Runs Library.Initialize before the first instance is created or any static member is used.
    /// </summary>
    static ChartStyle()
    {
      Library.Initialize();
    }

    internal unsafe Interop.Template.Ticket* GetProxy()
    {
      // Reads m_proxy directly rather than through ProxyHandle, so it relies on the constructor
      // having created the handle object.
      Interop.Template.Ticket* value = m_proxy.Proxy();
      global::System.GC.KeepAlive(this);
      return value;
    }

    #region Proxy

    private Interop.Template.ChartStyleHandle m_proxy;

    /// <summary>The proxy handle for this instance.</summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.ReadOnly(true)]
    #region Methods

    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
      get
      {
        // The handle object is created lazily. The constructor's assignment to ProxyHandle.Handle
        // is the first access that creates it.
        if (m_proxy == null)
        {
          m_proxy = new Interop.Template.ChartStyleHandle();
        }

        return m_proxy;
      }
    }

    #endregion

    #endregion

    #region Management

    unsafe internal ChartStyle(Jaltevio.System.Template.NativeBindHandle* unmanagedObject)
    {
      // Allocates a 96-byte native block. The delete in the finally block passes the same size.
      Interop.Template.Ticket* native = (Interop.Template.Ticket*)Module1.@new(96);
      var retraction = false;
      Interop.Template.Ticket* proxy;
      try
      {
        if (native != null)
        {
          // retraction turns true only after baqu returns. If baqu throws, the finally block frees
          // the 96-byte block.
          proxy = Module1.baqu(native, this, unmanagedObject, true, 1);
          retraction = true;
        }
        else
        {
          // A null allocation leaves proxy null, and that null is what gets stored as the handle.
          proxy = default(Interop.Template.Ticket*);
          retraction = true;
        }
      }
      finally
      {
        if (!retraction)
        {
          Module1.delete(native, 96);
        }
      };
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

      // Without this call the four indexer properties would return null.
      Initialize();
    }

    unsafe private void DetachProxy()
    {
      // Clears the stored proxy pointer, the same step Dispose(true) takes.
      ProxyHandle.Handle = null;
      global::System.GC.KeepAlive(this);
    }

    void Initialize()
    {
      m_seriesTitleIndexer = new SeriesTitleIndexer(this);
      m_xSeriesTitleIndexer = new XSeriesTitleIndexer(this);
      m_seriesColorIndexer = new SeriesColorIndexer(this);
      m_seriesVisibleIndexer = new SeriesVisibleIndexer(this);
    }

    unsafe protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // With disposing false nothing happens, so the handle is cleared only by an explicit Dispose
      // call.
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
