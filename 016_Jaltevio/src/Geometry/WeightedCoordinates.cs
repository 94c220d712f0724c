/*
 * Wraps a native weighted-coordinates object behind a handle and passes its property-change
 * notifications to managed subscribers. The internal constructor allocates a 160-byte native
 * block, builds a proxy in it bound to this object and to the given unmanaged object, and stores
 * the result in the handle. PropertyChanging and PropertyChanged keep lazily created handler
 * lists. The list's value before a subscription decides whether the native notification is
 * connected through the proxy pointer, and a true-to-false change on removal disconnects it.
 * Dispose and ReleaseProxy clear the handle's native pointer.
 */
namespace Jaltevio.Geometry
{
    /// <summary>
    /// Represents a set of weighted coordinates backed by a native object.
    /// </summary>
    public partial class WeightedCoordinates : global::Jaltevio . Interop.IProxyContainer, IWeightedCoordinates, global::Jaltevio . System.IPropertyChangeEvents, global::System.IFormattable, global::System.IDisposable
    {
        /// <summary>
        /// Created with the instance, then given its native pointer by the constructor; ProxyHandle
        /// recreates the handle object if the field is null.
        /// </summary>
        private Interop.Template.WeightedCoordinatesHandle m_proxy = new Interop.Template.WeightedCoordinatesHandle();
        /// <inheritdoc/>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual global::Jaltevio . Interop.SafeProxyHandle ProxyHandle
        {
            // Recreates the handle if the field is null, so the constructor and Dispose always
            // have an object to assign through.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Interop.Template.WeightedCoordinatesHandle();
                }
                return m_proxy;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Formats with a null format and a null provider, delegating to the IFormattable
            // overload.
            return ToString(null, null);
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_PropertyChanging;

        /// <summary>
        /// Creates the list on first call, so add, remove and raise never see null.
        /// </summary>
        private global::Jaltevio . System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list's bool value is read before Add, and the native property-changing hook
                // is connected only when that earlier value was false.
                bool hadHandlers = GetPropertyChanging();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanging = GetPropertyChanging();
                global::Jaltevio . System.PropertyChangingEventHandler handler = value;
                propertyChanging.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.SlotDescriptor* proxy = m_proxy.Proxy();
                    Module1.ConnectWeightedCoordinatesPropertyChanging(proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetPropertyChanging();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanging = GetPropertyChanging();
                global::Jaltevio . System.PropertyChangingEventHandler handler = value;
                propertyChanging.Remove(handler);
                // Disconnects only when the value was true before Remove and false after it.
                if (hadHandlers == expected && !GetPropertyChanging())
                {
                    Interop.Template.SlotDescriptor* proxy = m_proxy.Proxy();
                    Module1.DisconnectWeightedCoordinatesPropertyChanging(proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio . System.IPropertyChangingEventArgs e)
        {
            // Sender and arguments go to the list's Invoke as a two-element array.
            GetPropertyChanging().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_PropertyChanged;

        private global::Jaltevio . System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanged = GetPropertyChanged();
                global::Jaltevio . System.PropertyChangedEventHandler handler = value;
                propertyChanged.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.SlotDescriptor* proxy = m_proxy.Proxy();
                    Module1.ConnectWeightedCoordinatesPropertyChanged(proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanged = GetPropertyChanged();
                global::Jaltevio . System.PropertyChangedEventHandler handler = value;
                propertyChanged.Remove(handler);
                if (hadHandlers == expected && !GetPropertyChanged())
                {
                    Interop.Template.SlotDescriptor* proxy = m_proxy.Proxy();
                    Module1.DisconnectWeightedCoordinatesPropertyChanged(proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio . System.IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[2] { sender, e });
        }

        /// <summary>
        /// Reads m_proxy directly, without ProxyHandle's null check, and returns the handle's
        /// pointer cast by Proxy().
        /// </summary>
        internal unsafe Interop.Template.SlotDescriptor* GetProxy()
        {
            Interop.Template.SlotDescriptor* result = m_proxy.Proxy();
            return result;
        }

        internal unsafe WeightedCoordinates(global::Jaltevio_.System.Template.NativeHandle50* unmanagedObject)
        {
            // Allocates exactly 160 bytes; the same size is passed to @delete on failure, so the
            // two numbers must stay equal.
            Interop.Template.SlotDescriptor* ptr = (Interop.Template.SlotDescriptor*)Module1.@new(160ul);
            Interop.Template.SlotDescriptor* value;
            try
            {
                // If allocation returns null, no proxy is built and the handle receives a null
                // pointer instead of an exception.
                if (ptr != null)
                {
                    value = Module1.ConstructWeightedCoordinatesProxy(ptr, this, unmanagedObject, true, 1);
                }
                else
                {
                    value = null;
                }
            } catch {
                // An exception from proxy construction frees the raw 160-byte block before
                // rethrowing, and the handle is then never assigned.
                Module1.@delete(ptr, 160ul);
                throw;
            }
            // Assigned only after construction succeeds, through ProxyHandle, which guarantees a
            // handle object exists.
            ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)value;
        }

        private unsafe void ReleaseProxy()
        {
            // Clears the native pointer as Dispose(true) does, keeping the handle object.
            ProxyHandle.Handle = null;
        }

        /// <inheritdoc/>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the handle; with false nothing happens.
            if (disposing)
            {
                ProxyHandle.Handle = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
