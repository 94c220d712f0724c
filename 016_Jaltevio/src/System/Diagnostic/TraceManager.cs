/*
 * Exposes tracing to managed callers. The Trace overloads work out a source file and line and
 * forward them to a five-argument Trace. The Tracing event reports its first subscription and its
 * last removal to native code through the handle's proxy pointer, and raise_Tracing passes sender
 * and arguments to the subscriber list. Dispose(true) clears the handle's pointer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Jaltevio.Interop;

namespace Jaltevio.System.Diagnostic
{
    /// <summary>
    /// Class for tracing debugging statements
    /// </summary>
    public partial class TraceManager : ITraceManager, IProxyContainer, IDisposable
    {
        Jaltevio.Interop.Template.TraceManagerHandle m_proxy;
        WeakMulticastDelegate m_Tracing;

        /// <summary>
        /// Outputs a trace string
        /// </summary>
        public virtual void Trace(string text, int level, string category)
        {
            Trace(text, level, category, "", 0);
        }

        /// <summary>
        /// Outputs a trace string, skipping the specified number of frames when determining the stack frame.
        /// </summary>
        public virtual void Trace(string text, int level, string category, int skipFrames)
        {
            // Skipping skipFrames + 1 frames drops this method's own frame, so with skipFrames set
            // to 0, frame 0 is the direct caller of this overload. The true argument asks the
            // stack trace to capture file and line information.
            StackTrace trace = new StackTrace(skipFrames + 1, true);
            string fileName = "";
            int lineNumber = 0;

            if (trace.FrameCount > 0)
            {
                StackFrame frame = trace.GetFrame(0);
                fileName = frame.GetFileName();
                lineNumber = frame.GetFileLineNumber();
            }
            Trace(text, level, category, fileName, lineNumber);
        }

        private WeakMulticastDelegate GetTracing()
        {
            if (m_Tracing == null)
            { 
                m_Tracing = new WeakMulticastDelegate(); 
            }
            return m_Tracing;
        }

        public virtual unsafe event TracingEventHandler Tracing
        {
            // Calls Module1.bmvl only when the list tested false before this Add. In remove,
            // Module1.bmvk is called only when the list changes from testing true to testing
            // false, so native code gets one call for each transition.
            add
            {
                bool weekTracingHasNoSubscribers = !GetTracing();
                GetTracing().Add(value);
                if (weekTracingHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeBlock872* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmvl(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetTracing();
                GetTracing().Remove(value);
                if (hadSubscribers && !GetTracing())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeBlock872* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmvk(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Tracing(object sender, ITracingEventArgs e)
        {
            // Invoke receives a two-element array with sender first and e second.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetTracing().Invoke(args);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The returned pointer is usable only while this instance stays reachable, and KeepAlive
        /// covers that only up to the return.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeBlock872* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock872* returnValue = m_proxy.Proxy();
            GC.KeepAlive(this);
            return returnValue;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
        { m_proxy = new Jaltevio.Interop.Template.TraceManagerHandle(); }
                return m_proxy;
            }
        }

        private unsafe void Destroy()
        {
            // Remove unmanaged object
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// With disposing true, this clears the handle's pointer, creating the handle if needed.
        /// With false, nothing happens.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {    
                // Remove unmanaged object
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Dispose of instance of native object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

}
