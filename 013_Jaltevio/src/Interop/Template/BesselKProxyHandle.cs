/*
 * SafeProxyHandle subclass whose Proxy method reinterprets the stored Handle as a BesselKProxy
 * pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class BesselKProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.BesselKProxy* Proxy() { return (global::Jaltevio.Interop.Template.BesselKProxy*)Handle; }
    public BesselKProxyHandle() { }
  }
}
