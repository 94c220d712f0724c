using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.XPath;
using Xunit;

namespace Jaltevio.Tests
{
	public class MainProgramTests
	{
		static readonly string Bin = Path.GetDirectoryName(typeof(Aphelion4.Settings.XmlTextReader).Assembly.Location);

		/// <summary>
		/// Program.Main reads the Plugins section of the default settings file that ships beside the
		/// program, through its own reader, and loads each library listed (Plugins.ReadXml's loop): every
		/// plug-in of the program is listed, and each is a managed assembly in bin/.
		/// </summary>
		[Fact]
		public void TheShippedSettingsFileListsEveryPlugInAsAnAssemblyBesideTheProgram()
		{
			XPathNavigator navigator = new XPathDocument(Path.Combine(Bin, "Aphelion4.config")).CreateNavigator();
			Assert.NotNull(navigator.SelectSingleNode("/Settings/Item/Identification"));
			Assert.NotNull(navigator.SelectSingleNode("/Settings/Item/Diagnostics"));

			var reader = new Aphelion4.Settings.XmlTextReader(navigator.SelectSingleNode("/Settings/Item/Plugins").ReadSubtree(), true);
			Assert.True(reader.IsDefaultSettings);
			var libraries = new List<string>();
			reader.ReadStartElement("Plugins");
			reader.ReadStartElement("Libraries");
			while (reader.Name == "Library")
				libraries.Add(reader.ReadElementString());
			reader.ReadEndElement();
			reader.ReadEndElement();

			Assert.Equal(new[] { "Jaltevio.MultiFieldCapture", "Jaltevio.Driver.Tango", "Jaltevio.Driver.EmulatedMicroscope",
				"Jaltevio.Driver.Prior.ProScan", "Jaltevio.Classification.RandomForest", "Jaltevio.ObjectSets.Classification",
				"Jaltevio.Scripting.BasicScript", "Jaltevio.Scripting.CSharp", "Jaltevio.Scripting.Python" },
				libraries.ConvertAll(Path.GetFileNameWithoutExtension));
			foreach (string library in libraries)
				Assert.Equal(Path.GetFileNameWithoutExtension(library), AssemblyName.GetAssemblyName(Path.Combine(Bin, library)).Name);
		}
	}
}
