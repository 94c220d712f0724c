using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.XPath;
using Aphelion4.Settings;
using Xunit;

namespace Jaltevio.Tests
{
	public class MainProgramTests
	{
		static readonly string Bin = Path.GetDirectoryName(typeof(XmlTextReader).Assembly.Location);

		static XmlTextReader Section(string path, bool isDefault)
		{
			XPathNavigator navigator = new XPathDocument(Path.Combine(Bin, "Aphelion4.config")).CreateNavigator();
			return new XmlTextReader(navigator.SelectSingleNode(path).ReadSubtree(), isDefault);
		}

		/// <summary>
		/// Program.Main's steps behind the licence check, as far as they compile: the Plugins section of
		/// the default settings file that ships beside the program is read into the Plugins settings,
		/// and each library listed is loaded as Library.LoadLibrary does (Assembly.LoadFrom, then each
		/// ILibrary type created and initialized).
		/// </summary>
		[Fact]
		public void TheProgramReadsThePlugInsOfItsSettingsFileAndLoadsEachLibrary()
		{
			Assert.NotNull(Section("/Settings/Item/Identification", true));
			Assert.NotNull(Section("/Settings/Item/Diagnostics", true));

			var plugins = new Plugins();
			plugins.ReadXml(Section("/Settings/Item/Plugins", true));

			Assert.Equal(new[] { "Jaltevio.MultiFieldCapture", "Jaltevio.Driver.Tango", "Jaltevio.Driver.EmulatedMicroscope",
				"Jaltevio.Driver.Prior.ProScan", "Jaltevio.Classification.RandomForest", "Jaltevio.ObjectSets.Classification",
				"Jaltevio.Scripting.BasicScript", "Jaltevio.Scripting.CSharp", "Jaltevio.Scripting.Python" },
				plugins.LibrariesAsArray.Select(Path.GetFileNameWithoutExtension));
			foreach (string library in plugins.LibrariesAsArray)
			{
				string path = Path.Combine(Bin, library);
				Library.LoadLibrary(path);
				Assert.Contains(global::System.AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == Path.GetFileNameWithoutExtension(library));
			}
		}

		/// <summary>
		/// The plug-in list is taken from the default settings only: a user settings file, or a read the
		/// program asked to skip (as Program.Main does after filling both settings), passes over the
		/// section and keeps the list; the skip holds for one read.
		/// </summary>
		[Fact]
		public void ThePlugInListIsReadFromTheDefaultSettingsOnlyAndASkipHoldsForOneRead()
		{
			var plugins = new Plugins();
			plugins.ReadXml(Section("/Settings/Item/Plugins", false));
			Assert.Empty(plugins.Libraries);

			plugins.m_skipReadXml = true;
			plugins.ReadXml(Section("/Settings/Item/Plugins", true));
			Assert.Empty(plugins.Libraries);
			Assert.False(plugins.m_skipReadXml);

			plugins.ReadXml(Section("/Settings/Item/Plugins", true));
			Assert.Equal(9, plugins.Libraries.Count);
		}

		/// <summary>
		/// The measurements page of the options dialog lists the settings of the shape type chosen
		/// (every type's for All); a measurement ticked there is selected and takes the page's display
		/// mode.
		/// </summary>
		[Fact]
		public void AMeasurementTickedOnTheOptionsPageIsSelectedWithThePagesDisplayMode()
		{
			var settings = new Jaltevio.Measurements.MeasurementSettingsCollectionDictionary();
			var area = settings.Add(Jaltevio.Measurements.ShapeTypeEnum.stPolygon, "Area",
				Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmSelection, Jaltevio.Measurements.MeasurementDisplayStyleEnum.mdsText);
			settings.Add(Jaltevio.Measurements.ShapeTypeEnum.stLine, "Length",
				Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmSelection, Jaltevio.Measurements.MeasurementDisplayStyleEnum.mdsText);
			area.Selected = false;

			var view = new Jaltevio.Measurements.MeasurementSettingsCollectionDictionaryView(settings);
			view.DefaultDisplayMode = Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmAlways;
			view.SelectedShapeType = Jaltevio.Measurements.ShapeTypeEnum.stPolygon;
			var grid = view.Controls.OfType<global::System.Windows.Forms.DataGridView>().Single();
			Assert.Equal(1, grid.Rows.Count);

			grid.Rows[0].Cells[1].Value = true;
			Assert.True(area.Selected);
			Assert.Equal(Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmAlways, area.DisplayMode);

			view.SelectedShapeType = Jaltevio.Measurements.ShapeTypeEnum.All;
			Assert.Equal(2, grid.Rows.Count);
		}

		/// <summary>
		/// The drawing settings do their work at the first settings step the program applies: the
		/// values read become the shared defaults new shapes start from, and the settings then edit
		/// those defaults themselves (the centre ones only by copy, centres hidden). Other steps do
		/// nothing.
		/// </summary>
		[Fact]
		public void TheDrawingSettingsBecomeTheSharedDrawingDefaultsAtStepOneOnly()
		{
			var drawing = new Aphelion4.Settings.Drawing();
			drawing.Apply(2);
			Assert.Null(drawing.DefaultStandardProperties);

			drawing.Apply(1);
			Assert.Same(Jaltevio.Drawing.StandardProperties.DefaultValues, drawing.DefaultStandardProperties);
			Assert.Same(Jaltevio.Drawing.ArrowProperties.DefaultValues, drawing.DefaultArrowProperties);
			Assert.Same(Jaltevio.Drawing.EllipseProperties.DefaultValues, drawing.DefaultEllipseProperties);
			Assert.NotSame(Jaltevio.Drawing.CenterProperties.DefaultValues, drawing.DefaultCenterProperties);
			Assert.False(Jaltevio.Drawing.CenterProperties.DefaultValues.CenterVisible);
		}
	}
}
