using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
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

			Assert.Equal(new[] { "Jaltevio.Kriging", "Jaltevio.MultiFieldCapture", "Jaltevio.Driver.Tango", "Jaltevio.Driver.EmulatedMicroscope",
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
			Assert.Equal(10, plugins.Libraries.Count);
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
			// Only selected settings are measured, and ticking one adds it.
			var polygon = Jaltevio.Measurements.MeasurementSettings.GetType(Jaltevio.Measurements.ShapeTypeEnum.stPolygon);
			Assert.Null(settings.MeasurementsDictionary.Find(polygon, "Area"));

			var view = new Jaltevio.Measurements.MeasurementSettingsCollectionDictionaryView(settings);
			view.DefaultDisplayMode = Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmAlways;
			view.SelectedShapeType = Jaltevio.Measurements.ShapeTypeEnum.stPolygon;
			var grid = view.Controls.OfType<global::System.Windows.Forms.DataGridView>().Single();
			Assert.Equal(1, grid.Rows.Count);

			grid.Rows[0].Cells[1].Value = true;
			Assert.True(area.Selected);
			Assert.NotNull(settings.MeasurementsDictionary.Find(polygon, "Area"));
			Assert.Equal(Jaltevio.Measurements.MeasurementDisplayModeEnum.mdmAlways, area.DisplayMode);

			view.SelectedShapeType = Jaltevio.Measurements.ShapeTypeEnum.All;
			Assert.Equal(2, grid.Rows.Count);
		}

		/// <summary>
		/// The drawing settings do their work at the first settings step the program applies: the
		/// values read become the shared defaults new shapes start from, and the settings then edit
		/// those defaults themselves (centres hidden). Other steps do nothing. Settings never read nor
		/// applied are saved with their defaults.
		/// </summary>
		[Fact]
		public void TheDrawingSettingsBecomeTheSharedDrawingDefaultsAtStepOneOnly()
		{
			var text = new StringWriter();
			using (var writer = global::System.Xml.XmlWriter.Create(text))
				new Aphelion4.Settings.Drawing().WriteXml(writer);
			Assert.Contains("<DefaultCenterProperties>", text.ToString());

			var drawing = new Aphelion4.Settings.Drawing();
			drawing.Apply(2);
			Assert.Null(drawing.DefaultStandardProperties);

			drawing.Apply(1);
			Assert.Same(Jaltevio.Drawing.StandardProperties.DefaultValues, drawing.DefaultStandardProperties);
			Assert.Same(Jaltevio.Drawing.ArrowProperties.DefaultValues, drawing.DefaultArrowProperties);
			Assert.Same(Jaltevio.Drawing.EllipseProperties.DefaultValues, drawing.DefaultEllipseProperties);
			Assert.Same(Jaltevio.Drawing.CenterProperties.DefaultValues, drawing.DefaultCenterProperties);
			Assert.False(Jaltevio.Drawing.CenterProperties.DefaultValues.CenterVisible);
		}

		/// <summary>
		/// The program reads its name, maker and version (its settings paths, its captions) from the
		/// entry assembly, which a test's domain has not: a host with the program's identity, beside it,
		/// becomes the entry assembly by running its empty Main.
		/// </summary>
		static void EnterAsTheProgram()
		{
			if (global::System.Reflection.Assembly.GetEntryAssembly() != null)
				return;
			var program = typeof(Aphelion4.Application).Assembly;
			var builder = global::System.AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Aphelion4.Host") { Version = program.GetName().Version }, AssemblyBuilderAccess.Save, Bin);
			foreach (var a in program.GetCustomAttributesData().Where(a => a.AttributeType == typeof(AssemblyCompanyAttribute) || a.AttributeType == typeof(AssemblyProductAttribute)))
				builder.SetCustomAttribute(new CustomAttributeBuilder(a.Constructor, a.ConstructorArguments.Select(c => c.Value).ToArray()));
			var type = builder.DefineDynamicModule("Aphelion4.Host.exe").DefineType("Host");
			var main = type.DefineMethod("Main", MethodAttributes.Static | MethodAttributes.Public, typeof(void), global::System.Type.EmptyTypes);
			main.GetILGenerator().Emit(OpCodes.Ret);
			type.CreateType();
			builder.SetEntryPoint(main);
			builder.Save("Aphelion4.Host.exe");
			global::System.AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Bin, "Aphelion4.Host.exe"));
		}

		/// <summary>
		/// Program.Main's steps behind the licence check, in its order, through the program's own
		/// classes: the settings read, the startup form and the exception handler set before the check;
		/// then the error manager's warnings handed to the program, the core and UI libraries, the
		/// plug-ins of the settings file sorted and loaded, the microscopes, Application.Initialize and
		/// the main form shown. The program starts once in the tests' process: the main form stays,
		/// hidden by Leave between tests.
		/// </summary>
		internal static Aphelion4.MainForm MainFormShown()
		{
			if (s_mainForm != null)
			{
				s_mainForm.Show();
				Aphelion4.Application.IsInitializing = false;
				return s_mainForm;
			}
			EnterAsTheProgram();
			var thread = global::System.Threading.Thread.CurrentThread;
			s_cultures = new[] { thread.CurrentCulture, thread.CurrentUICulture };
			s_separator = Jaltevio.System.StringConversionHelper.ListSeparator;
			Aphelion4.Program.m_args = new string[0];
			XmlTextReader identification = Section("/Settings/Item/Identification", true), diagnostics = Section("/Settings/Item/Diagnostics", true);
			Aphelion4.Application.DefaultSettings.Identification.ReadXml(identification);
			Aphelion4.Application.DefaultSettings.Identification.Apply(1);
			Aphelion4.Application.DefaultSettings.Plugins.ReadXml(Section("/Settings/Item/Plugins", true));
			Aphelion4.Application.Settings.Plugins.ReadXml(Section("/Settings/Item/Plugins", true));
			diagnostics.Version = identification.Version;
			Aphelion4.Application.DefaultSettings.Diagnostics.ReadXml(diagnostics);
			Library.Libraries = Aphelion4.Application.DefaultSettings.Plugins.BuiltinLibrariesAsArray;
			Aphelion4.Program.m_startupForm = new Aphelion4.StartupForm();
			Aphelion4.Program.m_startupForm.Show();
			Library.ExceptionHandler = new Aphelion4.ExceptionHandler();
			Library.Translator.TranslationRequested += (Jaltevio.System.Localization.TranslationRequestedEventHandler)global::System.Delegate.CreateDelegate(typeof(Jaltevio.System.Localization.TranslationRequestedEventHandler), typeof(Aphelion4.Program).GetMethod("OnTranslationRequested", BindingFlags.Static | BindingFlags.NonPublic));

			Aphelion4.Program.m_startupForm.AfterInitialize();
			Library.ErrorManager.Warning += (Jaltevio.System.WarningEventHandler)global::System.Delegate.CreateDelegate(typeof(Jaltevio.System.WarningEventHandler), typeof(Aphelion4.Program).GetMethod("OnWarning", BindingFlags.Static | BindingFlags.NonPublic));
			Aphelion4.Program.m_logFile = new Jaltevio.System.Diagnostic.TraceFile { TraceTime = true, Level = Aphelion4.Application.DefaultSettings.Diagnostics.TraceLevel };
			Jaltevio.Core.Two.Library.Initialize();
			Jaltevio.UI.One.Library.Initialize();
			var native = new List<string>();
			var drivers = new List<string>();
			var managed = new List<string>();
			Aphelion4.Helper.SortLibraries(Aphelion4.Application.DefaultSettings.Plugins.LibrariesAsArray.Select(l => Path.Combine(Bin, l)).ToArray(), native, drivers, managed);
			Assert.Equal(10, managed.Count);
			typeof(Aphelion4.Program).GetMethod("CreateMicroscopes", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			Assert.All(managed, l => Assert.True(Aphelion4.Application.InternalLoadLibrary(l)));
			Aphelion4.Application.Initialize();
			// The UI library listens to Initialized from its static constructor, which in the program
			// runs after the program handed its Application over; another test may have run it before.
			if (typeof(Aphelion4.Application).GetField("m_initialized", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) == null)
				Aphelion4.Application.Initialized += (global::System.EventHandler)global::System.Delegate.CreateDelegate(typeof(global::System.EventHandler), typeof(Jaltevio.UI.One.Library).GetMethod("OnApplicationInitialized", BindingFlags.Static | BindingFlags.NonPublic));

			s_mainForm = new Aphelion4.MainForm();
			s_mainForm.Show();
			global::System.Windows.Forms.Application.DoEvents();
			return s_mainForm;
		}

		/// <summary>
		/// Closing the main window ends the process (Program.Terminate): it is hidden, and the tests after
		/// one that started the program keep their culture and list separator and plug their devices in as
		/// if the program were not started.
		/// </summary>
		internal static void Leave()
		{
			if (s_mainForm == null)
				return;
			s_mainForm.Hide();
			Aphelion4.Application.IsInitializing = true;
			global::System.Threading.Thread.CurrentThread.CurrentCulture = s_cultures[0];
			global::System.Threading.Thread.CurrentThread.CurrentUICulture = s_cultures[1];
			Jaltevio.System.StringConversionHelper.ListSeparator = s_separator;
		}

		static Aphelion4.MainForm s_mainForm;
		static global::System.Globalization.CultureInfo[] s_cultures;
		static string s_separator;

		/// <summary>
		/// The program's start behind the licence check reaches its main form, which hands the program to
		/// the library; its Options command opens the options dialog with its pages, which is cancelled.
		/// The shortcuts page lists every group of the program's command containers. Every page's button,
		/// titled in plain words, stands on the toolbar (none in its overflow), and a click on Shortcuts
		/// opens its page.
		/// </summary>
		[Fact]
		public void TheProgramStartsBehindTheLicenceCheckToItsMainFormAndOpensTheOptionsDialog()
		{
			var form = MainFormShown();
			Assert.Same(form, Aphelion4.Application.MainForm);
			Assert.Same(Aphelion4.Application.Instance, Library.Application);

			var tool = Aphelion4.Application.AdministrationTool;
			var dialog = tool.OptionsDialog;
			bool shown = false;
			var strip = (global::System.Windows.Forms.ToolStrip)dialog.Controls.Find("m_toolStrip", true).Single();
			string[] overflow = null;
			dialog.Shown += (s, e) =>
			{
				shown = true;
				overflow = strip.Items.Cast<global::System.Windows.Forms.ToolStripItem>().Where(b => b.IsOnOverflow).Select(b => b.Text).ToArray();
				var bounds = strip.Items.Cast<global::System.Windows.Forms.ToolStripItem>().Single(b => b.Text == "Shortcuts").Bounds;
				var click = new global::System.Windows.Forms.MouseEventArgs(global::System.Windows.Forms.MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
				foreach (string mouse in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
					typeof(global::System.Windows.Forms.ToolStrip).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(strip, new object[] { click });
				dialog.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			};
			((Aphelion4.Administration.AdministrationTool.CommandCollection)tool.Commands).ShowOptions.Execute();
			Assert.True(shown);
			Assert.Equal(8, dialog.Pages.Count);
			Assert.Empty(overflow);
			var shortcuts = (global::System.Windows.Forms.Control)dialog.Pages.OfType<ShortcutsOptionsPage>().Single();
			Assert.Same(shortcuts, dialog.CurrentPage);
			Assert.Equal(Aphelion4.Application.CommandContainers.Select(c => c.Item1.LocalizedString).Distinct().Count(),
				((global::System.Windows.Forms.TreeView)shortcuts.Controls.Find("m_treeView", true).Single()).Nodes.Count);
			Leave();
		}

		/// <summary>
		/// Macros > Run hands a C# macro file to the program's macro runner, which reads it through the
		/// C# plug-in and executes its Run command: the macro builds and runs; one that does not build
		/// gives back its build errors.
		/// </summary>
		[Fact]
		public void ACSharpMacroRunsFromTheMacrosMenuAndOneWithABuildErrorReportsIt()
		{
			MainFormShown();
			string macro = Path.Combine(Path.GetTempPath(), "Macro.cs");
			File.WriteAllText(macro, "class Macro { static void Main() { System.AppDomain.CurrentDomain.SetData(\"Macro\", 42); } }");
			global::System.Exception error;
			Aphelion4.Scripting.Helper.AphRunMacro(macro, out error);
			Assert.Null(error);
			Assert.Equal(42, global::System.AppDomain.CurrentDomain.GetData("Macro"));

			File.WriteAllText(macro, "class Macro { static void Main() { undeclared = 1; } }");
			Aphelion4.Scripting.Helper.AphRunMacro(macro, out error);
			Assert.Contains("Macro.cs", Aphelion4.ExceptionHandler.GetExceptionMessage(error));
			Leave();
		}

		/// <summary>
		/// File > Import opens the image importation assistant, where a path typed in the file box
		/// becomes the file to import; the assistant is then cancelled.
		/// </summary>
		[Fact]
		public void FileImportOpensTheImportationAssistant()
		{
			MainFormShown();
			bool shown = false;
			string typed = null;
			var timer = new global::System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (var dialog in global::System.Windows.Forms.Application.OpenForms.OfType<Aphelion4.Controls.ImageImportationAssistantDialog>().ToArray())
				{
					shown = true;
					dialog.Controls.Find("m_textBoxFile", true).Single().Text = "typed.tif";
					typed = dialog.Step2.FileName;
					dialog.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
				}
			};
			timer.Start();
			Aphelion4.Application.Project.Commands.ImportFile.Execute();
			timer.Dispose();
			Assert.True(shown);
			Assert.Equal("typed.tif", typed);
			Leave();
		}

		/// <summary>
		/// A 3D stack picked by one of its files holds the files of that series only, in its folder;
		/// translations set by hand for two adjacent slices without one end up absolute, each slice
		/// shifted once.
		/// </summary>
		[Fact]
		public void AStackPickedByOneFileHoldsItsSeriesOnlyAndHandSetShiftsOfAdjacentSlicesAddOnce()
		{
			string folder = Path.Combine(Path.GetTempPath(), "m-e-stack-" + global::System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				foreach (string name in new[] { "cell01.tif", "cell02.tif", "xcell03.tif", "cell04.tif.bak" })
					File.WriteAllText(Path.Combine(folder, name), "");
				var flags = BindingFlags.NonPublic | BindingFlags.Instance;
				using (var selection = new Aphelion4.Controls.Importation.ThreeD.FileSelectionDialog())
				{
					var type = selection.GetType();
					Assert.True((bool)type.GetMethod("AnalyseFiles", flags).Invoke(selection, new object[] { folder + "\\cell01.tif" }));
					type.GetMethod("GetAllFiles", flags).Invoke(selection, null);
					Assert.Equal(new[] { "cell01.tif", "cell02.tif" }, selection.Files.Select(Path.GetFileName).OrderBy(n => n));
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}

			using (var registration = new Aphelion4.Controls.Importation.ThreeD.ManualRegistrationDialog())
			{
				// Slices 2 and 3 had no translation: the hand-set ones are chained on slice 1, and slice
				// 4's own is taken from slice 3.
				registration.Translasions = new Jaltevio.Geometry.ICoordinatesD[] { new Jaltevio.Geometry.CoordinatesD(0, 0), new Jaltevio.Geometry.CoordinatesD(1, 0),
					new Jaltevio.Geometry.CoordinatesD(2, 0), new Jaltevio.Geometry.CoordinatesD(3, 0), new Jaltevio.Geometry.CoordinatesD(1, 0) };
				var type = registration.GetType();
				var flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((List<int>)type.GetField("m_nullTransFilesIndex", flags).GetValue(registration)).AddRange(new[] { 2, 3 });
				type.GetMethod("setTrans2Abs", flags).Invoke(registration, null);
				Assert.Equal(new[] { 0.0, 1, 2, 3, 4 }, registration.Translasions.Select(t => t.X.Value));
			}
		}

		/// <summary>
		/// A 3D stack's files rescanned while a sub-volume is chosen keep that sub-volume's rectangle,
		/// from the range minima to the maxima + 1, as moving the ranges gives it.
		/// </summary>
		[Fact]
		public void AStacksRescanKeepsTheRectangleOfItsChosenSubVolume()
		{
			string file = Path.Combine(PadsTests.ShippedImages, "Pads.tif");
			var flags = BindingFlags.NonPublic | BindingFlags.Instance;
			using (var view = new Aphelion4.Controls.Importation.ThreeD.ImportationView())
			{
				var type = view.GetType();
				type.GetField("m_files", flags).SetValue(view, new List<string> { file, file });
				var scan = type.GetMethod("ScanAllSlices", flags);
				scan.Invoke(view, null);
				((global::System.Windows.Forms.CheckBox)type.GetField("m_checkBoxSubVolume", flags).GetValue(view)).Checked = true;
				var x = (Jaltevio.System.RangeTrackbarWithText)type.GetField("m_rangeBarX", flags).GetValue(view);
				var y = (Jaltevio.System.RangeTrackbarWithText)type.GetField("m_rangeBarY", flags).GetValue(view);
				x.Value.Minimum = 10;
				x.Value.Maximum = 19;
				y.Value.Minimum = 5;
				y.Value.Maximum = 14;

				scan.Invoke(view, null);

				var rectangle = (Jaltevio.Geometry.TwoD.RectangleF)((Jaltevio.Geometry.ShapeSet)type.GetField("m_subVolumeShape", flags).GetValue(view))[0];
				Assert.Equal(new[] { 10f, 5f, 20f, 15f }, new[] { rectangle.X1, rectangle.Y1, rectangle.X2, rectangle.Y2 });
			}
		}

		/// <summary>
		/// Files of differing sizes chosen for a stack are reported, and the stack keeps its earlier
		/// files with a slice for each.
		/// </summary>
		[Fact]
		public void AStackChosenWithFilesOfDifferentSizesIsReportedAndKeepsItsEarlierFiles()
		{
			string pads = Path.Combine(PadsTests.ShippedImages, "Pads.tif"), sem = Path.Combine(PadsTests.ShippedImages, "WCCo_SEM_CBE.tif");
			var flags = BindingFlags.NonPublic | BindingFlags.Instance;
			ActivitiesTests.Errors.Exceptions.Clear();
			using (new Jaltevio.System.PropertyRestore(typeof(Jaltevio.Library), "ExceptionHandler", ActivitiesTests.Errors))
			using (var view = new Aphelion4.Controls.Importation.ThreeD.ImportationView())
			{
				var type = view.GetType();
				type.GetField("m_files", flags).SetValue(view, new List<string> { pads, pads });
				type.GetMethod("ScanAllSlices", flags).Invoke(view, null);
				var dialog = (global::System.Windows.Forms.Form)type.GetField("m_fileListForm", flags).GetValue(view);
				dialog.Shown += (s, e) => { ((List<string>)dialog.GetType().GetProperty("Files").GetValue(dialog)).Add(sem); dialog.DialogResult = global::System.Windows.Forms.DialogResult.OK; };
				type.GetMethod("fileBtn_Click", flags).Invoke(view, new object[] { null, global::System.EventArgs.Empty });
				Assert.Single(ActivitiesTests.Errors.Exceptions);
				Assert.Equal(new[] { pads, pads }, (List<string>)type.GetField("m_files", flags).GetValue(view));
				Assert.Equal(2, ((global::System.Collections.IList)type.GetField("m_slices", flags).GetValue(view)).Count);
			}
		}

		/// <summary>
		/// The settings collection reaches the members of an item that hides those of the base item:
		/// applied through it, the calibration settings make their resolutions; the start-up scripts
		/// are written and read back through it.
		/// </summary>
		[Fact]
		public void ASettingsItemIsAppliedWrittenAndReadThroughTheSettingsCollection()
		{
			ISettingsCollectionItem calibration = new Calibration();
			calibration.Apply(1);
			Assert.NotNull(((Calibration)calibration).Resolutions);

			var startup = new Startup();
			startup.Scripts.Add("start.bas");
			ISettingsCollectionItem read = new Startup();
			var reader = new XmlTextReader(new StringReader(Aphelion4.Settings.Helper.ToXml((ISettingsCollectionItem)startup, true)), true);
			reader.MoveToContent();
			read.ReadXml(reader);
			Assert.Equal(new[] { "start.bas" }, ((Startup)read).Scripts);

			// Fresh calibration settings, neither read nor applied, are written too.
			Assert.Contains("<Calibration", Aphelion4.Settings.Helper.ToXml(new Calibration(), true));
		}
	}
}
