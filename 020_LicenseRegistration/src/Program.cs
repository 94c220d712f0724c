using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;



namespace LicenseRegistration
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, including the message boxes
            // below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //===================================================================
            // Update the package name in the RegisterForm.  This name is used
            // to display the dialog's form caption when the form is created.
            //===================================================================

            string packageName = string.Format("Aphelion SDK {0}", Jaltevio.Library.Version);
            // Set before any licensing form is created, since the caption is taken from this name
            // when the form is constructed.
            Jaltevio.System.Licensing.RegisterForm.PackageName = packageName;

            //====================================================================
            // Initialize library objects.  A list of all known libraries that
            // we want to potentially display is specified.  This will allow us
            // to see optional modules that have been licensed.
            //
            // Initialization may throw an exception.
            //====================================================================

            Exception initException = null;
            // Libraries must be assigned before Initialize so the listed module is among those
            // loaded and any licensed optional module can be displayed.
            Jaltevio.Library.Libraries = new string[] { "Jaltevio_.Core.dll" };
            try
            {
                List<Exception> initExceptionList = new List<Exception>();
                // The list passed by ref is discarded after the call, so only an exception thrown
                // out of Initialize reaches initException and the later dialogs.
                Jaltevio.Library.Initialize(ref initExceptionList);
            }
            catch (Exception exception)
            {
                // The failure is kept rather than shown here, because the install checks below
                // decide whether it is reported as an initialization error or passed to the
                // license display.
                initException = exception;
            }

            //===============================================
            // Check if the initialization file is installed
            //===============================================

            if (!File.Exists(Jaltevio.Library.InitializationFileName))
            {
                MessageBox.Show(string.Format("The initialization file '{0}' cannot be found!\nYou may need to reinstall {1}.",
                    Jaltevio.Library.InitializationFileName, packageName),
                    "Initialization File not found", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Both paths are assigned only inside the try; every branch that leaves it without
            // assigning them returns, so they are definitely set by the time the license files are
            // checked.
            string licenseFilePath, alternateFilePath;
            try
            {
                licenseFilePath = Jaltevio.System.Licensing.LicenseInfo.GetLicenseFilePath();
                if (string.IsNullOrEmpty(licenseFilePath))
                {
                    // The path to the stored license file is required to locate the license and
                    // could not be constructed. This most often implies the Ini file is invalid,
                    // or the install failed.

                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendFormat("An error occurred while reading the initialization file '{0}':\n", Jaltevio.Library.InitializationFileName);

                    // When initialization did not throw, the message carries only the file name
                    // and the reinstall advice.
                    if(initException != null)
                    {
                        // Pass up error thrown from library intialization 
                        builder.AppendLine(Jaltevio.Library.ExceptionHandler.GetExceptionMessage(initException));
                    }

                    builder.AppendLine();
                    builder.AppendFormat("{0} needs to be reinstalled.", packageName);

                    MessageBox.Show(builder.ToString(), "Initialization error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Check for an alternate license file path in case it was
                // entered in the ini file.
                alternateFilePath = Jaltevio.System.Licensing.LicenseInfo.GetAlternateLicenseFilePath();
            }
            catch (Exception)
            {
                // Any exception while resolving either license path is reported as an unreadable
                // settings file, and the application exits without showing a form.
                MessageBox.Show(string.Format("The initialization file '{0}' is invalid or cannot be read!\nYou may need to reinstall {1}.",
                    Jaltevio.Library.InitializationFileName, packageName),
                    "Initialization File not found", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            //=========================================================
            // Check if license already exists.  If not, show the
            // registration form.  Otherwise, show the license display
            // form.
            //=========================================================

            Form appForm = null;

            // Check if license exists.  If not, show register form.  Otherwise, show license
            if (!File.Exists(licenseFilePath) && !File.Exists(alternateFilePath))
            {
                appForm = new Jaltevio.System.Licensing.RegisterForm();
                (appForm as Jaltevio.System.Licensing.RegisterForm).ShowWelcomeMessage = true;
            }
            else
            {
                // Reached when either the stored or the alternate license file exists, so an
                // alternate license alone is enough to skip registration.
                appForm = new Jaltevio.System.Licensing.ShowLicenseForm();
                (appForm as Jaltevio.System.Licensing.ShowLicenseForm).LicenseError = initException;
                (appForm as Jaltevio.System.Licensing.ShowLicenseForm).LicenseBox.AllowRestart = false;
            }

            Application.Run(appForm);

        } // Main

    } // class Program

} // namespace LicenseRegistration
