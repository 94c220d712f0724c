/*
 * Managed wrapper that ties a native proxy object, held in HighGradientChainProxyHandle, to four
 * events: PropertyChanging, PropertyChanged, Initializing and Initialized. The internal
 * constructor gets a 160-byte native block from Module1.@new, has Module1.bcvx build the proxy in
 * it from the unmanaged object and this instance, and stores the result in the handle. Each event
 * keeps its subscribers in a WeakMulticastDelegate that is created on first use. Adding to a list
 * whose value is false, or removing the subscriber that makes it false, makes one Module1 call on
 * the proxy. The accessors read m_proxy directly, so the constructor must have created it through
 * ProxyHandle first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.System;
using Jaltevio.Interop;

namespace Jaltevio.Geometry
{
    public partial class HighGradientChainInterpolator : Interop.IProxyContainer, IHighGradientChainInterpolator, IPropertyChangeEvents, global::System.IDisposable
    {

        /// <summary>
        /// Typed holder of the native proxy pointer; it is created on the first read of
        /// ProxyHandle, which the constructor performs, and the event accessors and GetProxy then
        /// read this field directly.
        /// </summary>
        private Interop.Template.HighGradientChainProxyHandle m_proxy ;

        /// <summary>
        /// Subscribers of PropertyChanging; stays null until GetPropertyChanging first runs.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// Creates the list on the first call and returns that same instance afterwards, so add,
        /// remove and raise_PropertyChanging always share one list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging() {
            if (m_PropertyChanging == null)
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_PropertyChanging;
        }
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                // i is the list's bool value taken before the add, and bcwe runs only when it was
                // false. Example: false before the add means bcwe is called once; true before
                // means no native call, however many subscribers follow.
                bool i = this.GetPropertyChanging();
                 this.GetPropertyChanging().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        // The raw pointer is taken from m_proxy and reinterpreted as QueueLayout*
                        // for bcwe; the native side receives the pointer, not the handle object.
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        // GC.KeepAlive(this) keeps this instance reachable up to this point while
                        // its proxy pointer is in use.
                        global::System.GC.KeepAlive(this);
                        Module1.bcwe((Jaltevio.Interop.Template.QueueLayout*)proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                // b is always true, so bcwd runs only when the value was true before the remove
                // and false after it. Example: true then true skips the call; true then false
                // calls bcwd once.
                bool b = true;
                bool i = this.GetPropertyChanging();
                 this.GetPropertyChanging().Remove(value);
                if (i == b && ! this.GetPropertyChanging())
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcwd((Jaltevio.Interop.Template.QueueLayout*)proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Packs sender and e into an object array for Invoke, so every handler in the list gets
        /// those two arguments; no native call is made here.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e) {
             this.GetPropertyChanging().Invoke(new object[]{sender, e});
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// PropertyChanged subscribers, with the same lazy creation as m_PropertyChanging.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged() {
            if (m_PropertyChanged == null)
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_PropertyChanged;
        }
        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
            add {
                // Same transition rule as PropertyChanging, with its own native calls: bcwc when
                // the value was false before an add, and bcwb when a remove turns it from true to
                // false.
                bool i = this.GetPropertyChanged();
                 this.GetPropertyChanged().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcwc((Jaltevio.Interop.Template.QueueLayout*)proxy);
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
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcwb((Jaltevio.Interop.Template.QueueLayout*)proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Invokes the PropertyChanged list with sender and e in an object array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e) {
             this.GetPropertyChanged().Invoke(new object[]{sender, e});
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw proxy pointer for internal callers. It reads m_proxy directly, so it
        /// needs the constructor to have run; after Dispose(true) or ReleaseProxy, Handle has been
        /// set to null.
        /// </summary>
        internal unsafe Jaltevio.Interop.NativeInteropRecord07* GetProxy() {
            unsafe
            {
                Jaltevio.Interop.NativeInteropRecord07* returnValue = this.m_proxy.Proxy();
                 global::System.GC.KeepAlive(this);
                 return returnValue;
            }
        }

        /// <summary>
        /// Creates the handle wrapper on first access and returns the same instance afterwards. The
        /// constructor assigns Handle through this getter, which is what makes m_proxy non-null for
        /// later direct reads. The attributes hide it from property grids and the debugger.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual Interop.SafeProxyHandle ProxyHandle {
            get {
                if (this.m_proxy == null)
                    this.m_proxy = new Interop.Template.HighGradientChainProxyHandle();
                 return this.m_proxy;
            }
        }
        internal unsafe HighGradientChainInterpolator(Jaltevio_.System.Template.NativeHandle69* unmanagedObject) {
            Jaltevio.Interop.NativeInteropRecord07* pUI;
            Jaltevio.Interop.NativeInteropRecord07* createdProxy;
            unsafe
            {
                pUI = (Jaltevio.Interop.NativeInteropRecord07*)Module1.@new(160);
                // exportException becomes true only after the try body completes. The finally
                // therefore frees the 160-byte block only when bcvx threw, and that exception then
                // propagates before Handle is set.
                bool exportException = false;
                try
                {
                    if (pUI != null)
                    {
                        // bcvx receives the block, this wrapper and the unmanaged object, and its
                        // return value becomes the proxy stored below.
                        createdProxy = Module1.bcvx(pUI, this, unmanagedObject, 1);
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
                // Going through ProxyHandle creates m_proxy here before Handle is assigned.
                this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)createdProxy;
            }
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Clears Handle, the same step Dispose(true) takes.
        /// </summary>
        private unsafe void ReleaseProxy() {
            unsafe 
            {
                this.ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Initializing subscribers, created lazily by GetInitializing.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Initializing;
        private Jaltevio.System.WeakMulticastDelegate GetInitializing() {
            if (m_Initializing == null)
                m_Initializing = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_Initializing;
        }
        public virtual event global::System.EventHandler Initializing {
            add {
                // Same first-add rule as the property events, but the proxy is passed to bcvu
                // without the QueueLayout* cast. On remove, bcvt runs when the value turns from
                // true to false.
                bool i = this.GetInitializing();
                 this.GetInitializing().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcvu(proxy);
                    }
                }
                
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool b = true;
                bool i = this.GetInitializing();
                 this.GetInitializing().Remove(value);
                if (i == b && ! this.GetInitializing())
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcvt(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Unlike the property events, passes sender and e to Invoke as two separate arguments
        /// instead of an object array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_Initializing(object sender, global::System.EventArgs e) {
             this.GetInitializing().Invoke(sender, e);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Initialized subscribers, created lazily by GetInitialized.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Initialized;
        private Jaltevio.System.WeakMulticastDelegate GetInitialized() {
            if (m_Initialized == null)
                m_Initialized = new Jaltevio.System.WeakMulticastDelegate();
            
            return m_Initialized;
        }
        public virtual event global::System.EventHandler Initialized {
            add {
                // Mirrors Initializing: bcvs runs when the value was false before an add, and bcvr
                // when a remove turns it from true to false. Both get the uncast proxy pointer.
                bool i = this.GetInitialized();
                 this.GetInitialized().Add(value);
                if (!i)
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcvs(proxy);
                    }
                }
                
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool b = true;
                bool i = this.GetInitialized();
                 this.GetInitialized().Remove(value);
                if (i == b && ! this.GetInitialized())
                {
                    unsafe 
                    {
                        Jaltevio.Interop.NativeInteropRecord07* proxy = this.m_proxy.Proxy();
                        global::System.GC.KeepAlive(this);
                        Module1.bcvr(proxy);
                    }
                }
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Invokes the Initialized list with sender and e as separate arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual void raise_Initialized(object sender, global::System.EventArgs e) {
             this.GetInitialized().Invoke(sender, e);
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Only the disposing path acts, by setting Handle to null; with disposing false nothing is
        /// released here. The U1 marshalling makes the bool one byte wide when it crosses to native
        /// code.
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
        /// Runs Dispose(true), then GC.SuppressFinalize so the runtime skips finalization for this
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
    /// Proxy() reinterprets Handle as a NativeInteropRecord07* with no check, so it yields null
    /// once Handle is null.
    /// </summary>
    internal class HighGradientChainProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord07* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord07*)Handle; }

    }
}
namespace Jaltevio.Geometry
{
    /// <summary>
    /// Declares no members; all it carries is the IConversionRegistration interface.
    /// </summary>
    internal class IHighGradientChainInterpolatorRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
