/*
 * Gives the safe handle's pointer a typed LayerDescriptor* view.
 */
namespace Jaltevio.Interop.Template;

internal class PointCloudProxy : SafeProxyHandle
{
    internal unsafe LayerDescriptor* Proxy() { return (LayerDescriptor*)Handle; }
}
