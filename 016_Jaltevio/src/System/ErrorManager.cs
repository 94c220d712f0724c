/*
 * Turns .NET exceptions into warning events and manages the native proxy's Warning subscription.
 * The Warn overloads either forward IException instances or wrap plain exceptions before raising
 * Warning; the event accessor connects the native notification for the first handler and
 * disconnects it after the last, using the lazily created handle.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    public partial class ErrorManager : IErrorManager, IProxyContainer, IDisposable
    {
        private ErrorManagerHandle m_proxy;
        private WeakMulticastDelegate m_Warning;

        public virtual void Warn(global::System.Exception exception, WarningLevelEnum level, string category)
        {
            // Exceptions that already implement IException go to the IException overload; any
            // other is wrapped in this namespace's Exception so WarningEventArgs can hold it.
            if (exception is IException e)
                Warn(e, level, category);
            else
                raise_Warning(this, new WarningEventArgs(new Exception(exception), level, category));
        }
        /// <summary>
        /// Same routing without a category, so the event args' category stays null.
        /// </summary>
        public virtual void Warn(global::System.Exception exception, WarningLevelEnum level)
        {
            if (exception is IException e)
                Warn(e, level);
            else
                raise_Warning(this, new WarningEventArgs(new Exception(exception), level));
        }

        /// <summary>
        /// Lazily creates the weak handler list on the first subscribe or raise.
        /// </summary>
        private WeakMulticastDelegate GetWarning()
        {
            if (m_Warning == null)
                m_Warning = new WeakMulticastDelegate();
            return m_Warning;
        }

        public virtual unsafe event WarningEventHandler Warning
        {
            add
            {
                // The native Warning notification is connected only when the list's bool value was
                // false before this add.
                bool hadHandlers = GetWarning();
                GetWarning().Add(value);
                if (!hadHandlers)
                    Module1.ConnectWarning(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetWarning();
                GetWarning().Remove(value);
                bool hasHandlers = GetWarning();
                // Disconnects only on a true-to-false change of the list's bool value.
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectWarning(m_proxy.Proxy());
            }
        }

        public virtual void raise_Warning(object sender, IWarningEventArgs e)
        {
            GetWarning().Invoke(new object[] { sender, e });
        }

        internal unsafe NativeTemplateRecord02* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                    m_proxy = new ErrorManagerHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// Setting Handle to null through ProxyHandle creates the handle first if it was never
        /// made.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseProxy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
