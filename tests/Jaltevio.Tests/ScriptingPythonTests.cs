using System.IO;
using System.Linq;
using Jaltevio.Images;
using Jaltevio.Scripting.Python;
using Python.Runtime;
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

		/// <summary>
		/// from_numpy_array builds the image over the array's own memory, so what the array later
		/// holds is what to_numpy_array copies out; a (rows, columns) array gives a columns x rows
		/// image, and one channel comes back as a third axis of length 1.
		/// </summary>
		[Fact]
		public void AnImageFromAnArrayIsOverItsMemoryAndComesBackAsAnArray()
		{
			CPythonEngine.PythonDLLPath = LibPython();
			// The console starts the engine, as the program's immediate view does.
			using (CPythonTextBox console = new CPythonTextBox())
			{
				console.Execute("import numpy");
				using (Py.GIL())
				{
					dynamic np = Py.Import("numpy");
					dynamic array = np.arange(12).astype("uint8").reshape(3, 4);

					Image image = Conversions.from_numpy_array(array);
					Assert.Equal(4L, image.Size.X.Value);
					Assert.Equal(3L, image.Size.Y.Value);
					Assert.Equal("66", (string)Conversions.to_numpy_array(image).sum().ToString());

					array.fill(7);
					dynamic back = Conversions.to_numpy_array(image);
					Assert.Equal("(3, 4, 1)", (string)back.shape.ToString());
					Assert.Equal("84", (string)back.sum().ToString());
				}
			}
		}
	}
}
