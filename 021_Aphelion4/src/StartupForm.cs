/*
 * Splash window shown during startup. Program writes each startup step to Status and calls
 * AfterInitialize once library initialization has finished, to show the license summary. The
 * constructor overrides some designer settings, and Load clears the placeholder texts and shows
 * the assembly version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.System.Licensing;

namespace Aphelion4
{
    public partial class StartupForm : Form
    {
        /// <summary>
        /// Write-only. Refresh repaints the label immediately, because no message loop runs while
        /// startup is in progress.
        /// </summary>
        public string Status
        {
            set
            {
                m_labelProgress.Text = value;
                m_labelProgress.Refresh();
            }
        }

        [System.Runtime.InteropServices.DllImport("Jaltevio_.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int _Dummy(int i);
        [System.Runtime.InteropServices.DllImport("Jaltevio_.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void GetUsageRestrictionData1(System.Text.StringBuilder str);
        [System.Runtime.InteropServices.DllImport("Jaltevio_.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void GetExpirationDate(ref int year, ref int month, ref int day);

        public StartupForm()
        {
            InitializeComponent();
            m_labelYear.Text = AboutBox.AssemblyCopyright.Substring(AboutBox.AssemblyCopyright.Length - 4);
            BackgroundImage = Properties.Resources.StartupLab;
            // Replaces the designer's 540x402 size and TopMost true, so the splash is not kept
            // above other windows such as startup message boxes.
            ClientSize = new Size(547, 409);
            TopMost    = false;
        }

        private void StartupForm_Load(object sender, EventArgs e)
        {
            m_labelProgress.Text = "";
            m_labelPurchase.Text = "";
            // Shows three version components: major.minor.build.
            m_labelVersion.Text = string.Format("Version {0}", Application.AssemblyVersion.ToString(3));
        }
        
        internal void AfterInitialize()
        {
            m_labelPurchase.Text = ShowLicenseForm.Summary;
            m_labelPurchase.Refresh();
        }
    }
}
