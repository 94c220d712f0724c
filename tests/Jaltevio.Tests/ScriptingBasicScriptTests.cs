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

		// A script function called as the engine calls it: by its script name, through the registry
		// of the loaded library, the overload taking as many arguments as the script passes.
		static object Call(string name, params object[] arguments)
		{
			return BasicScriptLibrary.m_functionsDictionary[name].Find(f => f.m_method.GetParameters().Length == arguments.Length).m_method.Invoke(null, arguments);
		}

		/// <summary>
		/// The Macros menu's functions of 011 edit the shortcuts of the program's settings: a name with
		/// no file is a sub-menu, whose id a second add hands back; a macro goes under it, found by
		/// name; a macro is no sub-menu to add under.
		/// </summary>
		[Fact]
		public void AScriptAddsAMacroToASubMenuOfTheProgramsMacrosMenu()
		{
			Library.LoadLibrary(Path.Combine(Path.GetDirectoryName(typeof(ScriptingBasicScriptTests).Assembly.Location), "Jaltevio.Scripting.BasicScript.dll"));

			int menu = (int)Call("AphUserMacroAdd", 0, "Counts", null);
			int macro = (int)Call("AphUserMacroAdd", menu, "Count cells", "/tmp/Count.bas");
			Assert.Equal(menu, Call("AphUserMacroAdd", 0, "Counts", null));
			var shortcuts = Aphelion4.Application.Settings.Project.MacroShortcuts;
			int index = (int)Call("AphUserMacroIndex", 0, "Count cells");
			Assert.Equal(macro, shortcuts[index].ID);
			Assert.Equal(menu, shortcuts[index].ParentID);
			Assert.Throws<global::System.Reflection.TargetInvocationException>(() => Call("AphUserMacroAdd", macro, "Other", "/tmp/Other.bas"));
		}
	}
}
