/*
 * Initializes the library, runs Form1 until it closes, then terminates the library; if
 * initialization throws, the error is reported and the program exits without opening a window.
 */
using System;
using System.Windows.Forms;

namespace Drawing
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Jaltevio.Library.Initialize();
            }
            catch (Exception ex)
            {
                Jaltevio.Library.ExceptionHandler.HandleException(ex);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());

            // Reached only after the main form has closed.
            Jaltevio.Library.Terminate();
        }
    }
}
