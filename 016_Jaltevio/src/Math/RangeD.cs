/*
 * Wraps a native range of doubles with Minimum and Maximum, which ExpandableObjectConverter shows
 * as an expandable object in property grids. Construction allocates 160 bytes, has Module1.bjog
 * build a proxy for this object, and keeps it in a RangeDProxyHandle that is created on first use.
 * The two property events call Module1 (bjof and bjoe, bjod and bjoc) only when a
 * WeakMulticastDelegate list's bool conversion changes across an add or remove. XML reads back
 * what it writes as doubles, and both ToString overloads share one formatter. The static
 * constructor runs Library.Initialize first.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;

namespace Jaltevio.Math
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public unsafe partial class RangeD : IProxyContainer, IRangeD, IPropertyChangeEvents, ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, IFormattable, IDisposable
    {
        private WeakMulticastDelegate m_PropertyChanging;
        WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null) {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                // bjof is called only when the list converted to false before the add.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjof(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                // bjoe is called only on a true-to-false change of that conversion across the
                // removal.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanging()) {
                    GC.KeepAlive(this);
                    Module1.bjoe(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
        }
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new Object[] { sender, e });
            GC.KeepAlive(this);
        }


        private WeakMulticastDelegate m_PropertyChanged;
        WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null) {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
            add {
                // The same rule applies, with bjod on add and bjoc on remove.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjod(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanged()) {
                    GC.KeepAlive(this);
                    Module1.bjoc(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
        }
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new Object[] { sender, e });
            GC.KeepAlive(this);
        }






        /// <summary>
        /// XmlConvert writes doubles in round-trippable invariant form, so
        /// ReadElementContentAsDouble in ReadXml can restore them; both sides must keep the element
        /// order Minimum then Maximum.
        /// </summary>
        public virtual void WriteXml(XmlWriter w)
        {
            // emit the public member values
            w.WriteElementString("Minimum", XmlConvert.ToString(Minimum));
            w.WriteElementString("Maximum", XmlConvert.ToString(Maximum));

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Each read consumes one element, so the second call picks up Maximum; text that is not a
        /// valid xs:double makes it throw.
        /// </summary>
        public virtual void ReadXml(XmlReader r)
        {
            // reproduce the public member values
            Minimum = r.ReadElementContentAsDouble();
            Maximum = r.ReadElementContentAsDouble();

            GC.KeepAlive(this);
        }








        /// <summary>
        /// GC.KeepAlive holds this RangeD reachable until the pointer has been read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.StreamDescriptor* GetProxy()
        {
            Jaltevio.Interop.Template.StreamDescriptor* retVal = m_proxy.Proxy();
            GC.KeepAlive(this);
            return retVal;
        }

        private Interop.Template.RangeDProxyHandle m_proxy;
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get {
                // The handle is created on first access, which the constructor relies on when it
                // assigns Handle.
                if (m_proxy == null) {
                    m_proxy = new Interop.Template.RangeDProxyHandle();
                }
                return m_proxy;
            }
        }



        /// <summary>
        /// A null format and provider mean double's default formatting with the current culture.
        /// </summary>
        public override string ToString()
        {
            // Dump the Range to a string.
            return ToString(null, null);
        }

        /// <summary>
        /// The format and provider apply to both values, with the list separator between them;
        /// Minimum 0.5, Maximum 2, format F2, the invariant culture and separator ';' give
        /// [0.50;2.00].
        /// </summary>
        public virtual string ToString(string format, IFormatProvider formatProvider)
        {
            // Dump the Range to a string.
            String retVal = String.Format("[{0}{2}{1}]", Minimum.ToString(format, formatProvider), Maximum.ToString(format, formatProvider), StringConversionHelper.ListSeparator);

            GC.KeepAlive(this);

            return retVal;
        }







        // internal instantiator
        internal unsafe RangeD(Jaltevio_.System.Template.NativeHandle72* unmanagedObject) {
            // If bjog throws, the finally block frees the 160-byte block; a null allocation skips
            // bjog and stores a null pointer in the handle.
            Jaltevio.Interop.Template.StreamDescriptor* memory = (Jaltevio.Interop.Template.StreamDescriptor*)Module1.@new(160ul);
            bool constructed = false;
            Jaltevio.Interop.Template.StreamDescriptor* proxy;
            try {
                if (memory != null) {
                    proxy = Module1.bjog(memory, this, unmanagedObject, true, 1);
                } else {
                    proxy = null;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 160ul);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }









        /// <summary>
        /// Runs once, before the first RangeD is built or any static member is used, so
        /// Library.Initialize runs before every construction.
        /// </summary>
        static RangeD()
        {
            // .NET intializers get executed on first read/write operation to static variable in type.
            Library.Initialize();
        }









        #region Auto-generated methods

        private void ReleaseProxy() {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// When disposing is false, nothing happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
    }
}
