/*
 * A SafeProxyHandle subclass whose Proxy method reads the inherited Handle as a NativeBlock20
 * pointer.
 */
namespace Jaltevio.Interop.Template
{
	internal class MeasurementProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock20* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock20*)Handle; }
		public MeasurementProxyHandle()
		{
		}
	}
}
