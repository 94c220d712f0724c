namespace Jaltevio.Interop.Template;

/// <summary>
/// Exception-specific handle type; Exception.GetProxy calls its Proxy() to reach the native block.
/// </summary>
internal class ExceptionProxyHandle : SafeProxyHandle
{
    public ExceptionProxyHandle()
    {
    }
}
