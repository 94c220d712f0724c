/*
 * Gives a managed face to a native recorder object. The internal constructor allocates a 160-byte
 * native block, builds a proxy in it around the given unmanaged object, and stores the proxy
 * pointer in a RecorderProxyHandle created through ProxyHandle. The PropertyChanging and
 * PropertyChanged events keep their handlers in WeakMulticastDelegate lists. They ask the native
 * proxy to subscribe or unsubscribe only when the list's bool conversion flips, and the raise_
 * methods pass calls on to those lists. The event accessors dereference m_proxy directly, so they
 * rely on the constructor having created it through ProxyHandle.
 */
namespace Jaltevio.Images.Capture.AVI
{
    using global::Jaltevio.Interop.Template;
    using global::Jaltevio.System;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;

    public partial class AVIRecorder : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.Images.Capture.AVI.IAVIRecorder,
        global::Jaltevio.System.IPropertyChangeEvents, IDisposable
    {
        private RecorderProxyHandle m_proxy;

        /// <summary>
        /// Created on first access, either from an accessor of PropertyChanging or from
        /// raise_PropertyChanging.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                unsafe
                {
                    // The list's bool conversion is read before Add. The native subscription call
                    // is made only when that reading was false, so it is tied to that transition
                    // and not made once per added handler.
                    bool hasDelegate = (bool)(this.GetPropertyChanging());
                    this.GetPropertyChanging().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeRecorderPropertyChanging(
                                        this.m_proxy.Proxy());
                    };
                    // Keeps this instance alive until the native call that used its proxy pointer
                    // has returned.
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    // Unsubscribing on the native side needs the conversion to read true before
                    // Remove and false after it. A Remove that leaves the reading unchanged makes
                    // no native call.
                    bool hadDelegate = (bool)(this.GetPropertyChanging());
                    this.GetPropertyChanging().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetPropertyChanging()))
                    {
                        Module1.UnsubscribeRecorderPropertyChanging(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(
            object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Packs the arguments into an object array in the handler's parameter order. Raising
            // with no handlers still creates the empty list first.
            this.GetPropertyChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_PropertyChanged;

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        /// <summary>
        /// Follows the same first-flip subscribe and last-flip unsubscribe rule as
        /// PropertyChanging, bound to the PropertyChanged pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetPropertyChanged());
                    this.GetPropertyChanged().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeRecorderPropertyChanged(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetPropertyChanged());
                    this.GetPropertyChanged().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetPropertyChanged()))
                    {
                        Module1.UnsubscribeRecorderPropertyChanged(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(
            object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // Passes sender and e on to every handler in the PropertyChanged list, packed the same
            // way as in raise_PropertyChanging.
            this.GetPropertyChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        internal unsafe HandleInfo* GetProxy() 
        {
            // Returns null when the handle holds no pointer, for example after Dispose or when the
            // native allocation failed.
            HandleInfo* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy =
                            new RecorderProxyHandle();
                }
                return this.m_proxy;
            }
        }

        internal unsafe AVIRecorder(global::Jaltevio_.System.Template.Block8Part31* unmanagedObject)
        {
            // Requests 160 bytes from the native allocator to hold the proxy object. A null return
            // skips construction and leaves the handle's pointer null.
            HandleInfo* _handle =
                        (HandleInfo*)Module1.@new(160ul);
            HandleInfo* _result;
            try 
            {
                if (_handle != null)
                {
                    _result = Module1.ConstructRecorderProxy(
                                _handle,
                                this, unmanagedObject, true, 1);
                }
                else
                {
                    _result = null;
                }
            }
            catch
            {
                // If proxy construction throws, the block is released with the same size it was
                // allocated with, and the exception is rethrown unchanged.
                if (_handle != null)
                {
                    Module1.delete((void*)_handle, 160ul);
                }
                throw;
            }
            // On success the handle takes over the proxy pointer. This access to ProxyHandle is
            // what creates the RecorderProxyHandle that the event accessors later read through
            // m_proxy.
            this.ProxyHandle.Handle =
                        (global::Jaltevio_.Interop.IProxy*)_result;
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(
            bool disposing)
        {
            if (disposing)
            {
                // Only the managed dispose path clears the handle. Calls with false do nothing
                // here.
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization after the handle has been cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
