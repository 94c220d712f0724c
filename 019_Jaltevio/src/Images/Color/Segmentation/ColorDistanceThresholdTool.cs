using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Commands;

namespace Jaltevio.Images.Color.Segmentation
{
   /// <summary>
   /// A visual tool for determining a cut-off distance value for the RGB Image color segmentation algorithms.
   /// </summary>
   public partial class ColorDistanceThresholdTool : IProxyContainer, IColorDistanceThresholdTool, IPropertyChangeEvents, ICommandContainer, IUndoableActionProvider, IDisposable
   {
      /// <summary>
      /// Runs once before any instance or static member is used, so the native library is ready
      /// before a proxy is created.
      /// </summary>
      static ColorDistanceThresholdTool()
      {
         Library.Initialize();
      }

      private Jaltevio.Interop.Template.NativeProxyHandle m_proxy;

      /// <summary>
      /// Releases the proxy when disposing.
      /// </summary>
      protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
         // Only an explicit Dispose releases the proxy; a finalizer call with false leaves it
         // alone.
         if (disposing)
         {
            this.ReleaseProxy();
         }
      }

      /// <summary>
      /// Signals the system to destruct this object.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         // Dispose already released the proxy, so finalization is skipped.
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }

      private unsafe void ReleaseProxy()
      {
         // Going through ProxyHandle means disposing a tool that never made a proxy creates one
         // first, then clears it.
         ProxyHandle.Handle = null;
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Gets the proxy handle, creating it on first use.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [ReadOnly(true)]
      [Browsable(false)]
      public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
      {
         get
         {
            // Created lazily on first access and reused afterwards, so every caller shares one
            // handle.
            if (m_proxy == null)
            {
               m_proxy = new Jaltevio.Interop.Template.NativeProxyHandle();
            }
            return m_proxy;
         }
      }

      #region "IPropertyChanging/IPropertyChanged"

      // PropertyChanging handler...
      private WeakMulticastDelegate m_PropertyChanging = null;

      /// <summary>
      /// Created on demand, so objects that never subscribe never allocate a delegate list.
      /// </summary>
      private WeakMulticastDelegate GetPropertyChanging()
      {
         if (m_PropertyChanging == null)
         {
            m_PropertyChanging = new WeakMulticastDelegate();
         }
         return m_PropertyChanging;
      }

      /// <summary>
      /// Occurs when property is about to be changed on this object.
      /// </summary>
      /// <remarks>
      /// Note that not all objects and properties support property change events.
      /// </remarks>
      public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
      {
         add
         {
            // The cast reports whether any handler is registered; it must be read before Add to
            // detect the first subscriber.
            bool objectsHandlerWillReceiveEvents = (bool)GetPropertyChanging();
            GetPropertyChanging().Add(value);
            
            if (!objectsHandlerWillReceiveEvents)
            {
               // Runs only for the first subscriber, so the native side is told once to start
               // sending PropertyChanging events.
               global::Module1.adxo(GetProxy());
            }
            GC.KeepAlive(this);
         }
         remove
         {
            bool expected = true;
            // Captured before Remove so the transition from some handlers to none can be detected.
            bool hadHandlers = (bool)GetPropertyChanging();
            GetPropertyChanging().Remove(value);
            
            // Notifies the native side only when the last handler leaves; removing from an empty
            // list sends nothing.
            if (hadHandlers == expected && !(bool)GetPropertyChanging())
            {
               global::Module1.adxn(GetProxy());
            }
            GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Raises the PropertyChanging events. This method can be overridden by other objects to handle the PropertyChanging events in a custom manner.
      /// </summary>
      [SpecialName]
      public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
      {
         // Handlers are held weakly, so collected subscribers are not invoked.
         GetPropertyChanging().Invoke(new object[] { sender, e });
         GC.KeepAlive(this);
      }

      // PropertyChanged handler...
      private WeakMulticastDelegate m_PropertyChanged = null;

      private WeakMulticastDelegate GetPropertyChanged()
      {
         if (m_PropertyChanged == null)
         {
            m_PropertyChanged = new WeakMulticastDelegate();
         }
         return m_PropertyChanged;
      }

      /// <summary>
      /// Occurs when a property of this object has been changed.
      /// </summary>
      /// <remarks>
      /// Note that not all objects and properties support property change events.
      /// </remarks>
      public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
      {
         add
         {
            // Checked before Add so only the first PropertyChanged subscriber triggers the native
            // notification.
            bool objectsHandlerWillReceiveEvents = (bool)GetPropertyChanged();
            GetPropertyChanged().Add(value);
            
            if (!objectsHandlerWillReceiveEvents)
            {
               global::Module1.adxm(GetProxy());
            }
            GC.KeepAlive(this);
         }
         remove
         {
            bool expected = true;
            bool hadHandlers = (bool)GetPropertyChanged();
            GetPropertyChanged().Remove(value);
            
            // Only the removal that empties the list tells the native side to stop.
            if (hadHandlers == expected && !(bool)GetPropertyChanged())
            {
               global::Module1.adxl(GetProxy());
            }
            GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Raises the PropertyChanged events. This method can be overridden by other objects to handle the PropertyChanged events in a custom manner.
      /// </summary>
      [SpecialName]
      public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
      {
         GetPropertyChanged().Invoke(new object[] { sender, e });
         GC.KeepAlive(this);
      }

      #endregion

      /// <summary>
      /// Gets the native proxy pointer.
      /// </summary>
      internal unsafe Jaltevio.Interop.Template.TemplateBlockA* GetProxy()
      {
         // Reads m_proxy directly rather than through ProxyHandle, so this fails if the proxy was
         // never created; the event accessors call it that way.
         Jaltevio.Interop.Template.TemplateBlockA* Proxy = m_proxy.Proxy();
         // Keeps this object, and so its handle, alive while the raw pointer is being fetched.
         GC.KeepAlive(this);

         return Proxy;
      }
   }

   /// <summary>
   /// Empty marker type that registers the tool interface for interop conversion.
   /// </summary>
   internal class IColorDistanceThresholdToolRegistration : IConversionRegistration
   {
   }
}
