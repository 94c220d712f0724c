/*
 * Starts the application. It loads identification, plugin and diagnostics settings from the
 * default settings file, then shows a StartupForm whose Status text tracks each stage of loading.
 * It initializes the Jaltevio libraries through reflection, checks the license, opens the log file
 * and loads plugin libraries in three groups. Composite microscopes are built from XML files
 * between the second and third groups. Shutdown of any kind ends in Terminate, which can relaunch
 * the executable and then kills the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.XPath;
using Jaltevio;
using Jaltevio.System.Diagnostic;
using Jaltevio.System.Localization;
using Jaltevio.Microscopy;
using Jaltevio.System;
using Aphelion4.Settings;
using Aphelion4.Administration;
using static Jaltevio.Library;
using Exception = System.Exception;


namespace Aphelion4 {

	static class Program {

		[DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
		static extern int _Dummy(int i);

		[DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
		static extern void EnableMemoryTrace(bool enable);

		[DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
		static extern void EnableTraceLock(bool enable);

		[DllImport("user32.dll", EntryPoint = "MessageBox")]
		static extern int RawMessageBox(IntPtr hWnd, string text, string caption, int options);

		[DllImport("Jaltevio_.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		static extern void SetApplicationCode(string s, int i);


		/// <summary>
		/// Splash form, created once in Main; its Status setter reports each loading step.
		/// </summary>
		internal static StartupForm m_startupForm;
		/// <summary>
		/// Trace log; it stays null if startup fails before it is created, so Terminate only
		/// touches it through null checks.
		/// </summary>
		internal static TraceFile m_logFile;
		internal static string[] m_args;
		/// <summary>
		/// Read by Terminate: when true, a new instance of the executable is started before this
		/// process is killed.
		/// </summary>
		internal static bool m_restart;


		/// <summary>
		/// Main entry point.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {

			m_args = args;

			try {

				// The translation handler is registered first, so even the configuration error
				// message below can be localized from resources.
				Library.Translator.TranslationRequested += OnTranslationRequested;
				// The PropertyRestore object lives only for this using block, so whatever it sets
				// on AdministrationTool's m_logged lasts just while the settings file is read.
				using (new PropertyRestore(typeof(AdministrationTool), "m_logged", true)) {

					var doc = new XPathDocument(Application.DefaultSettingsFileName);
					var nav = doc.CreateNavigator();

					// The Identification node is required: if it is missing, SelectSingleNode
					// returns null and the resulting exception lands in the configuration-failure
					// catch below.
					var reader1 = new XmlTextReader(nav.SelectSingleNode("/Settings/Item/Identification").ReadSubtree(), true);
					Application.DefaultSettings.Identification.ReadXml(reader1);
					Application.DefaultSettings.Identification.Apply(1);

					// Version comes from the identification reader and is passed to the
					// diagnostics reader, so both sections are parsed with the same version.
					var version = reader1.Version;

					var nav2 = nav.SelectSingleNode("/Settings/Item/Plugins");

					if (nav2 != null) {

						var reader2 = new XmlTextReader(nav2.ReadSubtree(), true);
						Application.DefaultSettings.Plugins.ReadXml(reader2);

						// A reader is used up after one pass, so a second subtree reader is made
						// to load the same Plugins node into the user Settings as well.
						reader2 = new XmlTextReader(nav2.ReadSubtree(), true);
						Application.Settings.Plugins.ReadXml(reader2);

						Application.DefaultSettings.Plugins.m_skipReadXml = true;
						Application.Settings.Plugins.m_skipReadXml = true;
					}

					var nav3 = nav.SelectSingleNode("/Settings/Item/Diagnostics");

					if (nav3 != null) {

						var reader3 = new XmlTextReader(nav3.ReadSubtree(), true);
						reader3.Version = version;

						Application.DefaultSettings.Diagnostics.ReadXml(reader3);
					}

				}

			}
			catch (Exception ex) {

				// Any failure while reading the settings file ends here. Terminate is not called,
				// so Main simply returns after the message.
				var s = string.Format(LocalizedString("ds.The configuration file {0} does not exist, is corrupted or the license is invalid. The application cannot initialize.\nError details:\n{1}")
					, Application.DefaultSettingsFileName, ex.Message);

				MessageBox.Show(s, LocalizedString("Initialization failure"), MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

			try {

				SetApplicationCode("00001", 1178769366);

				// Library.Libraries is assigned before InitializeEx runs below.
				Library.Libraries = Application.DefaultSettings.Plugins.BuiltinLibrariesAsArray;

				System.Windows.Forms.Application.EnableVisualStyles();
				System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

				#pragma warning disable IDE0017 // Simplify object initialization
				m_startupForm = new StartupForm();
				#pragma warning restore IDE0017 // Simplify object initialization

				m_startupForm.Show();
				m_startupForm.Refresh();

				m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), "Jaltevio");

				Library.ExceptionHandler = new ExceptionHandler();

				var errors = new List<Exception>();

				// InitializeEx is non-public and is invoked by reflection. It collects errors into
				// the list instead of throwing, and only the first collected error is shown.
				typeof(Library)
					.GetMethod("InitializeEx", BindingFlags.Static | BindingFlags.NonPublic)
					.Invoke(null, new object[] { errors });

				if (errors.Count > 0) {
					MessageBox.Show(errors[0].Message, Application.AssemblyProduct, MessageBoxButtons.OK);
				}

				// A zero result from this native call is treated as a license failure, and the
				// application terminates before any plugin loads.
				if (_Dummy(30) == 0) {

					MessageBox.Show("License failure: check that you have a valid AphelionDev license", Application.AssemblyProduct, MessageBoxButtons.OK);

					Application.Terminate();

					return;
				}

				m_startupForm.AfterInitialize();

				Library.ErrorManager.Warning += OnWarning;

				// Log file
				m_logFile = new TraceFile();
				m_logFile.TraceTime = true;
				m_logFile.TimeFormat = "MM/dd/yyyy HH:mm:ss::fff";
				m_logFile.Level = Application.DefaultSettings.Diagnostics.TraceLevel;

				// The log sits next to the user settings file: for example, a path ending in
				// "user.config" becomes the same folder's "log.txt".
				var logFilename = Application.SettingsFileName.Replace("user.config", "log.txt");

				// If the log file cannot be opened, the error is swallowed and startup continues.
				try {
					m_logFile.FileName = logFilename;
					m_logFile.Log("Aphelion started", "Aphelion");
				}
				catch { }



				m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), "Jaltevio.Core");

				Jaltevio.Core.Two.Library.Initialize();

				m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), "Jaltevio.UI.1");

				Jaltevio.UI.One.Library.Initialize();

				// only select extensions the first time by restoring the same settings as the defaults

				if (Settings.Helper.IsDefaultSettingsFile(Application.DefaultSettingsFileName)) {

					ExtensionsView.SelectAvailableExtensions(Application.DefaultSettings.Plugins);
					ExtensionsView.SelectAvailableExtensions(Application.Settings.Plugins);
				}

				var libraries = new List<string>();
				var libraries2 = new List<string>();
				var libraries3 = new List<string>();

				// Helper.SortLibraries splits the configured libraries into three lists, and each
				// list gets different error handling below.
				Helper.SortLibraries(Application.DefaultSettings.Plugins.LibrariesAsArray, libraries, libraries2, libraries3);

				foreach (var lib in libraries) {

					try {

						// First group: a load failure is only reported through the exception
						// handler, and loading continues with the next library.
						m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), Path.GetFileName(lib));

						Library.LoadLibrary(lib);

					}
					catch (Exception ex) {
						Library.ExceptionHandler.HandleException(ex);
					}
				}

				foreach (var lib in libraries2) {

					var lib2 = Path.GetFileName(lib);

					try {
						m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), Path.GetFileName(lib));

						Library.LoadLibrary(lib);
					}
					catch (Exception ex) {

						// The Win32 flags are Yes/No buttons (4), an exclamation icon (0x30) and a
						// topmost box (0x40000); 6 means the user clicked Yes. On Yes, both the
						// full path and the bare file name are removed from both plugin lists,
						// whichever form was stored.
						if (RawMessageBox(IntPtr.Zero, string.Format(LocalizedString("ds.Aphelion failed to load '{0}'\n\nReason: {1}\n\nDo you want to skip this DLL the next time Aphelion starts ?"), lib2, Library.ExceptionHandler.GetExceptionMessage(ex)), LocalizedString("Exception.Exception"), 0x00000004 | 0x00000030 | 0x00040000) == 6) {
							Application.DefaultSettings.Plugins.Libraries.Remove(lib);
							Application.DefaultSettings.Plugins.Libraries.Remove(lib2);
							Application.Settings.Plugins.Libraries.Remove(lib);
							Application.Settings.Plugins.Libraries.Remove(lib2);
						}
					}
				}

				// Microscopes are created after the first two library groups are loaded and before
				// the third.
				CreateMicroscopes();

				// load libraries listed in the xml settings file that are not included in the installation
				foreach (var lib in libraries3) {
					m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), Path.GetFileName(lib));
					Application.InternalLoadLibrary(lib);
				}

				// initialize the application after all libraries are loaded

				m_startupForm.Status = string.Format(LocalizedString("Initializing: {0}"), System.Windows.Forms.Application.ProductName);
				Application.Initialize();

				// Blocks until the main form closes; the shutdown steps below run only after that.
				System.Windows.Forms.Application.Run(new MainForm());

			}
			catch (Exception ex) {
				// An exception anywhere between SetApplicationCode and the end of the message loop
				// is reported, and then the process is killed.
				Library.ExceptionHandler.HandleException(ex);
				Terminate();
				return;
			}

			try {
				// Errors from Application.Terminate are ignored, so the process is still killed
				// afterwards.
				Application.Terminate();
			}
			catch (Exception) { }

			Terminate();
		}


		/// <summary>
		/// Terminate Aphelion
		/// </summary>
		internal static void Terminate() {

			if (m_restart) {

				m_logFile?.Log("Aphelion restart requested", "Aphelion");

				Process.Start(System.Windows.Forms.Application.ExecutablePath);
			}

			m_logFile?.Log("Aphelion terminated", "Aphelion");

			if (m_logFile != null) {
				// Setting FileName to null is done before Kill so the trace file is released
				// first.
				m_logFile.FileName = null;
			}

			// on some systems (always under MIL), process remains resident
			Process.GetCurrentProcess().Kill();
		}


		private static void OnWarning(object sender, IWarningEventArgs e) {

			var ex = ExceptionHandler.GetException(e.Exception as Exception);

			// The warning level is moved down by one to get the trace level, and the stack trace,
			// when present, is traced as its own entry.
			Library.TraceManager.Trace(ExceptionHandler.GetExceptionMessage(ex), (int)e.Level - 1, e.Category);

			if (ex.StackTrace != null)
				Library.TraceManager.Trace(ex.StackTrace, (int)e.Level - 1, e.Category);
		}


		private static void OnTranslationRequested(object sender, ITranslationRequestedEventArgs e) {

			if (e.Translated)
				return;

			// Resource keys store line breaks as a literal backslash-n. The text "a\nb" is looked
			// up under the key a\nb, and any \n in the translation is turned back into a real line
			// break.
			var translation = Properties.Resources.ResourceManager.GetString(e.Text.Replace("\n", "\\n"));

			if (translation != null) {
				e.Translation = translation.Replace("\\n", "\n");
				e.Translated = true;
			}
		}

		/// <summary>
		/// Builds one CompositeMicroscope from each XML file in the Microscopes folder next to the
		/// default settings file. If the folder is missing or its path cannot be built, nothing
		/// happens.
		/// </summary>
		private static void CreateMicroscopes() {

			string root;

			try {
				root = Path.GetDirectoryName(Application.DefaultSettingsFileName) + "\\Microscopes";

				if (!Directory.Exists(root))
					return;
			}
			catch {
				return;
			}

			foreach (var path in Directory.GetFiles(root, "*.xml")) {

				CompositeMicroscope comp;

				try {
					comp = new CompositeMicroscope(path);
				}
				catch (Exception ex) {
					Library.ExceptionHandler.HandleException(ex);
					continue;
				}

				Globals.Devices.Add(comp);

				var remove = new List<IDevice>();

				// Any other device that shares a facet with the new composite is taken out of
				// Globals.Devices. That way each shared facet is reached only through the
				// composite.
				foreach (var device in Globals.Devices) {

					if (device == comp)
						continue;

					foreach (var facet in device.Facets) {

						if (comp.Facets.Contains(facet)) {
							remove.Add(device);
							break;
						}
					}
				}

				foreach (var device in remove) {
					Globals.Devices.Remove(device);
				}


				try {

					foreach (var facet in comp.Facets) {
						facet.Open = true;
					}

					var stage = comp.Facets.Find<IStage>();
					var sem = comp.Facets.Find<ISEM>();

					if (stage != null)
						stage.Initialize();

					// Calibration is offered only for a stage without an SEM facet. If opening the
					// facets or initializing fails, the composite is removed from the device list.
					if (stage != null && sem == null) {
						if (MessageBox.Show(string.Format(LocalizedString("Do you want to calibrate the stage of '{0}'?"), comp.Name.LocalizedString), Application.AssemblyProduct, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							stage.Calibrate();
						}
					}

				} catch (Exception ex) {
					Library.ExceptionHandler.HandleException(ex);
					Globals.Devices.Remove(comp);
					continue;
				}


			}

		}
	}
}
