/*
 * A SafeProxyHandle subclass that adds nothing; each RotatedRectangleBase holds one.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    internal class RectangleProxyHandle : SafeProxyHandle
    {
        public RectangleProxyHandle()
        {
        }
    }
}
