namespace Jaltevio.Interop.Template
{
    partial class EventArgsProxyHandle
    {
        /// <summary>
        /// Each Proxy() is a bare cast of Handle with no check. The pointer is valid only as long
        /// as the handle itself.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBufferD* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferD*)Handle; }
    }

    partial class BestDatasProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.BestDatasNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.BestDatasNativeProxy*)Handle; }
    }

    partial class StorerProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.StorerNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.StorerNativeProxy*)Handle; }
    }
}
