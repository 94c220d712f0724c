using Jaltevio.Interop;

namespace Jaltevio.Interop.Template {
    /// <summary>
    /// A safe handle type for the thumbnails generator's native proxy.
    /// </summary>
    internal class ThumbnailsGeneratorProxyHandle : SafeProxyHandle {

        public ThumbnailsGeneratorProxyHandle() {
        }
    }
}
