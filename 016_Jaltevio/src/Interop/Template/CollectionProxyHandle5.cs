/*
 * Extends SafeProxyHandle with a Proxy method that reads Handle as a NativeTemplateRecord44
 * pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class CollectionProxyHandle5 : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord44* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord44*)Handle; }
    public CollectionProxyHandle5()
    {
    }
  }
}
