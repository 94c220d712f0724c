using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Marker handle type that owns the collection's native proxy pointer.
  /// </summary>
  internal class CollectionProxyHandle : SafeProxyHandle
  {
  }
}
