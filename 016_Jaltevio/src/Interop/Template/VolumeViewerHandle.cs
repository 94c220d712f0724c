/*
 * Typed view of a SafeProxyHandle whose Proxy() casts Handle to a LayerInfo pointer, passing null
 * through.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   internal class VolumeViewerHandle : SafeProxyHandle
   {
       internal unsafe global::Jaltevio.Interop.Template.LayerInfo* Proxy() { return (global::Jaltevio.Interop.Template.LayerInfo*)Handle; }
   }
}
