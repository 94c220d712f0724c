using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Typed holder for the native proxy of a string collection.
  /// </summary>
  internal class CollectionProxyHandle5 : SafeProxyHandle
  {
    public CollectionProxyHandle5()
    {
    }
  }
}
