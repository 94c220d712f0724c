namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// This is a typed handle for a PropertyChangedEventArgs proxy.
    /// </summary>
    internal class PropertyChangedEventArgsHandle : SafeProxyHandle
    {
        public PropertyChangedEventArgsHandle()
        {
        }
    }
}
