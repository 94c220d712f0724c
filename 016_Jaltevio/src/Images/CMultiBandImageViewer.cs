/*
 * Wraps a native multi-band image viewer in a managed object that owns a proxy handle, laid out
 * like ImageSourceViewer. The constructor allocates a 160-byte block, builds a proxy that refers
 * back to this instance and stores its pointer through ProxyHandle. Invalidated, PropertyChanging
 * and PropertyChanged keep weak handler lists; they subscribe the native proxy only on the first
 * add and unsubscribe it only on the last remove. BandImageToScreenMap forwards band-indexed get
 * and set to the viewer, and Dispose clears the handle.
 */
using Meta.Numerics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;

using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Windows;
using Jaltevio.System.Generic;
using Jaltevio_.System.Template;

namespace Jaltevio.Images {
  /// <summary>
  /// Represents a multi-band image viewer
  /// </summary>
  [PropertyPage("Jaltevio.Images.ImageGeneralPropertiesView, Jaltevio.UI.1", "Images.Properties.Image", 4)]
  [PropertyPage("Jaltevio.Images.ImageToScreenMapSelectionView, Jaltevio.UI.1", "Images.Viewer.Pixel > Screen", 3)]
  [PropertyPage("Jaltevio.Images.RangeEstimatorSelectionView, Jaltevio.UI.1", "Images.Viewer.Intensity Range", 2)]
  [PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 1)]
  public unsafe partial class MultiBandImageViewer : IMultiBandImageViewer, IProxyContainer, IPropertyChangeEvents, IDisposable {
    /// <summary>
    /// Lazily created by ProxyHandle and read directly by GetProxy, so the constructor must write
    /// through ProxyHandle before any event accessor uses it.
    /// </summary>
    private MultiBandImageViewerHandle m_proxy;
    private WeakMulticastDelegate m_Invalidated;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    private ImageToScreenMapIndexer m_imageToScreenMapIndexer;

    static MultiBandImageViewer() {
      Library.Initialize();
    }

    /// <summary>
    /// If CreateMultiBandImageViewerProxy throws, the block is freed in the finally. A null
    /// allocation leaves a null proxy in the handle instead.
    /// </summary>
    internal MultiBandImageViewer(Block8Part56* unmanagedObject) {
      RouteLayout* memory = (RouteLayout*)Module1.@new(160ul);
      RouteLayout* proxy;
      bool constructed = false;
      try {
        proxy = memory != null ? Module1.CreateMultiBandImageViewerProxy(memory, this, unmanagedObject, 1) : null;
        constructed = true;
      } finally {
        if(!constructed) {
          Module1.delete(memory, 160ul);
        }
      }
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
      // Built once per viewer after the handle is set, so BandImageToScreenMap returns this same
      // object every time.
      m_imageToScreenMapIndexer = new ImageToScreenMapIndexer(this);
    }

    /// <summary>Gets or sets a reference to object data associated with this viewer.</summary>
    /// <value>An object representing data associated with this viewer.</value>
    public virtual object Tag { get; set; }
    /// <summary>Gets a collection of image-to-screen maps associated with this viewer.</summary>
    /// <value>The collection of image-to-screen maps.</value>
    /// <returns>The collection of image-to-screen maps.</returns>
    public virtual IIndexer<IImageToScreenMap, int> BandImageToScreenMap {
      get { return m_imageToScreenMapIndexer; }
    }

    private WeakMulticastDelegate GetInvalidated() {
      if(m_Invalidated == null) {
        m_Invalidated = new WeakMulticastDelegate();
      }
      return m_Invalidated;
    }

    public virtual event InvalidateEventHandler Invalidated {
      add {
        // The subscription to the native proxy happens only when the list's bool value was false
        // before the add.
        bool hadHandlers = GetInvalidated();
        GetInvalidated().Add(value);
        if(!hadHandlers) {
          Module1.SubscribeMultiBandImageViewerInvalidated(GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetInvalidated();
        GetInvalidated().Remove(value);
        // With two handlers, the first removal leaves the value true and skips this call. The
        // second turns it false and unsubscribes.
        if(hadHandlers && !GetInvalidated()) {
          Module1.UnsubscribeMultiBandImageViewerInvalidated(GetProxy());
        }
      }
    }

    public virtual void raise_Invalidated(object sender, IInvalidateEventArgs e) {
      GetInvalidated().Invoke(new object[] { sender, e });
    }

    private WeakMulticastDelegate GetPropertyChanging() {
      if(m_PropertyChanging == null) {
        m_PropertyChanging = new WeakMulticastDelegate();
      }
      return m_PropertyChanging;
    }

    public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
      add {
        bool hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if(!hadHandlers) {
          // This native call takes BlockHeader*, so the RouteLayout* proxy pointer is cast for it.
          Module1.SubscribeMultiBandImageViewerPropertyChanging((BlockHeader*)GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        if(hadHandlers && !GetPropertyChanging()) {
          Module1.UnsubscribeMultiBandImageViewerPropertyChanging((BlockHeader*)GetProxy());
        }
      }
    }

    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e) {
      GetPropertyChanging().Invoke(new object[] { sender, e });
    }

    private WeakMulticastDelegate GetPropertyChanged() {
      if(m_PropertyChanged == null) {
        m_PropertyChanged = new WeakMulticastDelegate();
      }
      return m_PropertyChanged;
    }

    public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
      add {
        bool hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Add(value);
        if(!hadHandlers) {
          Module1.SubscribeMultiBandImageViewerPropertyChanged((BlockHeader*)GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if(hadHandlers && !GetPropertyChanged()) {
          Module1.UnsubscribeMultiBandImageViewerPropertyChanged((BlockHeader*)GetProxy());
        }
      }
    }

    /// <summary>
    /// Native notifications arrive here. Sender and arguments are packed into an array for the weak
    /// list, which is created empty if no handler was ever added.
    /// </summary>
    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
      GetPropertyChanged().Invoke(new object[] { sender, e });
    }

    /// <summary>
    /// KeepAlive keeps this viewer reachable until the raw pointer has been read from the handle.
    /// </summary>
    internal RouteLayout* GetProxy() {
      RouteLayout* proxy = m_proxy.Proxy();
      GC.KeepAlive(this);
      return proxy;
    }

    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [Browsable(false)]
    public virtual SafeProxyHandle ProxyHandle {
      get {
        if(m_proxy == null) {
          m_proxy = new MultiBandImageViewerHandle();
        }
        return m_proxy;
      }
    }

    /// <summary>
    /// Setting Handle through ProxyHandle creates a handle first if none exists.
    /// </summary>
    private void ReleaseProxy() {
      ProxyHandle.Handle = null;
      GC.KeepAlive(this);
    }

    protected virtual void Dispose(bool disposing) {
      if(disposing) {
        ReleaseProxy();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>Provides access to the image-to-screen maps of the viewer bands.</summary>
    public class ImageToScreenMapIndexer : IIndexer<IImageToScreenMap, int> {
      private MultiBandImageViewer m_owner;

      public ImageToScreenMapIndexer(MultiBandImageViewer owner) {
        m_owner = owner;
      }

      /// <summary>
      /// The band index goes unchecked to the owner's get and set methods.
      /// </summary>
      public virtual IImageToScreenMap this[int band] {
        get { return m_owner.GetImageToScreenMap(band); }
        set { m_owner.SetImageToScreenMap(band, value); }
      }
    }
  }

  internal class IMultiBandImageViewerRegistration : IConversionRegistration {
  }
}

namespace Jaltevio.Interop.Template {
  internal class MultiBandImageViewerHandle : SafeProxyHandle {
      /// <summary>
      /// Reinterprets the stored IProxy pointer as RouteLayout* with no check, so a null handle
      /// gives a null pointer.
      /// </summary>
      internal unsafe global::Jaltevio.Interop.Template.RouteLayout* Proxy() { return (global::Jaltevio.Interop.Template.RouteLayout*)Handle; }
  }
}
