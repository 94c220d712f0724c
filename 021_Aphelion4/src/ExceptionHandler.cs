/*
 * Handles exceptions for the whole application. It unwraps an exception to its innermost cause and
 * turns the library's 'no implementation available' errors into a hint naming the license or
 * plugin to check. It then either passes the exception to the library's default handler, when
 * verbose exceptions are on, or shows a native message box, and writes the message and a stack
 * trace to the trace. The interface methods forward to the static GetException and
 * GetExceptionMessage. These use the static prefix and a name-to-library table that the static
 * constructor fills once.
 */
using System;
using Jaltevio;
using Jaltevio.System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Exception = System.Exception;

namespace Aphelion4
{
  class ExceptionHandler : IExceptionHandler
  {
    /// <summary>
    /// Calls the Win32 MessageBox directly through P/Invoke, owned by the main form's handle when a
    /// main form exists and by no window otherwise.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MessageBox")] public static extern Int32 RawMessageBox(IntPtr hWnd, String text, String caption, Int32 options);


    #region IExceptionHandler Members

    bool IExceptionHandler.HandleException(Exception exception)
    {
      // Resets the cursor before any message appears, and only when a main form exists.
      if (Application.MainForm != null)
        Application.MainForm.Cursor = System.Windows.Forms.Cursors.Default;
      // The innermost exception is used for the message, for the default handler and for the stack
      // trace traced below.
      exception = m_defaultExceptionHandler.GetException(exception);
      string message = GetExceptionMessage(exception);     
      if (Aphelion4.Application.Settings.Diagnostics.VerboseExceptions)
      {
        m_defaultExceptionHandler.HandleException(exception);
      }
      else
      {
        // A native SEH exception only gets a different caption; the text is the same unwrapped
        // message.
        if (exception is System.Runtime.InteropServices.SEHException)
          RawMessageBox(Aphelion4.Application.MainForm != null ? Aphelion4.Application.MainForm.Handle : System.IntPtr.Zero, message, Library.LocalizedString("Exception.Native exception"), 262192);
        else
        RawMessageBox(Aphelion4.Application.MainForm != null ? Aphelion4.Application.MainForm.Handle : System.IntPtr.Zero, message, Library.LocalizedString("Exception.Exception"), 262192);
      }

      Library.TraceManager.Trace(message, 0, "Exception");
      // Traces the inner exception's stack when one is still attached, otherwise the exception's
      // own stack.
      Library.TraceManager.Trace(exception.InnerException == null ? exception.StackTrace : exception.InnerException.StackTrace, 0, "Exception");
      // Every exception is reported as handled.
      return true;
    }

    string IExceptionHandler.GetExceptionMessage(Exception exception)
    {
      return GetExceptionMessage(exception);
    }

    Exception IExceptionHandler.GetException(Exception exception)
    {
      return InternalGetException(exception);
    }

    #endregion

    #region Implementation

    public static Exception GetException(Exception exception)
    {
      return InternalGetException(exception);
    }

    public static string GetExceptionMessage(Exception exception)
    {
      string message = GetException(exception).Message;
      // A message shorter than the prefix cannot match it and is returned unchanged, which also
      // keeps the Substring calls below in range.
      if (message.Length < m_noImplementationMessage.Length)
        return message;
      string result;
      // Any parsing failure, such as a missing closing quote or a missing ',1', falls into the
      // empty catch, and the raw message is returned at the end.
      try
      {
        // For "No implementation available for function 'Register'..." the text between the prefix
        // and the next quote is 'Register'. The table maps that name to
        // Jaltevio_.Registration.dll, which gives the plugins-list hint. Names mapped to an empty
        // string, such as 'TreeSkeleton', get the license-only text, and names missing from the
        // table get the generic library wording.
        if (message.Substring(0, m_noImplementationMessage.Length) == m_noImplementationMessage)
        {
          string functionName = message.Substring(m_noImplementationMessage.Length, message.IndexOf('\'', m_noImplementationMessage.Length) - m_noImplementationMessage.Length);
          if (functionName != "New")
          {
            string libraryName = m_librariesDictionary.ContainsKey(functionName) ? m_librariesDictionary[functionName] : Library.LocalizedString("the appropriate implementation library");
            if (String.IsNullOrEmpty(libraryName))
              result = string.Format(Library.LocalizedString("Function '{0}' is not available. Check that your license includes this function."), functionName);
            else
              result = string.Format(Library.LocalizedString("Function '{0}' is not available. Check that your license includes this function and that {1} is present in the plugins list (menu Tools - Options, Plugins)."), functionName, libraryName);
          }
          else
          {
            // For function 'New' a class name is used instead. The last 'class ' before ',1' is
            // found by searching the reversed message for ' ssalc' from the position matching
            // ',1', and the text after it up to ',1' is taken, e.g. '... class Foo,1 ...' gives
            // 'Foo'.
            int next = message.IndexOf(",1");
            int start = message.Length - Helper.Reverse(message).IndexOf(" ssalc", message.Length - next);
            string className = message.Substring(start, next - start);
            string libraryName = m_librariesDictionary.ContainsKey(className) ? m_librariesDictionary[className] : Library.LocalizedString("the appropriate implementation library");
            if (String.IsNullOrEmpty(libraryName))
              result = string.Format(Library.LocalizedString("Class '{0}' could not be created. Check that your license includes this feature."), className);
            else
              result = string.Format(Library.LocalizedString("Class '{0}' could not be created. Check that your license includes this feature and that {1} is present in the extension list (menu Tools - Options, Extensions)."), className, libraryName);
          }
          return result;
        }
      }
      catch
      { }
      return message;
    }

    private static Exception InternalGetException(Exception exception)
    {
      // Recurses down to the innermost exception. For a native SEH exception with no inner one,
      // the library's last recorded error replaces it and is unwrapped the same way.
      if (exception.InnerException != null)
        return GetException(exception.InnerException);
      if (exception is System.Runtime.InteropServices.SEHException)
      {
        IException lastException = Library.ErrorManager.LastException;
        if (lastException != null)
          return GetException(lastException as Exception);
      }
      return exception;
    }

    /// <summary>
    /// The prefix recognised at the start of a message; the text from its end up to the next quote
    /// is the function name.
    /// </summary>
    static string m_noImplementationMessage = "No implementation available for function '";
    /// <summary>
    /// Maps a function or class name to the library that supplies it. An empty value means only the
    /// license needs checking.
    /// </summary>
    static Dictionary<string, string> m_librariesDictionary = new Dictionary<string, string>();
    /// <summary>
    /// Captured once when the type initialises. It unwraps every exception at the start of
    /// HandleException and takes over the display when verbose exceptions are on.
    /// </summary>
    static IExceptionHandler m_defaultExceptionHandler = Jaltevio.Library.ExceptionHandler;

    public ExceptionHandler()
    {
    }

    /// <summary>
    /// Fills the table once before first use. A duplicate key would make Dictionary.Add throw and
    /// fail type initialisation.
    /// </summary>
    static ExceptionHandler()
    {
      m_librariesDictionary.Add("Jaltevio_::Images::ThreeD::IImageView", "Jaltevio_.VTK.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::ThreeD::IIsoSurfaceViewer", "Jaltevio_.VTK.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::ThreeD::IVolumeViewer", "Jaltevio_.VTK.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::ThreeD::ISliceViewer", "Jaltevio_.VTK.dll");
      m_librariesDictionary.Add("Register", "Jaltevio_.Registration.dll");
      m_librariesDictionary.Add("ColorDistanceThreshold", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("SeededColorRegionGrow", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("AverageColorDistanceGradient", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::Color::Segmentation::IColorDistanceThresholdTool", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::Color::Segmentation::IColorIntervalThresholdTool", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::Color::Segmentation::IMorphologicalPartitionTool", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("Jaltevio_::Images::Color::Segmentation::IRegionGrowingTool", "Jaltevio_.Color.dll");
      m_librariesDictionary.Add("TreeSkeleton", "");
      m_librariesDictionary.Add("TreeSkeletonSetRoot", "");
      m_librariesDictionary.Add("TreeSkeletonFilter", "");
    }
    #endregion
  }
}
