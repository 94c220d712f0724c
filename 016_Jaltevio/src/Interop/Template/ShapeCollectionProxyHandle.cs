namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle that holds the native proxy of a ShapeCollection.
    /// </summary>
    internal class ShapeCollectionProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        public ShapeCollectionProxyHandle()
        {
        }
    }
}
