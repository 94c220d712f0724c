/*
 * Wraps a native volume viewer pointer and relays three events, Invalidated, PropertyChanging and
 * PropertyChanged. Each event is kept in its own lazily created WeakMulticastDelegate. The static
 * constructor runs Library.Initialize before the type is first used. The internal constructor
 * allocates a 160-byte native block and passes it to Module1.bifo, which builds the handle stored
 * in VolumeViewerHandle. Event accessors turn a native subscription on or off through the proxy
 * pointer as each delegate's bool conversion changes, and the raise_ methods forward sender and
 * arguments to that delegate.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.Images.ThreeD
{
   [Jaltevio.System.PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 1)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.RangeEstimatorSelectionView, Jaltevio.UI.1", "Images.Viewer.Intensity Range", 2)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.ImageToScreenMapSelectionView, Jaltevio.UI.1", "Images.Viewer.Pixel > Screen", 3)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.ViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.General", 4)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.ClipView, Jaltevio.UI.1", "ThreeD.Viewer.Clip", 5)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.ThresholdView, Jaltevio.UI.1", "ThreeD.Viewer.Threshold", 6)]
   [Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.AdvancedViewerPropertiesView, Jaltevio.UI.1", "ThreeD.Viewer.Advanced", 7)]
   public partial class VolumeViewer : IVolumeViewer, IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
   {
      /// <summary>
      /// Caller-owned value, stored only on the managed wrapper and not passed to the native side.
      /// </summary>
      public virtual object Tag { get; set; }

      #region EventMechanism

      /// <summary>
      /// Created on first use by GetInvalidated, so the event code never sees it null.
      /// </summary>
      private Jaltevio.System.WeakMulticastDelegate m_Invalidated;


      private Jaltevio.System.WeakMulticastDelegate GetInvalidated()
      {
         if (m_Invalidated == null)
         {
            m_Invalidated = new Jaltevio.System.WeakMulticastDelegate();
         }
         return m_Invalidated;
      }

      public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
      {
         add
         {
            // Reads the delegate's bool conversion before adding. When it was false, the native
            // notification is switched on through Module1.bifm. If the conversion turns true after
            // the first Add, a second subscriber added later does not reach bifm.
            bool hadHandlers = GetInvalidated();
            GetInvalidated().Add(value);
            if (hadHandlers == false)
            {
               // Uses m_proxy directly, so it relies on the constructor having created the handle
               // through ProxyHandle.
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bifm(proxy);
            }
            GC.KeepAlive(this);
         }
         remove
         {
            bool hadHandlers = GetInvalidated();
            GetInvalidated().Remove(value);
            // Module1.bifl runs only when the conversion goes from true before Remove to false
            // after it. Removing while it was already false makes no native call.
            if (hadHandlers && !GetInvalidated())
            {
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bifl(proxy);
            }
            GC.KeepAlive(this);
         }
      }

      public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
      {
         // The weak delegate receives the arguments boxed into a two-element array, sender first,
         // then the event args.
         GetInvalidated().Invoke(new object[] { sender, e });
         GC.KeepAlive(this);
      }

      private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

      private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
      {
         if (m_PropertyChanging == null)
         {
            m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
         }
         return m_PropertyChanging;
      }

      public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
      {
         add
         {
            // Same switch-on rule as Invalidated, but the proxy is passed to Module1.bifv cast to
            // a StreamState pointer.
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Add(value);
            if (hadHandlers == false)
            {
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bifv(((Jaltevio.Interop.Template.StreamState *) proxy));
            }
            GC.KeepAlive(this);
         }
         remove
         {
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Remove(value);
            // Calls Module1.bifu, again with a StreamState cast, only when this Remove turns the
            // conversion from true to false.
            if (hadHandlers && !GetPropertyChanging())
            {
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bifu(((Jaltevio.Interop.Template.StreamState *) proxy));
            }
            GC.KeepAlive(this);
         }
      }

      public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
      {
         GetPropertyChanging().Invoke(new object[] { sender, e });
         GC.KeepAlive(this);
      }

      private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

      private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
      {
         if (m_PropertyChanged == null)
         {
            m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
         }
         return m_PropertyChanged;
      }

      public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
      {
         add
         {
            // Module1.bift is called only when the conversion was false before this Add.
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Add(value);
            if (hadHandlers == false)
            {
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bift(((Jaltevio.Interop.Template.StreamState *) proxy));
            }
            GC.KeepAlive(this);
         }
         remove
         {
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Remove(value);
            // Module1.bifs runs only on the true-to-false step across this Remove.
            if (hadHandlers && !GetPropertyChanged())
            {
               var proxy = m_proxy.Proxy();
               GC.KeepAlive(this);
               Module1.bifs(((Jaltevio.Interop.Template.StreamState *) proxy));
            }
            GC.KeepAlive(this);
         }
      }

      public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
      {
         GetPropertyChanged().Invoke(new object[] { sender, e });
         GC.KeepAlive(this);
      }

      #endregion

      #region ProxyAccessors

      private Jaltevio.Interop.Template.VolumeViewerHandle m_proxy;


      /// <summary>
      /// Returns the handle as a LayerInfo pointer. If the native allocation in the constructor
      /// failed, this is null.
      /// </summary>
      internal unsafe Jaltevio.Interop.Template.LayerInfo *GetProxy()
      {
         var proxy = m_proxy.Proxy();
         GC.KeepAlive(this);
         return proxy;
      }

      [global::System.ComponentModel.ReadOnly(true)]
      [global::System.ComponentModel.Browsable(false)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public virtual SafeProxyHandle ProxyHandle
      {
         get
         {
            if (m_proxy == null)
            {
               m_proxy = new Jaltevio.Interop.Template.VolumeViewerHandle();
            }
            return m_proxy;
         }
      }

      #endregion

      /// <summary>
      /// Runs once, before the first instance is created or a static member is used, so
      /// Library.Initialize precedes every native call this class makes.
      /// </summary>
      static VolumeViewer()
      {
         Library.Initialize();
      }

      internal unsafe VolumeViewer(Jaltevio.System.Template.NativeBlock05 *unmanagedObject)
      {
         // Viewer blocks are 160 bytes, unlike the 96-byte blocks of the other wrappers, and bifo
         // takes no bool argument.
         var memory = ((Jaltevio.Interop.Template.LayerInfo *) Module1.@new(160));
         var constructed = false;
         Jaltevio.Interop.Template.LayerInfo *handle;
         try
         {
            if (memory != null)
            {
               handle = Module1.bifo(memory, this, unmanagedObject, 1);
               constructed = true;
            }
            else
            {
               handle = null;
               constructed = true;
            }
         }
         finally
         {
            // Deletes the block only when bifo threw; the exception still propagates and no handle
            // is stored.
            if (!constructed)
               Module1.delete((void *) memory, 160);
         }
         ProxyHandle.Handle = (Jaltevio_.Interop.IProxy *) handle;
         GC.KeepAlive(this);
      }

      private unsafe void ReleaseProxy()
      {
         ProxyHandle.Handle = null;
         GC.KeepAlive(this);
      }

      protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Only the disposing path clears the handle; event subscriptions and their native
         // switches are not touched here.
         if (disposing)
         {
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
