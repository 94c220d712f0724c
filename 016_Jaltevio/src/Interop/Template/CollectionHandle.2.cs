#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Adds nothing to SafeProxyHandle; only the distinct type sets it apart.
    /// </summary>
    internal partial class CollectionHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
