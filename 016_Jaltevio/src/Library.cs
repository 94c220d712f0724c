using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Jaltevio.Scripting;
using Jaltevio.System;
using Jaltevio.System.Diagnostic;
using Jaltevio.System.Licensing;
using Jaltevio.System.Localization;
using Exception = System.Exception;

namespace Jaltevio
{
	/// <summary>
	/// Implements an interface to the Library module.
	/// </summary>
	public partial class Library
	{
		private static string m_initializationFileName;
		private static ResourceManager m_resourceManager;
		private static ITranslator m_translator = new Translator();
		private static ITraceManager m_traceManager = new TraceManager();
		private static IErrorManager m_errorManager;
		private static IExceptionHandler m_exceptionHandler;
		private static bool m_localizedStringFlag;
		private static IApplication m_application;
		private static IScriptableApplication m_scriptableApplication;

		/// <summary>
		/// Returns the version of this assembly.
		/// </summary>
		public static Version Version {
			get
			{
				// The version is a fixed literal, not read from the assembly's attributes, so it
				// changes only when this literal is edited.
				return new Version("4.7.0");
			}
		}

		/// <summary>
		/// Controls the compatibility level for the eI_Version estimation. Changing
		/// it to a value lower than the current compatibility level will make the 
		/// eI_Version return the previous estimation. This can be used to prevent 
		/// that a certain IP_* image type generates unexpected results when being 
		/// versioned as eI_Version automatically. The required value can be looked
		/// up in the documentation of each image type. If this property is set to 
		/// a value higher than the current setting, the property has no effect.
		/// </summary>
		public static unsafe int VersionCompatibility {
			set
			{
				// Only values up to 4302 have an effect: they set the previous-estimation flag.
				// Higher values leave the flag as it is, and nothing here clears it, so the switch
				// cannot be undone through this property.
				if (value <= 4302)
				{
					*(sbyte*)Module1.PreviousVersionEstimation = 1;
				}
			}
		}

		/// <summary>
		/// Returns the license information of the Library module.
		/// </summary>
		public static unsafe string License {
			get
			{
				return new string(Module1.GetLicenseString(Module1.GetLibraryProperties()));
			}
			set
			{
				// The engine checks the license it is given at the next initialization.
				Module1.SetLicenseString(Module1.GetLibraryProperties(), value);
			}
		}

		/// <summary>
		/// Returns a reference to the resource manger that handles localization of strings.
		/// </summary>
		public static ResourceManager ResourceManager {
			get
			{
				if (Library.m_resourceManager == null)
				{
					// Created on first use from the "Jaltevio.Library" resources embedded in this
					// assembly.
					Library.m_resourceManager = new ResourceManager("Jaltevio.Library", Assembly.GetExecutingAssembly());
				}
				return Library.m_resourceManager;
			}
		}

		/// <summary>
		/// Returns a reference to the trace/logging manager.
		/// </summary>
		/// <remarks>
		/// The supported events that can be logged are specified in the <see cref="T:System.Diagnostics.TraceEventType" />
		/// enumeration.
		/// </remarks>
		public static ITraceManager TraceManager {
			get
			{
				return Library.m_traceManager;
			}
		}

		/// <summary>
		/// Returns the manager that organizes errors.
		/// </summary>
		public static IErrorManager ErrorManager {
			get
			{
				return Library.m_errorManager;
			}
		}

		/// <summary>
		/// Returns or sets a reference to the exception handler, which converts an exception
		/// to a displayable message string.
		/// </summary>
		public static IExceptionHandler ExceptionHandler {
			get
			{
				// Assigning null is allowed. The next read installs a new DefaultExceptionHandler,
				// so this getter never returns null.
				if (Library.m_exceptionHandler == null)
				{
					Library.m_exceptionHandler = new DefaultExceptionHandler();
				}
				return Library.m_exceptionHandler;
			}
			set
			{
				Library.m_exceptionHandler = value;
			}
		}

		/// <summary>
		/// Returns a reference to the translator.
		/// </summary>
		public static ITranslator Translator {
			get
			{
				return Library.m_translator;
			}
		}
		public static IApplication Application {
			get
			{
				return Library.m_application;
			}
		}
		public static IScriptableApplication ScriptableApplication {
			get
			{
				return Library.m_scriptableApplication;
			}
		}

		/// <summary>
		/// Returns a localized version of the text specified.
		/// </summary>
		/// <param name="text">The string to be localized.</param>
		/// <returns>The localized version of the string specified. If no localized version
		/// of the string could be found, the original text is returned.</returns>
		public static string LocalizedString(string text)
		{
			return Library.LocalizedString(text, TranslationOptionsEnum.None);
		}

		/// <summary>
		/// Initializes the Library module.
		/// Throws an exception if the initialization fails.
		/// </summary>
		public static void Initialize(ref List<Exception> loadExceptions)
		{
			// A null list is replaced so the caller receives the collected load errors through the
			// ref parameter. This overload does not throw them itself.
			if (loadExceptions == null)
			{
				loadExceptions = new List<Exception>();
			}
			Library.InitializeInternal(loadExceptions);
		}

		/// <summary>
		/// Initializes the Library module.
		/// Throws an exception if the initialization fails.
		/// </summary>
		public static void Initialize()
		{
			List<Exception> loadExceptions = new List<Exception>();
			Library.InitializeInternal(loadExceptions);
			// Only the first collected load error is thrown, and the rest are dropped.
			if (loadExceptions.Count > 0)
			{
				throw loadExceptions[0];
			}
		}

		/// <summary>
		/// Terminates the Library module.
		/// </summary>
		/// <param name="skipDestructors">If set to true, object releases and destructors such as free calls will be skipped.</param>
		public static void Terminate([MarshalAs(UnmanagedType.U1)] bool skipDestructors)
		{
			bool expected = true;
			// When skipDestructors is set, only the native terminate runs. Otherwise the
			// parameterless Terminate overload runs.
			if (skipDestructors == expected)
			{
				Module1.Terminate(-1);
			}
			else
			{
				Library.Terminate();
			}
		}

		/// <summary>
		/// Returns a string that is marked as untranslatable.
		/// </summary>
		/// <param name="text">The string to be marked.</param>
		/// <returns>The string specified.</returns>
		internal static string RawString(string text)
		{
			return text;
		}

		/// <summary>
		/// Gets or sets a value indicating if the library is initialized.
		/// </summary>
		/// <param name="newValue">If less than 0 only a get method is performed. When
		/// zero or greater a new value is set.</param>
		/// <returns>0=Not initialized; 1=Initializing; 2=Initialized; 3=Terminated.</returns>
		internal static int Initialized(int newValue)
		{
			int num;
			// A negative argument reads the state and writes it back unchanged, so one call serves
			// as both getter and setter. Initialized(-1) returns the current state, and
			// Initialized(2) marks the module initialized.
			if (newValue < 0)
			{
				num = Module1.InitializationState;
			}
			else
			{
				num = newValue;
			}
			Module1.InitializationState = num;
			return Module1.InitializationState;
		}

		private static void InitializeEx(List<Exception> loadExceptions)
		{
			bool optimized = true;
			Exception ex;
			ShowLicenseForm showLicenseForm;
			RegisterForm registerForm;
			StringBuilder stringBuilder;
			bool flag;
			List<Exception> loadExceptionsLocal;
			
			// A caller that passed no list gets a local one. On success, the first collected error
			// is thrown only in that case, because a caller that passed a list inspects it itself.
			if (loadExceptions != null)
			{
				loadExceptionsLocal = loadExceptions;
			}
			else
			{
				loadExceptionsLocal = new List<Exception>();
			}
			List<Exception> loadExceptionsLocalByVal = loadExceptionsLocal;
			ex = null;
			try
			{
				Library.InitializeInternal(loadExceptionsLocal);
				flag = true;
			}
			catch (SEHException sEHException)
			{
				flag = false;
				// A native SEH failure becomes a plain exception carrying the handler's message
				// text, which is what the dialogs below show.
				ex = new Exception(Library.ExceptionHandler.GetExceptionMessage(sEHException));
			}
			catch (Exception exception)
			{
				flag = false;
				ex = exception;
			}
			if (flag == optimized)
			{
				if (loadExceptions == null && loadExceptionsLocalByVal.Count > 0)
				{
					throw loadExceptionsLocalByVal[0];
				}
			}
			else
			{
				// This is the failure path. An empty license path is treated as a broken
				// installation: the user is told to reinstall and the error is rethrown.
				string licenseFilePath = LicenseInfo.GetLicenseFilePath();
				if (string.IsNullOrEmpty(licenseFilePath))
				{
					stringBuilder = new StringBuilder();
					if (ex != null)
					{
						stringBuilder.AppendLine(ex.Message);
					}
					stringBuilder.Append("The application needs to be reinstalled.");
					MessageBox.Show(null, stringBuilder.ToString(), "Initialization error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					throw ex;
				}
				string alternateLicenseFilePath = LicenseInfo.GetAlternateLicenseFilePath();
				// If neither license file exists, this is treated as a first start and
				// registration runs. A confirmed registration returns without running
				// initialization again, and cancelling throws.
				if (!File.Exists(licenseFilePath) && !File.Exists(alternateLicenseFilePath))
				{
					registerForm = new RegisterForm();
					registerForm.ShowWelcomeMessage = true;
					registerForm.ControlBox = true;
					if (registerForm.ShowDialog() == DialogResult.OK)
					{
						return;
					}
					throw new Exception("The registration process was aborted by the user");
				}
				// A license file exists but initialization still failed, so the error is shown in
				// the license dialog.
				showLicenseForm = new ShowLicenseForm();
				showLicenseForm.LicenseError = ex;
				showLicenseForm.ControlBox = true;
				showLicenseForm.ShowDialog();
				if (Module1.InitializationState < 3)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// Raised when a string is to be translated.
		/// </summary>
		/// <param name="sender">Reference to the translator object.</param>
		/// <param name="e">Information about the event.</param>
		private static void OnTranslationRequested(object sender, ITranslationRequestedEventArgs e)
		{
			bool expected = true;
			// A translation already supplied by another handler is kept. A missing resource leaves
			// Translated false, so the text stays untranslated here.
			if (e.Translated != expected)
			{
				string str = Library.ResourceManager.GetString(e.Text);
				if (str != null)
				{
					e.Translation = str;
					e.Translated = true;
				}
			}
		}
	}
}
