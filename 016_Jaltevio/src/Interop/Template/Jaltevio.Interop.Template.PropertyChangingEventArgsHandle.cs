namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// This is a typed handle for a PropertyChangingEventArgs proxy and adds nothing to
    /// SafeProxyHandle.
    /// </summary>
    internal class PropertyChangingEventArgsHandle : SafeProxyHandle
    {
        public PropertyChangingEventArgsHandle()
        {
        }
    }
}
