namespace Jaltevio.System.Diagnostic
{
    public partial class TraceManager
    {
        public TraceManager()
        {
            // The handle is made now, so subscribing reaches the engine through an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
        }

        /// <summary>
        /// Wraps the engine's trace manager: the proxy handle holds the native object.
        /// </summary>
        internal unsafe TraceManager(Jaltevio.Interop.Template.coc* unmanagedObject)
        {
            m_proxy = new Jaltevio.Interop.Template.TraceManagerHandle();
            m_proxy.Handle = (Jaltevio_.Interop.IProxy*)unmanagedObject;
        }

        /// <summary>
        /// Outputs a trace string with the place it comes from: the Tracing handlers receive it.
        /// </summary>
        public virtual void Trace(string text, int level, string category, string fileName, int lineNumber)
        {
            raise_Tracing(this, new TracingEventArgs(text, level, category, fileName, lineNumber));
        }
    }
}
