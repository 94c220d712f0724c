/*
 * Managed wrapper around a native proxy held in KernelProxyHandle that also acts as a thumbnail
 * provider. The internal constructor has Module1.bcyd build the proxy in a 160-byte native block
 * and stores it in the handle. PropertyChanging and PropertyChanged make a Module1 call on the
 * proxy when their list's value turns true on add or false on remove. Thumbnail names come from
 * one static collection filled by the static constructor, and Thumbnails returns one image from
 * library resources. ThumbnailsChanged keeps subscribers on the managed side only, and Dispose
 * clears the handle.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Preview;
using Jaltevio.Images;
using System.Drawing;

namespace Jaltevio.Geometry
{
    public partial class Kernel : Interop.IProxyContainer, IKernel, IExtendedPropertiesContainer, IPropertyChangeEvents, Jaltevio.System.Serialization.Binary.ISerializable, IThumbnailsProvider, global::System.IDisposable
    {

        /// <summary>
        /// Holds the QueueDescriptor* proxy. It is created through ProxyHandle in the constructor
        /// and read directly by the event accessors and GetProxy.
        /// </summary>
        private Interop.Template.KernelProxyHandle m_proxy ;

        /// <summary>
        /// Shared by every Kernel and filled once by the static constructor. ThumbnailNames returns
        /// this same object, so an Add made through it is seen by all instances.
        /// </summary>
        private static Jaltevio.System.ILIStringCollection m_previewNames;

        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// Creates the list on the first call and returns that instance afterwards, so add, remove
        /// and raise share it.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging() {
            if (m_PropertyChanging == null)
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_PropertyChanging;
        }
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                // The list's bool value is read before the add, and bcyc runs only when it was
                // false. Example: a first subscriber with false before calls bcyc; a second with
                // true before makes no call.
                bool i = this.GetPropertyChanging();
                 this.GetPropertyChanging().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        Jaltevio.Interop.Template.QueueDescriptor* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcyc(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                // b is always true, so bcyb runs only when the value was true before the remove
                // and false after it.
                bool b = true;
                bool i = this.GetPropertyChanging();
                 this.GetPropertyChanging().Remove(value);
                if (i == b && ! this.GetPropertyChanging())
                {
                    unsafe 
                    {
                        Jaltevio.Interop.Template.QueueDescriptor* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcyb(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Packs sender and e into an object array so every PropertyChanging handler gets both; no
        /// native call.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e) {
             this.GetPropertyChanging().Invoke(new object[]{sender, e});
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// PropertyChanged subscribers, created lazily like m_PropertyChanging.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged() {
            if (m_PropertyChanged == null)
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_PropertyChanged;
        }
        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
            add {
                // Mirrors PropertyChanging: bcya when the value was false before an add, and bcxz
                // when a remove turns it from true to false.
                bool i = this.GetPropertyChanged();
                 this.GetPropertyChanged().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        Jaltevio.Interop.Template.QueueDescriptor* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcya(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool b = true;
                bool i = this.GetPropertyChanged();
                 this.GetPropertyChanged().Remove(value);
                if (i == b && ! this.GetPropertyChanged())
                {
                    unsafe 
                    {
                        Jaltevio.Interop.Template.QueueDescriptor* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcxz(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
             this.GetPropertyChanged().Invoke(new object[]{sender, e});
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw QueueDescriptor* from m_proxy for internal callers; it relies on the
        /// constructor having created the handle.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.QueueDescriptor* GetProxy() {
            unsafe
            {
                Jaltevio.Interop.Template.QueueDescriptor* returnValue = this.m_proxy.Proxy();
                 global::System.GC.KeepAlive(this);
                 return returnValue;
            }
        }

        /// <summary>
        /// Lazily creates the typed handle and returns the same instance afterwards; the
        /// constructor's Handle assignment goes through here.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual Interop.SafeProxyHandle ProxyHandle {
            get {
                if (this.m_proxy == null)
                    this.m_proxy = new Interop.Template.KernelProxyHandle();
                 return this.m_proxy;
            }
        }

        /// <summary>
        /// Returns the static collection itself, not a copy. The attributes keep it out of designer
        /// serialization and property grids.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual Jaltevio.System.ILIStringCollection ThumbnailNames {
            get {
                
                return Kernel.m_previewNames;
            }
        }
        /// <summary>
        /// Neither argument is read: each call returns a new collection holding exactly one image,
        /// built by Module1.bfmv from the "Kernel" resource. The as cast gives null when that
        /// object is not a Bitmap, and the null is passed on to bfmv.
        /// </summary>
        public virtual Jaltevio.Images.IImageCollection Thumbnails(Jaltevio.System.ILIStringCollection ThumbnailNames, Jaltevio.Drawing.ISizeCollection sizes) {
            Jaltevio.Images.IImageCollection returnValue;
            global::System.Drawing.Bitmap image = Library.ResourceManager.GetObject("Kernel") as global::System.Drawing.Bitmap;
            returnValue = Module1.CreateImageCollection();
            returnValue.Add(Module1.bfmv(image));
            global::System.GC.KeepAlive(this);
            return returnValue;
        }
        private Jaltevio.System.WeakMulticastDelegate m_ThumbnailsChanged;
        private Jaltevio.System.WeakMulticastDelegate GetThumbnailsChanged() {
            if (m_ThumbnailsChanged == null)
                m_ThumbnailsChanged = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_ThumbnailsChanged;
        }
        /// <summary>
        /// Unlike the property events, add and remove only update the managed list and make no
        /// native call. Handlers run when raise_ThumbnailsChanged is called.
        /// </summary>
        public virtual event Jaltevio.Preview.PreviewsChangedEventHandler ThumbnailsChanged {
            add {
                this.GetThumbnailsChanged().Add(value);
                global::System.GC.KeepAlive(this);
            }
            remove {
                this.GetThumbnailsChanged().Remove(value);
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Invokes the ThumbnailsChanged list with sender and e packed in an object array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_ThumbnailsChanged(object sender, IPreviewsChangedEventArgs e) {
             this.GetThumbnailsChanged().Invoke(new object[]{sender, e});
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Takes 160 bytes from Module1.@new, and bcyd builds the proxy with an extra true
        /// argument. The finally frees the block only if the try body did not finish. A null block
        /// leaves the proxy null.
        /// </summary>
        internal unsafe Kernel(Jaltevio_.System.Template.NativeHandle33* unmanagedObject) {
            Jaltevio.Interop.Template.QueueDescriptor* pUI;
            Jaltevio.Interop.Template.QueueDescriptor* createdProxy;
            unsafe
            {
                pUI = (Jaltevio.Interop.Template.QueueDescriptor*)Module1.@new(160);
                bool exportException = false;
                try
                {
                    if (pUI != null)
                    {
                        createdProxy = Module1.bcyd(pUI, this, unmanagedObject, true, 1);
                    }
                    else
                    {
                        createdProxy = null;
                    }
                    exportException = true;
                }
                finally
                {
                    if (!exportException)
                        Module1.delete(pUI, 160);
                }
                // Going through ProxyHandle creates m_proxy before Handle is set.
                this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)createdProxy;
            }
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Clears Handle, as Dispose(true) does.
        /// </summary>
        private unsafe void ReleaseProxy() {
            unsafe 
            {
                this.ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Runs once before Kernel is first used, so the collection returned by ThumbnailNames
        /// starts with this one default name.
        /// </summary>
        static Kernel() {
            Kernel.m_previewNames = Module1.CreateLIStringCollection();
            Kernel.m_previewNames.Add(new LIString("Kernel.Thumbnail.Default"));
        }
        
        /// <summary>
        /// Only disposing true sets Handle to null; with false nothing is released. U1 marshals the
        /// bool as one byte.
        /// </summary>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing) {
            unsafe
            {
                if (disposing)
                {
                    this.ProxyHandle.Handle = null;
                    global::System.GC.KeepAlive(this);
                }
            }
        }
        
        /// <summary>
        /// Dispose(true) clears the handle, then SuppressFinalize skips finalization for this
        /// instance.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }

}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy() casts Handle to QueueDescriptor* unchecked, giving null once Handle is null.
    /// </summary>
    internal class KernelProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.QueueDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.QueueDescriptor*)Handle; }

    }
}
namespace Jaltevio.Geometry
{
    /// <summary>
    /// Declares no members beyond implementing IConversionRegistration.
    /// </summary>
    internal class IKernelRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
