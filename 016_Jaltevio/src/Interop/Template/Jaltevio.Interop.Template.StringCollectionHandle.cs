namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// This is a typed handle for a StringCollection proxy.
    /// </summary>
    internal class StringCollectionHandle : SafeProxyHandle
    {
        public StringCollectionHandle()
        {
        }
    }
}
