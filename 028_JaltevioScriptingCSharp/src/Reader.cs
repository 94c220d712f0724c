/*
 * Loads script files into DebuggerView objects through the pluggable reader interface, and
 * declares a marker attribute for methods. Every Read overload ends in DebuggerView.Read, either
 * on a new view that it returns or on a view the caller supplies. Conversion options and extended
 * properties are accepted but not used. The reader keeps the Writer given to its constructor and
 * reports that writer's extension list as its own, so both sides list the same file types.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.IO;

namespace Jaltevio.Scripting.CSharp
{
    /// <summary>
    /// Class for reading CSharp files
    /// </summary>
    public class Reader : IReader, IProxyContainer
    {
        private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
        private Writer m_writer;

        public SafeProxyHandle ProxyHandle
        {
            get
            {
                return m_proxyHandle;
            }
        }


        public string Description
        {
            get { return Library.LocalizedString("Scripting.CSharp.CSharp & VB script reader"); }
        }


        public global::System.Type Type
        {
            get { return typeof(DebuggerView); }
        }


        public IStringCollection Extensions
        {
            // Returns the writer's own list rather than a copy, so the reader reports the "cs" and
            // "vb" entries that the Writer constructor adds.
            get { return m_writer.m_extensions; }
        }


        public object Read(string fileName)
        {
            // The shorter overloads pass default options and no extended properties, so every path
            // reaches the four-argument form.
            return Read(fileName, ConversionOptionsEnum.Default, (IExtendedPropertyDictionary)null);
        }


        public object Read(string fileName, ConversionOptionsEnum conversionOptions)
        {
            return Read(fileName, conversionOptions, (IExtendedPropertyDictionary)null);
        }


        public object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            // A fresh view is created on each call, so two reads of the same file return separate
            // objects.
            var target = new DebuggerView();

            target.Read(fileName);
                
            return target;
        }

        public void Read(string fileName, object target)
        {
            Read(fileName, target, ConversionOptionsEnum.Default, (IExtendedPropertyDictionary)null);
        }


        public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions)
        {
            Read(fileName, target, conversionOptions, (IExtendedPropertyDictionary)null);
        }


        public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            // A null target also fails this check, since null is not an instance of DebuggerView.
            if (!(target is DebuggerView))
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("Expected instance of type {0}"), typeof(DebuggerView).FullName));
            }

            ((DebuggerView)target).Read(fileName);
        }


        public IWriter Writer
        {
            get
            {
                return m_writer;
            }

            // Assigned values are discarded, so the getter keeps returning the writer passed to
            // the constructor.
            set
            {
                
            }
        }


        public Reader(Writer writer)
        {
            m_writer = writer;
        }
    }

  
    /// <summary>
    /// Can be placed only on methods, at most once per method, and carries no data.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple = false)]
    public class TextConverterAttribute : global::System.Attribute
    {
    }
}
