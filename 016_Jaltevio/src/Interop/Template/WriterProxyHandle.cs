/*
 * Proxy handle for the writer that reads its stored pointer back as a NativeBlock85 pointer.
 */
namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    internal class WriterProxyHandle : SafeProxyHandle
    {
        /// <summary>
        /// Casts Handle without any check, so null in gives null out.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock85* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock85*)Handle; }
        public WriterProxyHandle()
        {
        }
    }
}
