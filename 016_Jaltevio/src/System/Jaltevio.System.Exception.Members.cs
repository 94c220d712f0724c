using System.Diagnostics;

namespace Jaltevio.System;

/// <summary>
/// The text of the exception and the place it was raised from: the function, file and line of
/// the managed caller that raised it.
/// </summary>
public partial class Exception
{
    private string m_text;

    private string m_functionName;

    private string m_fileName;

    private int m_lineNumber;

    /// <summary>
    /// Wraps another exception: its message becomes the text and it becomes the inner exception.
    /// </summary>
    public Exception(global::System.Exception exception)
        : base(exception.Message, exception)
    {
        CreateInternal(exception.Message, 0);
    }

    /// <summary>
    /// An exception raised at a place the caller names: the function, file and line are kept as given.
    /// </summary>
    public Exception(string text, string functionName, string fileName, int lineNumber)
        : base(text)
    {
        m_text = text;
        m_functionName = functionName;
        m_fileName = fileName;
        m_lineNumber = lineNumber;
    }

    public virtual string Text
    {
        get
        {
            return m_text;
        }
    }

    public virtual string FunctionName
    {
        get
        {
            return m_functionName;
        }
    }

    public virtual string FileName
    {
        get
        {
            return m_fileName;
        }
    }

    public virtual int LineNumber
    {
        get
        {
            return m_lineNumber;
        }
    }

    /// <summary>
    /// The stack of the native engine where it raised the error; an exception raised by managed
    /// code has none.
    /// </summary>
    public virtual string NativeStackTrace
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Records the text and the caller that raised the exception, skipping skippedFrames frames
    /// above the constructor.
    /// </summary>
    private void CreateInternal(string text, int skippedFrames)
    {
        m_text = text;
        // Frame 0 is this method and frame 1 the constructor.
        StackTrace trace = new StackTrace(skippedFrames + 2, true);
        if (trace.FrameCount > 0)
        {
            StackFrame frame = trace.GetFrame(0);
            if (frame.GetMethod() != null)
            {
                m_functionName = frame.GetMethod().DeclaringType + "." + frame.GetMethod().Name;
            }
            m_fileName = frame.GetFileName();
            m_lineNumber = frame.GetFileLineNumber();
        }
    }
}
