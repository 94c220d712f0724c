/*
 * Wraps a native interactor pointer in an IInteractor object. The internal constructor allocates a
 * 96-byte native block and passes it, this wrapper and the NativeHandle11 pointer to Module1.biew.
 * The pointer biew returns is stored in a lazily created StandardInteractorHandle. GetProxy
 * returns it as a NativeBlock052 pointer, and Dispose(true) or ReleaseProxy set it to null.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.Images.ThreeD
{
   public class StandardInteractor : IInteractor, IProxyContainer, IDisposable
   {
      #region ProxyAccessors

      /// <summary>
      /// Filled by the ProxyHandle getter on first read; the constructor makes that read.
      /// </summary>
      private Jaltevio.Interop.Template.StandardInteractorHandle m_proxy;


      internal unsafe Jaltevio.Interop.Template.NativeBlock052 *GetProxy()
      {
         var proxy = m_proxy.Proxy();
         // Keeps this reachable until the pointer has been fetched.
         GC.KeepAlive(this);
         return proxy;
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.ReadOnly(true)]
      [global::System.ComponentModel.Browsable(false)]
      public virtual SafeProxyHandle ProxyHandle
      {
         get
         {
            if (m_proxy == null)
            {
               m_proxy = new Jaltevio.Interop.Template.StandardInteractorHandle();
            }
            return m_proxy;
         }
      }

      private unsafe void ReleaseProxy()
      {
         ProxyHandle.Handle = null;
         GC.KeepAlive(this);
      }

      #endregion

      internal unsafe StandardInteractor(Jaltevio.System.Template.NativeHandle11 *unmanagedObject)
      {
         var memory = ((Jaltevio.Interop.Template.NativeBlock052 *) Module1.@new(96));
         var constructed = false;
         Jaltevio.Interop.Template.NativeBlock052 *handle;
         try
         {
            if (memory != null)
            {
               handle = Module1.biew(memory, this, unmanagedObject, true, 1);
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
            // The block is deleted only when biew threw. The null-allocation branch sets
            // constructed true, so it frees nothing.
            if (!constructed)
               Module1.delete((void *) memory, 96);
         }
         // The handle is null here if the allocation returned null.
         ProxyHandle.Handle = (Jaltevio_.Interop.IProxy *) handle;
         GC.KeepAlive(this);
      }

      protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Only the disposing path clears the handle.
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
