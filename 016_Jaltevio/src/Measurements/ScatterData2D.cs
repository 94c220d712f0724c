/*
 * Wraps a native scatter-data object behind a proxy handle and exposes its series through four
 * small indexer objects. The constructor allocates a 96-byte native block, binds it to this object
 * with balo, stores the result through ProxyHandle and only then creates the indexers. Each
 * indexer holds the owning ScatterData2D and forwards its index to GetSeries, GetXSeries,
 * GetBounds or GetXBounds. The two bounds indexers also forward writes to SetBounds and
 * SetXBounds. Dispose(true) detaches the native pointer by setting the handle to null.
 */
using System;
using Jaltevio.Math;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
namespace Jaltevio.Measurements
{
  public partial class ScatterData2D : Jaltevio.Interop.IProxyContainer, IScatterData2D, Jaltevio.Charts.IChartable2D, global::System.IDisposable
  {
    /// <summary>
    /// Created on the first ProxyHandle read, which the constructor performs; GetProxy calls
    /// m_proxy.Proxy() without a null check.
    /// </summary>
    private Jaltevio.Interop.Template.ScatterDataProxyHandle m_proxy;
    /// <summary>
    /// Created once by InitializeIndexers, so each property returns the same indexer instance on
    /// every call.
    /// </summary>
    private ScatterData2D.SeriesIndexer m_seriesIndexer;
    private ScatterData2D.XSeriesIndexer m_xSeriesIndexer;
    private ScatterData2D.BoundsIndexer m_boundsIndexer;
    private ScatterData2D.XBoundsIndexer m_xBoundsIndexer;

    /// <summary>
    /// Returns the stored indexer without creating it; the constructor sets it before construction
    /// completes.
    /// </summary>
    public virtual Jaltevio.System.Generic.IReadOnlyIndexer<double[], int> Series
      {
        get
          {
            return (Jaltevio.System.Generic.IReadOnlyIndexer<double[], int>) this.m_seriesIndexer;
          }
      }

    public virtual Jaltevio.System.Generic.IReadOnlyIndexer<double[], int> XSeries
      {
        get
          {
            return (Jaltevio.System.Generic.IReadOnlyIndexer<double[], int>) this.m_xSeriesIndexer;
          }
      }

    /// <summary>
    /// Unlike Series and XSeries, this indexer also accepts writes, and those writes go to
    /// SetBounds.
    /// </summary>
    public virtual Jaltevio.System.Generic.IIndexer<IRangeD, int> Bounds
      {
        get
          {
            return (Jaltevio.System.Generic.IIndexer<IRangeD, int>) this.m_boundsIndexer;
          }
      }

    public virtual Jaltevio.System.Generic.IIndexer<IRangeD, int> XBounds
      {
        get
          {
            return (Jaltevio.System.Generic.IIndexer<IRangeD, int>) this.m_xBoundsIndexer;
          }
      }

    /// <summary>
    /// Each indexer keeps a reference to this object and forwards every access to it.
    /// </summary>
    private void InitializeIndexers()
      {
        this.m_seriesIndexer = new ScatterData2D.SeriesIndexer(this);
        this.m_xSeriesIndexer = new ScatterData2D.XSeriesIndexer(this);
        this.m_boundsIndexer = new ScatterData2D.BoundsIndexer(this);
        this.m_xBoundsIndexer = new ScatterData2D.XBoundsIndexer(this);
      }

    /// <summary>
    /// Returns the raw native block pointer; KeepAlive keeps this object reachable until the
    /// pointer has been read.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.NativeBlock28* GetProxy()
      {
        Jaltevio.Interop.Template.NativeBlock28* dlsPtr = this.m_proxy.Proxy();
        global::System.GC.KeepAlive(this);
        return dlsPtr;
      }

    [global::System.ComponentModel.ReadOnly(true)]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
      {
        // Lazily creates the typed handle; the constructor attaches the native pointer through its
        // Handle, and Dispose clears it.
        get
          {
            if (this.m_proxy == null)
              this.m_proxy = new Jaltevio.Interop.Template.ScatterDataProxyHandle();
            return (Jaltevio.Interop.SafeProxyHandle) this.m_proxy;
          }
      }

    /// <summary>
    /// Follows the same steps as the ResolutionCollection constructor, using a 96-byte block and
    /// balo as the binding call.
    /// </summary>
    internal unsafe ScatterData2D(Jaltevio_.System.Template.NativeBlock15* unmanagedObject)
      {
        Jaltevio.Interop.Template.NativeBlock28* memory = (Jaltevio.Interop.Template.NativeBlock28*)(IntPtr)global::Module1.@new(96UL);
        // This flag stays false only if balo throws; the finally block then frees the 96-byte
        // block, so a failed construction leaves no allocation behind.
        bool constructed = false;
        Jaltevio.Interop.Template.NativeBlock28* proxy;
        try
        {
          if (memory != null)
          {
            proxy = (Jaltevio.Interop.Template.NativeBlock28*)global::Module1.balo(memory, (object)this, unmanagedObject, true, 1);
            constructed = true;
          }
          else
          {
            // A null allocation skips balo and leaves the handle holding null.
            proxy = (Jaltevio.Interop.Template.NativeBlock28*)null;
            constructed = true;
          }
        }
        finally
        {
          if (!constructed)
            global::Module1.delete((void*)memory, 96UL);
        }
        this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        // The indexers are created after the handle has been set.
        this.InitializeIndexers();
      }

    /// <summary>
    /// With disposing true, sets the handle's pointer to null; with false it does nothing.
    /// </summary>
    protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
        if (disposing)
        {
          this.ProxyHandle.Handle = null;
          global::System.GC.KeepAlive(this);
        }
      }

    public void Dispose()
      {
        this.Dispose(true);
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
      }

    /// <summary>
    /// Read-only view that returns the values of one series through the owner's GetSeries.
    /// </summary>
    public class SeriesIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<double[], int>
    {
      private ScatterData2D m_owner;

      public SeriesIndexer(ScatterData2D owner)
      {
        this.m_owner = owner;
      }

      public virtual double[] this[int seriesIndex]
        {
          get
            {
              double[] series = this.m_owner.GetSeries(seriesIndex);
              global::System.GC.KeepAlive(this);
              return series;
            }
        }
    }

    /// <summary>
    /// Same as SeriesIndexer, but returns x values through GetXSeries.
    /// </summary>
    public class XSeriesIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<double[], int>
    {
      private ScatterData2D m_owner;

      public XSeriesIndexer(ScatterData2D owner)
      {
        this.m_owner = owner;
      }

      public virtual double[] this[int seriesIndex]
        {
          get
            {
              double[] xSeries = this.m_owner.GetXSeries(seriesIndex);
              global::System.GC.KeepAlive(this);
              return xSeries;
            }
        }
    }

    public class BoundsIndexer : Jaltevio.System.Generic.IIndexer<IRangeD, int>
    {
      private ScatterData2D m_owner;

      public BoundsIndexer(ScatterData2D owner)
      {
        this.m_owner = owner;
      }

      public virtual IRangeD this[int seriesIndex]
        {
          get
            {
              IRangeD bounds = this.m_owner.GetBounds(seriesIndex);
              global::System.GC.KeepAlive(this);
              return bounds;
            }
          // Forwards the new range for the given series to the owner's SetBounds.
          set
            {
              this.m_owner.SetBounds(seriesIndex, value);
            }
        }
    }

    /// <summary>
    /// Same as BoundsIndexer, but for x bounds through GetXBounds and SetXBounds.
    /// </summary>
    public class XBoundsIndexer : Jaltevio.System.Generic.IIndexer<IRangeD, int>
    {
      private ScatterData2D m_owner;

      public XBoundsIndexer(ScatterData2D owner)
      {
        this.m_owner = owner;
      }

      public virtual IRangeD this[int seriesIndex]
        {
          get
            {
              IRangeD xbounds = this.m_owner.GetXBounds(seriesIndex);
              global::System.GC.KeepAlive(this);
              return xbounds;
            }
          set
            {
              this.m_owner.SetXBounds(seriesIndex, value);
            }
        }
    }
  }
}
