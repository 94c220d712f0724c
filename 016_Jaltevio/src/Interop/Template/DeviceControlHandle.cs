#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// DeviceControl.ProxyHandle creates this on first access; it adds no members.
    /// </summary>
    internal class DeviceControlHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
