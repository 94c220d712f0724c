using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Typed holder for the native proxy of a progress context.
  /// </summary>
  internal class ProgressContextProxyHandle : SafeProxyHandle
  {
    public ProgressContextProxyHandle()
    {
    }
  }
}
