/*
 * Gives typed access to the preview collection's proxy by casting the stored generic handle in
 * Proxy().
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template {
    internal class PreviewCollectionProxyHandle : SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord25* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord25*)Handle; }

        public PreviewCollectionProxyHandle() {
        }
    }
}
