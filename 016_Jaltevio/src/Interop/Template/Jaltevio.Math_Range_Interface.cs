/*
 * Gives the Range class a typed proxy handle whose Proxy() reinterprets the base Handle as a
 * StreamLayout pointer; IRangeRegistration adds no members.
 */
using Jaltevio.Interop;
using System;

namespace Jaltevio.Interop.Template
{
    internal class RangeProxyHandle : Jaltevio.Interop.SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.StreamLayout* Proxy() { return (global::Jaltevio.Interop.Template.StreamLayout*)Handle; } }
}

namespace Jaltevio.Math
{
    internal class IRangeRegistration : Jaltevio.Interop.IConversionRegistration { }
}
