/*
 * Wraps a native partitions hierarchy pointer in an IPartitionsHierarchy object. The internal
 * constructor allocates a 96-byte native block and passes it, this wrapper and the native pointer
 * to Module1.bijn. The pointer bijn returns is stored in a lazily created
 * PartitionsHierarchyHandle. GetProxy reads it back as a NativeBlock118 pointer, and Dispose(true)
 * or ReleaseProxy set it to null.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.Images.Segmentation
{
   public partial class PartitionsHierarchy : IPartitionsHierarchy, IProxyContainer, IDisposable
   {
      #region ProxyAccessors

      /// <summary>
      /// The ProxyHandle getter fills this on first read, and the constructor triggers that read.
      /// </summary>
      private Jaltevio.Interop.Template.PartitionsHierarchyHandle m_proxy;


      internal unsafe Jaltevio.Interop.Template.NativeBlock118 *GetProxy()
      {
         var proxy = m_proxy.Proxy();
         // Holds the wrapper alive past the pointer read so the GC cannot collect it mid-call.
         GC.KeepAlive(this);
         return proxy;
      }

      [global::System.ComponentModel.Browsable(false)]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.ReadOnly(true)]
      public virtual SafeProxyHandle ProxyHandle
      {
         get
         {
            if (m_proxy == null)
            {
               m_proxy = new Jaltevio.Interop.Template.PartitionsHierarchyHandle();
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

      internal unsafe PartitionsHierarchy(Jaltevio.System.Template.NativePartitionsHierarchy *unmanagedObject)
      {
         var memory = ((Jaltevio.Interop.Template.NativeBlock118 *) Module1.@new(96));
         var constructed = false;
         Jaltevio.Interop.Template.NativeBlock118 *handle;
         try
         {
            if (memory != null)
            {
               handle = Module1.bijn(memory, this, unmanagedObject, true, 1);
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
            // If bijn throws, constructed is still false, so the block is freed before the
            // exception leaves. A null allocation skips bijn and frees nothing.
            if (!constructed)
               Module1.delete((void *) memory, 96);
         }
         // When allocation returned null, a null handle is stored here rather than an exception
         // being thrown.
         ProxyHandle.Handle = (Jaltevio_.Interop.IProxy *) handle;
         GC.KeepAlive(this);
      }

      protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // The handle is cleared only when called with true.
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
