/*
 * Proxy handle for the recorder that reads its stored pointer back as a HandleInfo pointer.
 */
namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    internal class RecorderProxyHandle : SafeProxyHandle
    {
        /// <summary>
        /// Casts Handle without any check, so null in gives null out.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.HandleInfo* Proxy() { return (global::Jaltevio.Interop.Template.HandleInfo*)Handle; }
        public RecorderProxyHandle()
        {
        }
    }
}
