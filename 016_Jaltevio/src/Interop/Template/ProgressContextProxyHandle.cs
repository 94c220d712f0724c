/*
 * Extends SafeProxyHandle with a Proxy method that reads Handle as a Bucket pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class ProgressContextProxyHandle : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.Bucket* Proxy() { return (global::Jaltevio.Interop.Template.Bucket*)Handle; }
    public ProgressContextProxyHandle()
    {
    }
  }
}
