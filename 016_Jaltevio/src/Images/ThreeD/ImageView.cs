/*
 * A WinForms control whose work goes through a native proxy. The internal constructor builds a
 * 160-byte proxy around an existing native object with Module1.boke and stores it in a lazily
 * created ImageViewProxyHandle2; GetProxy hands that pointer to Module1 calls. PropertyChanging
 * and PropertyChanged keep their handlers in weak delegate lists and call the bokl/bokk and
 * bokj/boki pairs when an add or remove changes the list's bool conversion. OnPrint renders into a
 * native image and converts it to a Bitmap that exists only during base.OnPrint. Dispose releases
 * the event-argument wrappers and clears the proxy before disposing the base control.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;
using Jaltevio_.Windows;

namespace Jaltevio.Images.ThreeD
{
    [Description("3D Image Display Control")]
    [Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.LightView, Jaltevio.UI.1", "ThreeD.ImageView.Light", 3), Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.AdvancedView, Jaltevio.UI.1", "ThreeD.ImageView.Advanced", 5), Jaltevio.System.PropertyPage("Jaltevio.Windows.ViewersView, Jaltevio.UI.1", "ThreeD.ImageView.Content", "Jaltevio.Windows.ViewersView3D", 1), Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.CameraView, Jaltevio.UI.1", "ThreeD.ImageView.Camera", 2), Jaltevio.System.PropertyPage("Jaltevio.Images.ThreeD.MiscView, Jaltevio.UI.1", "ThreeD.ImageView.Misc", 4)]
    public partial class ImageView : Control, IImageView, ISuspendUpdate, IProxyContainer, Jaltevio.Commands.IInputEventsSource, Jaltevio.System.IExtendedPropertiesContainer, Jaltevio.System.IPropertyChangeEvents
    {
        private static bool m_initialized = false;
        /// <summary>
        /// Created on first read of ProxyHandle. GetProxy reads this field directly, so it relies
        /// on that first read having happened, as it does in the constructor.
        /// </summary>
        private ImageViewProxyHandle2 m_proxy;
        private Cursor m_savedCursor;
        private unsafe IMouseEvents* m_mouseEvents;
        private unsafe IKeyEvents* m_keyEvents;
        /// <summary>
        /// Disposed by ReleaseResources, which skips either one when it is null.
        /// </summary>
        private MouseArgsHandle m_mouseArgs;
        private KeyArgsHandle m_keyArgs;
        /// <summary>
        /// Non-null only while an OnPrint call is running; it is cleared again before OnPrint
        /// returns.
        /// </summary>
        private Bitmap m_bitmapToPrint;
        /// <summary>
        /// Both lists are created lazily by GetPropertyChanging and GetPropertyChanged, so they
        /// stay null until an add, remove or raise first touches them.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Re-declares Control.Size as virtual so subclasses can override it; both accessors simply
        /// forward to the base property.
        /// </summary>
        public virtual Size Size
        {
            get =>
                base.Size;
            set =>
                base.Size = value;
        }

        /// <summary>
        /// Creates the list on first use, so callers never get null back.
        /// </summary>
        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        /// <summary>
        /// SpecialName marks this as the event's raise method. Sender and args are packed into an
        /// object array because WeakMulticastDelegate.Invoke takes its arguments that way.
        /// </summary>
        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            object[] arguments = new object[] { sender, e };
            this.GetPropertyChanging().Invoke(arguments);
            // Keeps the control reachable up to this point, so the GC can't treat it as dead while
            // the call above is still running.
            GC.KeepAlive(this);
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list's bool conversion is read before the add, and Module1.bokl gets the
                // proxy only when that value was false. Adding to a list that already converts to
                // true makes no native call.
                bool hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Module1.bokl((BlockChunk*) this.GetProxy());
                }
                GC.KeepAlive(this);
            }
            remove
            {
                // Module1.bokk runs only when the list converted to true before the remove and
                // converts to false after it.
                bool hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                if (hadHandlers && !this.GetPropertyChanging())
                {
                    Module1.bokk((BlockChunk*) this.GetProxy());
                }
                GC.KeepAlive(this);
            }
        }

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] arguments = new object[] { sender, e };
            this.GetPropertyChanged().Invoke(arguments);
            GC.KeepAlive(this);
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Follows the same pattern as PropertyChanging: Module1.bokj is called when the
                // add starts from a false list, and Module1.boki when a remove turns the list
                // false.
                bool hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Module1.bokj((BlockChunk*) this.GetProxy());
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                if (hadHandlers && !this.GetPropertyChanged())
                {
                    Module1.boki((BlockChunk*) this.GetProxy());
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the raw native proxy pointer. The event accessors cast it to BlockChunk* for the
        /// Module1 registration calls.
        /// </summary>
        internal unsafe NativeInteropRecord10* GetProxy()
        {
            NativeInteropRecord10* proxyRef = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxyRef;
        }

        /// <summary>
        /// The handle is created on first access. The constructor's assignment to Handle is what
        /// first triggers this, and ReleaseResources later clears Handle through the same property.
        /// </summary>
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new ImageViewProxyHandle2();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Library.Initialize runs once, before any ImageView is constructed or any static member
        /// of it is used.
        /// </summary>
        static ImageView()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Wraps an existing native object. The constructor takes memory from Module1.@new(160),
        /// builds the proxy in it with Module1.boke, stores the result in ProxyHandle and then runs
        /// Initialize. If the allocation yields null, a null proxy is stored.
        /// </summary>
        internal unsafe ImageView(Jaltevio.System.Template.NativeHandle15* unmanagedObject)
        {
            bool initialized = false;
            try
            {
                NativeInteropRecord10* proxy;
                // constructed stays false only if Module1.boke throws. In that case the finally
                // hands the memory back through Module1.delete with the same size, 160, before the
                // exception leaves.
                bool constructed = false;
                NativeInteropRecord10* memory = (NativeInteropRecord10*) Module1.@new(160ul);
                try
                {
                    if (memory != null)
                    {
                        proxy = Module1.boke(memory, this, unmanagedObject, 1);
                    }
                    else
                    {
                        proxy = null;
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete(memory, 160ul);
                    }
                }
                this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) proxy;
                Initialize();
                initialized = true;
            }
            finally
            {
                // If anything in the try throws, Initialize included, the base control is disposed
                // before the exception propagates.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the mouse and key argument wrappers when present, then sets ProxyHandle.Handle
        /// to null. Dispose(true) calls this before base disposal.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            MouseArgsHandle mouseArgs = this.m_mouseArgs;
            if (mouseArgs != null)
            {
                ((IDisposable) mouseArgs).Dispose();
            }
            KeyArgsHandle keyArgs = this.m_keyArgs;
            if (keyArgs != null)
            {
                ((IDisposable) keyArgs).Dispose();
            }
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Module1.bfmv yields an image, DrawToImage draws the view into it, and Module1.bfmu turns
        /// it into m_bitmapToPrint. The image is then disposed if it is IDisposable.
        /// </summary>
        protected override void OnPrint(PaintEventArgs e)
        {
            try
            {
                IImage image = Module1.bfmv();
                this.DrawToImage(image);
                Module1.bfmu(image, out this.m_bitmapToPrint);
                if (image as IDisposable != null)
                {
                    ((IDisposable) image).Dispose();
                }
            }
            catch (global::System.Exception exception)
            {
                // Failures while producing the bitmap go to the library's exception handler
                // instead of escaping. base.OnPrint therefore still runs, possibly with
                // m_bitmapToPrint null.
                Library.ExceptionHandler.HandleException(exception);
            }
            base.OnPrint(e);
            // The bitmap is disposed and the field cleared after base.OnPrint, whether or not a
            // bitmap was produced.
            if (this.m_bitmapToPrint != null)
            {
                ((IDisposable) this.m_bitmapToPrint).Dispose();
            }
            this.m_bitmapToPrint = null;
        }

        /// <summary>
        /// Returning true for every key makes WinForms deliver arrows, Tab and other navigation
        /// keys to this control as ordinary input, instead of using them to move focus.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool IsInputKey(Keys keyData) => 
            true;

        internal void OnDataItemAdded(ICollectionEventArgs e)
        {
        }

        internal void OnDataItemRemoved(ICollectionEventArgs e)
        {
        }

        internal void OnDataItemChanged(ICollectionEventArgs e)
        {
        }

        internal void OnDataCleared(ICollectionEventArgs e)
        {
        }

        /// <summary>
        /// With disposing true, ReleaseResources runs first and base.Dispose(true) follows in a
        /// finally, so the base is disposed even if releasing throws. A finalizer call (false)
        /// skips ReleaseResources and disposes only the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
