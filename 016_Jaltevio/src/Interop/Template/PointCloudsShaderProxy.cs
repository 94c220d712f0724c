/*
 * Gives the safe handle's pointer a typed TokenEntry* view.
 */
namespace Jaltevio.Interop.Template;

internal class PointCloudsShaderProxy : SafeProxyHandle
{
    internal unsafe TokenEntry* Proxy() { return (TokenEntry*)Handle; }
}
