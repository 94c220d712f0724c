namespace Jaltevio.Interop.Template
{
    internal class CauchyProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// This handle is created lazily through ProxyHandle.
        /// </summary>
        public CauchyProxyHandle()
        {
        }
    }
}
