/*
 * Typed view of a SafeProxyHandle: Proxy() reinterprets Handle as a NativeBlock1172 pointer
 * without checks, so null passes through.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   internal class GreyLevelGSHandle : SafeProxyHandle
   {
       internal unsafe global::Jaltevio.Interop.Template.NativeBlock1172* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock1172*)Handle; }
   }
}
