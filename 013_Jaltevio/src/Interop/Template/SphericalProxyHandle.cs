/*
 * Gives the model wrappers the handle's raw value as a typed SphericalProxy pointer.
 */
using Jaltevio.Interop.Template;


namespace Jaltevio.Interop.Template
{
  internal class SphericalProxyHandle : Jaltevio.Interop.SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.SphericalProxy* Proxy() { return (global::Jaltevio.Interop.Template.SphericalProxy*)Handle; }
  }
  
}
