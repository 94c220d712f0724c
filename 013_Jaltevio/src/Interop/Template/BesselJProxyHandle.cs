/*
 * SafeProxyHandle subclass whose Proxy method reinterprets the stored Handle as a BesselJProxy
 * pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class BesselJProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.BesselJProxy* Proxy() { return (global::Jaltevio.Interop.Template.BesselJProxy*)Handle; }
    public BesselJProxyHandle() { }
  }
}
