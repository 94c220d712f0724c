/*
 * Trace takes text, an int level and a category. One overload also takes a number of stack frames
 * to skip, another an explicit file name and line number. Tracing raises TracingEventHandler.
 */
using System;
using Jaltevio.System.Diagnostic;

namespace Jaltevio.System.Diagnostic
{
    public interface ITraceManager
    {
        void Trace(global::System.String text, global::System.Int32 level, global::System.String category);

        void Trace(global::System.String text, global::System.Int32 level, global::System.String category, global::System.Int32 skipFrames);

        void Trace(global::System.String text, global::System.Int32 level, global::System.String category, global::System.String fileName, global::System.Int32 lineNumber);

        event TracingEventHandler Tracing;
    }
}
