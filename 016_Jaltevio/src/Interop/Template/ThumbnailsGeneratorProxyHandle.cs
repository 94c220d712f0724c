/*
 * Casts the stored proxy handle to the thumbnails generator's native block pointer for typed
 * access.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template {
    internal class ThumbnailsGeneratorProxyHandle : SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock80* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock80*)Handle; }

        public ThumbnailsGeneratorProxyHandle() {
        }
    }
}
