/*
 * Adds the multi field capture task to the host application. The static constructor checks a
 * native call, looks for a device with a microscope facet and registers the capture settings.
 * InsertActivities then uses the stored microscope flag to add the activity at index 3 or to show
 * a warning. Initialize hooks a handler that translates strings from resources.
 */
using Jaltevio.Microscopy;
using Jaltevio.System;
using Aphelion4.Settings;
using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Localization;
using System.Management;
using System.Windows.Forms;

namespace Jaltevio.MultiFieldCapture
    {
    public class Library : ILibrary, Aphelion4.Activities.IActivityProvider
        {
        #region Fields

        /// <summary>
        /// Set only by the static constructor, and read by InsertActivities to choose between
        /// inserting and warning.
        /// </summary>
        private static bool m_microscopeFound = false;

        #endregion Fields

        #region Dll Imports

        [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        #endregion Dll Imports

        #region Methods

        public void Initialize()
            {
            Jaltevio.Library.Translator.TranslationRequested += OnTranslationRequested;
            }

        public void Terminate()
            {
            }

        static Library()
            {
            // A zero result returns before the device scan and settings registration, so the flag
            // stays false.
            if (_Dummy(60) == 0)
                return;

            foreach (IDevice device in Jaltevio.System.Globals.Devices)
                {
                if (device.Facets.Find<IMicroscope>() != null)
                    {
                    m_microscopeFound = true;
                    break;
                    }
                }

            // The same settings type is added to both the default and current collections before
            // it is registered.
            Aphelion4.Application.DefaultSettings.Items.Add(new Aphelion4.Settings.MultiFieldCapture());
            Aphelion4.Application.Settings.Items.Add(new Aphelion4.Settings.MultiFieldCapture());

            Aphelion4.Settings.Settings.Register(typeof(Aphelion4.Settings.MultiFieldCapture));
            }

        public void InsertActivities()
            {
            if (_Dummy(60) == 0)
                return;

            if (m_microscopeFound)
                Aphelion4.Application.Activities.Insert(3, new Aphelion4.Activities.MultiFieldCapture());
            else
                {
                MessageBox.Show(Jaltevio.Library.LocalizedString("ds.No microscope was detected.\nMulti Field Capture task was not inserted."), Aphelion4.Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        static private void OnTranslationRequested(object sender, ITranslationRequestedEventArgs e)
            {
            // Leaves requests that are already marked as translated unchanged.
            if (e.Translated)
                return;

            // Real newlines become a literal backslash-n for the key lookup, and any text found is
            // converted back.
            string text = Jaltevio.Properties.Resources.ResourceManager.GetString(e.Text.Replace("\n", "\\n"));

            if (text != null)
                {
                e.Translation = text.Replace("\\n", "\n");
                e.Translated = true;
                }
            }

        #endregion Methods
        }
    }
