namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle that holds the native proxy of a DrawingTool.
    /// </summary>
    internal class DrawingToolProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        public DrawingToolProxyHandle()
        {
        }
    }
}
