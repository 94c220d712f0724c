using System.IO;
using Xunit;
using BasicScriptLibrary = Jaltevio.Scripting.BasicScript.Library;

namespace Jaltevio.Tests
{
	public class ScriptingBasicScriptTests
	{
		/// <summary>
		/// The loader creates the plug-in's library; its start registers the public static methods of
		/// the FunctionsClass classes under their prefix and name, the names the engine calls them by.
		/// </summary>
		[Fact]
		public void TheLoadedLibraryRegistersTheScriptFunctionsByName()
		{
			Library.LoadLibrary(Path.Combine(Path.GetDirectoryName(typeof(ScriptingBasicScriptTests).Assembly.Location), "Jaltevio.Scripting.BasicScript.dll"));

			BasicScriptLibrary.Function function = Assert.Single(BasicScriptLibrary.m_functionsDictionary["AphImgShow"]);
			Assert.Equal(typeof(Jaltevio.Scripting.BasicScript.Compatibility.Functions).GetMethod("AphImgShow"), function.m_method);
			Assert.Equal("AphImgShow", BasicScriptLibrary.m_reverseFunctionsDictionary[function.m_method]);
		}
	}
}
