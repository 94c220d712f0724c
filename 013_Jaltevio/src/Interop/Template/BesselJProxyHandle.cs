using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// A typed handle so Bessel J proxies are not mixed with other kinds.
  /// </summary>
  internal class BesselJProxyHandle : SafeProxyHandle
  {
    public BesselJProxyHandle() { }
  }
}
