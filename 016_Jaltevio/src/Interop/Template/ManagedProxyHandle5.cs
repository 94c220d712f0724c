/*
 * SafeProxyHandle subclass whose Proxy method returns the stored Handle reinterpreted as a
 * NativeBlock852 pointer, without any check or copy.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Windows;
using Jaltevio.Drawing;


namespace Jaltevio.Interop.Template
{
    internal class ManagedProxyHandle5 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock852* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock852*)Handle; }
        public ManagedProxyHandle5() { }
    }
}
