/*
 * Proxy handle for the reader collection that reinterprets its stored pointer as a
 * NativeTemplateRecord29 pointer.
 */
namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    internal class BitmapReaderCollectionProxyHandle : SafeProxyHandle
    {
        /// <summary>
        /// Casts Handle without any check, so it returns null when Handle is null.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord29* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord29*)Handle; }
        public BitmapReaderCollectionProxyHandle()
        {
        }
    }
}
