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
	}
}
