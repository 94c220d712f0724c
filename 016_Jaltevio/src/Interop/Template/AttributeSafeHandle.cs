using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle type that holds the native proxy of an Attribute.
    /// </summary>
    internal class AttributeSafeHandle : SafeProxyHandle
    {
        public AttributeSafeHandle()
        {
        }
    }
}
