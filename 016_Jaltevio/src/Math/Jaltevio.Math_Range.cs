/*
 * Wraps a native range that exposes Minimum and Maximum. The internal constructor allocates 160
 * bytes, has Module1.bjpb build a proxy bound to this object, and keeps it in a RangeProxyHandle
 * that is created on first use. GetProxy and the event accessors read the pointer from that
 * handle. PropertyChanging and PropertyChanged keep WeakMulticastDelegate lists and call Module1
 * (bjpa and bjoz, bjoy and bjox) only when a list's bool conversion changes across an add or
 * remove. XML writes the two values as elements and reads them back as ints in the same order, and
 * the static constructor runs Library.Initialize before the type is first used.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;

namespace Jaltevio.Math
{
    public unsafe partial class Range : IProxyContainer, IRange, IPropertyChangeEvents, ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, IDisposable
    {
        private WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// The list is created lazily, so an unsubscribed event costs no allocation.
        /// </summary>
        WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null) {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                // bjpa is called only when the list converted to false before this handler was
                // added.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjpa(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                // bjoz is called only when the list converted to true before the removal and to
                // false after it.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanging()) {
                    GC.KeepAlive(this);
                    Module1.bjoz(m_proxy.Proxy());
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
                // The same transition rule applies as for PropertyChanging, using bjoy on add and
                // bjox on remove.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjoy(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanged()) {
                    GC.KeepAlive(this);
                    Module1.bjox(m_proxy.Proxy());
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
        /// Values are converted to text with XmlConvert, which uses invariant XML rules.
        /// </summary>
        public virtual void WriteXml(XmlWriter w)
        {
            // emit the public member values

            w.WriteElementString("Minimum", XmlConvert.ToString(Minimum));
            w.WriteElementString("Maximum", XmlConvert.ToString(Maximum));

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Elements must appear as Minimum and then Maximum; each ReadElementContentAsInt consumes
        /// one element and moves on, and text that is not an integer makes the read throw.
        /// </summary>
        public virtual void ReadXml(XmlReader r)
        {
            // reproduce the public member values

            Minimum = r.ReadElementContentAsInt();
            Maximum = r.ReadElementContentAsInt();

            GC.KeepAlive(this);
        }








        /// <summary>
        /// GC.KeepAlive holds this Range reachable until the pointer has been read from the handle.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.StreamLayout* GetProxy()
        {
            Jaltevio.Interop.Template.StreamLayout* retVal = m_proxy.Proxy();
            GC.KeepAlive(this);
            return retVal;
        }

        private Interop.Template.RangeProxyHandle m_proxy;
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get {
                // The handle is created on first access, so the constructor can set Handle through
                // this property.
                if (m_proxy == null) {
                    m_proxy = new Interop.Template.RangeProxyHandle();
                }
                return m_proxy;
            }
        }







        /// <summary>
        /// The format places the separator between the two values; Minimum 1, Maximum 5 and
        /// separator ';' give [1;5].
        /// </summary>
        public override string ToString()
        {
            // Dump the Range to a string.
            String retVal = String.Format("[{0}{2}{1}]", Minimum, Maximum, StringConversionHelper.ListSeparator);

            GC.KeepAlive(this);

            return retVal;
        }







        // internal instantiator
        internal unsafe Range(Jaltevio_.System.Template.NativeHandle71* unmanagedObject) {
            // If bjpb throws, the finally block frees the 160-byte block using the same size; a
            // null allocation skips bjpb and stores a null pointer.
            Jaltevio.Interop.Template.StreamLayout* memory = (Jaltevio.Interop.Template.StreamLayout*)Module1.@new(160ul);
            bool constructed = false;
            Jaltevio.Interop.Template.StreamLayout* proxy;
            try {
                if (memory != null) {
                    proxy = Module1.bjpb(memory, this, unmanagedObject, true, 1);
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
        /// C# runs a static constructor once, before the first instance is created or any static
        /// member is used, so every Range is built after Library.Initialize has run.
        /// </summary>
        static Range()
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
