using System;
using System.Windows.Forms;

namespace Ceramic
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
            // The options form only hides itself when closed: shown as a dialog, OK and closing end the program.
            new OptionsForm().ShowDialog();

            Jaltevio.Library.Terminate();
        }
    }
}
