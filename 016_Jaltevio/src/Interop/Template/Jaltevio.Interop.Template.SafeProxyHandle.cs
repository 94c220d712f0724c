/*
 * Exposes the exception proxy handle's stored pointer, cast to the NativeBlock542 type.
 */
namespace Jaltevio.Interop.Template;

internal class ExceptionProxyHandle : SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.NativeBlock542* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock542*)Handle; }
    public ExceptionProxyHandle()
    {
    }
}
