/*
 * Wraps native image viewer and image-to-screen map objects in managed classes, and each class
 * owns a proxy handle. Each constructor allocates a 160-byte native block and builds a proxy over
 * it that refers back to the managed instance. It then stores the proxy pointer through a lazily
 * created SafeProxyHandle subclass, and GetProxy later reads that pointer back, typed, for native
 * calls. Events keep handlers in weak multicast lists. They subscribe the native proxy on the
 * first add and unsubscribe it on the last remove, while the raise_ methods pass native
 * notifications to those lists. Dispose clears the handle.
 */
using Meta.Numerics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;

using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Windows;
using Jaltevio.System.Generic;
using Jaltevio_.System.Template;

namespace Jaltevio.Images {
  /// <summary>
  /// Represents an image source viewer
  /// </summary>
  [PropertyPage("Jaltevio.Images.ImageToScreenMapSelectionView, Jaltevio.UI.1", "Images.Viewer.Pixel > Screen", 3)]
  [PropertyPage("Jaltevio.Images.RangeEstimatorSelectionView, Jaltevio.UI.1", "Images.Viewer.Intensity Range", 2)]
  [PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 1)]
  public unsafe partial class ImageSourceViewer : IImageSourceViewer, IProxyContainer, IPropertyChangeEvents, IDisposable {
    /// <summary>
    /// Created lazily by ProxyHandle. GetProxy reads this field directly, so the constructor's
    /// write through ProxyHandle must come before any event accessor runs.
    /// </summary>
    private ImageSourceViewerHandle m_proxy;
    /// <summary>
    /// The handler lists are created on first use by the Get methods, so an instance with no
    /// subscribers allocates none.
    /// </summary>
    private WeakMulticastDelegate m_Invalidated;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    /// <summary>
    /// Built once in the constructor, so BandImageToScreenMap returns the same indexer object for
    /// the whole life of the viewer.
    /// </summary>
    private ImageToScreenMapIndexer m_imageToScreenMapIndexer;

    /// <summary>
    /// Runs Library.Initialize before the first instance is built or any static member is used.
    /// </summary>
    static ImageSourceViewer() {
      Library.Initialize();
    }

    internal ImageSourceViewer(Block8Part50* unmanagedObject) {
      // The same 160-byte size is passed back to Module1.delete when proxy creation fails.
      RouteEntry* memory = (RouteEntry*)Module1.@new(160ul);
      RouteEntry* proxy;
      bool constructed = false;
      try {
        // A null allocation gives a null proxy instead of an exception, and the handle then holds
        // null.
        proxy = memory != null ? Module1.CreateImageSourceViewerProxy(memory, this, unmanagedObject, 1) : null;
        constructed = true;
      } finally {
        if(!constructed) {
          Module1.delete(memory, 160ul);
        }
      }
      // Reading ProxyHandle creates m_proxy first, and GetProxy needs that field later.
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
      m_imageToScreenMapIndexer = new ImageToScreenMapIndexer(this);
    }

    /// <summary>
    /// Gets or sets object data.
    /// </summary>
    public virtual object Tag { get; set; }
    /// <summary>
    /// Gets an image-to-screen map associated with the specified image band.
    /// </summary>
    /// <value>The indexer that provides access to image-to-screen maps.</value>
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
        // The list's bool conversion is read before the change. The native subscription is made
        // only when that value was false, so adding a second handler does not subscribe again.
        bool hadHandlers = GetInvalidated();
        GetInvalidated().Add(value);
        if(!hadHandlers) {
          Module1.SubscribeImageSourceViewerInvalidated(GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetInvalidated();
        GetInvalidated().Remove(value);
        // With two handlers, the first removal leaves the value true and skips this call. The
        // second removal turns it false and unsubscribes.
        if(hadHandlers && !GetInvalidated()) {
          Module1.UnsubscribeImageSourceViewerInvalidated(GetProxy());
        }
      }
    }

    /// <summary>
    /// Delivers a native Invalidated notification by packing sender and arguments into an object
    /// array for the weak list. The list creates itself empty if no handler was ever added.
    /// </summary>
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
          // This native call takes the proxy as RecordEntry*, so the RouteEntry* from GetProxy is
          // cast for it.
          Module1.SubscribeImageSourceViewerPropertyChanging((RecordEntry*)GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        if(hadHandlers && !GetPropertyChanging()) {
          Module1.UnsubscribeImageSourceViewerPropertyChanging((RecordEntry*)GetProxy());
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
          Module1.SubscribeImageSourceViewerPropertyChanged((RecordEntry*)GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if(hadHandlers && !GetPropertyChanged()) {
          Module1.UnsubscribeImageSourceViewerPropertyChanged((RecordEntry*)GetProxy());
        }
      }
    }

    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
      GetPropertyChanged().Invoke(new object[] { sender, e });
    }

    /// <summary>
    /// Returns the raw pointer held by the handle, typed as RouteEntry*. KeepAlive keeps this
    /// instance reachable until the pointer has been read, so it cannot be collected partway
    /// through the call.
    /// </summary>
    internal RouteEntry* GetProxy() {
      RouteEntry* proxy = m_proxy.Proxy();
      GC.KeepAlive(this);
      return proxy;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [Browsable(false)]
    [ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle {
      get {
        // Lazy creation means the getter returns a handle even before the constructor assigns the
        // pointer.
        if(m_proxy == null) {
          m_proxy = new ImageSourceViewerHandle();
        }
        return m_proxy;
      }
    }

    private void ReleaseProxy() {
      // Goes through ProxyHandle, so a handle is created first if none exists, and then its
      // pointer is set to null.
      ProxyHandle.Handle = null;
      GC.KeepAlive(this);
    }

    /// <summary>
    /// When disposing is false nothing is done; only the explicit Dispose path clears the handle.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if(disposing) {
        ReleaseProxy();
      }
    }

    public void Dispose() {
      Dispose(true);
      // Finalization is suppressed after the handle has been cleared.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Provides access to the image-to-screen maps of the viewer bands.
    /// </summary>
    public class ImageToScreenMapIndexer : IIndexer<IImageToScreenMap, int> {
      /// <summary>
      /// Holds a strong reference to the viewer. The indexer only forwards calls and keeps no maps
      /// of its own.
      /// </summary>
      private ImageSourceViewer m_owner;

      public ImageToScreenMapIndexer(ImageSourceViewer owner) {
        m_owner = owner;
      }

      /// <summary>
      /// The band number is passed unchanged to the owner's get and set methods; the indexer does
      /// no range check.
      /// </summary>
      public virtual IImageToScreenMap this[int band] {
        get { return m_owner.GetImageToScreenMap(band); }
        set { m_owner.SetImageToScreenMap(band, value); }
      }
    }
  }

  internal class IImageSourceViewerRegistration : IConversionRegistration {
  }
}

namespace Jaltevio.Interop.Template {
  internal class ImageSourceViewerHandle : SafeProxyHandle {
      /// <summary>
      /// Reinterprets the stored IProxy pointer as RouteEntry* without any check, so a null handle
      /// gives a null pointer.
      /// </summary>
      internal unsafe global::Jaltevio.Interop.Template.RouteEntry* Proxy() { return (global::Jaltevio.Interop.Template.RouteEntry*)Handle; }
  }
}

namespace Jaltevio.Images {
  /// <summary>
  /// Defines a mapping of pixel values to screen values.
  /// </summary>
  public abstract unsafe partial class ImageToScreenMap : IProxyContainer, IImageToScreenMap, IPropertyChangeEvents, IDisposable {
    /// <summary>
    /// Internal rather than private, and created with the map, so the event accessors can read it
    /// before ProxyHandle is read.
    /// </summary>
    internal ImageToScreenMapHandle m_proxy = new ImageToScreenMapHandle();
    /// <summary>
    /// Created on first use by GetPropertyChanging and GetPropertyChanged.
    /// </summary>
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    static ImageToScreenMap() {
      Library.Initialize();
    }

    private WeakMulticastDelegate GetPropertyChanging() {
      if(m_PropertyChanging == null) {
        m_PropertyChanging = new WeakMulticastDelegate();
      }
      return m_PropertyChanging;
    }

    public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
      add {
        // The native subscription is made only when the list's bool value was false before the
        // add, so later handlers do not subscribe again.
        bool hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if(!hadHandlers) {
          Module1.SubscribeImageToScreenMapPropertyChanging(GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        // Native unsubscription happens only when a removal turns the list's value from true to
        // false.
        if(hadHandlers && !GetPropertyChanging()) {
          Module1.UnsubscribeImageToScreenMapPropertyChanging(GetProxy());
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
          Module1.SubscribeImageToScreenMapPropertyChanged(GetProxy());
        }
      }
      remove {
        bool hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        if(hadHandlers && !GetPropertyChanged()) {
          Module1.UnsubscribeImageToScreenMapPropertyChanged(GetProxy());
        }
      }
    }

    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
      GetPropertyChanged().Invoke(new object[] { sender, e });
    }

    /// <summary>
    /// Typed as RecordLayout*, which the map's subscribe calls take without a cast.
    /// </summary>
    internal RecordLayout* GetProxy() {
      RecordLayout* proxy = m_proxy.Proxy();
      GC.KeepAlive(this);
      return proxy;
    }

    [Browsable(false)]
    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle {
      get {
        // This branch runs only when the field is null; the field initializer makes it non-null
        // from construction on.
        if(m_proxy == null) {
          m_proxy = new ImageToScreenMapHandle();
        }
        return m_proxy;
      }
    }

    private void ReleaseProxy() {
      ProxyHandle.Handle = null;
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Derived constructors call this with true when their own setup fails, so it clears whatever
    /// handle exists.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if(disposing) {
        ReleaseProxy();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

namespace Jaltevio.Interop.Template {
  internal class ImageToScreenMapHandle : SafeProxyHandle {
      internal unsafe global::Jaltevio.Interop.Template.RecordLayout* Proxy() { return (global::Jaltevio.Interop.Template.RecordLayout*)Handle; }
  }
}

namespace Jaltevio.Images {
  /// <summary>
  /// Defines a linear mapping of pixel values to screen values.
  /// </summary>
  public unsafe partial class LinearImageToScreenMap : ImageToScreenMap {
    /// <summary>
    /// Uses two nested guards. The inner one frees the raw block if proxy creation throws. The
    /// outer one disposes the base if any step fails before initialized is set, including storing
    /// the pointer.
    /// </summary>
    internal LinearImageToScreenMap(NativeCell22* unmanagedObject) {
      bool initialized = false;
      try {
        RecordLayout* memory = (RecordLayout*)Module1.@new(160ul);
        RecordLayout* proxy;
        bool constructed = false;
        try {
          proxy = memory != null ? Module1.CreateImageToScreenMapProxy(memory, this, unmanagedObject, true, 1) : null;
          constructed = true;
        } finally {
          if(!constructed) {
            Module1.delete(memory, 160ul);
          }
        }
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        // Keeps the new instance reachable until the proxy pointer has been stored in its handle.
        GC.KeepAlive(this);
        initialized = true;
      } finally {
        if(!initialized) {
          base.Dispose(true);
        }
      }
    }
  }

  /// <summary>
  /// Defines a logarithmic mapping of pixel values to screen values.
  /// </summary>
  public unsafe partial class LogImageToScreenMap : ImageToScreenMap {
    /// <summary>
    /// Builds the same kind of proxy as LinearImageToScreenMap, with the same arguments apart from
    /// the native pointer and the instance.
    /// </summary>
    internal LogImageToScreenMap(NativeCell22* unmanagedObject) {
      bool initialized = false;
      try {
        RecordLayout* memory = (RecordLayout*)Module1.@new(160ul);
        RecordLayout* proxy;
        bool constructed = false;
        try {
          proxy = memory != null ? Module1.CreateImageToScreenMapProxy(memory, this, unmanagedObject, true, 1) : null;
          constructed = true;
        } finally {
          if(!constructed) {
            Module1.delete(memory, 160ul);
          }
        }
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        GC.KeepAlive(this);
        initialized = true;
      } finally {
        if(!initialized) {
          base.Dispose(true);
        }
      }
    }
  }

  /// <summary>
  /// Defines a gamma mapping of pixel values to screen values.
  /// </summary>
  public unsafe partial class GammaImageToScreenMap : ImageToScreenMap, IGammaImageToScreenMap {
    /// <summary>
    /// Same construction and cleanup as the other map kinds; only the managed type passed to
    /// CreateImageToScreenMapProxy differs.
    /// </summary>
    internal GammaImageToScreenMap(NativeCell22* unmanagedObject) {
      bool initialized = false;
      try {
        RecordLayout* memory = (RecordLayout*)Module1.@new(160ul);
        RecordLayout* proxy;
        bool constructed = false;
        try {
          proxy = memory != null ? Module1.CreateImageToScreenMapProxy(memory, this, unmanagedObject, true, 1) : null;
          constructed = true;
        } finally {
          if(!constructed) {
            Module1.delete(memory, 160ul);
          }
        }
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        GC.KeepAlive(this);
        initialized = true;
      } finally {
        if(!initialized) {
          base.Dispose(true);
        }
      }
    }
  }

  /// <summary>
  /// Defines a modulo mapping of pixel values to screen values.
  /// </summary>
  public unsafe partial class ModuloImageToScreenMap : ImageToScreenMap {
    /// <summary>
    /// When the inner guard frees the block, the exception still reaches the outer guard, which
    /// then disposes the base.
    /// </summary>
    internal ModuloImageToScreenMap(NativeCell22* unmanagedObject) {
      bool initialized = false;
      try {
        RecordLayout* memory = (RecordLayout*)Module1.@new(160ul);
        RecordLayout* proxy;
        bool constructed = false;
        try {
          proxy = memory != null ? Module1.CreateImageToScreenMapProxy(memory, this, unmanagedObject, true, 1) : null;
          constructed = true;
        } finally {
          if(!constructed) {
            Module1.delete(memory, 160ul);
          }
        }
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        GC.KeepAlive(this);
        initialized = true;
      } finally {
        if(!initialized) {
          base.Dispose(true);
        }
      }
    }
  }
}
