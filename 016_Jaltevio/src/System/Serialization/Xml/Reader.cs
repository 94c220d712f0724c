/*
 * Reads objects from XML files whose root element names their type. CanRead accepts a file whose
 * extension is in the static list (xml, netx) and that exists. Every Read overload goes through
 * one private Read, which checks that the file exists, resolves the root's Type attribute, creates
 * or checks the target, and lets the target's ReadXml consume the rest. Loaded objects that carry
 * extended properties but have no name are given the file name. No native object is built; the
 * proxy handle is a plain SafeProxyHandle that Dispose clears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Jaltevio.Interop;

namespace Jaltevio.System.Serialization.Xml
{
    public partial class Reader : Jaltevio.IO.IReader, IProxyContainer, ICloneable, IDisposable
    {
        /// <summary>
        /// Filled once by the static constructor and shared by all readers; Extensions returns it
        /// as is.
        /// </summary>
        private static IStringCollection m_extensions;
        private SafeProxyHandle m_proxyHandle;
        /// <summary>
        /// Only stored and returned by the Writer property; Clone does not copy it.
        /// </summary>
        internal Jaltevio.IO.IWriter m_writer;

        public virtual string Description
        {
            get
            {
                string description = Library.LocalizedString("XML serialized file reader");
                GC.KeepAlive(this);
                return description;
            }
        }

        public virtual Type Type
        {
            get
            {
                Type type = typeof(object);
                GC.KeepAlive(this);
                return type;
            }
        }

        public virtual IStringCollection Extensions =>
            m_extensions;

        /// <summary>
        /// Builds the extension check from the file name. Path.GetExtension gives the last
        /// extension with its dot, the dot is removed and the text lower-cased, so "Scan.NETX"
        /// becomes "netx" and matches. A name without an extension yields "", which matches
        /// nothing. A null name makes GetExtension return null, and Replace then throws
        /// NullReferenceException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanRead(string fileName, ref Jaltevio.IO.ConversionOptionsEnum conversionOptions, ref IException exception)
        {
            bool canRead = this.CanRead(fileName, ref conversionOptions, ref exception, ((ICollection<string>) this.Extensions).Contains(Path.GetExtension(fileName).Replace(".", "").ToLower()));
            GC.KeepAlive(this);
            return canRead;
        }

        /// <summary>
        /// The file can be read when its extension is one of this reader's (or the caller knows it is)
        /// and it exists; otherwise exception tells why.
        /// </summary>
        private bool CanRead(string fileName, ref Jaltevio.IO.ConversionOptionsEnum conversionOptions, ref IException exception, bool extensionMatches)
        {
            if (!extensionMatches)
            {
                exception = new Exception(string.Format(Library.LocalizedString("The extension of {0} is not one of the XML serialized file reader"), fileName));
                return false;
            }
            if (!global::System.IO.File.Exists(fileName))
            {
                exception = new Exception(string.Format(Library.LocalizedString("File {0} not found"), fileName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes true for the extension check, so any existing file is accepted here whatever its
        /// extension. A missing file throws the IException built by CanRead.
        /// </summary>
        private void Read(string fileName, ref object target, [MarshalAs(UnmanagedType.U1)] bool internalCall)
        {
            Jaltevio.IO.ConversionOptionsEnum conversionOptions = Jaltevio.IO.ConversionOptionsEnum.NoConversion;
            IException exception = null;
            if (!this.CanRead(fileName, ref conversionOptions, ref exception, true))
            {
                throw (global::System.Exception) exception;
            }
            using (XmlTextReader xmlTextReader = new XmlTextReader(fileName))
            {
                // DTDs are skipped, no external resources are resolved and whitespace nodes are
                // not reported. MoveToContent therefore lands on the root element, whose Type
                // attribute is read next.
                xmlTextReader.DtdProcessing = DtdProcessing.Ignore;
                xmlTextReader.XmlResolver = null;
                xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlTextReader.MoveToContent();
                string typeName = xmlTextReader.GetAttribute("Type");
                // An unresolved name (null type) and a type that doesn't implement ISerializable
                // both throw below.
                Type type = Jaltevio.System.Helper.GetType(typeName);
                if (type == null || !typeof(ISerializable).IsAssignableFrom(type))
                {
                    Exception notSerializable = new Exception(string.Format(Library.LocalizedString("Target type ({0}) should implement Jaltevio.System.Serialization.Xml.ISerializable"), typeName));
                    throw notSerializable;
                }
                // GetConstructor with an empty array finds only a public parameterless
                // constructor, and it is invoked only when no target was supplied.
                ConstructorInfo info = type.GetConstructor(new Type[0]);
                // A supplied target must be exactly the file's type; an instance of a subclass
                // fails the Equals check and throws.
                if (target == null)
                {
                    target = info.Invoke(null);
                }
                else if (!target.GetType().Equals(type))
                {
                    Exception typeMismatch = new Exception(string.Format(Library.LocalizedString("Target type ({0}) does not match expected type ({1})"), target.GetType().FullName, typeName));
                    throw typeMismatch;
                }
                ISerializable serializable = target as ISerializable;
                if (serializable == null)
                {
                    Exception notSerializable = new Exception(string.Format(Library.LocalizedString("Target type ({0}) should implement Jaltevio.System.Serialization.Xml.ISerializable"), target.GetType().FullName));
                    throw notSerializable;
                }
                // ReadXml gets the reader positioned on the root element and reads the object's
                // content from there.
                serializable.ReadXml(xmlTextReader);
                object loaded = target;
                // Objects that carry extended properties and have no Name yet are named after the
                // file; for example, "scans/part7.xml" gives "part7". An existing name is kept.
                if ((loaded is IExtendedPropertiesContainer) && ((object) ExtendedPropertiesHelper.Name[loaded] == null))
                {
                    ExtendedPropertiesHelper.Name[target] = new LIString(Path.GetFileNameWithoutExtension(fileName), false);
                }
            }
            GC.KeepAlive(this);
        }

        public virtual void Read(string fileName, object target, Jaltevio.IO.ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            this.Read(fileName, ref target, true);
        }

        public virtual void Read(string fileName, object target, Jaltevio.IO.ConversionOptionsEnum conversionOptions)
        {
            this.Read(fileName, ref target, true);
        }

        public virtual void Read(string fileName, object target)
        {
            this.Read(fileName, ref target, true);
        }
        /// <summary>
        /// Starts from a null target, so the private Read constructs a new instance of the file's
        /// type, and that instance is returned.
        /// </summary>
        public virtual object Read(string fileName, Jaltevio.IO.ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            object target = null;
            this.Read(fileName, ref target, true);
            return target;
        }

        public virtual object Read(string fileName, Jaltevio.IO.ConversionOptionsEnum conversionOptions) => 
            this.Read(fileName, conversionOptions, null);

        public virtual object Read(string fileName) => 
            this.Read(fileName, Jaltevio.IO.ConversionOptionsEnum.Read, null);

        public virtual Jaltevio.IO.IWriter Writer
        {
            get =>
                this.m_writer;
            set =>
                this.m_writer = value;
        }

        /// <summary>
        /// Returns a fresh reader from the parameterless constructor. The extension list is shared
        /// statically, and Writer starts as null.
        /// </summary>
        public virtual object Clone() => 
            new Reader();

        public virtual SafeProxyHandle ProxyHandle =>
            this.m_proxyHandle;

        public Reader()
        {
            this.m_proxyHandle = new SafeProxyHandle();
            this.m_writer = null;
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Library.Initialize runs before the extension list is created. The entries are lower-case
        /// and dot-free, matching the form CanRead builds.
        /// </summary>
        static Reader()
        {
            Library.Initialize();
            m_extensions = Module1.CreateStringCollection();
            m_extensions.Add("xml");
            m_extensions.Add("netx");
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
