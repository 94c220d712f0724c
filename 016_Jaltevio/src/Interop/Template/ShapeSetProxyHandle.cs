namespace Jaltevio.Interop.Template
{
    internal partial class ShapeSetProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// Holds the native ShapeSet proxy for ShapeSetCollection; release happens when Handle is
        /// set to null.
        /// </summary>
        public ShapeSetProxyHandle()
        {
        }
    }
}
