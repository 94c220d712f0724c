namespace Jaltevio.Interop.Template
{
    internal partial class ShapeProxyHandle7 : global::Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// Holds the native Shape3D proxy record; setting Handle to null releases it.
        /// </summary>
        public ShapeProxyHandle7()
        {
        }
    }
}
