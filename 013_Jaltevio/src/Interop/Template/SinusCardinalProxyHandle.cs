using Jaltevio.Interop.Template;


namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Handle type owning the native sinus cardinal proxy.
  /// </summary>
  internal class SinusCardinalProxyHandle : Jaltevio.Interop.SafeProxyHandle
  {
  }
  
}
