/*
 * A safe proxy handle whose Proxy method reinterprets the stored Handle as a Ticket pointer,
 * without any checks.
 */
namespace Jaltevio.Interop.Template
{
  using Jaltevio.Interop;

  internal class ChartStyleHandle
    : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.Ticket* Proxy() { return (global::Jaltevio.Interop.Template.Ticket*)Handle; }
  }
}
