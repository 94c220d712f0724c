/*
 * Cancellation exception derived from Jaltevio.System.Exception; each constructor passes its
 * arguments unchanged to the matching base constructor and adds no state.
 */
namespace Jaltevio.System;

public class CancelException : Exception
{
    public CancelException(global::System.Exception exception)
        : base(exception)
    {
    }

    public CancelException(string text)
        : base(text)
    {
    }

    public CancelException(string text, int skippedFrames)
        : base(text, skippedFrames)
    {
    }

    public CancelException(string text, string functionName, string fileName, int lineNumber)
        : base(text, functionName, fileName, lineNumber)
    {
    }
}
