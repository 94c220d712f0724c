namespace Jaltevio.Interop.Template
{
    internal class CubicProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// This handle is created lazily through ProxyHandle.
        /// </summary>
        public CubicProxyHandle()
        {
        }
    }
}
