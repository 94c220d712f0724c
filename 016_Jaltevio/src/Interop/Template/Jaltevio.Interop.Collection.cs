using System;
using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{

    /// <summary>
    /// Proxy Object Wrapper for Native Calling
    /// </summary>
    internal class CollectionHandle2 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord39* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord39*)Handle; }
    }
}
