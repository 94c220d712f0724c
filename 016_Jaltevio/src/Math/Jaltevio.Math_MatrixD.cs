/*
 * Wraps a native matrix of double values addressed as [column, row]. The internal constructor
 * allocates 160 bytes, has Module1.bjmn build a proxy bound to this object, and stores it in a
 * MatrixProxyHandle that is created on first use. GetProxy and the event accessors read the
 * pointer from that handle. PropertyChanging and PropertyChanged keep WeakMulticastDelegate lists
 * and call Module1 only when a list's bool conversion changes across an add or remove;
 * ThumbnailsChanged makes no such call. WriteXml and ReadXml round-trip the dimensions and every
 * cell, and ToString prints the matrix row by row.
 */
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Interop;
using Jaltevio.Preview;
using Jaltevio.System;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace Jaltevio.Math
{
    public unsafe partial class MatrixD : IProxyContainer, IMatrixD, IPropertyChangeEvents, IExtendedPropertiesContainer, ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.System.Serialization.Binary.ISerializable, IThumbnailsProvider, IDisposable
    {
        private WeakMulticastDelegate m_PropertyChanging;
        /// <summary>
        /// The list is created on first use, so an event that is never subscribed allocates
        /// nothing.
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
                // The list is converted to bool before the change; only when that value was false
                // before adding is Module1.bjmm called with the proxy pointer.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjmm(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                // Module1.bjml runs only when the list converted to true before the removal and to
                // false after it, so repeated removals make at most one native call.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanging()) {
                    GC.KeepAlive(this);
                    Module1.bjml(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
        }
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            // Handlers receive the sender and the arguments packed into an object array.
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
                // The same rule as PropertyChanging applies, using bjmk and bjmj in place of bjmm
                // and bjml.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers) {
                    GC.KeepAlive(this);
                    Module1.bjmk(m_proxy.Proxy());
                }
                GC.KeepAlive(this);
            }
            remove {
                const bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if ((hadHandlers == expected) && !GetPropertyChanged()) {
                    GC.KeepAlive(this);
                    Module1.bjmj(m_proxy.Proxy());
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
        /// The output is a ColCount element, a RowCount element, then one Values element that
        /// carries one attribute per cell named C{column}_R{row}; for 2 columns and 1 row the
        /// attributes are C0_R0 and C1_R0. All values are formatted with the invariant culture.
        /// </summary>
        public virtual void WriteXml(XmlWriter w)
        {
            // emit the public member values

            w.WriteElementString("ColCount", ColCount.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("RowCount", RowCount.ToString(CultureInfo.InvariantCulture));

            w.WriteStartElement("Values");
            for (long i = 0; i < ColCount; i++) {
                for (long j = 0; j < RowCount; j++) {
                    w.WriteAttributeString(String.Format("C{0}_R{1}", i, j), this[i, j].ToString(CultureInfo.InvariantCulture));
                }
            }
            w.WriteEndElement();

            GC.KeepAlive(this);
        }

        /// <summary>
        /// The reader must hold the layout WriteXml produces: ColCount and RowCount are read as
        /// ints in that order before any cell is set, and the reader must be on the Values start
        /// tag when the attributes are read.
        /// </summary>
        public virtual void ReadXml(XmlReader r)
        {
            // reproduce the public member values

            ColCount = r.ReadElementContentAsInt();
            r.MoveToContent();
            RowCount = r.ReadElementContentAsInt();
            r.MoveToContent();
            for (long i = 0; i < ColCount; i++) {
                for (long j = 0; j < RowCount; j++) {
                    // If an attribute is missing, GetAttribute returns null and double.Parse then
                    // throws ArgumentNullException.
                    this[i, j] = double.Parse(r.GetAttribute(String.Format("C{0}_R{1}", i, j)), CultureInfo.InvariantCulture);
                }
            }
            // The start tag is consumed only after all attributes are read, because
            // ReadStartElement moves the reader past them.
            r.ReadStartElement("Values");

            GC.KeepAlive(this);
        }




        internal unsafe Jaltevio.Interop.Template.StreamEntry* GetProxy()
        {
            Jaltevio.Interop.Template.StreamEntry* retVal = m_proxy.Proxy();
            GC.KeepAlive(this);
            return retVal;
        }

        private Interop.Template.MatrixProxyHandle m_proxy;
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get {
                if (m_proxy == null) {
                    m_proxy = new Interop.Template.MatrixProxyHandle();
                }
                return m_proxy;
            }
        }



        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ILIStringCollection ThumbnailNames {
            get {
                // Returns the static name list that all matrices share, which the static
                // constructor fills once.
                return m_previewNames as ILIStringCollection;
            }
        }

        /// <summary>
        /// Each call builds a new collection holding one image, made by Module1.bfmv from the
        /// bitmap resource named Matrix; if that resource is missing or is not a Bitmap, bfmv
        /// receives null.
        /// </summary>
        public virtual IImageCollection Thumbnails(ILIStringCollection ThumbnailNames, ISizeCollection sizes)
        {
            global::System.Drawing.Bitmap baseImage = Library.ResourceManager.GetObject("Matrix") as global::System.Drawing.Bitmap;
            IImageCollection retVal = Module1.CreateImageCollection();
            retVal.Add(Module1.bfmv(baseImage));

            GC.KeepAlive(this);
            return retVal;
        }


        private WeakMulticastDelegate m_ThumbnailsChanged;
        WeakMulticastDelegate GetThumbnailsChanged()
        {
            if (m_ThumbnailsChanged == null) {
                m_ThumbnailsChanged = new WeakMulticastDelegate();
            }
            return m_ThumbnailsChanged;
        }
        public virtual event PreviewsChangedEventHandler ThumbnailsChanged {
            add {
                // Unlike the property events, adding or removing a handler here makes no native
                // call.
                GetThumbnailsChanged().Add(value);
                GC.KeepAlive(this);
            }
            remove {
                GetThumbnailsChanged().Remove(value);
                GC.KeepAlive(this);
            }
        }
        public virtual void raise_ThumbnailsChanged(object sender, IPreviewsChangedEventArgs e)
        {
            GetThumbnailsChanged().Invoke(new Object[] { sender, e });
            GC.KeepAlive(this);
        }




        /// <summary>
        /// Rows form the outer loop and columns the inner one, so cells are read as this[column,
        /// row]. Each row goes in brackets with its trailing separator cut off; a 2-column, 1-row
        /// matrix holding 1 and 2 with separator ',' gives [1,2]. Values use the current culture,
        /// unlike WriteXml.
        /// </summary>
        public override string ToString()
        {
            // Dump the matrix to a string.

            string retVal = "";
            string temp, _listSeparator = StringConversionHelper.ListSeparator;
            for (long i = 0; i < RowCount; i++)
            {
                temp = "";
                for (long j = 0; j < ColCount; j++)
                {
                    temp = String.Format("{0}{1}{2}", temp, this[j, i], _listSeparator);
                }
                retVal = String.Format("{0}[{1}]", retVal, temp.Substring(0, temp.Length - _listSeparator.Length));
            }

            GC.KeepAlive(this);

            return retVal;
        }







        // internal instantiator
        internal MatrixD(Jaltevio.System.Template.NativeHandle22* unmanagedObject) {
            // The 160 bytes requested here must match the size given to Module1.delete if bjmn
            // throws; on success the block stays in place and its proxy pointer goes to the
            // handle.
            Jaltevio.Interop.Template.StreamEntry* memory = (Jaltevio.Interop.Template.StreamEntry*)Module1.@new(160ul);
            bool constructed = false;
            Jaltevio.Interop.Template.StreamEntry* proxy;
            try {
                // A null allocation skips bjmn and leaves the handle with a null pointer.
                if (memory != null) {
                    proxy = Module1.bjmn(memory, this, unmanagedObject, true, 1);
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

        static Jaltevio.System.ILIStringCollection m_previewNames;
        /// <summary>
        /// Runs once, before the type is first used, and fills the shared list with the single key
        /// Matrix.Thumbnail.Default.
        /// </summary>
        static MatrixD()
        {
            m_previewNames = Module1.CreateLIStringCollection();
            m_previewNames.Add(new Jaltevio.System.LIString("Matrix.Thumbnail.Default"));
        }








        #region Auto-generated methods

        private void ReleaseProxy() {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path releases the proxy.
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
