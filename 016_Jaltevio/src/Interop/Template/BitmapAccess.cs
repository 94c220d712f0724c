/*
 * Managed wrappers that each own one native proxy object. A constructor allocates a raw block,
 * builds the proxy in it through a Module1 call and stores the result in a typed SafeProxyHandle
 * subclass, whose Proxy method later gives it back as a typed pointer. Each event keeps its
 * handlers in a lazily created WeakMulticastDelegate. It calls a native hook only when the list's
 * bool conversion flips on the first add or the last remove. Dispose(true) stores null in the
 * handle, and the fixed-size native structs at the edges expose only a static Release that passes
 * their address to Module1.
 */
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed view over the base handle: Proxy reinterprets the stored Handle as a HandleHeader
    /// pointer without any check, so it returns null whenever Handle is null.
    /// </summary>
    internal class BitmapProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// A plain cast of the stored value, so the result stays valid only while the handle still
        /// holds that pointer.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.HandleHeader* Proxy() { return (global::Jaltevio.Interop.Template.HandleHeader*)Handle; }
    }
}


namespace Jaltevio.Images
{
    /// <summary>
    /// Adds no members to IConversionRegistration, so it differs from the other registration
    /// classes here only by its type.
    /// </summary>
    internal class IBitmapRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}


namespace Jaltevio.System.Template
{
    /// <summary>
    /// Pinned to exactly eight bytes with sequential layout, matching its single long field, so a
    /// pointer to it can be handed to native code as one block.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [global::System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeHandle
    {
        private long handle;

        /// <summary>
        /// Takes the struct by pointer, so Module1.bssk works on the caller's storage rather than
        /// on a copy of the eight bytes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Release(NativeHandle* self)
        {
            Module1.bssk(self);
        }
    }
}


namespace Jaltevio.Images
{
    public partial class BitmapAccess : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.Images.IBitmapAccess
    {
        /// <summary>
        /// Created on first read of ProxyHandle, which the constructor triggers; GetProxy reads
        /// this field directly and so depends on the constructor having run.
        /// </summary>
        private global::Jaltevio.Interop.Template.BitmapAccessProxyHandle m_proxy;

        /// <summary>
        /// Returns the native proxy pointer as a NativeBlock88 pointer; the result is null if
        /// construction found no memory or Dispose has already cleared the handle.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock88* GetProxy()
        {
            global::Jaltevio.Interop.Template.NativeBlock88* result = this.m_proxy.Proxy();
            // Keeps this wrapper reachable until the pointer has been read, so the object and its
            // handle cannot be collected in the middle of the read.
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            // Lazy creation: the first access makes an empty handle object, which the constructor
            // then fills by assigning Handle through this property.
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.BitmapAccessProxyHandle();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Builds the native side in two steps, raw allocation and then construction. It frees the
        /// raw block itself only when the construction step throws, and otherwise passes the
        /// pointer to the handle.
        /// </summary>
        internal unsafe BitmapAccess(global::Jaltevio.System.Template.NativeCell12* unmanagedObject)
        {
            // Requests the raw block; the same byte count must reach the delete call below, or the
            // free would not match the allocation.
            global::Jaltevio.Interop.Template.NativeBlock88* ptr = (global::Jaltevio.Interop.Template.NativeBlock88*)Module1.@new(96uL);
            // Stays false only if bfhw throws, which is the single case in which the finally block
            // must free the block itself.
            bool succeeded = false;
            global::Jaltevio.Interop.Template.NativeBlock88* handle;
            try
            {
                if (ptr != null)
                {
                    // Hands the raw block, this wrapper, the incoming native object and two flag
                    // values to Module1.bfhw; its return value becomes the proxy stored in the
                    // handle.
                    handle = Module1.bfhw(ptr, this, unmanagedObject, true, 1);
                    succeeded = true;
                }
                else
                {
                    // An allocation that returned null is not treated as an error: the wrapper is
                    // still built and simply holds a null proxy.
                    handle = null;
                    succeeded = true;
                }
            }
            finally
            {
                // Runs whether or not bfhw threw. After success the block belongs to the handle,
                // so freeing it here would leave the handle pointing at released memory.
                if (!succeeded)
                {
                    Module1.delete((void*)ptr, 96uL);
                }
            }
            // Going through ProxyHandle rather than m_proxy makes sure the handle object exists
            // before the pointer is stored in it.
            this.ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)handle;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Detaches the native proxy by storing null in the handle, the same step Dispose(true)
        /// takes.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the explicit-dispose path clears the handle; when called with false this method
        /// does nothing.
        /// </summary>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Runs the disposing path, then suppresses finalization so the runtime does not later run
        /// the finalize path for an object already cleaned up.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}


namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for BitmapAccess; Proxy reads the stored Handle back as the NativeBlock88
    /// pointer that the constructor stored.
    /// </summary>
    internal class BitmapAccessProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock88* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock88*)Handle; }
    }
}


namespace Jaltevio.Images
{
    /// <summary>
    /// Adds no members to IConversionRegistration; only its type identity sets it apart.
    /// </summary>
    internal class IBitmapAccessRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}


namespace Jaltevio.Images
{
    public partial class BitmapAccessProperties : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.Images.IBitmapAccessProperties, global::Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, global::System.IDisposable
    {
        /// <summary>
        /// Filled by the constructor via ProxyHandle; the event accessors and GetProxy read it
        /// directly.
        /// </summary>
        private global::Jaltevio.Interop.Template.BitmapAccessPropertiesProxyHandle m_proxy;
        /// <summary>
        /// Null until the first add, remove or raise, each of which goes through
        /// GetPropertyChanging and so creates the list on demand.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Lazy creation means the bool conversions in the accessors below never see a null list.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        /// <summary>
        /// Add and remove keep the managed handler list and the native hook in step. The native
        /// hook is switched on when the list goes from reading false to true, and off when it goes
        /// from true back to false.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Read before adding so the accessor can tell whether this add is the one that
                // changes the list's bool conversion.
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                // Example: with no handlers the conversion reads false, so the first add calls
                // bfja. A second add finds it true and skips the native call, which keeps the hook
                // from being installed twice.
                if (!hadHandlers)
                {
                    global::Jaltevio.Interop.Template.HandleState* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfja(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                // Compared against true so that only a true-to-false change of the list's bool
                // conversion reaches the native call.
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                // Example: with two handlers, removing one leaves the list reading true and bfiz
                // is skipped; removing the last makes it read false and bfiz runs once. Removing
                // from an empty list reads false before and after, so nothing native happens.
                if (hadHandlers == expected && !(bool)this.GetPropertyChanging())
                {
                    global::Jaltevio.Interop.Template.HandleState* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfiz(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanging().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same transition check as PropertyChanging, but this event's own list switches
                // its native hook on with bfiy.
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    global::Jaltevio.Interop.Template.HandleState* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfiy(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                // Only the change from handlers present to none calls bfix, mirroring the bfiy
                // call in add.
                if (hadHandlers == expected && !(bool)this.GetPropertyChanged())
                {
                    global::Jaltevio.Interop.Template.HandleState* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfix(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanged().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the HandleState pointer held by the handle; it is null if the allocation in the
        /// constructor failed or after Dispose(true).
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.HandleState* GetProxy()
        {
            global::Jaltevio.Interop.Template.HandleState* result = this.m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.BitmapAccessPropertiesProxyHandle();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Same allocate-then-construct pattern as BitmapAccess, but with a larger block and bfjb
        /// as the construction call.
        /// </summary>
        internal unsafe BitmapAccessProperties(global::Jaltevio.System.Template.NativeCell14* unmanagedObject)
        {
            global::Jaltevio.Interop.Template.HandleState* ptr = (global::Jaltevio.Interop.Template.HandleState*)Module1.@new(160uL);
            bool succeeded = false;
            global::Jaltevio.Interop.Template.HandleState* handle;
            try
            {
                if (ptr != null)
                {
                    // If bfjb throws, succeeded stays false and the finally block frees the raw
                    // block with the matching size.
                    handle = Module1.bfjb(ptr, this, unmanagedObject, true, 1);
                    succeeded = true;
                }
                else
                {
                    handle = null;
                    succeeded = true;
                }
            }
            finally
            {
                if (!succeeded)
                {
                    // The byte count must equal the one passed to new above.
                    Module1.delete((void*)ptr, 160uL);
                }
            }
            // Through ProxyHandle, so the handle object exists before the pointer is stored.
            this.ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)handle;
            global::System.GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Clears the handle only when disposing is true; the finalize path leaves it unchanged.
        /// </summary>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Suppresses finalization after the explicit cleanup so the false path is not run later.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}


namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for BitmapAccessProperties; Proxy reads the stored Handle back as a HandleState
    /// pointer.
    /// </summary>
    internal class BitmapAccessPropertiesProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.HandleState* Proxy() { return (global::Jaltevio.Interop.Template.HandleState*)Handle; }
    }
}


namespace Jaltevio.Images
{
    internal class IBitmapAccessPropertiesRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}


namespace Jaltevio.Images
{
    [Jaltevio.System.PropertyPage("Jaltevio.Images.ImageGeneralPropertiesView, Jaltevio.UI.1", "Images.Properties.Image", 4)]
    [Jaltevio.System.PropertyPage("Jaltevio.Images.RangeEstimatorSelectionView, Jaltevio.UI.1", "Images.Viewer.Intensity Range", 2)]
    [Jaltevio.System.PropertyPage("Jaltevio.Images.ImageToScreenMapSelectionView, Jaltevio.UI.1", "Images.Viewer.Pixel > Screen", 3)]
    [Jaltevio.System.PropertyPage("Jaltevio.Drawing.PaletteSelectionView, Jaltevio.UI.1", "Images.Viewer.Palette", 1)]
    public partial class ComplexImageViewer : global::Jaltevio.Images.IComplexImageViewer, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
    {
        /// <summary>
        /// Set during construction through ProxyHandle; every event accessor and GetProxy reads it
        /// directly.
        /// </summary>
        private global::Jaltevio.Interop.Template.ComplexImageViewerProxyHandle m_proxy;
        /// <summary>
        /// Caller-owned value kept only on the managed side; no native call reads or writes it.
        /// </summary>
        private object m_tag;
        private global::Jaltevio.System.WeakMulticastDelegate m_Invalidated;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        /// <summary>
        /// Assigned at the end of the constructor, after the proxy is in place, so it is null until
        /// construction finishes.
        /// </summary>
        private global::Jaltevio.Images.ComplexImageViewer.ImageToScreenMapIndexer m_imageToScreenMapIndexer;

        /// <summary>
        /// Returns the one indexer instance created by the constructor; reads and writes made
        /// through it act on this viewer.
        /// </summary>
        public virtual global::Jaltevio.System.Generic.IIndexer<global::Jaltevio.Images.IImageToScreenMap, global::Jaltevio.Math.ComplexFacetEnum> FacetImageToScreenMap
        {
            get
            {
                return this.m_imageToScreenMapIndexer;
            }
        }

        /// <summary>
        /// Plain storage: the setter accepts any object, null included, and the getter returns it
        /// unchanged.
        /// </summary>
        public virtual object Tag
        {
            get
            {
                return this.m_tag;
            }
            set
            {
                this.m_tag = value;
            }
        }

        /// <summary>
        /// Lazy creation ensures the bool conversion in the Invalidated accessors always sees a
        /// list.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate GetInvalidated()
        {
            if (this.m_Invalidated == null)
            {
                this.m_Invalidated = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_Invalidated;
        }

        public virtual unsafe event global::Jaltevio.Windows.InvalidateEventHandler Invalidated
        {
            add
            {
                // Captured before the add so that only the first handler, the one that changes the
                // list's bool conversion, triggers bfko.
                bool hadHandlers = (bool)this.GetInvalidated();
                this.GetInvalidated().Add(value);
                if (!hadHandlers)
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfko(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetInvalidated();
                this.GetInvalidated().Remove(value);
                // Example: if three handlers are added and then removed, only the third removal
                // makes the list read false, so bfkn runs once.
                if (hadHandlers == expected && !(bool)this.GetInvalidated())
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfkn(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Invalidated(object sender, global::Jaltevio.Windows.IInvalidateEventArgs e)
        {
            // Handlers get sender and event args in this slot order.
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetInvalidated().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    // The proxy is reinterpreted as a RecordInfo pointer because that is the type
                    // bfkx takes; the address itself does not change.
                    Module1.bfkx((global::Jaltevio.Interop.Template.RecordInfo*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                // Only the change from handlers present to none calls bfkw, so repeated removals
                // cannot switch the native hook off twice.
                if (hadHandlers == expected && !(bool)this.GetPropertyChanging())
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfkw((global::Jaltevio.Interop.Template.RecordInfo*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanging().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    // Reinterpreted as a RecordInfo pointer for bfkv, as in PropertyChanging; only
                    // the static type of the pointer changes.
                    Module1.bfkv((global::Jaltevio.Interop.Template.RecordInfo*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                if (hadHandlers == expected && !(bool)this.GetPropertyChanged())
                {
                    global::Jaltevio.Interop.Template.RouteMap* proxy = this.m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bfku((global::Jaltevio.Interop.Template.RecordInfo*)proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanged().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the RouteMap pointer held by the handle, or null if the constructor got no
        /// memory or Dispose has cleared it.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.RouteMap* GetProxy()
        {
            global::Jaltevio.Interop.Template.RouteMap* result = this.m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.ComplexImageViewerProxyHandle();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Runs Library.Initialize before any static or instance member of ComplexImageViewer is
        /// first used.
        /// </summary>
        static ComplexImageViewer()
        {
            Library.Initialize();
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Uses bfkq as the construction step. Unlike the other constructors here, it passes no
        /// bool flag, and it creates the facet indexer once the handle is set.
        /// </summary>
        internal unsafe ComplexImageViewer(global::Jaltevio.System.Template.Block8Part44* unmanagedObject)
        {
            global::Jaltevio.Interop.Template.RouteMap* ptr = (global::Jaltevio.Interop.Template.RouteMap*)Module1.@new(160uL);
            bool succeeded = false;
            global::Jaltevio.Interop.Template.RouteMap* handle;
            try
            {
                if (ptr != null)
                {
                    // If bfkq throws, the finally block frees the raw block, and the indexer below
                    // is never created.
                    handle = Module1.bfkq(ptr, this, unmanagedObject, 1);
                    succeeded = true;
                }
                else
                {
                    handle = null;
                    succeeded = true;
                }
            }
            finally
            {
                if (!succeeded)
                {
                    Module1.delete((void*)ptr, 160uL);
                }
            }
            // Stored through ProxyHandle so the handle object is created before use.
            this.ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)handle;
            // Created after the proxy is stored, so any indexer access made after construction
            // finds a proxy in place.
            this.m_imageToScreenMapIndexer = new global::Jaltevio.Images.ComplexImageViewer.ImageToScreenMapIndexer(this);
        }

        /// <summary>
        /// With disposing true it stores null in the handle; with false it does nothing.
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
        /// Adapter that turns indexed access by ComplexFacetEnum into calls on the owning viewer;
        /// it keeps no map state of its own.
        /// </summary>
        public class ImageToScreenMapIndexer : global::Jaltevio.System.Generic.IIndexer<global::Jaltevio.Images.IImageToScreenMap, global::Jaltevio.Math.ComplexFacetEnum>
        {
            private global::Jaltevio.Images.ComplexImageViewer m_owner;

            public ImageToScreenMapIndexer(global::Jaltevio.Images.ComplexImageViewer owner) : base()
            {
                // The owner is fixed at construction, and every read or write through this indexer
                // goes to that viewer.
                this.m_owner = owner;
            }

            public virtual global::Jaltevio.Images.IImageToScreenMap this[global::Jaltevio.Math.ComplexFacetEnum facet]
            {
                get
                {
                    // The read is forwarded to the owner's GetImageToScreenMap with the same
                    // facet, and the owner's result is returned unchanged.
                    global::Jaltevio.Images.IImageToScreenMap result = this.m_owner.GetImageToScreenMap(facet);
                    global::System.GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // The write is forwarded to the owner's SetImageToScreenMap with the facet and
                    // the assigned value.
                    this.m_owner.SetImageToScreenMap(facet, value);
                }
            }
        }
    }
}


namespace Jaltevio.Interop.Template
{
    internal class ComplexImageViewerProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.RouteMap* Proxy() { return (global::Jaltevio.Interop.Template.RouteMap*)Handle; }
    }
}


namespace Jaltevio.Images
{
    internal class IComplexImageViewerRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}


namespace Jaltevio.Images
{
    [Jaltevio.System.PropertyPage("Jaltevio.Images.ImageGeneralPropertiesView, Jaltevio.UI.1", "Images.Properties.General", 1)]
    public partial class Image : global::System.ComponentModel.Component, global::System.ICloneable, global::Jaltevio.Images.IImage, global::Jaltevio.Images.IBitmapAccessProvider, global::Jaltevio.System.IExtendedPropertiesContainer, global::Jaltevio.Preview.IThumbnailsProvider, global::Jaltevio.Preview.IPreviewExtendedPropertiesProvider, global::Jaltevio.IO.ISaveable, global::Jaltevio.System.IPropertyChangeEvents, global::Jaltevio.System.IDisableEvents, global::Jaltevio.Interop.IProxyContainer
    {
        private static bool m_initialized;
        /// <summary>
        /// Set through ProxyHandle; GetProxy reads it directly, and all native event hooks in this
        /// class go through GetProxy.
        /// </summary>
        private global::Jaltevio.Interop.Template.ImageProxyHandle m_proxy;
        private global::Jaltevio.System.WeakMulticastDelegate m_ThumbnailsChanged;
        private global::Jaltevio.System.WeakMulticastDelegate m_PreviewExtendedPropertiesChanged;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Each shorter Read overload forwards to the four-argument form and passes null for
        /// whatever it leaves out, so that form alone does the reading.
        /// </summary>
        public virtual void Read(string fileName, global::Jaltevio.IO.ConversionOptionsEnum conversionOptions, global::Jaltevio.Images.IO.IBitmapReader dataReader)
        {
            this.Read(fileName, conversionOptions, dataReader, null);
        }

        public virtual void Read(string fileName, global::Jaltevio.IO.ConversionOptionsEnum conversionOptions)
        {
            this.Read(fileName, conversionOptions, null, null);
        }

        /// <summary>
        /// Example: Read(fileName) becomes Read(fileName, ConversionOptionsEnum.Default, null,
        /// null).
        /// </summary>
        public virtual void Read(string fileName)
        {
            this.Read(fileName, global::Jaltevio.IO.ConversionOptionsEnum.Default, null, null);
        }

        /// <summary>
        /// Same forwarding for Write: a missing writer and the last argument become null, and a
        /// missing options value becomes Default.
        /// </summary>
        public virtual void Write(string fileName, global::Jaltevio.IO.ConversionOptionsEnum conversionOptions, global::Jaltevio.Images.IO.IBitmapWriter dataWriter)
        {
            this.Write(fileName, conversionOptions, dataWriter, null);
        }

        public virtual void Write(string fileName, global::Jaltevio.IO.ConversionOptionsEnum conversionOptions)
        {
            this.Write(fileName, conversionOptions, null, null);
        }

        public virtual void Write(string fileName)
        {
            this.Write(fileName, global::Jaltevio.IO.ConversionOptionsEnum.Default, null, null);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetThumbnailsChanged()
        {
            if (this.m_ThumbnailsChanged == null)
            {
                this.m_ThumbnailsChanged = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ThumbnailsChanged;
        }

        /// <summary>
        /// Its native hook is switched by bfmz and bfmy on the first add and the last remove, both
        /// using the pointer from GetProxy, which already keeps this object alive while it reads.
        /// </summary>
        public virtual unsafe event global::Jaltevio.Preview.PreviewsChangedEventHandler ThumbnailsChanged
        {
            add
            {
                bool hadHandlers = (bool)this.GetThumbnailsChanged();
                this.GetThumbnailsChanged().Add(value);
                if (!hadHandlers)
                {
                    // Runs only when the list read false before the add, so adding a second
                    // handler does not install the native hook again.
                    Module1.bfmz(this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetThumbnailsChanged();
                this.GetThumbnailsChanged().Remove(value);
                if (hadHandlers == expected && !(bool)this.GetThumbnailsChanged())
                {
                    // Reached only on the change from handlers present to none; removing a handler
                    // that was never added, from an empty list, skips it.
                    Module1.bfmy(this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ThumbnailsChanged(object sender, global::Jaltevio.Preview.IPreviewsChangedEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetThumbnailsChanged().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPreviewExtendedPropertiesChanged()
        {
            if (this.m_PreviewExtendedPropertiesChanged == null)
            {
                this.m_PreviewExtendedPropertiesChanged = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PreviewExtendedPropertiesChanged;
        }

        public virtual unsafe event global::Jaltevio.Preview.PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
        {
            add
            {
                bool hadHandlers = (bool)this.GetPreviewExtendedPropertiesChanged();
                this.GetPreviewExtendedPropertiesChanged().Add(value);
                if (!hadHandlers)
                {
                    // bfmx runs only for the first handler and bfmw below only after the last,
                    // following the same transition rule as ThumbnailsChanged.
                    Module1.bfmx(this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPreviewExtendedPropertiesChanged();
                this.GetPreviewExtendedPropertiesChanged().Remove(value);
                if (hadHandlers == expected && !(bool)this.GetPreviewExtendedPropertiesChanged())
                {
                    Module1.bfmw(this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PreviewExtendedPropertiesChanged(object sender, global::Jaltevio.Preview.IPreviewsChangedEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPreviewExtendedPropertiesChanged().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    // The LayerMap pointer is reinterpreted as a RecordChunk pointer for bfnh; the
                    // address is unchanged.
                    Module1.bfnh((global::Jaltevio.Interop.Template.RecordChunk*)this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                if (hadHandlers == expected && !(bool)this.GetPropertyChanging())
                {
                    // bfng runs only when the list's bool conversion drops from true to false.
                    Module1.bfng((global::Jaltevio.Interop.Template.RecordChunk*)this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanging().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    // Same first-handler rule: bfnf runs only when the PropertyChanged list read
                    // false before the add.
                    Module1.bfnf((global::Jaltevio.Interop.Template.RecordChunk*)this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = (bool)this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                if (hadHandlers == expected && !(bool)this.GetPropertyChanged())
                {
                    Module1.bfne((global::Jaltevio.Interop.Template.RecordChunk*)this.GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] array = new object[2];
            array[0] = sender;
            array[1] = e;
            this.GetPropertyChanged().Invoke(array);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the LayerMap pointer held by the handle; every event accessor above goes through
        /// this method to reach the native side.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.LayerMap* GetProxy()
        {
            global::Jaltevio.Interop.Template.LayerMap* result = this.m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.ImageProxyHandle();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Prefers the localized name and falls back to the string form of Size when Name is null.
        /// </summary>
        public override string ToString()
        {
            global::Jaltevio.System.LIString name = this.Name;
            string text;
            // The object cast forces a reference comparison with null, so any equality operator
            // defined on LIString is not used.
            if ((object)name == null)
            {
                // Example: an image with no Name gets the text of its Size instead of an empty
                // string.
                text = this.Size.ToString();
            }
            else
            {
                text = name.LocalizedString;
            }
            global::System.GC.KeepAlive(this);
            return text;
        }

        /// <summary>
        /// Runs Library.Initialize before Image is first used.
        /// </summary>
        static Image()
        {
            Library.Initialize();
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps the generic type argument to the native numeric tag by exact type equality. Only
        /// the ten listed primitives are accepted: char, bool, decimal, nullable types and enums
        /// all fall through to the exception.
        /// </summary>
        private static global::Jaltevio_.System.NumericTypeEnumTag GetNumericType<T>()
        {
            if (typeof(T) == typeof(sbyte))
            {
                // Example: GetNumericType of sbyte returns Int8 here, and GetNumericType of ushort
                // returns UInt16 four checks later.
                return global::Jaltevio_.System.NumericTypeEnumTag.Int8;
            }
            if (typeof(T) == typeof(byte))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.UInt8;
            }
            if (typeof(T) == typeof(short))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.Int16;
            }
            if (typeof(T) == typeof(ushort))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.UInt16;
            }
            if (typeof(T) == typeof(int))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.Int32;
            }
            if (typeof(T) == typeof(uint))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.UInt32;
            }
            if (typeof(T) == typeof(long))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.Int64;
            }
            if (typeof(T) == typeof(ulong))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.UInt64;
            }
            if (typeof(T) == typeof(float))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.Float32;
            }
            if (typeof(T) == typeof(double))
            {
                return global::Jaltevio_.System.NumericTypeEnumTag.Float64;
            }
            // The message template is first passed through Library.LocalizedString and then
            // formatted with the full type name; for decimal the argument is System.Decimal.
            throw new global::System.Exception(string.Format(Library.LocalizedString("Data type not supported: {0}"), typeof(T).FullName));
        }

        /// <summary>
        /// The attribute lets this method's exception handling also cover exceptions that signal a
        /// corrupted process state, so the finally block below also applies when native cleanup
        /// fails that way.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Releasing the proxy sits inside try so that base.Dispose(true) still runs if
                // ReleaseProxy throws, and the Component is disposed either way.
                try
                {
                    this.ReleaseProxy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalize path the proxy is left alone and only the Component base cleanup
                // runs.
                base.Dispose(false);
            }
        }
    }
}


namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for Image; Proxy reads the stored Handle back as a LayerMap pointer without any
    /// check.
    /// </summary>
    internal class ImageProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.LayerMap* Proxy() { return (global::Jaltevio.Interop.Template.LayerMap*)Handle; }
    }
}


namespace Jaltevio.Images
{
    /// <summary>
    /// Adds no members to IConversionRegistration; only its type identity sets it apart.
    /// </summary>
    internal class IImageRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}


namespace Jaltevio.System
{
    /// <summary>
    /// The fixed size is 48 bytes, but only the first eight are named, so the remaining bytes can
    /// be reached only by native code working through a pointer to the whole struct.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
    [global::System.Runtime.CompilerServices.NativeCppClass]
    [global::System.Runtime.CompilerServices.UnsafeValueType]
    internal struct NativeLocalizedString
    {
        private long data;

        [global::System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Release(NativeLocalizedString* self)
        {
            // The pointer is reinterpreted as an LIString pointer for bpld, so the release works
            // on the caller's storage in place rather than on a copy.
            Module1.bpld((LIString*)self);
        }
    }
}
