namespace Jaltevio.System.Diagnostic
{
    public partial class TraceManager
    {
        /// <summary>
        /// Outputs a trace string with the place it comes from: the Tracing handlers receive it.
        /// </summary>
        public virtual void Trace(string text, int level, string category, string fileName, int lineNumber)
        {
            raise_Tracing(this, new TracingEventArgs(text, level, category, fileName, lineNumber));
        }
    }
}
