namespace Jaltevio.System
{
    /// <summary>
    /// Warnings of exceptions already of the library's kind, and the last exception recorded.
    /// </summary>
    public partial class ErrorManager
    {
        private IException m_lastException;

        public ErrorManager()
        {
            // The handle is made now, so subscribing reaches the engine through an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
        }

        /// <summary>
        /// Wraps the engine's error manager: the proxy handle holds the native object.
        /// </summary>
        internal unsafe ErrorManager(Jaltevio.System.Template.NativeStub26* unmanagedObject)
        {
            m_proxy = new Jaltevio.Interop.Template.ErrorManagerHandle();
            m_proxy.Handle = (Jaltevio_.Interop.IProxy*)unmanagedObject;
        }

        public virtual void Warn(IException exception, WarningLevelEnum level, string category)
        {
            raise_Warning(this, new WarningEventArgs(exception, level, category));
        }

        public virtual void Warn(IException exception, WarningLevelEnum level)
        {
            raise_Warning(this, new WarningEventArgs(exception, level));
        }

        /// <summary>
        /// The last error the engine recorded; null when there is none.
        /// </summary>
        public virtual IException LastException
        {
            get { return m_lastException; }
            set { m_lastException = value; }
        }
    }
}
