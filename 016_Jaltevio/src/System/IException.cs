/*
 * Holds error details: text, function, file and line, a settable managed context string, and a
 * native stack trace.
 */
using System;

namespace Jaltevio.System
{
    public interface IException
    {
        global::System.String Text { get; }

        global::System.String FunctionName { get; }

        global::System.String FileName { get; }

        global::System.Int32 LineNumber { get; }

        global::System.String ManagedContext { get; set; }

        global::System.String NativeStackTrace { get; }
    }
}
