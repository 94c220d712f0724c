/*
 * A SafeProxyHandle subclass that adds nothing; each RotatedEllipseBase holds one.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    internal class EllipseProxyHandle : SafeProxyHandle
    {
        public EllipseProxyHandle()
        {
        }
    }
}
