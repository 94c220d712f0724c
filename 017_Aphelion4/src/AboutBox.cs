/*
 * Builds the About dialog. The constructor fills the caption and labels from attributes of the
 * executing assembly, read through the static accessors below, and places a license control inside
 * the license group box. The version string is split so that its last dotted part appears as a
 * separate revision number. A license change that needs a restart shows an information message,
 * and the OK button closes the form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio.System.Licensing;

namespace Aphelion4
{
    internal partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates the labels and the group box
            // assigned below. The caption is a localized format string whose only argument is the
            // assembly title.
            this.Text = String.Format(Jaltevio.Library.LocalizedString("AboutBox.ds.About {0}"), AssemblyTitle);
            String[] vers = AssemblyVersion.Split('.');
            String lastVer = vers[vers.Length-1];
            String fullVer = AssemblyVersion.Substring(0, AssemblyVersion.Length - lastVer.Length - 1);
            this.labelProductName.Text =  String.Format(Jaltevio.Library.LocalizedString("AboutBox.ds.{0} (v.{1}  revision n.{2})"), AssemblyTitle, fullVer, lastVer);
			
            this.labelProductDescription.Text = AssemblyDescription;
            this.labelCopyright.Text = AssemblyCopyright;

            LicenseBoxControl licenseBoxCtrl = new LicenseBoxControl();
            // Restart is turned off for this control. A change that needs a restart is only
            // reported to the user, through the LicenseChanged handler below.
            licenseBoxCtrl.AllowRestart = false;
			licenseBoxCtrl.LicenseChanged += new LicenseBoxControl.LicenseChangedHandler(licenseBoxCtrl_LicenseChanged);
            // Docked to fill so that the control takes up the whole group box, which the designer
            // spans across both table columns.
            licenseBoxCtrl.Dock = DockStyle.Fill;
            groupBoxLicense.Controls.Add(licenseBoxCtrl);
        }

		private void licenseBoxCtrl_LicenseChanged(object sender, bool restartNeeded)
		{
			// Only a change that needs a restart produces a message; any other license change
			// passes silently.
			if (restartNeeded)
			{
				MessageBox.Show(Jaltevio.Library.LocalizedString("Licensing.ds.The application must be restarted to apply the changes."), Jaltevio.Library.LocalizedString("Licensing.Restart needed"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#region Assembly Attribute Accessors

		public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // Falls back to the assembly file name without its extension when the title
                // attribute is absent or its title is empty.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // A missing description attribute yields an empty string, which leaves the label
                // blank.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        #endregion

        private void OnOKButtonClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
