/*
 * A base extended property that wraps a native object through a tracked proxy pointer held in a
 * NativeProxyHandle3. The constructor allocates native memory, registers a proxy for this instance
 * and stores it in the lazily created ProxyHandle; Dispose clears that handle again. UpdateValue,
 * PropertyChanging and PropertyChanged keep their handlers in WeakMulticastDelegate lists. They
 * ask Module1 to hook the native events when a list's bool value turns from false to true, and to
 * release them on the reverse. WriteXml and ReadXml store Value as one invariant-culture element
 * named Value, and a static Editors map is shared by every instance.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

namespace Jaltevio.System
{
    public partial class ExtendedProperty : IProxyContainer, IExtendedProperty, IPropertyChangeEvents, Serialization.Xml.ISerializable, IDisposable
    {
        /// <summary>
        /// Filled lazily by the ProxyHandle getter. The event accessors and GetProxy dereference
        /// this field directly, so they rely on the handle already existing, as it does after the
        /// unmanaged-object constructor.
        /// </summary>
        internal Jaltevio.Interop.Template.NativeProxyHandle3 m_proxy;

        /// <summary>
        /// Gets a dictionary that maps a data type to a type editor that's suitable for this extended property.
        /// </summary>
        public static Dictionary<Type, Type> Editors { get { return m_editors; } }
        /// <summary>
        /// A single static map, shared by every instance and handed out directly by Editors, so
        /// changes made through Editors are seen everywhere.
        /// </summary>
        internal static Dictionary<Type, Type> m_editors = new Dictionary<Type, Type>();

        private WeakMulticastDelegate m_UpdateValue;

        /// <summary>
        /// Always returns a non-null list, creating it on the first call, so the event accessors
        /// can convert it to bool without a null check.
        /// </summary>
        private WeakMulticastDelegate GetUpdateValue()
        {
            if (m_UpdateValue == null)
            {
                m_UpdateValue = new WeakMulticastDelegate();
            }

            return m_UpdateValue;
        }

        /// <summary>
        /// Occurs when the value of this property is changed on the server.
        /// </summary>
        public virtual unsafe event EventHandler UpdateValue
        {
            add
            {
                // Captures the list's bool conversion before the add. When it was false, this
                // subscription is the one that asks Module1 to hook the native events for this
                // proxy.
                bool hadHandlers = GetUpdateValue();
                GetUpdateValue().Add(value);

                if (!hadHandlers)
                {
                    Module1.ProxyGetEvents(m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
            remove
            {
                // Compares the bool conversion before and after the removal, so ProxyRelEvents
                // runs only on the transition from true to false, mirroring the hookup done in
                // add.
                bool hadHandlers = GetUpdateValue();
                GetUpdateValue().Remove(value);

                if (hadHandlers && !GetUpdateValue())
                {
                    Module1.ProxyRelEvents(m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the UpdateValue event
        /// </summary>
        public virtual void raise_UpdateValue(object sender, EventArgs e)
        {
            // Reads the field rather than calling GetUpdateValue, so raising before any
            // subscription neither creates a list nor calls into Module1.
            m_UpdateValue?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }

            return m_PropertyChanging;
        }

        /// <summary>
        /// Occurs before any of the property values are changed.
        /// </summary>
        public virtual unsafe event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);

                if (!hadHandlers)
                {
                    // Passes the same proxy pointer, reinterpreted as a RouteState pointer, to the
                    // change-event hookup.
                    Module1.PropertyChangingGetEvents((Jaltevio.Interop.Template.RouteState*)m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);

                // Release mirrors the add: it happens only when removal flips the list's bool
                // value from true to false.
                if (hadHandlers && !GetPropertyChanging())
                {
                    Module1.PropertyChangingRelEvents((Jaltevio.Interop.Template.RouteState*)m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the PropertyChanging event
        /// </summary>
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            m_PropertyChanging?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_PropertyChanged;

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }

            return m_PropertyChanged;
        }

        /// <summary>
        /// Occurs after any of the property values are changed.
        /// </summary>
        public virtual unsafe event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);

                if (!hadHandlers)
                {
                    Module1.PropertyChangedGetEvents((Jaltevio.Interop.Template.RouteState*)m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);

                if (hadHandlers && !GetPropertyChanged())
                {
                    Module1.PropertyChangedRelEvents((Jaltevio.Interop.Template.RouteState*)m_proxy.Proxy());
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            m_PropertyChanged?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        internal unsafe NativeInteropRecord06* GetProxy()
        {
            // Reads the pointer through m_proxy rather than ProxyHandle, then keeps this instance
            // reachable until the read is done.
            NativeInteropRecord06* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// For internal use by the framework.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // First access creates an empty handle. The constructor and Dispose_ both assign
                // Handle through this getter, so neither needs a null check.
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.NativeProxyHandle3();
                }

                return m_proxy;
            }
        }

        public virtual void WriteXml(XmlWriter w)
        {
            // Converts Value to a string with invariant number formatting, so the text does not
            // depend on the current culture. For example, a double 1.5 is written as 1.5, never
            // 1,5.
            string value = (string)Convert.ChangeType(this.Value, typeof(string), NumberFormatInfo.InvariantInfo);
            w.WriteElementString(nameof(Value), value);
            GC.KeepAlive(this);
        }

        public virtual void ReadXml(XmlReader r)
        {
            var value = r.ReadElementString(nameof(Value));
            var currentValue = this.Value;
            // The target type comes from the current Value's runtime type. Value must therefore
            // already hold a non-null value of the right type before reading, because GetType on
            // null throws.
            if (currentValue.GetType().IsEnum)
            {
                // Enums go through Enum.Parse because Convert.ChangeType cannot turn a string into
                // an enum type.
                this.Value = Enum.Parse(currentValue.GetType(), value);
            }
            else
            {
                // Other types use Convert.ChangeType with invariant formatting, matching WriteXml.
                // For example, when Value currently holds an int, the text 42 becomes the int 42.
                this.Value = Convert.ChangeType(value, currentValue.GetType(), NumberFormatInfo.InvariantInfo);
            }
            GC.KeepAlive(this);
        }

        internal unsafe ExtendedProperty(Jaltevio_.System.Template.NativeObject4* unmanagedObject)
        {
            // Allocates a fixed 160-byte native block for the proxy record.
            NativeInteropRecord06* memory = (NativeInteropRecord06*)Module1.@new(160ul);
            NativeInteropRecord06* proxy = null;
            bool constructed = false;
            try
            {
                // If the allocation yields null, TrackProxy is skipped and the handle ends up
                // holding a null pointer.
                if (memory != null)
                {
                    proxy = Module1.TrackProxy(memory, this, unmanagedObject, 1);
                }

                constructed = true;
            }
            finally
            {
                // constructed stays false only when TrackProxy throws. In that case the native
                // block is freed here and the exception continues to the caller.
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }

            // Assigned after the try, so the stored pointer is the one TrackProxy returned rather
            // than the raw allocation.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        // Default constructor
        internal ExtendedProperty()
        {
        }

        static ExtendedProperty()
        {
            // Runs once, before the first instance or static member is used, so the library is
            // initialized before any Module1 call in this class.
            Library.Initialize();
        }

        /// <summary>
        /// Clears the pointer held by the handle; calling it again just assigns null again.
        /// </summary>
        private unsafe void Dispose_()
        {
            // Destroy the C++ object, if any:
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only explicit disposal clears the handle; the false path does nothing here.
            if (disposing)
            {
                Dispose_();
            }
        }

        // Destructor
        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize after Dispose(true) stops finalization from repeating the cleanup.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
