/*
 * Gives the RangeD class a typed proxy handle whose Proxy() reinterprets the base Handle as a
 * StreamDescriptor pointer; IRangeDRegistration adds no members.
 */
using Jaltevio.Interop;
using System;

namespace Jaltevio.Interop.Template
{
    internal class RangeDProxyHandle : Jaltevio.Interop.SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.StreamDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.StreamDescriptor*)Handle; } }
}

namespace Jaltevio.Math
{
    internal class IRangeDRegistration : Jaltevio.Interop.IConversionRegistration { }
}
