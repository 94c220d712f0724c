using System.IO;
using System.Linq;
using Jaltevio.Scripting.Python;
using Xunit;

namespace Jaltevio.Tests
{
	public class ScriptingPythonTests
	{
		// Debian's libpython3 (package libpython3.11), in the folder of the machine's architecture.
		static string LibPython()
		{
			return Directory.GetDirectories("/usr/lib", "*-linux-gnu")
				.SelectMany(folder => Directory.GetFiles(folder, "libpython3.*.so.1.0"))
				.First();
		}

		[Fact]
		public void ImmediateConsoleRunsATwoLineScriptAndLogsItsOutput()
		{
			CPythonEngine.PythonDLLPath = LibPython();
			using (CPythonTextBox console = new CPythonTextBox())
			{
				console.Execute("x = 6\nprint(x * 7)");
				console.Execute("undefined_name");

				string log = console.TopWindow.Text;
				Assert.Contains("42", log);
				Assert.Contains("undefined_name", log);
				Assert.Contains("is not defined", log);
			}
		}

		/// <summary>
		/// The debugger view the program opens from the plug-in's library runs a script file in a
		/// scope where ThisWindow is the view itself.
		/// </summary>
		[Fact]
		public void DebuggerViewOfTheLibraryRunsATwoLineScriptFileOnItsWindow()
		{
			CPythonEngine.PythonDLLPath = LibPython();
			string script = Path.Combine(Path.GetTempPath(), "TwoLines.py");
			File.WriteAllText(script, "x = 6\nThisWindow.Text = str(x * 7)\n");
			Jaltevio.Scripting.ILibrary library = new Jaltevio.Scripting.Python.Library();
			using (DebuggerView view = (DebuggerView)global::System.Activator.CreateInstance(library.DebuggerViewType))
			{
				view.Execute(script);

				Assert.Equal("42", view.Text);
			}
		}
	}
}
