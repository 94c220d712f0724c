using System.Globalization;
using System.IO;
using System.Threading;
using Jaltevio.Scripting.CSharp;
using Xunit;

namespace Jaltevio.Tests
{
	public class ScriptingCSharpTests
	{
		/// <summary>
		/// The debugger view the program opens from the plug-in's library compiles the script file
		/// through CodeDom (Mono's C# compiler) and runs its Main, with the program's Application as
		/// the library's.
		/// </summary>
		[Fact]
		public void DebuggerViewOfTheLibraryCompilesAndRunsATwoLineScript()
		{
			// The program started (its entry assembly, which the view references for the script, and its
			// Application, initialized once the libraries are loaded).
			MainProgramTests.MainFormShown();
			MainProgramTests.Leave();
			string script = Path.Combine(Path.GetTempPath(), "TwoLines.cs");
			File.WriteAllText(script, DebuggerView.DefaultScript.Replace("$(Main)",
				"int x = 6;\nAppDomain.CurrentDomain.SetData(\"TwoLines\", x * 7);"));
			Jaltevio.Scripting.ILibrary library = new Jaltevio.Scripting.CSharp.Library();
			using (DebuggerView view = (DebuggerView)global::System.Activator.CreateInstance(library.DebuggerViewType))
			{
				view.Read(script);
				view.Run();

				Assert.Equal(42, global::System.AppDomain.CurrentDomain.GetData("TwoLines"));
			}
		}

		/// <summary>
		/// A recorded ref object argument is declared with a value, so the script passing it by ref compiles and runs.
		/// </summary>
		[Fact]
		public void RecordedRefObjectArgumentCompilesAndRuns()
		{
			MainProgramTests.MainFormShown();
			MainProgramTests.Leave();
			global::System.Reflection.ParameterInfo pi = typeof(Interlocked).GetMethod("Exchange", new[] { typeof(object).MakeByRefType(), typeof(object) }).GetParameters()[0];
			using (DebuggerView view = new DebuggerView())
			{
				object value = 1;
				string[] declaration;
				string arg = Jaltevio.Scripting.CSharp.Library.ToText(ref value, out declaration, view, pi);
				string script = Path.Combine(Path.GetTempPath(), "RefObject.cs");
				File.WriteAllText(script, DebuggerView.DefaultScript.Replace("$(Main)", declaration[0] + ";\nSystem.Threading.Interlocked.Exchange(" + arg
					+ ", 42);\nAppDomain.CurrentDomain.SetData(\"RefObject\", " + arg.Substring(4) + ");"));
				view.Read(script);
				view.Run();

				Assert.Equal(42, global::System.AppDomain.CurrentDomain.GetData("RefObject"));
			}
		}

		/// <summary>
		/// A recorded call writes its arguments as C# literals: a text keeps its quotes, and a
		/// fractional number keeps its point in a culture that writes a comma.
		/// </summary>
		[Fact]
		public void RecordedArgumentsAreWrittenAsCSharpLiterals()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");

				Assert.Equal("\"a \\\"b\\\"\"", Jaltevio.Scripting.CSharp.Library.ToText("a \"b\""));
				Assert.Equal("new Jaltevio.Math.RangeD(0.5, 1.5)", Jaltevio.Scripting.CSharp.Library.ToText((Jaltevio.Math.IRangeD)new Jaltevio.Math.RangeD(0.5, 1.5)));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
