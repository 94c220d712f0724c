/*
 * Writes an object that implements the XML ISerializable interface to a file as an indented UTF-16
 * XML document. A static constructor initializes the library and builds an extension list holding
 * "xml" that all instances share. Write checks the source, opens an XmlTextWriter, writes the
 * declaration, lets the source write itself, and disposes the writer in every case. Each instance
 * holds a plain SafeProxyHandle that Dispose clears.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio;
using Jaltevio.System.Collections;

namespace Jaltevio.System.Serialization.Xml
{
    public class Writer : IWriter, IProxyContainer, global::System.ICloneable, IDisposable
    {
        #region Constants
        private static IStringCollection m_extensions;

        #endregion

        static Writer ()
        {
            Library.Initialize ();
            // One collection serves every instance through Extensions.
            m_extensions = Module1.CreateStringCollection ();
            m_extensions.Add ("xml");
        }
                
        #region IFormatProvider
		public virtual string Description 
		{
		    get { return Library.LocalizedString (@"XML serialized file writer"); }
        }

        public virtual Type Type 
		{
		    get { return typeof (object); }
        }


        public virtual IStringCollection Extensions
        {
            get { return m_extensions; }
        }

        /// <summary>
        /// conversionOptions is ignored; the call behaves like the two-argument Write.
        /// </summary>
        public virtual void Write(
                string fileName,
                object source,
                ConversionOptionsEnum conversionOptions)
        {
            Write (fileName, source);
        }

        public virtual void Write(
                string fileName,
                object source)
        {
            XmlTextWriter writer = null;
            
            try
            {
                // The type check runs before the file is opened, so a rejected source creates no
                // file. A null source fails the check, and GetType in the message then throws
                // NullReferenceException.
                if (!(source is ISerializable))
                    throw new Exception (
                            string.Format (
                                    Library.LocalizedString (@"Object type ({0}) should implement Jaltevio.System.Serialization.Xml.ISerializable"), source.GetType().FullName));
            
                // UnicodeEncoding writes UTF-16, and an existing file with this name is
                // overwritten.
                writer = new XmlTextWriter (fileName, new UnicodeEncoding ());

                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument ();

                ((ISerializable) source).WriteXml (writer);
            }
            finally
            {
                // writer stays null if the check or the constructor threw, so only an opened
                // writer is disposed; disposing also closes the file when WriteXml throws.
                if (writer != null)
                    ((IDisposable) writer).Dispose ();
            }
        }

        /// <summary>
        /// Returns a new Writer; no state of this instance is copied.
        /// </summary>
        public virtual object Clone()
        {
            return new Writer();
        }
        #endregion

        #region IProxyContainer

        public virtual SafeProxyHandle ProxyHandle
        {
            get { return m_proxyHandle; }
        }
        SafeProxyHandle m_proxyHandle = new SafeProxyHandle ();
        #endregion

        protected virtual unsafe void Dispose (
                [MarshalAs(UnmanagedType.U1)]
                Boolean disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
            }
        }
    
        /// <summary>
        /// Disposes of the object, releasing all associated unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
