/*
 * Typed handle for NgbGraph's proxy; Proxy reinterprets the stored Handle as
 * NativeTemplateRecord16*.
 */
namespace Jaltevio.Interop.Template
{
	internal class NeighborGraphProxyHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// No check is made: a null Handle comes back as a null pointer.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord16* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord16*)Handle; }
		public NeighborGraphProxyHandle()
		{
		}
	}
}
