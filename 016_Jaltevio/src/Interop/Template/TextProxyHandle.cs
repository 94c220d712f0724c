namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// Proxy handle type used by TextShapeBase.
    /// </summary>
    internal class TextProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
    }
}
