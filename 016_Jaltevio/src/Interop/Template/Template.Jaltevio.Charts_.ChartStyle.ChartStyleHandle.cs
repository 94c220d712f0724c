namespace Jaltevio.Interop.Template
{
  using Jaltevio.Interop;

  /// <summary>
  /// Typed handle for ChartStyle proxies; all behaviour comes from SafeProxyHandle.
  /// </summary>
  internal class ChartStyleHandle
    : SafeProxyHandle
  {}
}
