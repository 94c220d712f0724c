/*
 * Starts the application in two phases. First it reads the Identification, Plugins and Diagnostics
 * sections of the default settings file. If that fails, it shows an error box and returns before
 * any UI starts. It then shows a splash form and reports progress through its Status while it
 * loads core libraries, configured plugin libraries and microscope definitions, and finally runs
 * the main form. Terminate runs after the main form closes or after a fatal startup error; it may
 * launch a new instance and then ends the process. The translation handler is attached before the
 * first LocalizedString call, so even early error text can come from the embedded resources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

using Jaltevio.System;
using Jaltevio.System.Administration;
using Jaltevio.System.Configuration;
using Jaltevio.System.Diagnostic;
using Jaltevio.System.Licensing;
using Jaltevio.System.Localization;
using Jaltevio.System.Runtime;

using Jaltevio.Core.Two;
using Jaltevio.UI.One;

using Jaltevio.OP;
using Jaltevio.Microscopy;
using Jaltevio.ZStacks;

using Library = Jaltevio.Library;

namespace Aphelion4
{
    static class Program
    {
        /// <summary>
        /// Splash form. It is created and shown before the first Status update, and every later
        /// startup step reports through it.
        /// </summary>
        internal static StartupForm m_startupForm;
        /// <summary>
        /// Stays null if startup fails before it is created, which is why Terminate uses
        /// null-conditional calls on it.
        /// </summary>
        internal static TraceFile   m_logFile;

        internal static string[]   m_args;
        /// <summary>
        /// Read by Terminate: when true, a new instance of the executable is started before this
        /// process is killed.
        /// </summary>
        internal static bool       m_restart;

        [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int _Dummy(int i);

        /// <summary>
        /// Win32 MessageBox is called directly, so a raw integer options value can be passed and
        /// its integer result compared with DialogResult values.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        private static extern int RawMessageBox(IntPtr hWnd, string text, string caption, int options);
        #region Main
        [DllImport("Jaltevio_.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetApplicationCode(string s, int i);
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            m_args = args;
            try
            {
                Library.Translator.TranslationRequested += OnTranslationRequested;
                // A PropertyRestore for AdministrationTool.m_logged with value true lives exactly
                // as long as this block, while the settings sections are read.
                using (new PropertyRestore(typeof(Administration.AdministrationTool), "m_logged", true))
                {
                    // XPath is used so that single sections can be read without loading the whole
                    // settings object. If the Identification node is missing, SelectSingleNode
                    // returns null and ReadSubtree throws, which lands in the catch below.
                    XPathDocument document = new XPathDocument(Application.DefaultSettingsFileName);
                    XPathNavigator navigator = document.CreateNavigator();
                    Settings.XmlTextReader reader = new Settings.XmlTextReader(navigator.SelectSingleNode("/Settings/Item/Identification").ReadSubtree(), true);
                    Application.DefaultSettings.Identification.ReadXml(reader);
                    // The version found on the Identification reader is kept, because the
                    // Diagnostics reader below is given it explicitly.
                    Application.DefaultSettings.Identification.Apply(1);
                    Version version = reader.Version;
                    // The Plugins section is optional. An XmlTextReader consumes its subtree once,
                    // so a fresh reader is created for each of the two settings objects that read
                    // it.
                    XPathNavigator navigatorPlugin = navigator.SelectSingleNode("/Settings/Item/Plugins");
                    if (navigatorPlugin != null)
                    {
                        reader = new Settings.XmlTextReader(navigatorPlugin.ReadSubtree(), true);
                        Application.DefaultSettings.Plugins.ReadXml(reader);
                        reader = new Settings.XmlTextReader(navigatorPlugin.ReadSubtree(), true);
                        Application.Settings.Plugins.ReadXml(reader);
                        Application.DefaultSettings.Plugins.m_skipReadXml = true;
                        Application.Settings.Plugins.m_skipReadXml = true;
                    }
                    XPathNavigator navigatorDiagnostics = navigator.SelectSingleNode("/Settings/Item/Diagnostics");
                    if (navigatorDiagnostics != null)
                    {
                        reader = new Settings.XmlTextReader(navigatorDiagnostics.ReadSubtree(), true);
                        reader.Version = version;
                        Application.DefaultSettings.Diagnostics.ReadXml(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in this first phase ends Main without creating a form or log file.
                // The message uses placeholder {0} for the settings path and {1} for the exception
                // text.
                MessageBox.Show(string.Format(Library.LocalizedString("ds.The configuration file {0} does not exist, is corrupted or the license is invalid. The application cannot initialize.\nError details:\n{1}"), Application.DefaultSettingsFileName, ex.Message), Library.LocalizedString("Initialization failure"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                SetApplicationCode("00004", 0x464297D6);
                // The built-in library list taken from the plugin settings just read is assigned
                // before InitializeEx runs below.
                Library.Libraries = Application.DefaultSettings.Plugins.BuiltinLibrariesAsArray;
                // Both calls must happen before the first form is created;
                // SetCompatibleTextRenderingDefault throws once any window exists.
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                m_startupForm = new StartupForm();
                m_startupForm.Show();
                // Refresh forces the splash to paint now, since no message loop runs until
                // Application.Run at the end.
                m_startupForm.Refresh();
                m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), "Jaltevio");
                Library.ExceptionHandler = new ExceptionHandler();
                List<Exception> exceptionList = new List<Exception>();
                // InitializeEx is non-public and reached by reflection. Problems are collected
                // into exceptionList, and only the first one is shown; any others are not
                // displayed.
                typeof(Library).GetMethod("InitializeEx", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { exceptionList });
                if (exceptionList.Count > 0)
                {
                    MessageBox.Show(exceptionList[0].Message, Application.AssemblyProduct, MessageBoxButtons.OK);
                }
                // The license summary is shown on the splash only after library initialization.
                m_startupForm.AfterInitialize();
                Library.ErrorManager.Warning += OnWarning;
                m_logFile = new TraceFile();
                m_logFile.TraceTime = true;
                m_logFile.TimeFormat = "MM/dd/yyyy HH:mm:ss::fff";
                m_logFile.Level = Application.DefaultSettings.Diagnostics.TraceLevel;
                // The log file sits beside the settings file, for example a path ending in
                // user.config becomes the same path ending in log.txt.
                string logFileName = Application.SettingsFileName.Replace("user.config", "log.txt");
                // Failures in opening or writing the log are swallowed, so an unwritable log does
                // not stop startup.
                try
                {
                    m_logFile.FileName = logFileName;
                    m_logFile.Log("Aphelion started", "Aphelion", null, -1);
                }
                catch
                {
                }
                m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), "Jaltevio.Core");
                Jaltevio.Core.Two.Library.Initialize();
                m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), "Jaltevio.UI.1");
                Jaltevio.UI.One.Library.Initialize();
                // Available extensions are selected into both default and current plugin settings
                // only when Helper reports the default settings file as a default one.
                if (Settings.Helper.IsDefaultSettingsFile(Application.DefaultSettingsFileName))
                {
                    Settings.ExtensionsView.SelectAvailableExtensions(Application.DefaultSettings.Plugins);
                    Settings.ExtensionsView.SelectAvailableExtensions(Application.Settings.Plugins);
                }
                List<string> libraryList = new List<string>();
                List<string> dllList     = new List<string>();
                List<string> exeList     = new List<string>();
                // The configured libraries are split into three lists with different failure
                // handling. For libraryList, errors are reported and the entry is skipped. For
                // dllList, the user is asked whether to drop the entry. exeList has no per-file
                // catch, so one failure there aborts startup through the outer catch.
                Helper.SortLibraries(Application.DefaultSettings.Plugins.LibrariesAsArray, libraryList, dllList, exeList);
                foreach (string libraryFileName in libraryList)
                {
                    try
                    {
                        m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), Path.GetFileName(libraryFileName));
                        Library.LoadLibrary(libraryFileName);
                    }
                    catch(Exception ex)
                    {
                        Library.ExceptionHandler.HandleException(ex);
                        continue;
                    }
                }
                foreach (string fileName in dllList)
                {
                    string name = Path.GetFileName(fileName);
                    try
                    {
                        m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), Path.GetFileName(fileName));
                        Library.LoadLibrary(fileName);
                    }
                    catch (Exception ex)
                    {
                        // On Yes, both the full path and the bare file name are removed from the
                        // default and current plugin lists, because the entry may be stored in
                        // either form.
                        if (RawMessageBox(IntPtr.Zero, string.Format(Library.LocalizedString("ds.Aphelion failed to load '{0}'\n\nReason: {1}\n\nDo you want to skip this DLL the next time Aphelion starts ?"), name, Library.ExceptionHandler.GetExceptionMessage(ex)), Library.LocalizedString("Exception.Exception"), 0x00040034) == (int) DialogResult.Yes)
                        {
                            Application.DefaultSettings.Plugins.Libraries.Remove(fileName);
                            Application.DefaultSettings.Plugins.Libraries.Remove(name);
                            Application.Settings.Plugins.Libraries.Remove(fileName);
                            Application.Settings.Plugins.Libraries.Remove(name);
                        }
                    }
                }
                // Microscopes are built after the DLL plugins are loaded but before the exe
                // plugins and Application.Initialize.
                CreateMicroscopes();
                foreach (string fileName in exeList)
                {
                    m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), Path.GetFileName(fileName));
                    Application.InternalLoadLibrary(fileName);
                }
                m_startupForm.Status = string.Format(Library.LocalizedString("Initializing: {0}"), System.Windows.Forms.Application.ProductName);
                Aphelion4.Application.Initialize();
                // Blocks until the main form closes.
                System.Windows.Forms.Application.Run(new MainForm());
            }
            catch(Exception ex)
            {
                // Fatal startup error: it is reported and the process ends, and
                // Application.Terminate is not called on this path.
                Library.ExceptionHandler.HandleException(ex);
                Terminate();
                return;
            }
            try
            {
                // Errors during application shutdown are ignored, so Terminate always runs.
                Aphelion4.Application.Terminate();
            }
            catch(Exception)
            {
            }
            Terminate();
        }
        #endregion
        #region Terminate
        /// <summary>
        /// Ends the process with Kill, so nothing after a call to Terminate executes. The log
        /// messages are written before the kill, and a restart, when requested, is started first so
        /// both processes briefly coexist.
        /// </summary>
        internal static void Terminate()
        {
            if (m_restart)
            {
                m_logFile?.Log("Aphelion restart requested", "Aphelion", null, -1);
                Process.Start(System.Windows.Forms.Application.ExecutablePath);
            }
            m_logFile?.Log("Aphelion terminated", "Aphelion", null, -1);
            if (m_logFile != null)
                m_logFile.FileName = null;

            Process.GetCurrentProcess().Kill();
        }
        #endregion
        #region Events
        /// <summary>
        /// Forwards library warnings to the trace manager at one level below the warning's enum
        /// value; for example, level 2 is traced at 1. The stack trace, when present, is traced as
        /// a separate entry at the same level.
        /// </summary>
        static void OnWarning(object sender, IWarningEventArgs e)
        {
            Exception ex = ExceptionHandler.GetException(e.Exception as Exception);
            Library.TraceManager.Trace(ExceptionHandler.GetExceptionMessage(ex), (int)e.Level - 1, e.Category);
            if (ex.StackTrace != null)
                Library.TraceManager.Trace(ex.StackTrace, (int) e.Level - 1, e.Category);
        }

        /// <summary>
        /// Skips texts already translated. The resource key is the text with real newlines replaced
        /// by the two characters backslash and n, and the found value is unescaped back. Texts with
        /// no resource entry stay untranslated for other handlers.
        /// </summary>
        static void OnTranslationRequested(object sender, ITranslationRequestedEventArgs e)
        {
            if (e.Translated)
                return;
            string rstring = Aphelion4.Properties.Resources.ResourceManager.GetString(e.Text.Replace("\n", "\\n"));
            if (rstring != null)
            {
                e.Translation = rstring.Replace("\\n", "\n");
                e.Translated = true;
            }
        }
        #endregion
        #region Microscopes
        /// <summary>
        /// Builds one CompositeMicroscope per XML file in a Microscopes folder next to the default
        /// settings file. A missing folder, or an error while forming the path, means no
        /// microscopes are built. Files that fail to parse are reported and skipped.
        /// </summary>
        static void CreateMicroscopes()
        {
            string directory;
            try
            {
                directory = Path.GetDirectoryName(Application.DefaultSettingsFileName) + "\\Microscopes";
                if (!Directory.Exists(directory))
                    return;
            }
            catch
            {
                return;
            }
            // Files are handled in the order GetFiles returns them. A later microscope removes any
            // earlier device, including an earlier composite, that shares one of its facets.
            string[] names = Directory.GetFiles(directory, "*.xml");
            foreach (string fileName in names)
            {
                CompositeMicroscope microscope;
                try
                {
                    microscope = new CompositeMicroscope(fileName);
                }
                catch (Exception ex)
                {
                    Library.ExceptionHandler.HandleException(ex);
                    continue;
                }
                Globals.Devices.Add(microscope);
                // Every other device sharing a facet with the new microscope is collected here and
                // removed in a second pass, rather than changing Globals.Devices while enumerating
                // it.
                List<IDevice> list = new List<IDevice>();
                foreach (IDevice device in Globals.Devices)
                {
                    if (device != microscope)
                    {
                        foreach (IDeviceFacet facet in device.Facets)
                        {
                            if (microscope.Facets.Contains(facet))
                            {
                                list.Add(device);
                                break;
                            }
                        }
                    }
                }
                foreach (IDevice device in list)
                {
                    Globals.Devices.Remove(device);
                }
                try
                {
                    // All facets are opened before the stage is looked up and initialized.
                    foreach (IDeviceFacet facet in microscope.Facets)
                    {
                        facet.Open = true;
                    }
                    IStage stage = microscope.Facets.Find<IStage>();
                    ISEM sem = microscope.Facets.Find<ISEM>();
                    if (stage != null)
                        stage.Initialize();
                    // The calibration prompt appears only for a stage on a microscope without an
                    // SEM facet.
                    if (stage != null && sem == null && MessageBox.Show(string.Format(Library.LocalizedString("Do you want to calibrate the stage of '{0}'?"), microscope.Name.LocalizedString), Application.AssemblyProduct, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        stage.Calibrate();
                }
                catch(Exception ex)
                {
                    Library.ExceptionHandler.HandleException(ex);
                    // On failure the microscope is taken out again, but the devices removed above
                    // for sharing its facets stay removed.
                    Globals.Devices.Remove(microscope);
                }
            }
        }
        #endregion
    }
}
