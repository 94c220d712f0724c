using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// A typed handle kept separate from other proxy kinds.
  /// </summary>
  internal class BesselKProxyHandle : SafeProxyHandle
  {
    public BesselKProxyHandle() { }
  }
}
