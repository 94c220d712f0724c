using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy object to interface with native object
    /// </summary>
    internal class UndoableActionStackHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock702* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock702*)Handle; }
    }
}
