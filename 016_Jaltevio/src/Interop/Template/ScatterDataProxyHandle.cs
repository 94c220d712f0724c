/*
 * Typed proxy handle whose Proxy method reinterprets the stored native pointer as NativeBlock28.
 */
using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
  internal class ScatterDataProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.NativeBlock28* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock28*)Handle; }
  }
}
