/*
 * Typed handle for Rotation's proxy; Proxy reinterprets the stored Handle as NativeBlock45*,
 * unchecked.
 */
namespace Jaltevio.Interop.Template
{
	internal class RotationProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock45* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock45*)Handle; }
		public RotationProxyHandle()
		{
		}
	}
}
