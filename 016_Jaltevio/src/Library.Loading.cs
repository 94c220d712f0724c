using System;
using System.Collections.Generic;
using System.Reflection;
using Jaltevio.System;
using Jaltevio.System.Diagnostic;
using Jaltevio.System.Localization;
using Exception = System.Exception;

namespace Jaltevio
{
	/// <summary>
	/// The members of the Library module that its callers use and the first commit does not hold:
	/// the library list, the initialization file, library loading, initialization and termination.
	/// </summary>
	public partial class Library
	{
		private static string[] m_libraries = new string[0];
		private static List<Jaltevio.System.ILibrary> m_loadedLibraries = new List<Jaltevio.System.ILibrary>();

		/// <summary>
		/// The native libraries of the engine (file names such as "Jaltevio_.Core.dll"). Set before
		/// Initialize; LoadLibrary adds the native libraries it loads.
		/// </summary>
		public static string[] Libraries {
			get
			{
				return Library.m_libraries;
			}
			set
			{
				Library.m_libraries = value ?? new string[0];
			}
		}

		/// <summary>
		/// The initialization file: an XML file whose Jaltevio_Initialization element gives the
		/// license file paths. A relative name is taken from the program's folder.
		/// </summary>
		public static string InitializationFileName {
			get
			{
				if (Library.m_initializationFileName == null)
				{
					Library.m_initializationFileName = "Jaltevio_Initialization.xml";
				}
				return Library.m_initializationFileName;
			}
			set
			{
				Library.m_initializationFileName = value;
			}
		}

		/// <summary>
		/// Loads a library. A .NET assembly is loaded and each of its ILibrary classes is created
		/// and initialized; any other file is a native library of the engine and joins Libraries.
		/// </summary>
		/// <param name="fileName">The file of the library.</param>
		public static void LoadLibrary(string fileName)
		{
			if (Helper.IsDotNetAssembly(fileName))
			{
				Assembly assembly = Assembly.LoadFrom(fileName);
				foreach (Type type in assembly.GetTypes())
				{
					if (type.IsClass && !type.IsAbstract && typeof(Jaltevio.System.ILibrary).IsAssignableFrom(type))
					{
						Jaltevio.System.ILibrary library = (Jaltevio.System.ILibrary)Activator.CreateInstance(type);
						library.Initialize();
						Library.m_loadedLibraries.Add(library);
					}
				}
			}
			else if (Array.IndexOf(Library.m_libraries, fileName) < 0)
			{
				List<string> libraries = new List<string>(Library.m_libraries);
				libraries.Add(fileName);
				Library.m_libraries = libraries.ToArray();
			}
		}

		/// <summary>
		/// Returns a localized version of the text specified, with the translation options given.
		/// </summary>
		/// <param name="text">The string to be localized.</param>
		/// <param name="options">The translation options.</param>
		/// <returns>The translation, or the text itself when there is none.</returns>
		public static string LocalizedString(string text, TranslationOptionsEnum options)
		{
			if (Library.m_translator == null)
			{
				// No translator: the text stays as it is (the translator and the trace manager are there from
				// the start: the program listens and reports through them before the initialization).
				return text;
			}
			return Library.m_translator.LocalizedString(text, options);
		}

		/// <summary>
		/// Terminates the Library module: the libraries loaded are terminated, last loaded first,
		/// and the module is marked terminated.
		/// </summary>
		public static void Terminate()
		{
			for (int i = Library.m_loadedLibraries.Count - 1; i >= 0; i--)
			{
				Library.m_loadedLibraries[i].Terminate();
			}
			Library.m_loadedLibraries.Clear();
			if (Library.m_translator != null)
			{
				Library.m_translator.TranslationRequested -= Library.OnTranslationRequested;
			}
			Library.Initialized(3);
		}

		/// <summary>
		/// Starts the module once: the engine's licence check first, then the managers. Errors that
		/// do not stop the initialization are added to loadExceptions.
		/// </summary>
		private static void InitializeInternal(List<Exception> loadExceptions)
		{
			// 1 = initializing, 2 = initialized: a call made while initializing (from a static
			// constructor reached from here) returns at once.
			int state = Library.Initialized(-1);
			if (state == 1 || state == 2)
			{
				return;
			}
			// The engine starts only under a licence whose last valid day has not passed.
			DateTime validity = Jaltevio.System.Licensing.LicenseInfo.GetValidityMaxDate();
			if (validity < DateTime.Today)
			{
				throw new Exception(String.Format("No valid license: the license of the Library module ended on {0:d}.", validity));
			}
			Library.InitializeModules();
		}

		/// <summary>
		/// Creates the managers of the module once and marks it initialized: what the
		/// initialization does once the licence is accepted.
		/// </summary>
		internal static void InitializeModules()
		{
			if (Library.Initialized(-1) == 2)
			{
				return;
			}
			Library.Initialized(1);
			try
			{
				Library.m_translator.TranslationRequested += Library.OnTranslationRequested;
				Library.m_errorManager = new ErrorManager();
				AppDomain.CurrentDomain.AssemblyLoad += Jaltevio.Interop.Converter.OnAssemblyLoad;
				Library.Initialized(2);
			}
			catch
			{
				Library.Initialized(0);
				throw;
			}
		}
	}
}
