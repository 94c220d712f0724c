/*
 * Subclass of SafeProxyHandle whose Proxy method reinterprets the stored Handle as a FrameState
 * pointer.
 */
namespace Jaltevio.Interop.Template
{
  internal class DefaultProxyHandle4
	: SafeProxyHandle
	{
      internal unsafe global::Jaltevio.Interop.Template.FrameState* Proxy() { return (global::Jaltevio.Interop.Template.FrameState*)Handle; }
    public DefaultProxyHandle4()
    {
    }

  }
}
