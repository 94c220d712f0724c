using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.Classification.RandomForest
{
	/// <summary>
	/// Library class
	/// </summary>
	public static class Library
	{
		/// <summary>
		/// Null until Initialize runs; Terminate before Initialize throws NullReferenceException.
		/// </summary>
		private static LocalSettings	m_localSettings;

		static internal LocalSettings LocalSettings { get { return m_localSettings; } }

		/// <summary>
		/// Returns the localized version of the text specified, through the core library's translator.
		/// </summary>
		internal static string LocalizedString(string text)
		{
			return Jaltevio.Library.LocalizedString(text);
		}

		/// <summary>
		/// Initialize this library. This function must be called before any method from this library is called.
		/// </summary>
		public static void Initialize()
		{
			m_localSettings = new LocalSettings();
			// A failed or missing settings load is ignored and the defaults remain.
			m_localSettings.Load();
		}

		/// <summary>
		/// Terminate this library
		/// </summary>
		public static void Terminate()
		{
			m_localSettings.Save();
		}
	}
}
