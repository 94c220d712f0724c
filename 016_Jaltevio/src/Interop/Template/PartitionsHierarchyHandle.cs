/*
 * Typed view of a SafeProxyHandle: Proxy() casts Handle to a NativeBlock118 pointer unchecked,
 * passing null through.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   internal class PartitionsHierarchyHandle : SafeProxyHandle
   {
       internal unsafe global::Jaltevio.Interop.Template.NativeBlock118* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock118*)Handle; }
   }
}
