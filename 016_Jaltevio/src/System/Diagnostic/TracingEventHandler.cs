/*
 * Handler signature for ITraceManager.Tracing, receiving ITracingEventArgs.
 */
using System;

namespace Jaltevio.System.Diagnostic
{
    public delegate void TracingEventHandler(global::System.Object sender, ITracingEventArgs e);
}
