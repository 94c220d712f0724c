/*
 * Typed proxy handle whose Proxy method reinterprets the stored native pointer as
 * NativeTemplateRecord35.
 */
using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
  internal class CollectionProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord35* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord35*)Handle; }
  }
}
