using System.IO;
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
			// The runner's test domain has no entry assembly, which the view references for the
			// script (Aphelion4.exe in the program): an empty program run here gives it one.
			if (global::System.Reflection.Assembly.GetEntryAssembly() == null)
			{
				var parameters = new global::System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(Path.GetTempPath(), "Entry.exe") };
				new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, "class Entry { static void Main() { } }");
				global::System.AppDomain.CurrentDomain.ExecuteAssembly(parameters.OutputAssembly);
			}
			// The program initializes its Application once the libraries are loaded.
			Aphelion4.Application.Initialize();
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
	}
}
