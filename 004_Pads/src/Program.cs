using System;
using System.Windows.Forms;

namespace Pads
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // If the library cannot start, the error is reported and the application exits without
            // opening a window or calling Terminate.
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
            Application.Run(new MainForm());

            Jaltevio.Library.Terminate();
        }
    }
}
