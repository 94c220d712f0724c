/*
 * Reports an exception in a message box after unwrapping it to its innermost cause, adding native
 * details when that cause implements IException.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jaltevio.System;

public class DefaultExceptionHandler : IExceptionHandler
{
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HandleException(global::System.Exception exception)
    {
        // The text is taken before unwrapping so that, when the native exception has no managed
        // context, the whole original chain is shown instead.
        string fullText = exception.ToString();
        exception = GetException(exception);
        if ((object)exception is IException nativeException)
        {
            string text = nativeException.ManagedContext;
            if (string.IsNullOrEmpty(text))
            {
                text = fullText;
            }
            MessageBox.Show(string.Format(Library.LocalizedString("{0}\n\n   function  = {1}\n   file  = {2} ({3})\n\n Managed context = {4}"), nativeException.Text, nativeException.FunctionName, nativeException.FileName, nativeException.LineNumber, text), Library.LocalizedString("Exception.Native exception"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cleared after display so this context does not reappear with a later report.
            nativeException.ManagedContext = null;
        }
        else
        {
            MessageBox.Show(exception.ToString(), Library.LocalizedString("Exception.Exception"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        // Both branches report the exception as handled.
        return true;
    }

    public virtual global::System.Exception GetException(global::System.Exception exception)
    {
        // Recurses down InnerException to the deepest one; an SEHException with nothing inner is
        // swapped for ErrorManager.LastException when that is set, and the replacement is
        // unwrapped in turn.
        if (exception.InnerException != null)
        {
            global::System.Exception result = GetException(exception.InnerException);
            GC.KeepAlive(this);
            return result;
        }
        if (exception is SEHException)
        {
            IException lastException = Library.ErrorManager.LastException;
            if (lastException != null)
            {
                return GetException(lastException as global::System.Exception);
            }
        }
        return exception;
    }

    public virtual string GetExceptionMessage(global::System.Exception exception)
    {
        string message = GetException(exception).Message;
        GC.KeepAlive(this);
        return message;
    }
}
