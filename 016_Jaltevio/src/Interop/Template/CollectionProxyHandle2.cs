/*
 * Safe handle for the unit collection's native proxy. Proxy() reads the stored Handle back as a
 * NativeTemplateRecord36 pointer, and the constructor gives the base class a qualified name
 * string.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;
    using global::System;
    using global::System.Runtime.InteropServices;

    internal class CollectionProxyHandle2 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord36* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord36*)Handle; }
        public CollectionProxyHandle2() : base(@"Jaltevio::Measurements::UnitCollection")
        {
        }
    }
}
