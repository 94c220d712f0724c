/*
 * Saves a DebuggerView to a file through the pluggable writer interface, and owns the extension
 * list ("cs", "vb") that the paired Reader also reports. Write accepts only a DebuggerView and
 * leaves the actual output to the view's own Write method. The overload with conversion options
 * forwards without using them.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.IO;

namespace Jaltevio.Scripting.CSharp
{   
    /// <summary>
    /// Class for writing CSharp & VB script files
    /// </summary>
    public class Writer : IWriter, IProxyContainer
    {
        private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
        /// <summary>
        /// Internal so that the Reader in the same assembly can hand out this same instance as its
        /// Extensions.
        /// </summary>
        internal StringCollection m_extensions;
        public SafeProxyHandle ProxyHandle
        {
            get
            {
                return m_proxyHandle;
            }
        }

        public string Description
        {
            get { return Library.LocalizedString("Scripting.CSharp.CSharp & VB script writer"); }
        }

        public global::System.Type Type
        {
            get { return typeof(DebuggerView); }
        }

        public IStringCollection Extensions
        {
            get { return m_extensions; }
        }
        public Writer()
        {
            m_extensions = new StringCollection();
            m_extensions.Add("cs");
            m_extensions.Add("vb");
        }


        public void Write(string fileName, object source)
        {
            // The as cast gives null both for a null source and for an object of another type, so
            // both cases end in the exception below.
            DebuggerView target = source as DebuggerView;

            if (target == null)
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("An object of class '{0}' was expected"), typeof(DebuggerView).FullName));
            }

            target.Write(fileName);
        }


        public void Write(string fileName, object source, ConversionOptionsEnum conversionOptions)
        {
            Write(fileName, source);
        }
    }

}
