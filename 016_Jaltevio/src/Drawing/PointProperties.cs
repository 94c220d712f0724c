/*
 * Wraps an unmanaged object as a set of nullable Symbol, Size, InnerSize and AutoScale values that
 * raise property-change events and serialize to XML. The constructor builds a 160-byte native
 * proxy through Module1 and stores it in a lazily created PointPropertiesHandle. The event
 * accessors and GetProxy later read that handle directly from m_proxy. PropertyChanging and
 * PropertyChanged call a Module1 hook only when their weak handler list turns non-empty or empty
 * again. WriteXml and ReadXml treat the four values as child elements in a fixed order, and
 * Dispose clears the handle's pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Drawing
{
    public partial class PointProperties : IProxyContainer, IPointProperties, IPropertyChangeEvents, ICloneable, ISerializable, IDisposable
    {
        /// <summary>
        /// Has no initializer; the constructor's ProxyHandle call creates it, and the event
        /// accessors and GetProxy read the field directly after that.
        /// </summary>
        private PointPropertiesHandle m_proxy;

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate m_PropertyChanged;

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Module1.bbsi is called only when the list's bool conversion turns from false to
                // true on this Add.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    PointPropertiesHandle proxy = m_proxy;
                    BufferState* p = proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbsi(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // bbsh runs only on the true-to-false transition, pairing it with the bbsi call
                // made for the first subscriber.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanging())
                {
                    PointPropertiesHandle proxy = m_proxy;
                    BufferState* p = proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbsh(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[2]
            {
                sender,
                e
            });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same pattern: bbsg on the first subscription, bbsf after the last handler is
                // removed.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    PointPropertiesHandle proxy = m_proxy;
                    BufferState* p = proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbsg(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanged())
                {
                    PointPropertiesHandle proxy = m_proxy;
                    BufferState* p = proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbsf(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[2]
            {
                sender,
                e
            });
            GC.KeepAlive(this);
        }

        internal unsafe BufferState* GetProxy()
        {
            PointPropertiesHandle proxy = m_proxy;
            BufferState* result = proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new PointPropertiesHandle();
                }
                return m_proxy;
            }
        }

        public virtual void WriteXml(XmlWriter w)
        {
            // Only values that are set get written, so a null value produces no element; this
            // order is the one ReadXml expects.
            if (Symbol.HasValue)
            {
                // Enum ToString writes the member name, which Enum.Parse in ReadXml turns back
                // into the value.
                w.WriteElementString("Symbol", Symbol.Value.ToString());
            }
            if (Size.HasValue)
            {
                // The invariant culture keeps '.' as the decimal separator, so 1.5 is written as
                // 1.5 under any locale.
                w.WriteElementString("Size", Size.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (InnerSize.HasValue)
            {
                w.WriteElementString("InnerSize", InnerSize.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (AutoScale.HasValue)
            {
                w.WriteElementString("AutoScale", AutoScale.Value.ToString(CultureInfo.InvariantCulture));
            }
            GC.KeepAlive(this);
        }

        public virtual void ReadXml(XmlReader r)
        {
            // Each step checks the current element name: a match is read and the reader moves on,
            // while a miss sets the value to null. Elements must come in write order. Example:
            // with Size before Symbol, Symbol is cleared, Size is read, and the remaining values
            // are cleared.
            if (r.Name == "Symbol")
            {
                // Enum.Parse is case-sensitive here and throws for an unknown name.
                Symbol = (PointSymbolEnum?)Enum.Parse(typeof(PointSymbolEnum), r.ReadElementString("Symbol"));
            }
            else
            {
                Symbol = null;
            }
            if (r.Name == "Size")
            {
                Size = float.Parse(r.ReadElementString("Size"), CultureInfo.InvariantCulture);
            }
            else
            {
                Size = null;
            }
            if (r.Name == "InnerSize")
            {
                InnerSize = float.Parse(r.ReadElementString("InnerSize"), CultureInfo.InvariantCulture);
            }
            else
            {
                InnerSize = null;
            }
            if (r.Name == "AutoScale")
            {
                // bool.Parse accepts True or False in any case and throws for other text.
                AutoScale = bool.Parse(r.ReadElementString("AutoScale"));
            }
            else
            {
                AutoScale = null;
            }
            GC.KeepAlive(this);
        }

        static PointProperties()
        {
            Library.Initialize();
        }

        public override string ToString()
        {
            // Always an empty string, whatever the values are.
            return "";
        }

        internal unsafe PointProperties(Jaltevio.System.Template.NativeStub49* unmanagedObject)
        {
            // Same allocate-and-construct pattern as PointFCollection, using bbsj with an extra
            // true argument.
            BufferState* p = (BufferState*)Module1.@new(160uL);
            // Stays false if bbsj throws, so the finally block frees the 160-byte block.
            bool constructed = false;
            BufferState* handle;
            try
            {
                if (p != null)
                {
                    handle = Module1.bbsj(p, this, unmanagedObject, true, (byte)1);
                }
                else
                {
                    handle = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(p, 160uL);
                }
            }
            // The ProxyHandle getter creates m_proxy here, since the field has no initializer.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit dispose path detaches the pointer; with disposing false, nothing
            // is touched.
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed once the handle has been cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
