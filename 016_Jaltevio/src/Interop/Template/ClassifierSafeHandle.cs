using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle type that holds the native proxy of a ClassifierGenerator.
    /// </summary>
    internal class ClassifierSafeHandle : SafeProxyHandle
    {
        public ClassifierSafeHandle()
        {
        }
    }
}
