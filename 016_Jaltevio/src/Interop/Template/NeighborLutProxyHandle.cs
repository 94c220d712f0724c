/*
 * Typed handle for NgbLUT's proxy; Proxy reinterprets the stored Handle as TableHeader*,
 * unchecked.
 */
namespace Jaltevio.Interop.Template
{
	internal class NeighborLutProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TableHeader* Proxy() { return (global::Jaltevio.Interop.Template.TableHeader*)Handle; }
		public NeighborLutProxyHandle()
		{
		}
	}
}
