/*
 * Acts as the static hub of the desktop application: it loads plugin libraries, holds the default
 * and user settings, the tools, activities and current project, and routes menu, toolbar and
 * keyboard commands to handlers. The static constructor runs first and sets help paths, preferred
 * file extensions and the library-insertion guard. Initialize then builds the tools and the
 * CommandCollection and attaches handlers, and OnInitialized registers command containers for
 * shortcut handling. Keyboard shortcuts live in a dictionary keyed by strings such as
 * "Control,Shift,S". These keys are built the same way from registered InputEvents and from live
 * key presses, so the two can be matched. Terminate deletes this process's temporary files and
 * shuts down every loaded library.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.IO;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Images.Measurements;
using Jaltevio.Math;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using ExceptionHandler = Jaltevio.Library.ExceptionHandler;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.PointClouds;
using Jaltevio.Scripting;
using Jaltevio.Windows;

using Aphelion4.Activities;
using Aphelion4.Administration;
using Aphelion4.Projects;
using Aphelion4.Settings;

namespace Aphelion4
{
	#region Application
	public partial class Application : IScriptableApplication, IApplication, ICommandContainer
	{
		#region CommandCollection
		/// <summary>
		/// Application-level commands. Each Command pairs a localized name key with the input
		/// events (menu paths, toolbar buttons, keys) that trigger it. Application.Initialize
		/// attaches the Executing handlers after creating an instance.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			readonly Command m_exit = new Command(new LIString("Command.Aphelion4.Application.Exit"), new InputEvent("Menu.Application.File.Exit"));
			readonly Command m_copyWindowToClipboard = new Command(new LIString("Command.Aphelion4.Application.CopyWindowToClipboard"), new InputEvent("Menu.Application.Window.Copy To Clipboard"));
			readonly Command m_saveWindowAsImage = new Command(new LIString("Command.Aphelion4.Application.SaveWindowAsImage"), new InputEvent("Menu.Application.Window.Save As Image"));
			readonly Command m_saveWindowAsActualSizeImage = new Command(new LIString("Command.Aphelion4.Application.SaveWindowAsActualSizeImage"), new InputEvent("Menu.Application.Window.Save As Actual Size Image"));
			readonly Command m_copyWindowToNewImage = new Command(new LIString("Command.Aphelion4.Application.CopyWindowToNewImage"), new InputEvent("Menu.Application.Window.Copy to new Image"));
			readonly Command m_copyWindowToNewActualSizeImage = new Command(new LIString("Command.Aphelion4.Application.CopyWindowToNewActualSizeImage"), new InputEvent("Menu.Application.Window.Copy to new Image (actual size)"));
			readonly Command m_about = new Command(new LIString("Command.Aphelion4.Application.About"), new InputEvent("Menu.Application.Help.About"));
			readonly Command m_helpContents = new Command(new LIString("Command.Aphelion4.Application.HelpContents"), new InputEvent("Menu.Application.Help.Aphelion Help"));
			readonly Command m_sDKHelp = new Command(new LIString("Command.Aphelion4.Application.SDKHelp"), new InputEvent("Menu.Application.Help.SDK Help"));
			readonly Command m_basicScriptHelp = new Command(new LIString("Command.Aphelion4.Application.BasicScriptHelp"), new InputEvent("Menu.Application.Help.BasicScript Help"));
			readonly Command m_videoTutorials = new Command(new LIString("Command.Aphelion4.Application.VideoTutorials"), new InputEvent("Menu.Application.Help.Online Video Tutorials"));
			/// <summary>
			/// A command with several input events fires from each listed source, so one handler
			/// serves both the 2D view context menu and the image gallery.
			/// </summary>
			readonly Command m_histogram = new Command(
				new LIString("Command.Aphelion4.Application.Histogram"), 
				new InputEvent("Menu.TwoDImageViewContextMenu.Histogram"),
				new InputEvent("Menu.ImageGallery.Histogram"));
			readonly Command m_statistics = new Command(
				new LIString("Command.Aphelion4.Application.Statistics"), 
				new InputEvent("Menu.TwoDImageViewContextMenu.Statistics"),
				new InputEvent("Menu.ImageGallery.Statistics"));
			readonly Command m_showImageViewProperties = new Command(
				new LIString("Command.Aphelion4.Application.ShowImageViewProperties"), 
				new InputEvent("Menu.TwoDImageViewContextMenu.Properties"),
				new InputEvent("Menu.ThreeDImageViewContextMenu.Properties"));
			readonly Command m_brightnessContrast = new Command(
				new LIString("Command.Aphelion4.Application.BrightnessContrast"),
				new InputEvent("Menu.Application.Image.Brightness / Contrast"),
				new InputEvent("Toolbar.Main.BrightnessContrast"));
			readonly Command m_pasteAsImage = new Command(new LIString("Command.Aphelion4.Application.PasteAsImage"), new InputEvent("Menu.Application.Edit.Paste As.Image"));
			readonly Command m_copyBandToNewImage = new Command(new LIString("Command.Aphelion4.Application.CopyBandToNewImage"), new InputEvent("Menu.TwoDImageViewContextMenu.Copy Band To New Image"));
			readonly Command m_convertToNewObjectSet = new Command(new LIString("Command.Aphelion4.Application.ConvertToNewObjectSet"), new InputEvent("Menu.TwoDImageViewContextMenu.Convert To New ObjectSet"));
			readonly Command m_openClassifierBuilder = new Command(new LIString("Command.Aphelion4.Application.OpenClassifierBuilder"), new InputEvent("Menu.Application.Tools.ClassifierBuilder"));
			readonly Command m_open3DMovieGenerator = new Command(new LIString("Command.Aphelion4.Application.3DMovieGenerator"), new InputEvent("Menu.Application.Tools.3DMovieGenerator"));
			readonly Command m_restoreDefaultLayout = new Command(new LIString("Command.Aphelion4.Application.RestoreDefaultLayout"), new InputEvent("Menu.Application.Window.Restore Default Layout"));
			readonly List<ICommand> m_attributeConversionCommands = new List<ICommand>();
			readonly Command m_incrustCalibrationBarInNewImage = new Command(new LIString("Command.Aphelion4.Application.IncrustCalibrationBarInNewImage"), new InputEvent("Menu.TwoDImageViewContextMenu.Incrust Calibration Bar in New Image"));

			/// <summary>
			/// Only commands passed to Add become members of the collection, and only members are
			/// enumerated when Application.Add registers shortcuts. SDK help, BasicScript help,
			/// video tutorials, band copy, object set conversion, classifier builder and movie
			/// generator are reachable only through their properties.
			/// </summary>
			public CommandCollection()
			{
				Add(m_exit);
				Add(m_copyWindowToClipboard);
				Add(m_saveWindowAsImage);
				Add(m_saveWindowAsActualSizeImage);
				Add(m_copyWindowToNewImage);
				Add(m_copyWindowToNewActualSizeImage);
				Add(m_helpContents);
				Add(m_about);
				Add(m_histogram);
				Add(m_statistics);
				Add(m_showImageViewProperties);
				Add(m_brightnessContrast);
				Add(m_pasteAsImage);
				Add(m_restoreDefaultLayout);
				Add(m_incrustCalibrationBarInNewImage);

				// Adds Ctrl+Alt+S as an extra trigger. GetShortcutKey(InputEvent) always lists
				// modifiers in the order Control, Alt, Shift, so this yields "Control,Alt,S" when
				// the state carries no separate key.
				m_saveWindowAsImage.InputEvents.Add(new InputEvent(new InputState(Keys.Control | Keys.Alt), false, KeyEventTypeEnum.KeyPressed, Keys.S));
				// Ctrl+Shift+S. The flags are written Shift|Control, but the shortcut string is
				// still "Control,Shift,S" because GetShortcutKey orders the modifiers itself.
				m_saveWindowAsActualSizeImage.InputEvents.Add(new InputEvent(new InputState(Keys.Shift | Keys.Control), false, KeyEventTypeEnum.KeyPressed, Keys.S));

				// These are starting values only. ShowImageViewProperties and BrightnessContrast
				// are recomputed whenever the current view changes, and the context-menu commands
				// are recomputed each time that menu opens.
				m_exit.Enabled = true;
				m_copyWindowToClipboard.Enabled = true;
				m_saveWindowAsImage.Enabled = true;
				m_about.Enabled = true;
				m_helpContents.Enabled = true;
				m_sDKHelp.Enabled = true;
				m_basicScriptHelp.Enabled = true;
				m_videoTutorials.Enabled = true;
				m_showImageViewProperties.Enabled = true;
				m_brightnessContrast.Enabled = true;
				// Reflects the clipboard as it is at construction; OnClipboardChanged keeps it
				// current after that.
				m_pasteAsImage.Enabled = System.Windows.Forms.Clipboard.ContainsImage();
				m_restoreDefaultLayout.Enabled = true;
			}

			#region Properties

			#region Exit
			/// <summary>
			/// Exit
			/// </summary>
			public Command Exit
			{
				get { return m_exit; }
			}
			#endregion		
	
			#region CopyWindowToClipboard
			/// <summary>
			/// CopyWindowToClipboard
			/// </summary>
			public Command CopyWindowToClipboard
			{
				get { return m_copyWindowToClipboard; }
			}
			#endregion		

			#region SaveWindowAsImage
			/// <summary>
			/// SaveWindowAsImage
			/// </summary>
			public Command SaveWindowAsImage
			{
				get { return m_saveWindowAsImage; }
			}
			#endregion		

			#region SaveWindowAsActualSizeImage
			/// <summary>
			/// SaveWindowAsActualSizeImage
			/// </summary>
			public Command SaveWindowAsActualSizeImage
			{
				get { return m_saveWindowAsActualSizeImage; }
			}
			#endregion		

			#region CopyWindowToNewImage
			/// <summary>
			/// CopyWindowToNewImage
			/// </summary>
			public Command CopyWindowToNewImage
			{
				get { return m_copyWindowToNewImage; }
			}
			#endregion		

			#region CopyWindowToNewActualSizeImage
			/// <summary>
			/// CopyWindowToNewActualSizeImage
			/// </summary>
			public Command CopyWindowToNewActualSizeImage
			{
				get { return m_copyWindowToNewActualSizeImage; }
			}
			#endregion		

			#region About
			/// <summary>
			/// About
			/// </summary>
			public Command About
			{
				get { return m_about; }
			}
			#endregion		

			#region HelpContents
			/// <summary>
			/// HelpContents
			/// </summary>
			public Command HelpContents
			{
				get { return m_helpContents; }
			}
			#endregion		

			#region SDKHelp
			/// <summary>
			/// SDKHelp
			/// </summary>
			public Command SDKHelp
			{
				get { return m_sDKHelp; }
			}
			#endregion		

			#region BasicScriptHelp
			/// <summary>
			/// BasicScriptHelp
			/// </summary>
			public Command BasicScriptHelp
			{
				get { return m_basicScriptHelp; }
			}
			#endregion		

			#region VideoTutorials
			/// <summary>
			/// VideoTutorials
			/// </summary>
			public Command VideoTutorials
			{
				get { return m_videoTutorials; }
			}
			#endregion		

			#region Histogram
			/// <summary>
			/// Histogram
			/// </summary>
			public Command Histogram
			{
				get { return m_histogram; }
			}
			#endregion

			#region Statistics
			/// <summary>
			/// Statistics
			/// </summary>
			public Command Statistics
			{
				get { return m_statistics; }
			}
			#endregion

			#region ShowImageViewProperties
			/// <summary>
			/// ShowImageViewProperties
			/// </summary>
			public Command ShowImageViewProperties
			{
				get { return m_showImageViewProperties; }
			}
			#endregion

			#region BrightnessContrast
			/// <summary>
			/// BrightnessContrast
			/// </summary>
			public Command BrightnessContrast
			{
				get { return m_brightnessContrast; }
			}
			#endregion

			#region PasteAsImage
			/// <summary>
			/// PasteAsImage
			/// </summary>
			public Command PasteAsImage
			{
				get { return m_pasteAsImage; }
			}
			#endregion

			#region CopyBandToNewImage
			/// <summary>
			/// CopyBandToNewImage
			/// </summary>
			public Command CopyBandToNewImage
			{
				get { return m_copyBandToNewImage; }
			}
			#endregion

			#region ConvertToNewObjectSet
			/// <summary>
			/// ConvertToNewObjectSet
			/// </summary>
			public Command ConvertToNewObjectSet
			{
				get { return m_convertToNewObjectSet; }
			}
			#endregion

			#region OpenClassifierBuilder
			
			public Command OpenClassifierBuilder
			{
				get { return m_openClassifierBuilder; }
			}
			#endregion
	
			#region Open3DMovieGenerator
			
			public Command Open3DMovieGenerator
			{
				get { return m_open3DMovieGenerator; }
			}
			#endregion
	
			#region RestoreDefaultLayout
			/// <summary>
			/// RestoreDefaultLayout
			/// </summary>
			public Command RestoreDefaultLayout
			{
				get { return m_restoreDefaultLayout; }
			}
			#endregion

			#region AttributeConversionCommands
			/// <summary>
			/// AttributeConversionCommands
			/// </summary>
			public List<ICommand> AttributeConversionCommands
			{
				get { return m_attributeConversionCommands; }
			}
			#endregion		

			#region IncrustCalibrationBarInNewImage
			/// <summary>
			/// IncrustCalibrationBarInNewImage
			/// </summary>
			public Command IncrustCalibrationBarInNewImage
			{
				get { return m_incrustCalibrationBarInNewImage; }
			}
			#endregion		

			#endregion

			internal void UpdateAttributeConversionCommands(IWindow window, IImage image)
			{
			}

			/// <summary>
			/// Forwards to the outer class's static converters, which read the attribute and the
			/// source image from the sending command's Tag.
			/// </summary>
			void OnToBinaryExecuting(object sender, IExecutionEventArgs e)
			{
				OnConvertToBinaryImageExecuting(sender, e);
			}

			void OnToLabelExecuting(object sender, IExecutionEventArgs e)
			{
				OnConvertToLabelImageExecuting(sender, e);
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// Every ILibrary loaded by InternalLoadLibrary, in load order. Terminate calls each one in
		/// this order.
		/// </summary>
		readonly static StrongCollection<ILibrary> m_libraries = new StrongCollection<ILibrary>();
		/// <summary>
		/// The subset of loaded libraries that also implement IActivityProvider, added at the same
		/// time as the library itself.
		/// </summary>
		internal readonly static StrongCollection<IActivityProvider> m_activityProviders = new StrongCollection<IActivityProvider>();
		/// <summary>
		/// Two separate Settings objects backing DefaultSettings and Settings. Each Read/Write
		/// method below names the object it touches.
		/// </summary>
		readonly static Settings.Settings m_defaultSettings = new Settings.Settings(true);
		readonly static Settings.Settings m_settings = new Settings.Settings(false);
		static AdministrationTool m_administrationTool = null;
		static CommandCollection m_commands = null;
		static ActivityCollection m_activities = null;
		static bool m_stopScript = false;
		static bool m_isInitializing = false;

		/// <summary>
		/// True only inside InternalLoadLibrary's Add call. While it is false,
		/// OnLibrariesItemAdding throws on any insertion into m_libraries.
		/// </summary>
		static bool m_allowLibraryInsertion = false;

		/// <summary>
		/// Keyed by the full name of a data interface, for example typeof(IImage).FullName. Values
		/// are extensions without a leading dot, filled in by the static constructor.
		/// </summary>
		readonly static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> m_preferredLoadExtensions = new Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>>();
		readonly static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> m_preferredSaveExtensions = new Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>>();

		readonly static HelpProvider m_helpProvider = new HelpProvider();
		readonly static HelpProvider m_sdkHelpProvider = new HelpProvider();
		static DrawingTool m_drawingTool = null;
		static Jaltevio.Images.ThreeD.SelectionTool m_selectionTool = null;

		readonly static LIString m_binaryCategory = new LIString("Image.Category.Binary");
		readonly static LIString m_calibrationBarPropertyName = new LIString("Property.Image.CalibrationBar");

		static CaptureTool m_captureTool;
		static Application m_instance;
		static string m_helpFile;
		internal static MainForm m_mainForm;
		internal static Project m_project = null;
		static WeakMulticastDelegate m_propertyChanging;
		static WeakMulticastDelegate m_propertyChanged;
		#endregion

		#region Constructor / Destructor
		/// <summary>
		/// Runs once, before the first use of Application. It resolves the help file, fills the
		/// extension tables, installs the library-insertion guard and hooks assembly loads.
		/// </summary>
		static Application()
		{
			// Add script help file
			string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			// The help file is expected in a Help folder three levels above the executable's
			// folder; FullName resolves the ".." segments into an absolute path. m_helpFile keeps
			// the path even when the file is absent, but the provider only receives it if the file
			// exists.
			m_helpFile = new FileInfo(path + @"\..\..\..\Help\" + Library.LocalizedString("Documentation.HelpFileName")).FullName;
			if (System.IO.File.Exists(m_helpFile))
				m_helpProvider.HelpNamespace = m_helpFile;

			// Documentation
			m_sdkHelpProvider.HelpNamespace = SDKHelpFileName;

			// Default file extensions
			m_preferredLoadExtensions.Add(typeof(IImage).FullName, 
				new StrongCollection<string>(new string[] { "asi", "tif", "tiff", "jpg", "jpeg", "jfif", "bmp", "png", "gif", "crw", "nef", "mos", "raf", "orf", "pef", "sr2", "arw", "x3f", "cr2", "dcr", "dng", "vtk" }));
			m_preferredLoadExtensions.Add(typeof(IObjectSet).FullName, 
				new StrongCollection<string>(new string[] { "aso", "tks" }));
			m_preferredSaveExtensions.Add(typeof(IImage).FullName, 
				new StrongCollection<string>(new string[] { "asi", "tif", "jpg", "jpeg", "bmp", "png", "vtk" }));
			m_preferredSaveExtensions.Add(typeof(IObjectSet).FullName, 
				new StrongCollection<string>(new string[] { "aso", "tks" }));
			m_preferredSaveExtensions.Add(typeof(IPointCloud).FullName, 
				new StrongCollection<string>(new string[] { "pcd", "ply", "las", "stl" }));

			// Any Add to Libraries now passes through the guard, so outside callers must go
			// through LoadLibrary.
			m_libraries.ItemAdding += OnLibrariesItemAdding;

			// Every assembly loaded into the domain from now on is checked by OnAssemblyLoad.
			AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoad;
		}

		public Application()
		{
		}
		#endregion

		/// <summary>
		/// Can load or not a library into Aphelion (private use)
		/// </summary>
		internal static bool InternalLoadLibrary(string fileName)
		{
			try
			{
				Assembly assembly = null;
				// If Helper.IsLoaded finds an assembly already loaded from this file, it is reused
				// instead of calling LoadFrom again. The library types are still instantiated
				// anew.
				if (!Helper.IsLoaded(fileName, ref assembly))
					assembly = Assembly.LoadFrom(fileName);

				foreach (Type type in assembly.GetTypes())
				{
					// Matches the interface by its full name and picks every type in the assembly
					// that implements it. Types that do not implement it give null here.
					if (type.GetInterface("Jaltevio.System.ILibrary") != null)
					{
						// Activator needs a public parameterless constructor. Initialize runs
						// before the library becomes visible in Libraries.
						ILibrary library = Activator.CreateInstance(type) as ILibrary;
						library.Initialize();

						// PropertyRestore raises m_allowLibraryInsertion for the span of this
						// block, so OnLibrariesItemAdding lets exactly this Add through.
						using (new PropertyRestore(typeof(Application), "m_allowLibraryInsertion", true))
						{
							m_libraries.Add(library);
						}

						if (library is IActivityProvider)
							m_activityProviders.Add((library as IActivityProvider));
					}
				}
			}
			catch (Exception e)
			{
				// A type-load failure wraps the real causes; only the first loader exception is
				// reported.
				if (e is ReflectionTypeLoadException)
				{
					e = (e as ReflectionTypeLoadException).LoaderExceptions[0];
				}

				string errorMessage = ExceptionHandler.GetExceptionMessage(e);
				string fileNameOnly = Path.GetFileName(fileName);

				// The skip prompt is shown only for libraries listed in the default plugin
				// settings, matched by full path or by bare file name. Any other failure goes to
				// the common exception handler.
				if (DefaultSettings.Plugins.Libraries.Contains(fileName) || DefaultSettings.Plugins.Libraries.Contains(fileNameOnly))
				{
					// The native message box needs no form, so a zero owner handle works while the
					// main form does not exist yet. If it returns 6, both spellings of the file
					// are removed from the default and the user plugin lists.
					if (RawMessageBox(MainForm != null ? MainForm.Handle : IntPtr.Zero, string.Format(Library.LocalizedString("ds.Aphelion failed to load '{0}'\n\nReason: {1}\n\nDo you want to skip this DLL the next time Aphelion starts ?"), fileNameOnly, errorMessage), Library.LocalizedString("Exception.Exception"), 262196) == 6)
					{
						DefaultSettings.Plugins.Libraries.Remove(fileName);
						DefaultSettings.Plugins.Libraries.Remove(fileNameOnly);
						Settings.Plugins.Libraries.Remove(fileName);
						Settings.Plugins.Libraries.Remove(fileNameOnly);
					}
				}
				else
				{
					ExceptionHandler.HandleException(e);
				}
				
				// Any failure returns false. Libraries from earlier types in the same assembly
				// that were already initialized and added stay in Libraries.
				return false;
			}

			return true;
		}

		static void OnLibrariesItemAdding(object sender, ICollectionEventArgs e)
		{
			// Only InternalLoadLibrary sets the flag; every other insertion throws.
			if (m_allowLibraryInsertion)
				return;

			throw new Exception(Library.LocalizedString("Use LoadLibrary to add libraries"));
		}

		/// <summary>
		/// Gets whether file can be opened or not
		/// </summary>
		public static bool CanOpenFile(string fileName)
		{
			// Checks readability with no conversion options.
			return CanOpenFile(fileName, ConversionOptionsEnum.None);
		}

		/// <summary>
		/// Gets whether file can be opened or not
		/// </summary>
		public static bool CanOpenFile(string fileName, ConversionOptionsEnum conversionOptions)
		{
			IException exception = null;
			// CanRead may change the options and report an exception through its parameters; this
			// overload discards both and keeps only the yes/no answer.
			return Globals.Readers.CanRead(fileName, ref conversionOptions, out exception);
		}


		/// <summary>
		/// Exits Aphelion
		/// </summary>
		public static void Exit()
		{
			// Closing the main form ends the application. m_mainForm must already be assigned.
			m_mainForm.Close();
		}

		/// <summary>
		/// Initializes the application
		/// </summary>
		internal static void Initialize()
		{
			// Setup order matters here. Tools and the command collection are created before their
			// handlers are attached. The CommandContainers list is created before OnInitialized
			// adds containers to it. Leftover temporary files from dead processes are removed
			// last.
			Jaltevio.Images.ThreeD.ClipView.ShowCopyToNewImage = true;
			Jaltevio.Images.ThreeD.ThresholdView.ShowButtons = 7;

			PointProperties.DefaultValues.Symbol = PointSymbolEnum.Target;
			CenterProperties.DefaultValues.Symbol = PointSymbolEnum.Target;

			m_administrationTool = new AdministrationTool();
			m_captureTool = new CaptureTool();
			// Must exist before the Executing handlers below are attached and before OnInitialized
			// registers the application as a command container.
			m_commands = new CommandCollection();
			m_activities = new ActivityCollection();
			m_drawingTool = new DrawingTool();
			m_selectionTool = new Jaltevio.Images.ThreeD.SelectionTool();
			// Copies the colour from the current settings once; later changes arrive through
			// OnObjectSetsSettingsPropertyChanged.
			m_selectionTool.SelectionColor = Settings.ObjectSets.ThreeDSelectionColor;

			// Unhandled exceptions on the UI thread are passed to the common handler instead of
			// ending the process.
			System.Windows.Forms.Application.ThreadException += OnThreadException;

			m_commands.Exit.Executing += OnExitExecuting;
			m_commands.CopyWindowToClipboard.Executing += OnCopyWindowToClipboardExecuting;
			m_commands.SaveWindowAsImage.Executing += OnSaveWindowAsImageExecuting;
			m_commands.SaveWindowAsActualSizeImage.Executing += OnSaveWindowAsActualSizeImageExecuting;
			m_commands.CopyWindowToNewImage.Executing += OnCopyWindowToNewImageExecuting;
			m_commands.CopyWindowToNewActualSizeImage.Executing += OnCopyWindowToNewActualSizeImageExecuting;
			m_commands.About.Executing += OnAboutExecuting;
			m_commands.HelpContents.Executing += OnHelpContentsExecuting;
			m_commands.SDKHelp.Executing += OnSDKHelpContentsExecuting;
			m_commands.BasicScriptHelp.Executing += OnBasicScriptHelpContentsExecuting;
			m_commands.VideoTutorials.Executing += OnVideoTutorialsExecuting;
			m_commands.Histogram.Executing += OnHistogramExecuting;
			m_commands.Statistics.Executing += OnStatisticsExecuting;
			m_commands.ShowImageViewProperties.Executing += OnShowImageViewPropertiesExecuting;
			m_commands.BrightnessContrast.Executing += OnBrightnessContrastExecuting;
			m_commands.PasteAsImage.Executing += OnPasteAsImageExecuting;
			m_commands.RestoreDefaultLayout.Executing += OnRestoreDefaultLayoutExecuting;
			m_commands.IncrustCalibrationBarInNewImage.Executing += OnIncrustCalibrationBarInNewImageExecuting;

			// Every key press in the focused control goes through OnFocusControlKeyDown, which
			// resolves it against the Shortcuts dictionary.
			FocusWatcher.FocusControlKeyDown += OnFocusControlKeyDown;
			Jaltevio.System.Clipboard.Changed += OnClipboardChanged;
			Settings.ObjectSets.PropertyChanged += OnObjectSetsSettingsPropertyChanged;

			// Delete and Ctrl+X become the shortcut keys "Delete" and "Control,X" for
			// DeleteSelection once OnInitialized registers the drawing tool as a container.
			m_drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.KeyPressed, Keys.Delete));
			m_drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.KeyPressed, Keys.X));

			#region Forbid commands when cursor is on a box, a combobox...if this is not true, clipboard functions will break
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.TextBox));
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.RichTextBox));
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.ComboBox));
			// These WinForms edit controls are not public types, so they are looked up by name.
			// The key handler compares the sender's exact type against this collection.
			NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.UpDownBase+UpDownEdit"));
			NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.DataGridTextBox"));
			NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.PropertyGridInternal.PropertyGridView+GridViewEdit"));
			#endregion

			// Commands
			CommandContainers = new List<Tuple<LIString, ICommandContainer>>();

			// Cleans up temporary files
			CleanUpTemporaryFiles(true);
		}

		/// <summary>
		/// Routes WinForms thread exceptions to the common handler.
		/// </summary>
		static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ExceptionHandler.HandleException(e.Exception);
		}

		/// <summary>
		/// Set by OnAssemblyLoad once the kriging assembly has loaded and the native probe returns
		/// non-zero.
		/// </summary>
		internal static bool m_krigingAvailable = false;
		static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
			try
			{
				// Check if kriging DLL is loaded and API is found
				if (e.LoadedAssembly.Location.ToLower().Contains("jaltevio.kriging.dll") == true)
				{
					// Any exception, whether from the probe or from reading Location, is swallowed
					// by the catch below and leaves the flag unchanged.
					m_krigingAvailable = (_Dummy(40) == 0) ? false : true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Terminate the application (called right before the application is closed - private use)
		/// </summary>
		internal static void Terminate()
		{
			// Deletes this process's own temporary files first, then terminates each loaded
			// library in load order, and the framework libraries last.
			CleanUpTemporaryFiles(false);

			foreach (ILibrary library in m_libraries)
			{
				library.Terminate();
			}

			Jaltevio.UI.One.Library.Terminate();
			Jaltevio.Core.Two.Library.Terminate();
			Jaltevio.Library.Terminate(false);
		}

		/// <summary>
		/// All of this runs only when at least one Initialized handler is attached; with none, the
		/// main-form handlers are not hooked and no container is registered.
		/// </summary>
		internal static void OnInitialized()
		{
			if (m_initialized != null)
			{
				MainForm.PropertyChanged += OnMainFormPropertyChanged;
				(MainForm.TwoDImageViewContextMenu.MenuObject as System.Windows.Forms.ToolStripDropDown).Opening += OnTwoDImageViewContextMenuOpening;

				// Subscribers are notified before the containers below are registered, so they
				// cannot rely on shortcuts being registered yet.
				m_initialized(null, EventArgs.Empty);

				// All five containers share one context. new Application() exposes the static
				// m_commands through ICommandContainer.Commands, so the application's own commands
				// are registered here.
				Add(new LIString("Aphelion4.CommandContainers.General"), DrawingTool);
				Add(new LIString("Aphelion4.CommandContainers.General"), MainForm.MultiZoomingTool.ZoomingTool);
				Add(new LIString("Aphelion4.CommandContainers.General"), MainForm.MultiImageViewTab);
				Add(new LIString("Aphelion4.CommandContainers.General"), Project);
				Add(new LIString("Aphelion4.CommandContainers.General"), new Application());
			}
		}

		#region Menu callbacks
		static void OnExitExecuting(object sender, IExecutionEventArgs e)
		{
			Exit();
		}

		/// <summary>
		/// Renders whichever control has focus into a bitmap on the clipboard; nothing happens when
		/// no control has focus.
		/// </summary>
		static void OnCopyWindowToClipboardExecuting(object sender, IExecutionEventArgs e)
		{
			System.Windows.Forms.Control focusControl = FocusWatcher.FocusControl;
			if (focusControl != null)
			{
				System.Windows.Forms.Clipboard.SetImage(ScreenCapture.ControlToBitmap(focusControl));
			}
		}

		static void OnSaveWindowAsImageExecuting(object sender, IExecutionEventArgs e)
		{
			System.Windows.Forms.Control focusControl = FocusWatcher.FocusControl;
			if (focusControl != null)
			{
				// The image exists only for the save; the using block disposes it once
				// SaveSnapshot returns.
				using (Image image = new Image())
				{
					Jaltevio.Images.Utility.Functions.ToImage(focusControl, image);
					SaveSnapshot(focusControl, image);
				}
			}
		}

		static void OnSaveWindowAsActualSizeImageExecuting(object sender, IExecutionEventArgs e)
		{
			// The actual-size variant only accepts an image view; any other focused control leaves
			// the command without effect.
			IImageView focusControl = FocusWatcher.FocusControl as IImageView;
			if (focusControl != null)
			{
				using (Image image = new Image())
				{
					Jaltevio.Images.Utility.Functions.ToImage(focusControl, image, true);
					SaveSnapshot(focusControl as System.Windows.Forms.Control, image);
				}
			}
		}

		static void OnCopyWindowToNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			System.Windows.Forms.Control focusControl = FocusWatcher.FocusControl;
			if (focusControl != null)
			{
				// The image is not disposed here, because the project collection now holds it.
				Image image = new Image();
				Jaltevio.Images.Utility.Functions.ToImage(focusControl, image);
				Project.Images.Add(image);
			}
		}

		static void OnCopyWindowToNewActualSizeImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImageView focusControl = FocusWatcher.FocusControl as IImageView;
			if (focusControl != null)
			{
				Image image = new Image();
				Jaltevio.Images.Utility.Functions.ToImage(focusControl, image, true);
				Project.Images.Add(image);
			}
		}

		static void OnAboutExecuting(object sender, IExecutionEventArgs e)
		{
			// Shown modally; the call returns when the box closes.
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog();
		}

		static void OnHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			// Uses m_helpFile directly, even when the static constructor found no file at that
			// path.
			Help.ShowHelp(m_mainForm, m_helpFile, HelpNavigator.TableOfContents);
		}

		static void OnSDKHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			Help.ShowHelp(m_mainForm, SDKHelpFileName, HelpNavigator.TableOfContents);
		}

		static void OnBasicScriptHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			// Below OS version 6.2 the help file is opened through Help.ShowHelp. Otherwise
			// OpenHlp.exe, next to the executing assembly, is started with the help file path as
			// its argument.
			if (Environment.OSVersion.Version.CompareTo(new Version(6, 2)) < 0)
				Help.ShowHelp(m_mainForm, BasicScriptHelpFileName, HelpNavigator.TableOfContents);
			else
			{
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\OpenHlp.exe";
				startInfo.Arguments = BasicScriptHelpFileName;
				System.Diagnostics.Process.Start(startInfo);
			}
		}

		static void OnVideoTutorialsExecuting(object sender, IExecutionEventArgs e)
		{
			// The French culture opens the French page; every other culture gets the English one.
			if (Settings.Identification.Culture == Aphelion4.Settings.Identification.CultureEnum.French)
				System.Diagnostics.Process.Start("http://www.tutorials.example/fr/videos/");
			else // English
				System.Diagnostics.Process.Start("http://www.tutorials.example/en/videos/");
		}

		static void OnStatisticsExecuting(object sender, IExecutionEventArgs e)
		{
			// Args is a WeakReference set when the context menu opened. If the image has since
			// been collected, or Args is something else, nothing is output.
			IImage sourceImage = e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			if (sourceImage != null)
			{
				Moments[] moments = null;
				Jaltevio.Images.Measurements.Functions.Moments(sourceImage, out moments);
				// The moments are formatted as text and sent to Output, followed by a line break.
				Instance.Output(StringConversionHelper.ToString(moments) + "\r\n");
			}
		}

		static void OnShowImageViewPropertiesExecuting(object sender, IExecutionEventArgs e)
		{
			// The same view serves both commands; only the boolean differs, and BrightnessContrast
			// passes true.
			m_mainForm.ImageViewPropertiesView.Show(m_mainForm, false);
		}

		static void OnBrightnessContrastExecuting(object sender, IExecutionEventArgs e)
		{
			m_mainForm.ImageViewPropertiesView.Show(m_mainForm, true);
		}

		static void OnPasteAsImageExecuting(object sender, IExecutionEventArgs e)
		{
			// Checks the clipboard again because Enabled may be out of date. A clipboard image
			// that is not a Bitmap reaches the Image constructor as null.
			if (System.Windows.Forms.Clipboard.ContainsImage())
			{
				System.Drawing.Bitmap bitmap = System.Windows.Forms.Clipboard.GetImage() as System.Drawing.Bitmap;
				Project.Images.Add(new Image(bitmap));
			}
		}

		static void OnRestoreDefaultLayoutExecuting(object sender, IExecutionEventArgs e)
		{
			// Rebuilds the docking layout from the main form's defaults.
			m_mainForm.InitializeDockPanel();
		}

		internal static void OnConvertToBinaryImageExecuting(object sender, IExecutionEventArgs e)
		{
			ISpatialAttribute attribute = null;
			Jaltevio.Geometry.ICoordinates size = null;
			// The Tag must be a WeakReference array holding the spatial attribute at index 0 and
			// the source image at index 1. Anything else, or a collected target, makes the command
			// do nothing.
			if (GetAttributeAndImageSize((sender as ICommand).Tag as WeakReference[], ref attribute, ref size))
			{
				Image image = new Image(size);

				image.SetCategory(PredefinedImageCategoryEnum.Binary, false);

				// Every object pixel is written with the value 1 into an image of the source's
				// spatial size.
				Jaltevio.ObjectSets.Utility.Functions.ToImage(attribute, image, (int)1);
				Application.Images.Add(image);
			}
		}

		internal static void OnConvertToLabelImageExecuting(object sender, IExecutionEventArgs e)
		{
			ISpatialAttribute attribute = null;
			Jaltevio.Geometry.ICoordinates size = null;
			if (GetAttributeAndImageSize((sender as ICommand).Tag as WeakReference[], ref attribute, ref size))
			{
				Image image = new Image(size);

				image.SetCategory(PredefinedImageCategoryEnum.Label, false);

				int count = attribute.ObjectSet.Objects.Count;
				// The label type must hold the key of the last object and at least 255. For
				// example, a last key of 300 picks a type that holds 300, while a last key of 12
				// still picks one holding 255.
				image.Format.NumericType = Jaltevio.System.Helper.ContainingNumericType(System.Math.Max(255, attribute.ObjectSet.Keys[count - 1].Value));

				// Each object's Key attribute value becomes its label in the image.
				Jaltevio.ObjectSets.Utility.Functions.ToImage(attribute, image, attribute.ObjectSet.Attributes["Key"]);
				Application.Images.Add(image);
			}
		}

		static void OnIncrustCalibrationBarInNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			// Works on the current multi-view item rather than the focused control, and uses the
			// same true flag that the actual-size handlers pass.
			IImageView imageView = m_mainForm.CurrentMultiImageViewItem.ImageViewWindow as IImageView;
			if (imageView != null)
			{
				Image image = new Image();
				Jaltevio.Images.Utility.Functions.ToImage(imageView, image, true);
				Application.Images.Add(image);
			}
		}
		#endregion

		static void OnObjectSetsSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Keeps the shared 3D selection tool in step with the object set settings; other
			// property names are ignored.
			if (e.PropertyName == "ThreeDSelectionMode")
			{
				m_selectionTool.SelectionMode = Settings.ObjectSets.ThreeDSelectionMode;
			}
			else if (e.PropertyName == "ThreeDSelectionColor")
			{
				m_selectionTool.SelectionColor = Settings.ObjectSets.ThreeDSelectionColor;
			}
		}

		static void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentMultiImageViewItem")
			{
				bool hasImage = false;
				// Only the first data item of the view is examined; the loop exits after one pass,
				// and an empty view leaves hasImage false.
				foreach (object data in m_mainForm.CurrentMultiImageViewItem.ImageViewWindow.Data)
				{
					hasImage = data is IImage || data is IDevice || data is IImageSource;
					break;
				}

				// Properties are available for any image-like data or any 3D item.
				// Brightness/contrast additionally needs a 2D item.
				m_commands.ShowImageViewProperties.Enabled = hasImage || m_mainForm.CurrentMultiImageViewItem.Dimension == 3;
				m_commands.BrightnessContrast.Enabled = hasImage && m_mainForm.CurrentMultiImageViewItem.Dimension == 2;
			}
		}

		static void OnTwoDImageViewContextMenuOpening(object sender, CancelEventArgs e)
		{
			// Recomputes the context-menu state from the first image in the current view each time
			// the menu opens.
			IWindow window = MainForm.CurrentMultiImageViewItem.ImageViewWindow;
			IImage image = Helper.GetFirstImage(window);

			bool chartAvailable = image != null && CurrentActivity.DefaultChartView != null;
			// The histogram needs an image, a default chart view in the current activity, and a
			// numeric type whose value is below 8255.
			Commands.Histogram.Enabled = chartAvailable && (int)image.Format.NumericType < 8255;

			// With no image the dimension is 0, so the dimension checks below fail before
			// image.Size or image.Category() are read.
			int dimension = image != null ? Jaltevio.Geometry.Helper.SpatialDimension(image.Size) : 0;
			int band = -1;
			if (image != null)
			{
				// The viewer at the image's index in the window data provides the displayed band;
				// -1 means no band-aware viewer.
				IMultiBandImageViewer viewer = (window as IImageView).Viewables()[window.Data.IndexOf(image)] as IMultiBandImageViewer;
				if (viewer != null)
					band = viewer.Band;
			}

			// Copying a band needs a 2D image with more than one band and a known current band.
			Commands.CopyBandToNewImage.Enabled = dimension == 2 && image.Size.B.HasValue && image.Size.B.Value > 1 && band >= 0;
			Commands.ConvertToNewObjectSet.Enabled = dimension == 2 && image.Category() == m_binaryCategory;
			Commands.UpdateAttributeConversionCommands(window, image);
			Commands.IncrustCalibrationBarInNewImage.Enabled = ExtendedPropertiesHelper.Find(image, m_calibrationBarPropertyName) != null;

			// WeakReferences let the menu pass the image to handlers without keeping it alive
			// after it leaves the project.
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Histogram").Args = new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Statistics").Args = new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Copy ROI(s) To New Image(s)").Args = new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Copy Band To New Image").Args = new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Convert To New ObjectSet").Args = new WeakReference(image);
		}

		#region Shortcut support determination
		/// <summary>
		/// Both dictionaries live in the user settings. Shortcuts maps a key string such as
		/// "Control,S" to the commands bound to it.
		/// </summary>
		static Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> Shortcuts { get { return Settings.Shortcuts.Dictionary; } }
		static Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> CommandsDictionary { get { return Settings.Shortcuts.CommandsDictionary; } }

		/// <summary>
		/// Builds the key string from the live modifier state plus the pressed key, leaving out the
		/// modifier keys themselves. Holding Ctrl and pressing S gives "Control,S"; pressing Ctrl
		/// alone gives "Control".
		/// </summary>
		static string GetShortcutKey(KeyEventArgs e)
		{
			List<Keys> shortcutKeys = new List<Keys>();

			if ((Control.ModifierKeys & Keys.Control) != 0)
				shortcutKeys.Add(Keys.Control);
			if ((Control.ModifierKeys & Keys.Alt) != 0)
				shortcutKeys.Add(Keys.Alt);
			if ((Control.ModifierKeys & Keys.Shift) != 0)
				shortcutKeys.Add(Keys.Shift);
			if (e.KeyCode != 0 && e.KeyCode != Keys.ControlKey && 
				e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.Menu)
				shortcutKeys.Add(e.KeyCode);

			if (shortcutKeys.Count != 0)
			{
				// string.Join writes each Keys value by its enum name, in the order Control, Alt,
				// Shift, key, which matches GetShortcutKey(InputEvent).
				return string.Join(",", shortcutKeys);
			}

			return null;
		}
		#endregion

		#region About shortcuts
		/// <summary>
		/// The press is ignored if shortcuts are off, if another handler already handled it, or if
		/// it comes from a text-entry control type, so typing and clipboard keys in edit boxes keep
		/// working.
		/// </summary>
		static void OnFocusControlKeyDown(object sender, KeyEventArgs e)
		{
			if (!ShortcutsEnabled)
				return;

			if (e.Handled)
				return;

			if (NoShortcutsTypes.Contains(sender.GetType()))
				return;

			string shortcutKey = GetShortcutKey(e);
			if (shortcutKey == null)
				return;

			// Ctrl+Z and Ctrl+Y reach the main form's undo stack directly, before the dictionary
			// lookup below, and only when the matching action is enabled.
			if (e.KeyData == (Keys.Z | Keys.Control))
			{
				if (m_mainForm.UndoableActionStack != null && m_mainForm.UndoableActionStack.Undo.Enabled)
				{
					m_mainForm.UndoableActionStack.Undo.Execute();
				}
			}
			else if (e.KeyData == (Keys.Y | Keys.Control))
			{
				if (m_mainForm.UndoableActionStack != null && m_mainForm.UndoableActionStack.Redo.Enabled)
				{
					m_mainForm.UndoableActionStack.Redo.Execute();
				}
			}

			if (!Shortcuts.ContainsKey(shortcutKey))
				return;

			// Of the commands bound to this key, only the first enabled one in registration order
			// runs.
			IEnumerable<ICommand> enabledKeyCommands = Shortcuts[shortcutKey].Where(cmd => cmd.Enabled);
			if (enabledKeyCommands.Count() >= 1)
			{
				enabledKeyCommands.First().Execute();
			}
		}
		#endregion

		/// <summary>
		/// Recovers the default settings
		/// </summary>
		internal static void WriteDefaultSettings()
		{
			// Writes the user settings object with the true flag, then reloads the defaults object
			// with the same flag.
			Aphelion4.Settings.Helper.WriteSettings(m_settings, true);
			Aphelion4.Settings.Helper.ReadSettings(m_defaultSettings, true);
		}

		/// <summary>
		/// Saves the settings to the file.
		/// </summary>
		internal static void WriteSettings()
		{
			Aphelion4.Settings.Helper.WriteSettings(m_settings, false);
		}

		/// <summary>
		/// Loads the default settings
		/// </summary>
		internal static void ReadDefaultSettings()
		{
			Aphelion4.Settings.Helper.ReadSettings(m_defaultSettings, true);
		}

		/// <summary>
		/// Loads the settings from the file
		/// </summary>
		internal static void ReadSettings()
		{
			// Reads into the user settings object twice, first with true and then with false;
			// whatever the second read assigns is what remains.
			Aphelion4.Settings.Helper.ReadSettings(m_settings, true);
			Aphelion4.Settings.Helper.ReadSettings(m_settings, false);
		}

		#region Properties
		/// <summary>
		/// A global switch; false makes OnFocusControlKeyDown return before any lookup.
		/// </summary>
		public static bool ShortcutsEnabled { get; set; } = true;

		/// <summary>
		/// Gets the full path to aphelion SDK help file
		/// </summary>
		internal static string SDKHelpFileName
		{
			// Recomputed on each access, from the same Help folder three levels above the
			// executable.
			get
			{
				string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
				return new FileInfo(path + @"\..\..\..\Help\Aphelion4.chm").FullName;
			}
		}

		/// <summary>
		/// Gets the full path to Basic Script help file
		/// </summary>
		internal static string BasicScriptHelpFileName
		{
			// Recomputed on each access; used both by Help.ShowHelp and as the OpenHlp.exe
			// argument.
			get
			{
				string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
				return new FileInfo(path + @"\..\..\..\Help\BasicScript.hlp").FullName;
			}
		}

		/// <summary>
		/// Libraries
		/// </summary>
		public static StrongCollection<ILibrary> Libraries
		{
			get { return m_libraries; }
		}

		/// <summary>
		/// DefaultSettings
		/// </summary>
		public static Settings.Settings DefaultSettings
		{
			get { return m_defaultSettings; }
		}

		/// <summary>
		/// Settings
		/// </summary>
		public static Settings.Settings Settings
		{
			get { return m_settings; }
		}
		
		/// <summary>
		/// PreferredLoadExtensions
		/// </summary>
		public static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> PreferredLoadExtensions
		{
			get { return m_preferredLoadExtensions; }
		}

		/// <summary>
		/// PreferredSaveExtensions
		/// </summary>
		public static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> PreferredSaveExtensions
		{
			get { return m_preferredSaveExtensions; }
		}

		/// <summary>
		/// Project
		/// </summary>
		public static Project Project
		{
			get { return m_project; }
		}
		
		/// <summary>
		/// Images
		/// </summary>
		public static IImageCollection Images
		{
			get { return Project.Images; }
		}

		/// <summary>
		/// ObjectSets
		/// </summary>
		public static IObjectSetCollection ObjectSets
		{
			get { return Project.ObjectSets; }
		}

		/// <summary>
		/// PointClouds
		/// </summary>
		public static IPointCloudCollection PointClouds
		{
			get { return Project.PointClouds; }
		}

		/// <summary>
		/// SelectedImage
		/// </summary>
		public static object SelectedImage
		{
			get { return m_mainForm.CurrentImage; }
		}

		/// <summary>
		/// HelpFile
		/// </summary>
		public static string HelpFile
		{
			get { return m_helpFile; }
		}

		/// <summary>
		/// HelpProvider
		/// </summary>
		public static HelpProvider HelpProvider
		{
			get { return m_helpProvider; }
		}

		/// <summary>
		/// SDKHelpProvider
		/// </summary>
		public static HelpProvider SDKHelpProvider
		{
			get { return m_sdkHelpProvider; }
		}

		/// <summary>
		/// Instance
		/// </summary>
		public static Application Instance
		{
			// Created on first access and reused after that. OnInitialized registers a separate
			// new Application, not this instance.
			get
			{
				if (m_instance == null)
					m_instance = new Application();

				return m_instance;
			}
		}

		/// <summary>
		/// Commands
		/// </summary>
		public static CommandCollection Commands
		{
			get { return m_commands; }
		}
		#endregion

		#region Events
		public static event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			// The weak delegate is created on the first subscription, so removing a handler before
			// any add does nothing.
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();

				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		public static event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();

				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}

		/// <summary>
		/// Backed by the same static fields as the explicit IApplication events, so subscribing
		/// through either reaches the same handlers.
		/// </summary>
		public static event EventHandler Initialized
		{
			add { m_initialized += value; }
			remove { m_initialized -= value; }
		}

		public static event EventHandler Terminating
		{
			add { m_terminating += value; }
			remove { m_terminating -= value; }
		}
		#endregion

		#region Script
		public void StartScript()
		{
			m_stopScript = false;
		}

		public void StopScript()
		{
			m_stopScript = true;
		}

		/// <summary>
		/// Pumps pending window messages, then cancels the script if StopScript was called
		/// meanwhile. The flag is cleared before throwing so the next script does not start
		/// cancelled.
		/// </summary>
		public static void DoEvents()
		{
			System.Windows.Forms.Application.DoEvents();

			if (m_stopScript)
			{
				m_stopScript = false;
				throw new Exception(Library.LocalizedString("Script execution cancelled"));
			}
		}
		#endregion

		/// <summary>
		/// Every registered container with its context; OnInitialized fills it and Remove takes
		/// entries out.
		/// </summary>
		public static List<Tuple<LIString, ICommandContainer>> CommandContainers { get; set; }

		/// <summary>
		/// Registers a container for shortcut handling. It reflects over the public ICommand
		/// properties of the container's command collection to set descriptions and drop excluded
		/// commands, registers the remaining members, and then follows later additions, removals
		/// and clears.
		/// </summary>
		public static void Add(LIString context, ICommandContainer commandContainer)
		{
			CommandContainers.Add(new Tuple<LIString, ICommandContainer>(context, commandContainer));

			// Update commands descriptions
			List<ICommand> remainingCommands = commandContainer.Commands.ToList();
			Type iCommandType = typeof(ICommand);
			// FlattenHierarchy with Instance finds inherited public command properties of the
			// concrete collection type, such as those of the nested CommandCollection.
			foreach (PropertyInfo property in commandContainer.Commands.GetType().GetProperties(BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy).
				Where(p => Jaltevio.System.Helper.IsDerivedFrom(p.PropertyType, iCommandType)))
			{
				// The collection's indexer also returns an ICommand; it is skipped because it
				// needs an index argument.
				if (property.Name == "Item")
					continue;

				ICommand cmd = property.GetValue(commandContainer.Commands, null) as ICommand;

				// A property marked ExcludeFromShortcuts is taken out of registration. Any other
				// property with a Description gets that text as its localized description,
				// prefixed with "ds.".
				if (property.GetCustomAttributes(typeof(Jaltevio.Commands.ExcludeFromShortcutsAttribute), false).Length == 0)
				{
					System.ComponentModel.DescriptionAttribute descriptionAttribute = property.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true).FirstOrDefault() as System.ComponentModel.DescriptionAttribute;
					if (descriptionAttribute != null)
					{
						cmd.Description = new LIString("ds." + descriptionAttribute.Description);
					}
				}
				else
				{
					if (remainingCommands.Contains(cmd)) remainingCommands.Remove(cmd);
				}
			}

			// Exclude some commands
			ExcludeFromShortcutsAttribute excludeFromShortcutsAttribute = commandContainer.GetType().GetCustomAttributes(typeof(ExcludeFromShortcutsAttribute), true).FirstOrDefault() as ExcludeFromShortcutsAttribute;
			// A container-level attribute can also exclude commands, by their Name.Value. Only the
			// first command with each name is removed.
			if (excludeFromShortcutsAttribute != null)
			{
				foreach (string name in excludeFromShortcutsAttribute.ExcludedCommands)
				{
					ICommand cmd = remainingCommands.FirstOrDefault(c => c.Name.Value == name);
					if (cmd != null)
						remainingCommands.Remove(cmd);
				}
			}

			foreach (var command in remainingCommands)
			{
				RegisterCommandShortcuts(command);
			}

			// Later changes to the collection register or unregister commands through the handlers
			// below.
			var commandCollection = commandContainer.Commands as ICollectionEvents;
			commandCollection.ItemAdded += OnCommandCollectionItemAdded;
			commandCollection.ItemRemoved += OnCommandCollectionItemRemoved;
			commandCollection.Clearing += OnCommandCollectionClearing;
		}

		static void RegisterCommandShortcuts(ICommand cmd)
		{
			// Add events of command's input events collections to enable shortkeys
			InputEventCollection coll = cmd.InputEvents as InputEventCollection;
			// The proxy handle identifies the input-event collection; a command already in the map
			// is not subscribed or added a second time.
			if (m_inputEventsToCommandMap.ContainsKey(coll.ProxyHandle.GetHandle()))
				return;
			coll.ItemAdded += OnCommandInputEventsItemAdded;
			coll.ItemRemoved += OnCommandInputEventsItemRemoved;
			coll.Clearing += OnCommandInputEventsClearing;

			// This map lets the input-event handlers find which command owns a changed collection.
			m_inputEventsToCommandMap.Add(coll.ProxyHandle.GetHandle(), cmd);

			Settings.Shortcuts.Add(cmd);

			// Adds the command under every shortcut key its current input events produce.
			UpdateShortcuts(cmd, true);
		}

		static void UnregisterCommandShortcuts(ICommand cmd)
		{
			// Undoes RegisterCommandShortcuts in the same order: handlers first, then the map
			// entry, the settings entry, and the dictionary keys.
			InputEventCollection coll = cmd.InputEvents as InputEventCollection;
			// Remove the old associated events
			coll.ItemAdded -= OnCommandInputEventsItemAdded;
			coll.ItemRemoved -= OnCommandInputEventsItemRemoved;
			coll.Clearing -= OnCommandInputEventsClearing;

			m_inputEventsToCommandMap.Remove(coll.ProxyHandle.GetHandle());

			Settings.Shortcuts.Remove(cmd);

			UpdateShortcuts(cmd, false);
		}

		static void OnCommandCollectionItemAdded(object sender, ICollectionEventArgs e)
		{
			// A command added to a registered collection gets its shortcuts at once.
			ICommand cmd = e.Item as ICommand;

			RegisterCommandShortcuts(cmd);
		}

		static void OnCommandCollectionItemRemoved(object sender, ICollectionEventArgs e)
		{
			ICommand cmd = e.Item as ICommand;

			UnregisterCommandShortcuts(cmd);
		}

		/// <summary>
		/// Clear is handled on the CallingClear phase, whose items are still enumerable here, so
		/// every command is unregistered one by one.
		/// </summary>
		static void OnCommandCollectionClearing(object sender, ICollectionEventArgs e)
		{
			if (e.EventType == CollectionEventTypeEnum.CallingClear)
			{
				foreach (var item in sender as ICommandCollection)
				{
					UnregisterCommandShortcuts(item);
				}
			}
		}

		/// <summary>
		/// Undoes Add for one container. The command's own collection handlers, map entry and
		/// shortcuts are dropped here, along with its entry in the commands dictionary by name.
		/// First throws if the container was never added.
		/// </summary>
		public static void Remove(ICommandContainer commandContainer)
		{
			foreach (Command cmd in commandContainer.Commands)
			{
				InputEventCollection coll = cmd.InputEvents as InputEventCollection;
				// Remove the old associated events
				coll.ItemAdded -= OnCommandInputEventsItemAdded;
				coll.ItemRemoved -= OnCommandInputEventsItemRemoved;
				coll.Clearing -= OnCommandInputEventsClearing;

				m_inputEventsToCommandMap.Remove(coll.ProxyHandle.GetHandle());

				// No support for "undo"
				CommandsDictionary.Remove(cmd.Name.Value);

				UpdateShortcuts(cmd, false);
			}

			// Remove context menu
			CommandContainers.Remove(CommandContainers.First(t => t.Item2 == commandContainer));

			var commandCollection = commandContainer.Commands as ICollectionEvents;
			commandCollection.ItemAdded -= OnCommandCollectionItemAdded;
			commandCollection.ItemRemoved -= OnCommandCollectionItemRemoved;
			commandCollection.Clearing -= OnCommandCollectionClearing;
		}

		public static IWindow ImageView(IImage image)
		{
			if (image == null)
				{ return null; }

			int imageDimension = Jaltevio.Geometry.Helper.SpatialDimension(image.Size);
			// A 3D image is shown through viewers inside a 3D view, so it is matched against each
			// viewer's Data rather than against the view's own data.
			if (imageDimension == 3)
			{
				foreach (var item in MainForm.MultiImageViewTab.ImageViews)
				{
					if (item is Jaltevio.Images.ThreeD.IImageView)
					{
						foreach (Jaltevio.Images.ThreeD.IViewer viewer in item.Data)
						{
							if (viewer.Data == image)
								{ return item as IWindow; }
						}
					}
				}

				return null;
			}

			// For 2D and other images, the first view whose data contains the image wins; null if
			// none does.
			foreach (var item in MainForm.MultiImageViewTab.ImageViews)
			{
				if (item.Data.Contains(image))
					{ return item as IWindow; }
			}

			return null;
		}

		#region Settings
		/// <summary>
		/// AdministrationTool
		/// </summary>
		public static AdministrationTool AdministrationTool
		{
			get { return m_administrationTool; }
		}
		
		/// <summary>
		/// DrawingTool
		/// </summary>
		public static DrawingTool DrawingTool
		{
			get { return m_drawingTool; }
		}
		
		/// <summary>
		/// SelectionTool
		/// </summary>
		public static Jaltevio.Images.ThreeD.SelectionTool SelectionTool
		{
			get { return m_selectionTool; }
		}

		/// <summary>
		/// CaptureTool
		/// </summary>
		public static CaptureTool CaptureTool
		{
			get { return m_captureTool; }
		}
		#endregion

		#region Assembly information
		/// <summary>
		/// Fileneme of default settings
		/// </summary>
		public static string DefaultSettingsFileName
		{
			get
			{
				System.Version version = AssemblyVersion;
				// Machine-wide folder per company, product and three-part version, for example
				// ...\Company\Product\4.2.1\App.config for an executable named App.exe.
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + AssemblyCompany + @"\" + AssemblyProduct + @"\" + version.ToString(3);
				string filename = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
				return folder + @"\" + filename + ".config";
			}
		}

		/// <summary>
		/// Fileneme of settings
		/// </summary>
		public static string SettingsFileName
		{
			get
			{
				System.Version version = AssemblyVersion;
				// Per-user counterpart of the default settings file, always named user.config.
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + AssemblyCompany + @"\" + AssemblyProduct + @"\" + version.ToString(3);
				return folder + @"\" + "user.config";
			}
		}

		/// <summary>
		/// Assembly product
		/// </summary>
		public static string AssemblyProduct
		{
			get
			{
				object[] attributes = 
					Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

				if (attributes.Length == 0)
					return "";

				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		/// <summary>
		/// Assembly company
		/// </summary>
		public static string AssemblyCompany
		{
			get
			{
				object[] attributes = 
					Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

				if (attributes.Length == 0)
					return "";

				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}

		/// <summary>
		/// System.Version
		/// </summary>
		public static System.Version AssemblyVersion
		{
			get
			{
				System.Version entryVersion = Assembly.GetEntryAssembly().GetName().Version;
				return new System.Version(entryVersion.Major, entryVersion.Minor, entryVersion.Build);
			}
		}

		/// <summary>
		/// Paths deleted at shutdown by CleanUpTemporaryFiles(false); the int keys are chosen by
		/// whoever adds entries.
		/// </summary>
		public static Jaltevio.System.Collections.Generic.Dictionary<int, string> TemporaryFiles = new Jaltevio.System.Collections.Generic.Dictionary<int, string>();

		public static string GetTemporaryFilePath(string extension)
		{
			// GetTempFileName creates an empty file to reserve a unique name. It is deleted at
			// once, and only its name is reused.
			string tempFileName = Path.GetTempFileName();

			try
			{ System.IO.File.Delete(tempFileName); }
			catch { }

			// Embeds this process id, for example "aphelion_4120_tmp3F2A.tif", so a later start
			// can tell whether the owning process is still running.
			return string.Format("{0}\\aphelion_{1}_{2}.{3}", Path.GetDirectoryName(tempFileName), Process.GetCurrentProcess().Id, Path.GetFileNameWithoutExtension(tempFileName), extension);
		}

		/// <summary>
		/// Deletes the temporary files of processes that no longer run, or those created by this one
		/// </summary>
		internal static void CleanUpTemporaryFiles(bool starting)
		{
			if (starting)
			{
				// At startup every "aphelion_*" file in the temp folder is checked; its owner is
				// alive only if its id matches a running process.
				string[] files = Directory.GetFiles(Path.GetTempPath(), "aphelion_*");
				if (files.Length != 0)
				{
					string[] processIds = Process.GetProcesses().Select(p => p.Id.ToString()).ToArray();
					foreach (string file in files)
					{
						// The second underscore-separated field is the process id:
						// "aphelion_4120_tmp3F2A.tif" gives "4120".
						string pid = Path.GetFileName(file).Split('_')[1];
						try
						{
							// Files whose process id is not running are deleted; a file still in
							// use makes Delete throw, which is ignored.
							if (processIds.FirstOrDefault(p => p == pid) == null)
								System.IO.File.Delete(file);
						}
						catch { }
					}
				}
			}
			else
			{
				// At shutdown only the files recorded in TemporaryFiles are deleted, and the
				// record is emptied whether or not each delete succeeded.
				foreach (var item in TemporaryFiles)
				{
					try
					{ System.IO.File.Delete(item.Value); }
					catch { }
				}

				TemporaryFiles.Clear();
			}
		}

		#endregion

		public static System.Resources.ResourceManager ResourceManager
		{
			get { return Properties.Resources.ResourceManager; }
		}

		#region MainForm
		/// <summary>
		/// Main form
		/// </summary>
		public static MainForm MainForm
		{
			get { return m_mainForm; }
		}
		#endregion

		/// <summary>
		/// IsInitializing
		/// </summary>
		public static bool IsInitializing
		{
			get { return m_isInitializing; }
			set { m_isInitializing = value; }
		}

		/// <summary>
		/// Activities
		/// </summary>
		public static ActivityCollection Activities
		{
			get { return m_activities; }
		}

		#region CurrentActivity
		static Activity m_currentActivity = null;

		/// <summary>
		/// CurrentActivity
		/// </summary>
		public static Activity CurrentActivity
		{
			get { return m_currentActivity; }
			set
			{
				// Activities not allowed for the current login state are treated as null, which
				// selects a fallback below.
				bool logged = AdministrationTool.Logged;

				if ((value != null) && (!value.IsAllowed(logged)))
					value = null;

				// Null selects the first allowed activity in collection order through a recursive
				// set, which takes the non-null path. If none is allowed, execution falls through
				// and the current activity is cleared.
				if (value == null)
				{
					foreach (Activity activity in Activities)
					{
						if (activity.IsAllowed(logged))
						{
							if (CurrentActivity != activity)
								CurrentActivity = activity;

							return;
						}
					}
				}

				// Setting the current value again fires no events.
				if (CurrentActivity == value)
					return;

				Activity oldValue = m_currentActivity;
				// Listeners see Changing with old and new values before the old activity is
				// deactivated, and Changed after the field is replaced.
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, null, "CurrentActivity", oldValue, value);
				if (m_currentActivity != null)
				{
					m_currentActivity.Active = false;
				}

				m_currentActivity = value;

				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", oldValue);

				// If activation throws, the field reverts to the old activity and Changed fires
				// again, with the rejected activity as the old value. A cancel is silent; other
				// errors are reported.
				if (m_currentActivity != null)
				{
					try
					{
						m_currentActivity.Active = true;
					}
					catch (CancelException)
					{
						m_currentActivity = oldValue;
						PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", value);
					}
					catch (Exception e)
					{
						ExceptionHandler.HandleException(e);
						m_currentActivity = oldValue;
						PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", value);
					}
				}
			}
		}
		#endregion

		#region IApplication Members

		public YesNoCancelEnum PromptLoad(object obj)
		{
			// With no reader for the object's type, the dialog is not shown and Cancel is
			// returned.
			IReaderCollection readerCollection = Helper.Readers(obj.GetType());
			if (readerCollection.Count > 0)
			{
				m_project.m_openFileDialog.Filter = Helper.GetFilter(readerCollection);
				m_project.m_openFileDialog.FileName = "";

				string fullName = obj.GetType().FullName;
				// The folder and filter index are remembered per type name, so each data type
				// reopens where it was last loaded from.
				if (m_project.m_storedFolders.ContainsKey(fullName))
				{
					m_project.m_openFileDialog.InitialDirectory = m_project.m_storedFolders[fullName].First;
					m_project.m_openFileDialog.FilterIndex = m_project.m_storedFolders[fullName].Second;
				}

				if (m_project.m_openFileDialog.ShowDialog(MainForm) == DialogResult.OK)
				{
					// Create lets the reader fill the passed object from the file, and
					// LoggingActivated turns on logging for the read.
					readerCollection.Read(m_project.m_openFileDialog.FileName, obj, ConversionOptionsEnum.Create | ConversionOptionsEnum.LoggingActivated);

					// After a successful load the remembered folder and filter index are replaced
					// or added.
					if (m_project.m_storedFolders.ContainsKey(fullName))
					{
						m_project.m_storedFolders[fullName] = new Pair<string, int>(Path.GetDirectoryName(m_project.m_openFileDialog.FileName), m_project.m_openFileDialog.FilterIndex);
					}
					else
					{
						m_project.m_storedFolders.Add(fullName, new Pair<string, int>(Path.GetDirectoryName(m_project.m_openFileDialog.FileName), m_project.m_openFileDialog.FilterIndex));
					}

					return YesNoCancelEnum.Yes;
				}
			}

			return YesNoCancelEnum.Cancel;
		}

		public YesNoCancelEnum PromptSave(object obj, bool requestConfirmation)
		{
			string name = "";

			// The dialog name is the saveable's FileName, or else its SuggestedFileName. Without
			// either it stays empty, and the confirmation text shows the type name instead.
			ISaveable saveable = obj as ISaveable;
			if (saveable != null)
			{
				if (!string.IsNullOrEmpty(saveable.FileName)) name = saveable.FileName;
				else if (!string.IsNullOrEmpty(saveable.SuggestedFileName)) name = saveable.SuggestedFileName;
			}

			if (requestConfirmation)
			{
				// Yes continues to the save. No returns No. Cancel or closing the box returns
				// Cancel without saving.
				switch (MessageBox.Show(string.Format(Library.LocalizedString("Aphelion4.Application.Do you want to save {0} ?"), (string.IsNullOrEmpty(name) ? obj.GetType().Name : name)), AssemblyProduct, MessageBoxButtons.YesNoCancel))
				{
					case DialogResult.Yes:
						break;

					case DialogResult.No:
						return YesNoCancelEnum.No;

					default:
						return YesNoCancelEnum.Cancel;
				}
			}

			IWriterCollection writerCollection = Helper.Writers(obj.GetType());

			m_project.m_saveFileDialog.Filter = Helper.GetFilter(writerCollection);
			m_project.m_saveFileDialog.FileName = name;

			string fullName = obj.GetType().FullName;
			if (m_project.m_storedFolders.ContainsKey(fullName))
			{
				m_project.m_saveFileDialog.InitialDirectory = m_project.m_storedFolders[fullName].First;
			}

			// A rooted existing FileName is written directly with no dialog; the dialog's FileName
			// was set to that same path above.
			if (saveable != null && !string.IsNullOrEmpty(saveable.FileName) && Path.IsPathRooted(saveable.FileName))
			{
				writerCollection.Write(m_project.m_saveFileDialog.FileName, obj, ConversionOptionsEnum.LoggingActivated);
				return YesNoCancelEnum.Yes;
			}

			if (m_project.m_saveFileDialog.ShowDialog(MainForm) == DialogResult.OK)
			{
				writerCollection.Write(m_project.m_saveFileDialog.FileName, obj, ConversionOptionsEnum.LoggingActivated);
				return YesNoCancelEnum.Yes;
			}
			
			return YesNoCancelEnum.Cancel;
		}

		/// <summary>
		/// Maps a requested type to one application-wide object. Activity types are looked up in
		/// Activities; unknown types, or a missing activity, return null rather than an empty
		/// array.
		/// </summary>
		public T[] Get<T>(bool firstOnly) where T : class
		{
			Type typeObject = typeof(T);
			if (Jaltevio.System.Helper.IsDerivedFrom(typeObject, typeof(Activity)))
			{
				T activity = Activities.Find<T>();

				if (activity == null)
					return null; 
				else 
					return new T[] { activity };
			}
			else if (typeObject.Equals(typeof(HelpProvider)))
				return new T[] { HelpProvider as T };
			else if (typeObject.Equals(typeof(Jaltevio.Drawing.IPaletteCollection)))
				return new T[] { Project.Palettes as T };
			else if (typeObject.Equals(typeof(Jaltevio.Drawing.IDrawingTool)) && m_drawingTool != null)
				return new T[] { m_drawingTool as T };
			else if (typeObject.Equals(typeof(Form)))
				return new T[] { MainForm as T };
			else if (typeObject.Equals(typeof(ProgressDialog)))
				return new T[] { MainForm.m_progressDialog as T };
			else if (typeObject.Equals(typeof(IResolutionCollection)))
				return new T[] { Settings.Calibration.Resolutions as T };
			else
				return null;
		}

		/// <summary>
		/// ListSeparator
		/// </summary>
		public string ListSeparator
		{
			get { return Settings.GeneralAppearance.ListSeparator; }
		}

		public bool LoadLibrary(string fileName)
		{
			return InternalLoadLibrary(fileName);
		}

		/// <summary>
		/// Explicit interface versions of the static events, sharing the same backing fields.
		/// </summary>
		event EventHandler IApplication.Initialized
		{
			add { m_initialized += value; }
			remove { m_initialized -= value; }
		}

		event EventHandler IApplication.Terminating
		{
			add { m_terminating += value; }
			remove { m_terminating -= value; }
		}

		static EventHandler m_initialized = null;
		static EventHandler m_terminating = null;
		#endregion

		#region IScriptableApplication Members


		IImageCollection IScriptableApplication.Images
		{
			get { return Project.Images; }
		}

		IObjectSetCollection IScriptableApplication.ObjectSets
		{
			get { return Project.ObjectSets; }
		}

		IPointCloudCollection IScriptableApplication.PointClouds
		{
			get { return Project.PointClouds; }
		}

		IWindow IScriptableApplication.ImageView(IImage image)
		{
			return ImageView(image);
		}

		IWindow IScriptableApplication.CurrentImageView
		{
			get
			{
				return m_mainForm.CurrentImageView;
			}
			set
			{
				m_mainForm.CurrentImageView = value;
			}
		}

		void IScriptableApplication.Activate(System.Windows.Forms.Control control)
		{
			// Marshals to the UI thread, since scripts may call this from another thread.
			m_mainForm.UIThread(() => TSActivate(control));
		}

		void TSActivate(System.Windows.Forms.Control control)
		{
			if (control == null)
				return;

			// Only 2D or 3D image views become the current view; any other control is just
			// focused.
			if (control is IImageView || control is Jaltevio.Images.ThreeD.IImageView)
			{
				m_mainForm.CurrentImageView = control as IWindow;
			}

			control.Focus();
		}

		public void Output(string text)
		{}
		#endregion

		#region ICommandContainer Members
		/// <summary>
		/// Exposes the static command collection, so every Application instance shares one set of
		/// commands.
		/// </summary>
		Jaltevio.Commands.ICommandCollection ICommandContainer.Commands
		{
			get { return Commands; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// Native entry point probed by OnAssemblyLoad.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Jaltevio.dll", EntryPoint = "_Dummy", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		static extern int _Dummy(int i);

		/// <summary>
		/// Direct Win32 message box used by InternalLoadLibrary, which can run before the main form
		/// exists.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "MessageBox")]
		static extern int RawMessageBox(IntPtr hWnd, string text, string caption, int options);
		#endregion

		#region ShortcutKey commands implementation

		/// <summary>
		/// Maps an input-event collection's proxy handle to the command that owns it.
		/// </summary>
		static Jaltevio.System.Collections.Generic.Dictionary<IntPtr, ICommand> m_inputEventsToCommandMap = new Jaltevio.System.Collections.Generic.Dictionary<IntPtr, ICommand>();

		/// <summary>
		/// Exact control types in which OnFocusControlKeyDown ignores key presses.
		/// </summary>
		public static TypeCollection NoShortcutsTypes = new TypeCollection();

		/// <summary>
		/// A new input event on a registered command adds that command under the event's key,
		/// creating the list on first use.
		/// </summary>
		static void OnCommandInputEventsItemAdded(object sender, ICollectionEventArgs e)
		{
			InputEventCollection coll = sender as InputEventCollection;
			ICommand cmd = m_inputEventsToCommandMap[coll.ProxyHandle.GetHandle()];

			string key = GetShortcutKey(e.Item as InputEvent);
			if (key == null)
				return;
			if (!Shortcuts.ContainsKey(key))
				Shortcuts.Add(key, new List<ICommand>());
			Shortcuts[key].Add(cmd);
		}

		/// <summary>
		/// Removes the command from the removed event's key and drops the key when its list becomes
		/// empty, so ContainsKey implies at least one command.
		/// </summary>
		static void OnCommandInputEventsItemRemoved(object sender, ICollectionEventArgs e)
		{
			InputEventCollection coll = sender as InputEventCollection;
			ICommand cmd = m_inputEventsToCommandMap[coll.ProxyHandle.GetHandle()];

			string key = GetShortcutKey(e.Item as InputEvent);
			if (key != null)
			{
				Shortcuts[key].Remove(cmd);
				if (Shortcuts[key].Count == 0)
					Shortcuts.Remove(key);
			}
		}

		/// <summary>
		/// Handled in the CallingClear phase, while the events are still in the collection, so each
		/// key can be computed and cleaned up.
		/// </summary>
		static void OnCommandInputEventsClearing(object sender, ICollectionEventArgs e)
		{
			if (e.EventType == CollectionEventTypeEnum.CallingClear)
			{
				InputEventCollection collection = sender as InputEventCollection;
				ICommand cmd = m_inputEventsToCommandMap[collection.ProxyHandle.GetHandle()];

				foreach (var item in collection)
				{
					string key = GetShortcutKey(item);
					if (key != null && Shortcuts.ContainsKey(key))
					{
						Shortcuts[key].Remove(cmd);
						if (Shortcuts[key].Count == 0)
							Shortcuts.Remove(key);
					}
				}
			}
		}

		/// <summary>
		/// Turns a registered input event into the same string format GetShortcutKey(KeyEventArgs)
		/// builds from a live press. Non-keyboard events return null and never become shortcuts.
		/// With Control and Shift flags and key S, the result is "Control,Shift,S".
		/// </summary>
		static string GetShortcutKey(InputEvent ie)
		{
			if (ie.EventType != InputEventTypeEnum.KeyDown &&
				ie.EventType != InputEventTypeEnum.KeyPressed &&
				ie.EventType != InputEventTypeEnum.KeyUp)
				return null;

			List<Keys> shortcutKeys = new List<Keys>();

			if ((ie.State.SpecialKeys & Keys.Control) != 0)
				shortcutKeys.Add(Keys.Control);
			if ((ie.State.SpecialKeys & Keys.Alt) != 0)
				shortcutKeys.Add(Keys.Alt);
			if ((ie.State.SpecialKeys & Keys.Shift) != 0)
				shortcutKeys.Add(Keys.Shift);
			if (ie.State.Key != 0)
				shortcutKeys.Add(ie.State.Key);
			if (ie.Key != 0)
				shortcutKeys.Add(ie.Key);

			if (shortcutKeys.Count != 0)
			{
				return string.Join(",", shortcutKeys);
			}

			return null;
		}

		/// <summary>
		/// Adds or removes the command under every key its input events produce. Removal drops
		/// empty lists, and List.Remove takes out only one occurrence.
		/// </summary>
		static void UpdateShortcuts(ICommand command, bool add)
		{
			foreach (Jaltevio.Windows.InputEvent ie in command.InputEvents)
			{
				string key = GetShortcutKey(ie);

				if (key != null)
				{
					if (add)
					{
						if (!Shortcuts.ContainsKey(key))
							Shortcuts.Add(key, new List<ICommand>());
						Shortcuts[key].Add(command);
					}
					else
					{
						if (Shortcuts.ContainsKey(key))
						{
							Shortcuts[key].Remove(command);
							if (Shortcuts[key].Count == 0)
								Shortcuts.Remove(key);
						}
					}
				}
			}
		}

		#endregion

		#region Save/Open/clipboard

		/// <summary>
		/// Clipboard access can throw while another process holds the clipboard; paste is then
		/// disabled until the next change.
		/// </summary>
		static void OnClipboardChanged(object sender, EventArgs e)
		{
			try
			{
				m_commands.PasteAsImage.Enabled = System.Windows.Forms.Clipboard.ContainsImage();
			}
			catch { m_commands.PasteAsImage.Enabled = false; }
		}

		/// <summary>
		/// Both outputs are null when the tag is missing or shorter than two. Size is set only when
		/// the source image is alive, and the result is true only when both weak targets are alive.
		/// </summary>
		static bool GetAttributeAndImageSize(WeakReference[] tag, ref ISpatialAttribute attribute, ref Jaltevio.Geometry.ICoordinates size)
		{
			if (tag == null)
			{
				attribute = null;
				size = null;
				return false;
			}

			if (tag.Length < 2)
			{
				attribute = null;
				size = null;
				return false;
			}
			
			attribute = tag[0].Target as ISpatialAttribute;
			IImage sourceImage = tag[1].Target as IImage;
			if (sourceImage != null)
			{
				// The size is cloned so that clearing the TCZ axis flags leaves the source image's
				// size untouched.
				size = ((sourceImage.Size as ICloneable).Clone() as Jaltevio.Geometry.Coordinates);
				size.Axes &= ~Jaltevio.Geometry.AxisEnum.TCZ;
			}

			return (attribute != null && sourceImage != null);
		}

		static void OnOpenClassifierBuilderExecuting(object sender, IExecutionEventArgs e)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\ClassifierBuilder.exe";
			System.Diagnostics.Process.Start(startInfo);
		}

		static void OnOpen3DMovieGeneratorExecuting(object sender, IExecutionEventArgs e)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\3DMovieGenerator.exe";
			System.Diagnostics.Process.Start(startInfo);
		}

		/// <summary>
		/// Builds a suggested file name, saves the single image through the project's save flow,
		/// and remembers the folder on success.
		/// </summary>
		static void SaveSnapshot(Control focusControl, Image image)
		{
			// Set a suggested file name
			if (focusControl is IImageView)
			{
				var imv = focusControl as IImageView;

				string baseName  = (imv.Data.Count > 0) && (imv.Data[0].Name() != null) ? imv.Data[0].Name().LocalizedString : null;

				if (!string.IsNullOrEmpty(baseName))
				{
					if (Directory.Exists(Settings.Files.LastSaveFolder))
					{
						// Filename without extension, used for testing
						image.SuggestedFileName = string.Format("{0}\\{1}{2}", Settings.Files.LastSaveFolder, baseName, Settings.Files.PreferredFileFormat[typeof(IImage)]);

						// If file already exists, add a number between parentheses
						int i = 2;
						// Numbers from 2 upward until the name is free. With folder F, base
						// "Cells" and format ".tif", if "Cells.tif" and "Cells (2).tif" exist, the
						// result is "F\Cells (3).tif".
						while (System.IO.File.Exists(image.SuggestedFileName))
						{
							image.SuggestedFileName = string.Format("{0}\\{1} ({3}){2}", Settings.Files.LastSaveFolder, baseName, Settings.Files.PreferredFileFormat[typeof(IImage)], i);
							i++;
						}
					}
					else
					{
						// Without an existing last-save folder, only the bare base name is
						// suggested.
						image.SuggestedFileName = baseName;
					}
				}
			}
			else
			{
				// Controls that are not image views get the localized snapshot name.
				image.SuggestedFileName = Library.LocalizedString("Window.Snapshot");
			}

			ISaveableCollection coll = new SaveableCollection();
			coll.Add(image);
			// LastSaveFolder is updated only when the save succeeds, so a cancelled dialog keeps
			// the previous folder.
			if (Project.Save(ref coll, false, false, false) == SaveDialogResultEnum.Succeeded)
				Settings.Files.LastSaveFolder = Path.GetDirectoryName(image.FileName);
		}
		#endregion
	}
	#endregion
}
