/*
 * A SafeProxyHandle subclass whose Proxy method reads the inherited Handle as a
 * NativeTemplateRecord33 pointer.
 */
namespace Jaltevio.Interop.Template
{
	internal class MeasurementCollectionProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord33* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord33*)Handle; }
		public MeasurementCollectionProxyHandle()
		{
		}
	}
}
