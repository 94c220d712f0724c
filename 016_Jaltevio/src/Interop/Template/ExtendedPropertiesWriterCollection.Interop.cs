/*
 * Typed safe handle for the collection's native proxy. Proxy() casts the stored Handle to the
 * record pointer that the collection passes to Module1.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio.System.Collections;
namespace Jaltevio.Interop.Template {
	internal class ManagedProxyHandle2 : Jaltevio.Interop.SafeProxyHandle {
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord24* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord24*)Handle; }
		public ManagedProxyHandle2() {
		}
	}
}
