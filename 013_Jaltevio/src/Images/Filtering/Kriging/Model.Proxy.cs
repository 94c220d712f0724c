/*
 * Wraps a native proxy for a kriging model and relays property-change events to .NET handlers held
 * in weak multicast delegates. Each event keeps its handler list in a lazily created delegate and
 * ties the native notification to that list. The native side is connected when the first handler
 * is added and disconnected when the last one is removed, both through the pointer from GetProxy.
 * ProxyHandle creates the handle on first access, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Represents a kriging model.
    /// </summary>
    public partial class Model : IProxyContainer, IModel, IPropertyChangeEvents, IExtendedPropertiesContainer, IDisposable
    {
        internal NativeProxyHandle m_proxy;
        /// <summary>
        /// Created on first use by GetPropertyChanging, so null means no handler has been added
        /// yet.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;

        #region Events

            private WeakMulticastDelegate GetPropertyChanging()
            {
                if (m_PropertyChanging == null)
                {
                    m_PropertyChanging = new WeakMulticastDelegate();
                }
                return m_PropertyChanging;
            }

            /// <summary>Occurs before a property value changes.</summary>
            public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
            {
                add
                {
                    // The delegate's bool conversion is read as "has handlers". Capturing it
                    // before Add means the native connection is made only for the first handler,
                    // not repeated for each one.
                    bool hadHandlers = GetPropertyChanging();
                    GetPropertyChanging().Add(value);
                    if (!hadHandlers)
                    {
                        NativeMethods.ConnectPropertyChanging(GetProxy());
                    }
                }
                remove
                {
                    // The state is checked before and after Remove. Removing a handler that was
                    // never added, or one of several, leaves the native connection alone; only the
                    // change from some handlers to none disconnects.
                    bool hadHandlers = GetPropertyChanging();
                    GetPropertyChanging().Remove(value);
                    bool hasHandlers = GetPropertyChanging();
                    if (hadHandlers && !hasHandlers)
                    {
                        NativeMethods.DisconnectPropertyChanging(GetProxy());
                    }
                }
            }

            /// <summary>Raises the <see cref="PropertyChanging"/> event.</summary>
            public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
            {
                // Sender and arguments go as an object array, and the getter first creates an
                // empty delegate if none exists.
                GetPropertyChanging().Invoke(new object[] { sender, e });
            }

            private WeakMulticastDelegate GetPropertyChanged()
            {
                if (m_PropertyChanged == null)
                {
                    m_PropertyChanged = new WeakMulticastDelegate();
                }
                return m_PropertyChanged;
            }

            /// <summary>Occurs after a property value has changed.</summary>
            public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    // Same first-handler rule as PropertyChanging: the native PropertyChanged
                    // notification is connected once, when the list goes from empty to non-empty.
                    bool hadHandlers = GetPropertyChanged();
                    GetPropertyChanged().Add(value);
                    if (!hadHandlers)
                    {
                        NativeMethods.ConnectPropertyChanged(GetProxy());
                    }
                }
                remove
                {
                    bool hadHandlers = GetPropertyChanged();
                    GetPropertyChanged().Remove(value);
                    bool hasHandlers = GetPropertyChanged();
                    if (hadHandlers && !hasHandlers)
                    {
                        NativeMethods.DisconnectPropertyChanged(GetProxy());
                    }
                }
            }

            /// <summary>Raises the <see cref="PropertyChanged"/> event.</summary>
            public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                GetPropertyChanged().Invoke(new object[] { sender, e });
            }

        #endregion

        #region Proxy

            internal unsafe NativeProxyPointer* GetProxy()
            {
                // Reinterprets the handle's stored value as the native proxy pointer that the
                // Connect and Disconnect calls take.
                return (NativeProxyPointer*)m_proxy.Proxy();
            }

            /// <summary>Gets the handle of the native proxy.</summary>
            [Browsable(false)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [ReadOnly(true)]
            public virtual SafeProxyHandle ProxyHandle
            {
                get
                {
                    // The handle is created lazily on the first read of ProxyHandle.
                    if (m_proxy == null)
                    {
                        m_proxy = new NativeProxyHandle();
                    }
                    return m_proxy;
                }
            }

        #endregion

        #region Public Methods

            /// <summary>Returns the name of the model.</summary>
            /// <returns>Returns the name of the model.</returns>
            public override string ToString()
            {
                LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[this];
                // Falls back to object.ToString, the type's full name, when no Name extended
                // property is set.
                return ( name != null ) ? name.LocalizedString : base.ToString();
            }

            private void ReleaseProxy()
            {
                ((IDisposable)m_proxy).Dispose();
            }

            /// <summary>Releases the resources.</summary>
            protected virtual void Dispose(bool disposing)
            {
                // The proxy is released only on an explicit Dispose; with disposing false nothing
                // is done.
                if (disposing)
                {
                    ReleaseProxy();
                }
            }

            /// <summary>Releases the resources.</summary>
            public void Dispose()
            {
                Dispose(true);
                // Finalization is suppressed because the proxy has already been released.
                GC.SuppressFinalize(this);
            }

        #endregion
    }
}
