/*
 * Turns unhandled exceptions into a user message, a message box and trace output. HandleException
 * first unwraps the exception, then builds its text with GetExceptionMessage, then either passes
 * it to the library-wide handler (verbose mode) or shows it in a topmost native message box.
 * GetExceptionMessage rewrites "no implementation" messages into license and plugin hints, using a
 * static table that maps function or interface names to the library that provides them.
 * InternalGetException descends to the innermost exception and, for native SEH exceptions, falls
 * back to the library's last recorded error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Jaltevio.Images;
using Jaltevio.Windows;
using Jaltevio.System;
using Exception = System.Exception;

namespace Aphelion4
{
    class ExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// Win32 MessageBox style flags, combined with a bitwise OR so the box is both topmost and
        /// shows the exclamation icon.
        /// </summary>
        private const int MB_ICONEXCLAMATION = 0x30;
        private const int MB_TOPMOST = 0x40000;

        /// <summary>
        /// Calls the native MessageBox directly rather than through WinForms; the return value (the
        /// button pressed) is ignored by the callers here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        public static extern int RawMessageBox(IntPtr hWnd, string text, string caption, int options);

        #region IExceptionHandler Members

        /// <summary>
        /// The cursor is reset first so a wait cursor left by the failed operation does not stay on
        /// the main form while the error is shown. The exception is always traced after it is
        /// displayed, and true is always returned to mark it as handled.
        /// </summary>
        bool IExceptionHandler.HandleException(Exception exception)
        {
            if (Aphelion4.Application.MainForm != null)
                Aphelion4.Application.MainForm.Cursor = Cursors.Default;

            exception = m_defaultExceptionHandler.GetException(exception);
            string message = GetExceptionMessage(exception);
            if (Aphelion4.Application.Settings.Diagnostics.VerboseExceptions)
                m_defaultExceptionHandler.HandleException(exception);
            else
            {
                // Only the localized caption differs between native SEH exceptions and managed
                // ones; the owner window is the main form when it exists, otherwise no owner.
                if (exception is System.Runtime.InteropServices.SEHException)
                    RawMessageBox(Aphelion4.Application.MainForm != null ? Aphelion4.Application.MainForm.Handle : IntPtr.Zero, message, Jaltevio.Library.LocalizedString("Exception.Native exception"), MB_TOPMOST | MB_ICONEXCLAMATION);
                else
                    RawMessageBox(Aphelion4.Application.MainForm != null ? Aphelion4.Application.MainForm.Handle : IntPtr.Zero, message, Jaltevio.Library.LocalizedString("Exception.Exception"), MB_TOPMOST | MB_ICONEXCLAMATION);
            }

            Jaltevio.Library.TraceManager.Trace(message, 0, "Exception");
            // Traces the inner exception's stack when there is one, otherwise the exception's own
            // stack.
            Jaltevio.Library.TraceManager.Trace(exception.InnerException == null ? exception.StackTrace : exception.InnerException.StackTrace, 0, "Exception");

            return true;
        }

        /// <summary>
        /// The explicit interface members forward to the static methods, so callers get the same
        /// result through the interface or statically.
        /// </summary>
        string IExceptionHandler.GetExceptionMessage(Exception exception)
        {
            return GetExceptionMessage(exception);
        }

        //wrapper to merge internal and external interfaces
        System.Exception IExceptionHandler.GetException(Exception exception)
        {
            return InternalGetException(exception);
        }

        #endregion

        //////////////////
        //static methods//
        //////////////////
        #region static methods

        static string m_noImplementationMessage = "No implementation available for function '";

        //stores the libraries for not implemented functions
        static Dictionary<string, string> m_librariesDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Keys are either bare function names or "::"-qualified interface names, matched against
        /// the name pulled out of a "no implementation" message. An empty value means no library is
        /// named, which makes GetExceptionMessage show a license-only hint. Dictionary.Add throws
        /// on a duplicate key, so every key added here must be unique or type initialization fails.
        /// </summary>
        static ExceptionHandler()
        {
            m_librariesDictionary.Add("Jaltevio::Images::ThreeD::IImageView", "Jaltevio.VTK.dll");
            m_librariesDictionary.Add("Jaltevio::Images::ThreeD::IIsoSurfaceViewer", "Jaltevio.VTK.dll");
            m_librariesDictionary.Add("Jaltevio::Images::ThreeD::IVolumeViewer", "Jaltevio.VTK.dll");
            m_librariesDictionary.Add("Jaltevio::Images::ThreeD::ISliceViewer", "Jaltevio.VTK.dll");

            m_librariesDictionary.Add("Register", "Jaltevio.Registration.dll");

            m_librariesDictionary.Add("ColorDistanceThreshold", "Jaltevio.Color.dll");
            m_librariesDictionary.Add("SeededColorRegionGrow", "Jaltevio.Color.dll");
            m_librariesDictionary.Add("AverageColorDistanceGradient", "Jaltevio.Color.dll");

            m_librariesDictionary.Add("Jaltevio::Images::Color::Segmentation::IColorDistanceThresholdTool", "Jaltevio.Color.dll");
            m_librariesDictionary.Add("Jaltevio::Images::Color::Segmentation::IColorIntervalThresholdTool", "Jaltevio.Color.dll");
            m_librariesDictionary.Add("Jaltevio::Images::Color::Segmentation::IMorphologicalPartitionTool", "Jaltevio.Color.dll");
            m_librariesDictionary.Add("Jaltevio::Images::Color::Segmentation::IRegionGrowingTool", "Jaltevio.Color.dll");

            // Skeleton - 3D tree
            m_librariesDictionary.Add("TreeSkeleton", "");
            m_librariesDictionary.Add("TreeSkeletonSetRoot", "");
            m_librariesDictionary.Add("TreeSkeletonFilter", "");
        }

        /// <summary>
        /// The library-wide handler; HandleException uses it to unwrap exceptions and, in verbose
        /// mode, to report them.
        /// </summary>
        static IExceptionHandler m_defaultExceptionHandler = Jaltevio.Library.ExceptionHandler;
        public static Exception GetException(Exception exception)
        {
            return InternalGetException(exception);
        }

        /// <summary>
        /// Messages that do not start with the "no implementation" prefix are returned unchanged.
        /// Any exception thrown while parsing, for example when no closing apostrophe or ",1" is
        /// found, is swallowed by the empty catch and the original message is returned.
        /// </summary>
        public static string GetExceptionMessage(Exception exception)
        {
            string message = GetException(exception).Message;
            // Guards the Substring below, which would throw on a message shorter than the prefix.
            if (message.Length < m_noImplementationMessage.Length) return message;

            try
            {
                if (message.Substring(0, m_noImplementationMessage.Length) == m_noImplementationMessage)
                {
                    // Takes the name between the prefix and the next apostrophe. For "No
                    // implementation available for function 'Register'...", s is "Register", which
                    // maps to "Jaltevio.Registration.dll" and produces the license-and-plugins
                    // message.
                    string s = message.Substring(m_noImplementationMessage.Length, message.IndexOf('\'', m_noImplementationMessage.Length) - m_noImplementationMessage.Length);
                    if (s != "New")
                    {
                        // Names absent from the table get a generic localized library phrase
                        // rather than an empty value, so only the table's empty entries lead to
                        // the license-only message.
                        string library = m_librariesDictionary.ContainsKey(s) ? m_librariesDictionary[s] : Jaltevio.Library.LocalizedString("the appropriate implementation library");
                        if (string.IsNullOrEmpty(library))
                        {
                            return string.Format(Jaltevio.Library.LocalizedString("Function '{0}' is not available. Check that your license includes this function."), new object[] { s });
                        }
                        return string.Format(Jaltevio.Library.LocalizedString("Function '{0}' is not available. Check that your license includes this function and that {1} is present in the plugins list (menu Tools - Options, Plugins)."), new object[] { s, library });
                    }

                    // When the function is "New", the class name is taken instead: end is the
                    // index of ",1", and start is found by searching the reversed message
                    // backwards from just before end for the reversed marker, then mapping that
                    // index back, so start lands just after the nearest marker preceding ",1".
                    int end = message.IndexOf(",1");
                    int start = message.Length - Helper.Reverse(message).IndexOf(" ssalc", message.Length - end);
                    string s1 = message.Substring(start, end - start);

                    string library1 = m_librariesDictionary.ContainsKey(s1) ? m_librariesDictionary[s1] : Jaltevio.Library.LocalizedString("the appropriate implementation library");
                    if (string.IsNullOrEmpty(library1))
                    {
                        return string.Format(Jaltevio.Library.LocalizedString("Class '{0}' could not be created. Check that your license includes this feature."), new object[] { s1 });
                    }
                    return string.Format(Jaltevio.Library.LocalizedString("Class '{0}' could not be created. Check that your license includes this feature and that {1} is present in the extension list (menu Tools - Options, Extensions)."), new object[] { s1, library1 });
                }
            }
            catch { }
            return message;
        }

        /// <summary>
        /// Recurses until an exception with no inner exception is reached, so the outermost
        /// wrappers are dropped.
        /// </summary>
        private static Exception InternalGetException(Exception exception)
        {
            //skip the outmost exception
            if (exception.InnerException != null)
                return GetException(exception.InnerException);
            //if not processed, one last chance: check for generic error 
            System.Runtime.InteropServices.SEHException sehe = exception as System.Runtime.InteropServices.SEHException;
            // A native SEH exception carries no useful managed detail, so the library's last
            // recorded error is unwrapped instead; if there is none, the SEH exception itself is
            // returned.
            if (sehe != null)
            {
                IException iexception = Jaltevio.Library.ErrorManager.LastException;
                if (iexception != null)
                {
                    return GetException(iexception as Exception);
                }
            }

            return exception;
        }

        #endregion
    }
}
