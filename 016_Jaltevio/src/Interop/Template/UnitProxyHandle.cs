namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// Typed handle that holds the native proxy of a Unit.
    /// </summary>
    internal class UnitProxyHandle : SafeProxyHandle
    {
        public UnitProxyHandle()
        {
        }
    }
}
