using System;
using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{

    /// <summary>
    /// Proxy Object Wrapper for Native Calling
    /// </summary>
    internal class TraceManagerHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock872* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock872*)Handle; }
    }
}
