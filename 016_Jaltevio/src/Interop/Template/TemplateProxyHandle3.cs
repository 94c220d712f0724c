/*
 * Holds the native proxy pointer for ReaderCollection, which sets Handle in its constructor, reads
 * it back through Proxy when hooking or unhooking events, and sets it to null on Dispose.
 */
#region Using Directives

using Jaltevio.Interop;


#endregion

namespace Jaltevio.Interop.Template
{
    internal class TemplateProxyHandle3 : SafeProxyHandle
    {
        /// <summary>
        /// The cast only retypes whatever pointer Handle returns, without any check.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord27* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord27*)Handle; }
    }
}
