/*
 * Typed view of a SafeProxyHandle: Proxy() casts Handle to a NativeBlock052 pointer unchecked,
 * passing null through.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   internal class StandardInteractorHandle : SafeProxyHandle
   {
       internal unsafe global::Jaltevio.Interop.Template.NativeBlock052* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock052*)Handle; }
   }
}
