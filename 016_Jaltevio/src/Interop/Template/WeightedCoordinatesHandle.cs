/*
 * Typed handle whose Proxy method returns the raw native pointer cast to SlotDescriptor.
 */
namespace Jaltevio.Interop.Template
{
    internal class WeightedCoordinatesHandle : Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.SlotDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.SlotDescriptor*)Handle; }
    }
}
