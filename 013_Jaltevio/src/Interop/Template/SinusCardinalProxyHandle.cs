/*
 * Gives the variogram wrappers the handle's raw value as a typed SinusCardinalProxy pointer.
 */
using Jaltevio.Interop.Template;


namespace Jaltevio.Interop.Template
{
  internal class SinusCardinalProxyHandle : Jaltevio.Interop.SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.SinusCardinalProxy* Proxy() { return (global::Jaltevio.Interop.Template.SinusCardinalProxy*)Handle; }
  }
  
}
