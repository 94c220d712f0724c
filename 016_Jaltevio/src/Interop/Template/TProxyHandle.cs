/*
 * Two typed proxy handles, one for warning event args and one for the error manager; each Proxy
 * call casts the inherited raw Handle to its own native record pointer type.
 */
namespace Jaltevio.Interop.Template
{
    internal class WarningEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock712* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock712*)Handle; }
    }

    internal class ErrorManagerHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord02* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord02*)Handle; }
    }
}
