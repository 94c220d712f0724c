/*
 * Casts the Handle stored by SafeProxyHandle to a MinAverageBlockDescentNativeProxy pointer and
 * returns it unchanged.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class MinAverageBlockDescentProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.MinAverageBlockDescentNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.MinAverageBlockDescentNativeProxy*)Handle; }
    }
}
