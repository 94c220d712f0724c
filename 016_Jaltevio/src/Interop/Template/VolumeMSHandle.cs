/*
 * Typed view of a SafeProxyHandle: Proxy() casts Handle to a NativeBlock119 pointer unchecked,
 * passing null through.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   internal class VolumeMSHandle : SafeProxyHandle
   {
       internal unsafe global::Jaltevio.Interop.Template.NativeBlock119* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock119*)Handle; }
   }
}
