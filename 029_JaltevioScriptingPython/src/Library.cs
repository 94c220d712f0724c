using System;

namespace Jaltevio.Scripting.Python
{
	/// <summary>
	/// The Python scripting library, as the program loads it: its debugger and immediate views.
	/// </summary>
	public class Library : ILibrary
	{
		public Type DebuggerViewType
		{
			get { return typeof(DebuggerView); }
		}

		public Type ImmediateViewType
		{
			get { return typeof(ImmediateView); }
		}

		public void Initialize() { }

		public void Terminate() { }

		/// <summary>
		/// The application that script output is written to.
		/// </summary>
		internal static IScriptableApplication ScriptableApplication
		{
			get { return Jaltevio.Library.ScriptableApplication; }
		}

		internal static string LocalizedString(string text)
		{
			return Jaltevio.Library.LocalizedString(text);
		}
	}
}
