namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for the warning arguments' native proxy.
    /// </summary>
    internal class WarningEventArgsHandle : SafeProxyHandle
    {
    }

    /// <summary>
    /// Typed handle for the error manager's native proxy.
    /// </summary>
    internal class ErrorManagerHandle : SafeProxyHandle
    {
    }
}
