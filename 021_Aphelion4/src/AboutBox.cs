using System;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System.Licensing;

namespace Aphelion4
{
    partial class AboutBox : Form
    {
        /// <summary>
        /// Initializes the AboutBox
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            // The caption is a localized format string with the assembly title filling its single
            // placeholder.
            this.Text = string.Format(Library.LocalizedString("AboutBox.ds.About {0}"), AssemblyTitle);

            // Split version number and revision
            string[] items = AssemblyVersion.Split('.');
            // The last dot-separated part is the revision and the rest is the version. For
            // example, 4.0.2.1234 gives '1234' here, and the next step cuts that part and its dot
            // to leave '4.0.2'.
            string version = items[items.Length - 1];
            string title = AssemblyVersion.Substring(0, AssemblyVersion.Length - version.Length - 1);
            labelProductName.Text = string.Format(Library.LocalizedString("AboutBox.ds.{0} (v.{1}  revision n.{2})"), AssemblyTitle, title, version);
            labelProductDescription.Text = AssemblyDescription;
            labelCopyright.Text = AssemblyCopyright;

            // Add License panel
            Jaltevio.System.Licensing.LicenseBoxControl licenseBoxCtrl = new LicenseBoxControl();
            // The license control is created in code rather than by the designer and fills the
            // whole license group box. Its LicenseChanged event reports whether a restart is
            // needed.
            licenseBoxCtrl.AllowRestart = false;
            licenseBoxCtrl.LicenseChanged += new LicenseBoxControl.LicenseChangedHandler(licenseBoxCtrl_LicenseChanged);
            licenseBoxCtrl.Dock = DockStyle.Fill;
            this.groupBoxLicense.Controls.Add(licenseBoxCtrl);
        }

        /// <summary>
        /// Shows an information box only when restartNeeded is true. Nothing here restarts or
        /// closes the application.
        /// </summary>
        private void licenseBoxCtrl_LicenseChanged(object sender, bool restartNeeded)
        {
            if (restartNeeded)
                MessageBox.Show(Library.LocalizedString("Licensing.ds.The application must be restarted to apply the changes."), Library.LocalizedString("Licensing.Restart needed"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// The Assembly title that appears in the main form caption
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                // Uses the first title attribute when it exists and is not empty. Otherwise it
                // falls back to the assembly file name without its extension, taken from CodeBase,
                // e.g. 'Aphelion4' for an Aphelion4.exe.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// The Assembly version
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                // An assembly version prints in major.minor.build.revision form, and the
                // constructor relies on that when it splits off the last part.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// The Assembly description
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// The Assembly copyright information
        /// </summary>
        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        
        }

        #endregion

        /// <summary>
        /// The same button is the form's AcceptButton and CancelButton, so Enter and Escape also
        /// reach this handler.
        /// </summary>
        private void OnOKButtonClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
