/*
 * Extends SafeProxyHandle with a Proxy method that reads Handle as a RouteInfo pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class MemoryProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.RouteInfo* Proxy() { return (global::Jaltevio.Interop.Template.RouteInfo*)Handle; }
    public MemoryProxyHandle()
    {
    }
  }
}
