/*
 * Carries the data of a trace event, matching Trace's arguments: text, level, category, source
 * file name and line number.
 */
using System;

namespace Jaltevio.System.Diagnostic
{
    public interface ITracingEventArgs
    {
        global::System.String Text { get; }

        global::System.Int32 Level { get; }

        global::System.String Category { get; }

        global::System.String FileName { get; }

        global::System.Int32 LineNumber { get; }
    }
}
