/*
 * Holds the program's process-wide state and top-level behaviour in static members behind a lazily
 * built singleton: loaded libraries, two layers of settings, the project, main form, activities,
 * tools and the application's own commands. The static constructor runs first and hands this
 * object to the library, sets help paths and fills the preferred extensions. Initialize then
 * builds tools and commands and hooks their handlers. OnInitialized raises Initialized and
 * registers command containers, and Terminate cleans up. Commands from every registered container
 * feed a shortcut table keyed by a text form of key combinations, which the focus watcher's
 * key-down handler looks up.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions;
using Jaltevio.Windows;
using Jaltevio.Scripting;
using Jaltevio.Drawing;
using Jaltevio.Images.Frequency;
using Aphelion4.Activities;
using Aphelion4.Administration;
using Aphelion4.Interactors;
using Aphelion4.Projects;
using LIString = Jaltevio.System.LIString;
using WeakReference = System.WeakReference;
using ILibrary = Jaltevio.System.ILibrary;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Exception = System.Exception;
using Object = System.Object;
using File = System.IO.File;
using ICloneable = System.ICloneable;

namespace Aphelion4
{
	/// <summary>
	/// Main class for Aphelion business logic
	/// </summary>
	public class Application : IScriptableApplication, IApplication, ICommandContainer
	{
		#region Native
		/// <summary>
		/// Native entry point in the core library, called with integer codes. Its non-zero results
		/// gate the 3D movie generator command and the kriging flag.
		/// </summary>
		[DllImport("Jaltevio.dll", EntryPoint = "_Dummy", CallingConvention = CallingConvention.Cdecl)]
		static extern int _Dummy(int i);
		/// <summary>
		/// Raw Win32 MessageBox. InternalLoadLibrary passes IntPtr.Zero as owner when no main form
		/// exists yet, and MB_TOPMOST keeps the prompt above other windows. The constants below are
		/// the standard Win32 flag and result codes it combines and compares.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "MessageBox")]
		static extern int RawMessageBox(IntPtr hWnd, string text, string caption, int options);
		const int MB_YESNO= 0x4;
		const int MB_ICONWARNING= 0x30;
		const int MB_TOPMOST= 0x40000;
		const int IDYES= 6;
		#endregion
		#region Events
		/// <summary>
		/// The static event and the explicit IApplication.Initialized below share m_initialized, so
		/// a handler added through either one is raised by OnInitialized. OnInitialized does its
		/// work only when this delegate is non-null.
		/// </summary>
		public static event EventHandler Initialized
		{
			add
			{
				m_initialized+= value;
			}
			remove
			{
				m_initialized-= value;
			}
		}
		static EventHandler m_initialized= null;
		/// <summary>
		/// The static event and the explicit IApplication.Terminating share m_terminating, so both
		/// routes add to and remove from the same delegate.
		/// </summary>
		public static event EventHandler Terminating
		{
			add
			{
				m_terminating+= value;
			}
			remove
			{
				m_terminating-= value;
			}
		}
		static EventHandler m_terminating= null;
		event EventHandler IApplication.Initialized
		{
			add
			{
				m_initialized+= value;
			}
			remove
			{
				m_initialized-= value;
			}
		}
		event EventHandler IApplication.Terminating
		{
			add
			{
				m_terminating+= value;
			}
			remove
			{
				m_terminating-= value;
			}
		}
		/// <summary>
		/// Created by the first add. A remove before any add does nothing. The CurrentActivity
		/// setter fires it through PropertyChangeEventsHelper, which receives null when nothing
		/// ever subscribed.
		/// </summary>
		static WeakMulticastDelegate m_propertyChanging;
		public static event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging==null)
				{
					m_propertyChanging= new WeakMulticastDelegate();
				}
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging!=null)
				{
					m_propertyChanging.Remove(value);
				}
			}
		}
		/// <summary>
		/// Lazily created like m_propertyChanging. The CurrentActivity setter fires it after a
		/// change and again when a new activity refuses activation.
		/// </summary>
		static WeakMulticastDelegate m_propertyChanged;
		public static event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged==null)
				{
					m_propertyChanged= new WeakMulticastDelegate();
				}
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged!=null)
				{
					m_propertyChanged.Remove(value);
				}
			}
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Holds no state of its own, because every member reads static fields. OnInitialized can
		/// therefore register a fresh instance as a command container, and it still exposes the
		/// shared m_commands.
		/// </summary>
		public Application()
		{
		}
		/// <summary>
		/// Runs before any static member is used, after the static field initializers, so
		/// m_libraries, the extension dictionaries and both help providers already exist here. It
		/// sets the help namespace only when the localized help file exists. It makes Libraries
		/// reject direct additions, watches assembly loads, and hands the singleton to the library
		/// by reflection. That reflection read of Instance is the first one, so it creates the
		/// object.
		/// </summary>
		static Application()
		{
			NoShortcutsTypes= new TypeCollection();
			string directory= Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			// The path climbs three folders from the executable's folder. Example: an executable
			// in C:\A\B\C\D gives C:\A\Help\ plus the localized file name, with FileInfo.FullName
			// collapsing the ..\ parts.
			m_helpFile= new FileInfo(directory + "\\..\\..\\..\\Help\\" + Jaltevio.Library.LocalizedString("Documentation.HelpFileName")).FullName;
			if (File.Exists(m_helpFile))
			{
				m_helpProvider.HelpNamespace= m_helpFile;
			}
			m_sdkHelpProvider.HelpNamespace= SDKHelpFileName;
			#region Preferred extensions
			// Keys are interface full names and values are extensions in order of preference.
			// Images can load more formats than they save, object sets use the same two both ways,
			// and point clouds have save extensions only.
			m_preferredLoadExtensions.Add(typeof(Jaltevio.Images.IImage).FullName, new StrongCollection<string>(new string[] {"asi", "tif", "tiff", "jpg", "jpeg", "jfif", "bmp", "png", "gif", "crw", "nef", "mos", "raf", "orf", "pef", "sr2", "arw", "x3f", "cr2", "dcr", "dng", "vtk" }));
			m_preferredLoadExtensions.Add(typeof(Jaltevio.ObjectSets.IObjectSet).FullName, new StrongCollection<string>(new string[] {"aso", "tks" }));
			m_preferredSaveExtensions.Add(typeof(Jaltevio.Images.IImage).FullName, new StrongCollection<string>(new string[] {"asi", "tif", "jpg", "jpeg", "bmp","png", "vtk" }));
			m_preferredSaveExtensions.Add(typeof(Jaltevio.ObjectSets.IObjectSet).FullName, new StrongCollection<string>(new string[] {"aso", "tks" }));
			m_preferredSaveExtensions.Add(typeof(Jaltevio.PointClouds.IPointCloud).FullName, new StrongCollection<string>(new string[] {"pcd", "ply", "las", "stl" }));
			#endregion
			// Any Add to Libraries made outside InternalLoadLibrary throws from
			// OnLibrariesItemAdding.
			m_libraries.ItemAdding+= OnLibrariesItemAdding;
			// Watched so that loading the kriging assembly updates m_krigingAvailable, whenever in
			// the session that happens.
			AppDomain.CurrentDomain.AssemblyLoad+= OnAssemblyLoad;
			// The library's scripts and views reach the program through Library.Application and
			// Library.ScriptableApplication, which only the program can hand over: at its first
			// use, before the libraries initialize (the UI library then listens to Initialized).
			typeof(Jaltevio.Library).GetField("m_application", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Instance);
			typeof(Jaltevio.Library).GetField("m_scriptableApplication", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Instance);
		}
		#endregion
		#region Instance
		static Application m_instance;
		/// <summary>
		/// Lazily created on first read. The static constructor's reflection calls are that first
		/// read, so the library holds this same object.
		/// </summary>
		public static Application Instance
		{
			get
			{
				if (m_instance==null)
				{
					m_instance= new Application();
				}
				return m_instance;
			}
		}
		#endregion
		#region Libraries
		/// <summary>
		/// Only InternalLoadLibrary can add here, because OnLibrariesItemAdding throws otherwise.
		/// Terminate calls each library's Terminate in this collection's order.
		/// </summary>
		static StrongCollection<ILibrary> m_libraries= new StrongCollection<ILibrary>();
		public static StrongCollection<ILibrary> Libraries
		{
			get
			{
				return m_libraries;
			}
		}
		#endregion
		#region ActivityProviders
		/// <summary>
		/// Loaded libraries that also implement IActivityProvider, added right after the library
		/// joins m_libraries.
		/// </summary>
		internal static StrongCollection<IActivityProvider> m_activityProviders= new StrongCollection<IActivityProvider>();
		#endregion
		#region Settings
		/// <summary>
		/// Two settings objects: the defaults, constructed with true, and the user's settings,
		/// constructed with false. ReadSettings loads both layers into m_settings, and
		/// WriteDefaultSettings turns the user's settings into new defaults.
		/// </summary>
		static Settings.Settings m_defaultSettings= new Settings.Settings(true);
		public static Settings.Settings DefaultSettings
		{
			get
			{
				return m_defaultSettings;
			}
		}
		static Settings.Settings m_settings= new Settings.Settings(false);
		public static Settings.Settings Settings
		{
			get
			{
				return m_settings;
			}
		}
		/// <summary>
		/// Read through the user settings on every call, so a changed separator takes effect at
		/// once.
		/// </summary>
		public string ListSeparator
		{
			get
			{
				return Settings.GeneralAppearance.ListSeparator;
			}
		}
		#endregion
		#region AdministrationTool
		/// <summary>
		/// Null until Initialize creates it. The CurrentActivity setter reads its Logged state to
		/// decide which activities are allowed.
		/// </summary>
		static AdministrationTool m_administrationTool= null;
		public static AdministrationTool AdministrationTool
		{
			get
			{
				return m_administrationTool;
			}
		}
		#endregion
		#region Commands
		/// <summary>
		/// Null until Initialize. The explicit ICommandContainer.Commands below returns this same
		/// static collection, so every Application instance exposes the same commands.
		/// </summary>
		static Application.CommandCollection m_commands= null;
		public static Application.CommandCollection Commands
		{
			get
			{
				return m_commands;
			}
		}
		ICommandCollection ICommandContainer.Commands
		{
			get
			{
				return m_commands;
			}
		}
		/// <summary>
		/// Holds the fixed set of application commands and, in binary/label pairs, the attribute
		/// conversion commands that are rebuilt each time the 2D image view's context menu opens.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			/// <summary>
			/// Field initializers run before this body, so every command field is built when it is
			/// added. The commands given no state here get their enabled state from
			/// OnTwoDImageViewContextMenuOpening and OnMainFormPropertyChanged.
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
				Add(m_sDKHelp);
				Add(m_basicScriptHelp);
				Add(m_videoTutorials);
				Add(m_about);
				Add(m_histogram);
				Add(m_statistics);
				Add(m_showImageViewProperties);
				Add(m_brightnessContrast);
				Add(m_pasteAsImage);
				Add(m_restoreDefaultLayout);
				Add(m_copyROIToNewImage);
				Add(m_copyBandToNewImage);
				Add(m_convertToNewObjectSet);
				Add(m_openClassifierBuilder);
				Add(m_open3DMovieGenerator);
				Add(m_incrustCalibrationBarInNewImage);
                // Adds Ctrl+Alt+S to saving the focused window as an image and Ctrl+Shift+S to the
                // actual-size save. They enter the shortcut table once this collection's container
                // is registered through Add.
                m_saveWindowAsImage.InputEvents.Add(new InputEvent(new InputState(Keys.Control|Keys.Alt), false, KeyEventTypeEnum.ketDown, Keys.S));
                m_saveWindowAsActualSizeImage.InputEvents.Add(new InputEvent(new InputState(Keys.Shift|Keys.Control), false, KeyEventTypeEnum.ketDown, Keys.S));
                m_exit.Enabled= true;
				m_copyWindowToClipboard.Enabled= true;
				m_saveWindowAsImage.Enabled= true;
				m_about.Enabled= true;
				m_helpContents.Enabled= true;
				m_sDKHelp.Enabled= true;
				m_basicScriptHelp.Enabled= true;
				m_videoTutorials.Enabled= true;
				m_showImageViewProperties.Enabled= true;
				m_brightnessContrast.Enabled= true;
				// Starts from what the clipboard holds now. OnClipboardChanged keeps it current
				// afterwards.
				m_pasteAsImage.Enabled= System.Windows.Forms.Clipboard.ContainsImage();
				m_restoreDefaultLayout.Enabled= true;
				m_openClassifierBuilder.Enabled= true;
				// Enabled only when the native call with code 0 returns non-zero.
				m_open3DMovieGenerator.Enabled= _Dummy(0)!=0;

            }

            #region Exit
            /// <summary>
            /// Each command pairs a localized name key with the input events it answers to, here a
            /// dotted menu path.
            /// </summary>
            Command m_exit= new Command
            (
                new LIString("Command.Aphelion4.Application.Exit"),
                new InputEvent("Menu.Application.File.Exit")
            );
			public Command Exit
			{
				get
				{
					return m_exit;
				}
			}
			#endregion
			#region CopyWindowToClipboard
			Command m_copyWindowToClipboard= new Command
			(
				new LIString("Command.Aphelion4.Application.CopyWindowToClipboard"),
				new InputEvent("Menu.Application.Window.Copy To Clipboard")
			);
			public Command CopyWindowToClipboard
			{
				get
				{
					return m_copyWindowToClipboard;
				}
			}
			#endregion
			#region SaveWindowAsImage
			Command m_saveWindowAsImage= new Command
			(
				new LIString("Command.Aphelion4.Application.SaveWindowAsImage"),
				new InputEvent("Menu.Application.Window.Save As Image")
			);
			public Command SaveWindowAsImage
			{
				get
				{
					return m_saveWindowAsImage;
				}
			}
			#endregion
			#region SaveWindowAsActualSizeImage
			Command m_saveWindowAsActualSizeImage= new Command
			(
				new LIString("Command.Aphelion4.Application.SaveWindowAsActualSizeImage"),
				new InputEvent("Menu.Application.Window.Save As Actual Size Image")
			);
			public Command SaveWindowAsActualSizeImage
			{
				get
				{
					return m_saveWindowAsActualSizeImage;
				}
            }
            #endregion
            #region CopyWindowToNewImage
            Command m_copyWindowToNewImage = new Command
            (
                new LIString("Command.Aphelion4.Application.CopyWindowToNewImage"),
                new InputEvent("Menu.Application.Window.Copy to new Image")
            );
			public Command CopyWindowToNewImage
			{
				get
				{
					return m_copyWindowToNewImage;
				}
			}
			#endregion
			#region CopyWindowToNewActualSizeImage
			Command m_copyWindowToNewActualSizeImage= new Command
			(
				new LIString("Command.Aphelion4.Application.CopyWindowToNewActualSizeImage"),
				new InputEvent("Menu.Application.Window.Copy to new Image (actual size)")
			);
			public Command CopyWindowToNewActualSizeImage
			{
				get
				{
					return m_copyWindowToNewActualSizeImage;
				}
			}
            #endregion
            #region RestoreDefaultLayout
            Command m_restoreDefaultLayout= new Command
			(
				new LIString("Command.Aphelion4.Application.RestoreDefaultLayout"),
				new InputEvent("Menu.Application.Window.Restore Default Layout")
			);
			public Command RestoreDefaultLayout
			{
				get
				{
					return m_restoreDefaultLayout;
				}
			}
			#endregion
			#region About
			Command m_about= new Command
			(
				new LIString("Command.Aphelion4.Application.About"),
				new InputEvent("Menu.Application.Help.About")
			);
			public Command About
			{
				get
				{
					return m_about;
				}
			}
			#endregion
			#region HelpContents
			Command m_helpContents= new Command
			(
				new LIString("Command.Aphelion4.Application.HelpContents"),
				new InputEvent("Menu.Application.Help.Aphelion Help")
			);
			public Command HelpContents
			{
				get
				{
					return m_helpContents;
				}
			}
			#endregion
			#region SDKHelp
			Command m_sDKHelp= new Command
			(
				new LIString("Command.Aphelion4.Application.SDKHelp"),
				new InputEvent("Menu.Application.Help.SDK Help")
			);
			public Command SDKHelp
			{
				get
				{
					return m_sDKHelp;
				}
			}
			#endregion
			#region BasicScriptHelp
			Command m_basicScriptHelp= new Command
			(
				new LIString("Command.Aphelion4.Application.BasicScriptHelp"),
				new InputEvent("Menu.Application.Help.BasicScript Help")
			);
			public Command BasicScriptHelp
			{
				get
				{
					return m_basicScriptHelp;
				}
			}
			#endregion
			#region VideoTutorials
			Command m_videoTutorials= new Command
			(
				new LIString("Command.Aphelion4.Application.VideoTutorials"),
				new InputEvent("Menu.Application.Help.Online Video Tutorials")
			);
			public Command VideoTutorials
			{
				get
				{
					return m_videoTutorials;
				}
			}
			#endregion
			#region Histogram
			/// <summary>
			/// One command answers both the 2D view context menu and the image gallery menu. The
			/// image it works on arrives in e.Args.
			/// </summary>
			Command m_histogram= new Command
			(
				new LIString("Command.Aphelion4.Application.Histogram"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Histogram"),
				new InputEvent("Menu.ImageGallery.Histogram")
			);
			public Command Histogram
			{
				get
				{
					return m_histogram;
				}
			}
			#endregion
			#region Statistics
			Command m_statistics= new Command
			(
				new LIString("Command.Aphelion4.Application.Statistics"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Statistics"),
				new InputEvent("Menu.ImageGallery.Statistics")
			);
			public Command Statistics
			{
				get
				{
					return m_statistics;
				}
			}
			#endregion
			#region ShowImageViewProperties
			Command m_showImageViewProperties= new Command
			(
				new LIString("Command.Aphelion4.Application.ShowImageViewProperties"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Properties"),
				new InputEvent("Menu.ThreeDImageViewContextMenu.Properties")
			);
			public Command ShowImageViewProperties
			{
				get
				{
					return m_showImageViewProperties;
				}
			}
			#endregion
			#region BrightnessContrast
			Command m_brightnessContrast= new Command
			(
				new LIString("Command.Aphelion4.Application.BrightnessContrast"),
				new InputEvent("Menu.Application.Image.Brightness / Contrast"),
				new InputEvent("Toolbar.Main.BrightnessContrast")
			);
			public Command BrightnessContrast
			{
				get
				{
					return m_brightnessContrast;
				}
			}
			#endregion
			#region PasteAsImage
			Command m_pasteAsImage= new Command
			(
				new LIString("Command.Aphelion4.Application.PasteAsImage"),
				new InputEvent("Menu.Application.Edit.Paste As.Image")
			);
			public Command PasteAsImage
			{
				get
				{
					return m_pasteAsImage;
				}
			}
			#endregion
			#region CopyROIToNewImage
			Command m_copyROIToNewImage= new Command
			(
				new LIString("Command.Aphelion4.Application.CopyROIToNewImage"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Copy ROI(s) To New Image(s)")
			);
			public Command CopyROIToNewImage
			{
				get
				{
					return m_copyROIToNewImage;
				}
			}
			#endregion
			#region CopyBandToNewImage
			Command m_copyBandToNewImage= new Command
			(
				new LIString("Command.Aphelion4.Application.CopyBandToNewImage"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Copy Band To New Image")
			);
			public Command CopyBandToNewImage
			{
				get
				{
					return m_copyBandToNewImage;
				}
			}
			#endregion
            #region ConvertToNewObjectSet
            Command m_convertToNewObjectSet= new Command
			(
				new LIString("Command.Aphelion4.Application.ConvertToNewObjectSet"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Convert To New ObjectSet")
			);
			public Command ConvertToNewObjectSet
			{
				get
				{
					return m_convertToNewObjectSet;
				}
			}
            #endregion
            #region AttributeConversions
            /// <summary>
            /// Items always come in pairs: index i is the binary conversion and i+1 the label
            /// conversion for the same attribute.
            /// </summary>
            List<ICommand> m_attributeConversionCommands= new List<ICommand>();
			public List<ICommand> AttributeConversionCommands
			{
				get
				{
					return m_attributeConversionCommands;
				}
			}
            #endregion
            #region OpenClassifierBuilder
            Command m_openClassifierBuilder= new Command
			(
				new LIString("Command.Aphelion4.Application.OpenClassifierBuilder"),
				new InputEvent("Menu.Application.Tools.ClassifierBuilder")
			);
			public Command OpenClassifierBuilder
			{
				get
				{
					return m_openClassifierBuilder;
				}
			}
			#endregion
			#region Open3DMovieGenerator
			Command m_open3DMovieGenerator= new Command
			(
				new LIString("Command.Aphelion4.Application.3DMovieGenerator"),
				new InputEvent("Menu.Application.Tools.3DMovieGenerator")
			);
			public Command Open3DMovieGenerator
			{
				get
				{
					return m_open3DMovieGenerator;
				}
			}
            #endregion
            #region IncrustCalibrationBarInNewImage
            Command m_incrustCalibrationBarInNewImage= new Command
			(
				new LIString("Command.Aphelion4.Application.IncrustCalibrationBarInNewImage"),
				new InputEvent("Menu.TwoDImageViewContextMenu.Incrust Calibration Bar in New Image")
			);
			public Command IncrustCalibrationBarInNewImage
			{
				get
				{
					return m_incrustCalibrationBarInNewImage;
				}
			}
            #endregion
            #region AttributeConversionCommandUpdate
            /// <summary>
            /// First removes the previous pairs: it unhooks their handlers and drops them from this
            /// collection, whose remove event unregisters their shortcuts once the container is
            /// registered. When an image is shown, it then builds a pair for each spatial attribute
            /// in the window that shows in the title bar and whose object set has objects. Each Tag
            /// holds weak references to the attribute and the image, so the menu commands do not
            /// keep either alive.
            /// </summary>
            internal void UpdateAttributeConversionCommands(Jaltevio.Windows.IWindow window, Jaltevio.Images.IImage image)
            {
                // Steps by two because items are only ever added as binary/label pairs.
                for (int i= 0; i<m_attributeConversionCommands.Count; i+= 2)
                {
                    ICommand rm1= m_attributeConversionCommands[i];
                    ICommand rm2= m_attributeConversionCommands[i+1];
                    rm1.Executing-= OnToBinaryExecuting;
                    rm2.Executing-= OnToLabelExecuting;
                    Remove(rm1);
                    Remove(rm2);
                }
                m_attributeConversionCommands.Clear();
                // With no image, the old commands are gone and nothing replaces them.
                if (image==null)
                {
                    return;
                }
                foreach (Object o in window.Data)
                {
                    if (o is Jaltevio.ObjectSets.ISpatialAttribute && o.ShowInTitleBar() && ((o as Jaltevio.ObjectSets.IAttribute).ObjectSet.Objects).Count>0)
                    {
                        // Dots are replaced so that a dot inside a name does not split the dotted
                        // menu path. Example: object set Cells and attribute Area.Max give
                        // Cells\dArea.Max, then Cells\dArea\dMax.
                        string fullyQualifiedAttributeName= string.Format(@"{0}\d{1}", (o as ISpatialAttribute).ObjectSet.Name(), (o as ISpatialAttribute).Name);
                        fullyQualifiedAttributeName= fullyQualifiedAttributeName.Replace(".", @"\d");
                        ICommand binary= new Command
                        (
                            new LIString(string.Format("Command.Aphelion4.Application.Convert'{0}'ToBinaryImage", fullyQualifiedAttributeName)),
                            new InputEvent(string.Format(Jaltevio.Library.LocalizedString("ds.Menu.TwoDImageViewContextMenu.Convert '{0}' To.Binary Image"),fullyQualifiedAttributeName))
                        );
                        ICommand label= new Command
                        (
                            new LIString(string.Format("Command.Aphelion4.Application.Convert'{0}'ToLabelImage", fullyQualifiedAttributeName)),
                            new InputEvent(string.Format(Jaltevio.Library.LocalizedString("ds.Menu.TwoDImageViewContextMenu.Convert '{0}' To.Label Image"), fullyQualifiedAttributeName))
                        );
                        binary.Tag= new WeakReference[] {new WeakReference(o), new WeakReference(image)};
                        label.Tag= new WeakReference[] {new WeakReference(o), new WeakReference(image)};
                        binary.Enabled= true;
                        label.Enabled= true;
                        m_attributeConversionCommands.Add(binary);
                        m_attributeConversionCommands.Add(label);
                        Add(binary);
                        Add(label);
                        binary.Executing+= OnToBinaryExecuting;
                        label.Executing+= OnToLabelExecuting;
                    }
                }
            }
            /// <summary>
            /// Forwards to the static handler, which reads the attribute and image from the
            /// sender's Tag instead of from e.Args.
            /// </summary>
            void OnToBinaryExecuting(object sender, IExecutionEventArgs e)
            {
                Application.OnConvertToBinaryImageExecuting(sender, e);
            }
            void OnToLabelExecuting(object sender, IExecutionEventArgs e)
            {
                Application.OnConvertToLabelImageExecuting(sender, e);
            }
            #endregion
        }
        #endregion
        #region Project
        /// <summary>
        /// Set elsewhere through m_project. Images, ObjectSets and PointClouds read through it, so
        /// they throw a NullReferenceException while it is still null.
        /// </summary>
        public static Project Project
		{
			get
			{
				return m_project;
			}
		}
		internal static Project m_project= null;
		#endregion
		#region Images
		public static IImageCollection Images
		{
			get
			{
				return Project.Images;
			}
		}
		IImageCollection IScriptableApplication.Images
		{
			get
			{
				return Project.Images;
			}
		}
		#endregion
		#region ObjectSets
		public static IObjectSetCollection ObjectSets
		{
			get
			{
				return Project.ObjectSets;
			}
		}
		IObjectSetCollection IScriptableApplication.ObjectSets
		{
			get
			{
				return Project.ObjectSets;
			}
		}
		#endregion
		#region PointClouds
		public static Jaltevio.PointClouds.IPointCloudCollection PointClouds
		{
			get
			{
				return Project.PointClouds;
			}
		}
		Jaltevio.PointClouds.IPointCloudCollection IScriptableApplication.PointClouds
		{
			get
			{
				return Project.PointClouds;
			}
		}
		#endregion
		#region SelectedImage
		/// <summary>
		/// The main form's current image, returned as object.
		/// </summary>
		public static object SelectedImage
		{
			get
			{
				return MainForm.CurrentImage;
			}
		}
		#endregion
		#region ImageView
		/// <summary>
		/// The IScriptableApplication members route to the static ImageView and to the main form's
		/// current view.
		/// </summary>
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
				m_mainForm.CurrentImageView= value;
			}
		}
		/// <summary>
		/// Hands TSActivate to MainForm.UIThread instead of touching the control directly from the
		/// caller's thread.
		/// </summary>
		void IScriptableApplication.Activate(Control control)
		{
			MainForm.UIThread(new Action(() =>
			{
				TSActivate(control);
			}));
		}
		/// <summary>
		/// Null is ignored. Only 2D or 3D image views become the current view, and any other
		/// control just receives focus.
		/// </summary>
		void TSActivate(Control control)
		{
			if (control==null)
			{
				return;
			}
			if (control is IImageView || control is Jaltevio.Images.ThreeD.IImageView)
			{
				MainForm.CurrentImageView= control as IWindow;
			}
			control.Focus();
		}
		/// <summary>
		/// Finds the open view that shows image. A 3D image, with spatial dimension 3, is matched
		/// through the viewers inside each 3D view, because that view's Data holds viewers and not
		/// images. Other images are matched directly against each view's Data. Returns null for a
		/// null image or when no open view shows it.
		/// </summary>
		public static IWindow ImageView(IImage image)
		{
			if (image==null)
			{
				return null;
			}
			if (Jaltevio.Geometry.Helper.SpatialDimension(image.Size)==3)
			{
				foreach (IWindow window in MainForm.MultiImageViewTab.ImageViews)
				{
					if (window is Jaltevio.Images.ThreeD.IImageView)
					{
						foreach (Jaltevio.Images.ThreeD.IViewer viewer in window.Data)
						{
							if ((viewer as IViewer).Data==image)
							{
								return window;
							}
						}
					}
				}
			}
			else
			{
				foreach (IWindow window in MainForm.MultiImageViewTab.ImageViews)
				{
					if (window.Data.Contains(image))
					{
						return window;
					}
				}
			}
			return null;
		}
		#endregion
		#region Scripting
		/// <summary>
		/// Filters the open dialog to the readers for obj's runtime type and starts in the folder
		/// and filter index last used for that type. It reads the chosen file into obj with create
		/// and view options and remembers the folder and filter. Returns Cancel when no reader
		/// handles the type or the dialog is dismissed, and Yes after a read.
		/// </summary>
		public YesNoCancelEnum PromptLoad(object obj)
		{
			IReaderCollection readers= Helper.Readers(obj.GetType());
			if (readers.Count!=0)
			{
				m_project.m_openFileDialog.Filter= Helper.GetFilter(readers);
				m_project.m_openFileDialog.FileName= "";
				string typeName= obj.GetType().FullName;
				if (m_project.m_storedFolders.ContainsKey(typeName))
				{
					m_project.m_openFileDialog.InitialDirectory= m_project.m_storedFolders[typeName].First;
					m_project.m_openFileDialog.FilterIndex= m_project.m_storedFolders[typeName].Second;
				}
				if (m_project.m_openFileDialog.ShowDialog(MainForm)==DialogResult.OK)
				{
					readers.Read(m_project.m_openFileDialog.FileName, obj, ConversionOptionsEnum.Create|ConversionOptionsEnum.View);
					// Stored per type full name as (folder, filter index), so the next load prompt
					// for the same type reopens there.
					Pair<string, int> folder= new Pair<string, int>(Path.GetDirectoryName(m_project.m_openFileDialog.FileName), m_project.m_openFileDialog.FilterIndex);
					if (m_project.m_storedFolders.ContainsKey(typeName))
					{
						m_project.m_storedFolders[typeName]= folder;
					}
					else
					{
						m_project.m_storedFolders.Add(typeName, folder);
					}
					return YesNoCancelEnum.Yes;
				}
			}
			return YesNoCancelEnum.Cancel;
		}
		/// <summary>
		/// The default name is the object's FileName, else its SuggestedFileName, else empty. With
		/// confirmation, No maps to No and any other answer that is not Yes maps to Cancel. An
		/// object whose FileName is rooted is written straight to it without showing the dialog.
		/// Otherwise the save dialog picks the target. Unlike PromptLoad, this method reads
		/// m_storedFolders but does not update it.
		/// </summary>
		public YesNoCancelEnum PromptSave(object obj, bool requestConfirmation)
		{
			string fileName= "";
			ISaveable saveable= obj as ISaveable;
			if (saveable!=null)
			{
				if (!string.IsNullOrEmpty(saveable.FileName))
				{
					fileName= saveable.FileName;
				}
				else if (!string.IsNullOrEmpty(saveable.SuggestedFileName))
				{
					fileName= saveable.SuggestedFileName;
				}
			}
			if (requestConfirmation)
			{
				// The question names the file, or the object's type name when no file name is
				// known.
				DialogResult result= System.Windows.Forms.MessageBox.Show(string.Format(Jaltevio.Library.LocalizedString("Aphelion4.Application.Do you want to save {0} ?"), string.IsNullOrEmpty(fileName) ? obj.GetType().Name : fileName), AssemblyProduct, MessageBoxButtons.YesNoCancel);
				if (result!=DialogResult.Yes)
				{
					return result==DialogResult.No ? YesNoCancelEnum.No : YesNoCancelEnum.Cancel;
				}
			}
			IWriterCollection writers= Helper.Writers(obj.GetType());
			m_project.m_saveFileDialog.Filter= Helper.GetFilter(writers);
			m_project.m_saveFileDialog.FileName= fileName;
			string typeName= obj.GetType().FullName;
			if (m_project.m_storedFolders.ContainsKey(typeName))
			{
				m_project.m_saveFileDialog.InitialDirectory= m_project.m_storedFolders[typeName].First;
			}
			// m_saveFileDialog.FileName was just set to saveable.FileName, so this write goes to
			// the existing rooted path.
			if (saveable!=null && !string.IsNullOrEmpty(saveable.FileName) && Path.IsPathRooted(saveable.FileName))
			{
				writers.Write(m_project.m_saveFileDialog.FileName, obj, ConversionOptionsEnum.View);
				return YesNoCancelEnum.Yes;
			}
			else if (m_project.m_saveFileDialog.ShowDialog(MainForm)==DialogResult.OK)
			{
				writers.Write(m_project.m_saveFileDialog.FileName, obj, ConversionOptionsEnum.View);
				return YesNoCancelEnum.Yes;
			}
			return YesNoCancelEnum.Cancel;
		}
		/// <summary>
		/// Hands shared services to scripts by type. Activity subtypes go through Activities.Find,
		/// and the rest must equal a listed type exactly, so a subtype or an unlisted interface
		/// reaches the final branch and gets null. The tool branches return a one-element array
		/// holding null when no Developer activity exists. A DrawingTool request while
		/// m_drawingTool is null also ends in null.
		/// </summary>
		public T[] Get<T>(bool firstOnly) where T : class
		{
			Type type= typeof(T);
			if (Jaltevio.System.Helper.IsDerivedFrom(type, typeof(Activity)))
			{
				T activity= Activities.Find<T>();
				// Null rather than an empty array when the activity is not found.
				return activity!=null ? new T[] {activity} : null;
			}
			else if (type.Equals(typeof(HelpProvider)))
			{
				return new T[] {(object)HelpProvider as T, (object)SDKHelpProvider as T, (object)SDKHelpProvider as T};
			}
			else if (type.Equals(typeof(Jaltevio.Drawing.IPaletteCollection)))
			{
				return new T[] {(object)Project.Palettes as T};
			}
			else if (type.Equals(typeof(Jaltevio.Drawing.IDrawingTool)) && m_drawingTool!=null)
			{
				return new T[] {(object)m_drawingTool as T};
			}
			else if (type.Equals(typeof(Form)))
			{
				return new T[] {(object)MainForm as T};
			}
			else if (type.Equals(typeof(ProgressDialog)))
			{
				return new T[] {(object)MainForm.m_progressDialog as T};
			}
			else if (type.Equals(typeof(Jaltevio.Measurements.IResolutionCollection)))
			{
				return new T[] {(object)Settings.Calibration.Resolutions as T};
			}
			else if (type.Equals(typeof(FunctionView)))
			{
				return new T[] {(object)Activities.Find<Developer>().FunctionView as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<IStructuringElement>)))
			{
				return new T[] {(object)Project.StructuringElements as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<IKernel>)))
			{
				return new T[] {(object)Project.Kernels as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Images.Filtering.Kriging.IModel>)))
			{
				return new T[] {(object)Project.KrigingModels as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<Jaltevio.DeepLearning.INet>)))
			{
				return new T[] {(object)Project.Nets as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<Jaltevio.ObjectSets.Classification.IClassifier>)))
			{
				return new T[] {(object)Project.Classifiers as T};
			}
			else if (type.Equals(typeof(Jaltevio.System.Collections.Generic.ICollection<Jaltevio.PointClouds.IPointCloud>)))
			{
				return new T[] {(object)Project.PointClouds as T};
			}
			else if (type.Equals(typeof(Aphelion4.Tools.InteractiveShapesTools)))
			{
				Developer developer= Activities.Find<Developer>();
				return developer==null ? new T[1] : new T[] {(object)Activities.Find<Developer>().m_interactiveShapesTools as T};
			}
			else
			{
				if (Jaltevio.System.Helper.IsDerivedFrom(type, typeof(Jaltevio.Drawing.InteractiveShapesToolBase)))
				{
					if (type.Equals(typeof(ShapeArgumentTool)))
					{
						Developer developer= Activities.Find<Developer>();
						return developer==null ? new T[1] : new T[] {(object)Activities.Find<Developer>().m_interactiveShapesTools.ShapeArgumentTool as T};
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Writes to the Developer activity's output view. With no such activity the text is
		/// dropped.
		/// </summary>
		public void Output(string text)
		{
			Developer developer= m_activities.Find<Developer>();
			if (developer!=null)
			{
				developer.OutputView.Write(text);
			}
		}
		/// <summary>
		/// Script cancellation is cooperative: StopScript sets a flag that DoEvents checks, and
		/// StartScript clears any leftover request.
		/// </summary>
		public void StartScript()
		{
			m_stopScript= false;
		}
		public void StopScript()
		{
			m_stopScript= true;
		}
		/// <summary>
		/// Pumps pending window messages first, so queued UI events, including one that calls
		/// StopScript, are handled. It then throws if a stop was requested. The flag is reset
		/// before throwing so that the next script is not cancelled at its first DoEvents.
		/// </summary>
		public static void DoEvents()
		{
			System.Windows.Forms.Application.DoEvents();
			if (m_stopScript)
			{
				m_stopScript= false;
				throw new Exception(Jaltevio.Library.LocalizedString("Script execution cancelled"));
			}
		}
		#endregion
        #region CommandContainers
		/// <summary>
		/// Each registered container with its context label. Initialize creates the list, so Add
		/// throws a NullReferenceException if called before that.
		/// </summary>
		public static List<System.Tuple<LIString, ICommandContainer>> CommandContainers
        {
			get; set;
        }
		/// <summary>
		/// Registers a container's commands for shortcuts. A public ICommand property of the
		/// collection marked ExcludeFromShortcuts is dropped from a copied command list. The others
		/// take their Description from a DescriptionAttribute, with "ds." prefixed. Names listed in
		/// an ExcludeFromShortcuts attribute on the container's class are dropped too. The
		/// remaining commands are registered, and the collection's add, remove and clear events
		/// keep the table in step later.
		/// </summary>
		public static void Add(LIString context, ICommandContainer commandContainer)
        {
			CommandContainers.Add(new System.Tuple<LIString,ICommandContainer>(context, commandContainer));
            // A copy, so removing excluded commands below leaves the container's own collection
            // unchanged.
            List<ICommand> commands = commandContainer.Commands.ToList();
            Type iCommandType = typeof(ICommand);
            IEnumerable<PropertyInfo> propertyInfos =
                (((Object)commandContainer.Commands).GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty)).Where(
                    p => Jaltevio.System.Helper.IsDerivedFrom(p.PropertyType, iCommandType));
            foreach (PropertyInfo pi in propertyInfos)
            {
                // Skips the indexer, which cannot be read with a null index argument list.
                if (pi.Name=="Item")
                { continue; }
                ICommand c= (ICommand)pi.GetValue(commandContainer.Commands, null);
                if (pi.GetCustomAttributes(typeof(ExcludeFromShortcutsAttribute), false).Length==0)
                {
				    if (pi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true).FirstOrDefault() is System.ComponentModel.DescriptionAttribute descAttr)
					{
						c.Description= new LIString("ds."+descAttr.Description);
                    }
                }
                else if (commands.Contains(c))
                { 
                    commands.Remove(c);
                }
            }
            var excludedCommands= ((Object)commandContainer).GetType().GetCustomAttributes(typeof(ExcludeFromShortcutsAttribute), true).FirstOrDefault() as ExcludeFromShortcutsAttribute;
            if (excludedCommands!=null)
            {
                foreach (string name in excludedCommands.ExcludedCommands)
                {
                    // Matches on the command's Name value, so an attribute entry that names no
                    // command is ignored.
                    ICommand cmd= commands.FirstOrDefault(c => c.Name.Value == name);
                    if (cmd!=null)
                    {
                        commands.Remove(cmd);
                    }
                }
            }
            // Each remaining item is cast to Command, so an ICommand of any other class throws
            // InvalidCastException here.
            foreach (Command cmd in commands)
            {
                RegisterCommandShortcuts(cmd);
            }
            (commandContainer.Commands as ICollectionEvents).ItemAdded+= OnCommandCollectionItemAdded;
            (commandContainer.Commands as ICollectionEvents).ItemRemoved+= OnCommandCollectionItemRemoved;
            (commandContainer.Commands as ICollectionEvents).Clearing+= OnCommandCollectionClearing;
        }

        /// <summary>
        /// The input-event collection's proxy handle identifies the command. A second registration
        /// of the same collection returns early, so a command reached through two containers is
        /// filed once. Registration hooks the collection's events so that later edits to a
        /// command's input events update the table. It also adds the command to the shortcut
        /// settings and files each of its key events under its key string.
        /// </summary>
        private static void RegisterCommandShortcuts(ICommand cmd)
        {
            InputEventCollection inputEvents= cmd.InputEvents as InputEventCollection;
            if (m_inputEventsToCommandMap.ContainsKey(inputEvents.ProxyHandle.GetHandle()))
            { // Already registered
                return;
            }
            inputEvents.ItemAdded+= OnCommandInputEventsItemAdded;
            inputEvents.ItemRemoved+= OnCommandInputEventsItemRemoved;
            inputEvents.Clearing+= OnCommandInputEventsClearing;
            m_inputEventsToCommandMap.Add(inputEvents.ProxyHandle.GetHandle(), cmd);
            Settings.Shortcuts.Add(cmd);
            UpdateShortcuts(cmd, true);
        }
        /// <summary>
        /// Undoes each step of RegisterCommandShortcuts. The hooks come off first, so clearing the
        /// command's events later no longer touches the table.
        /// </summary>
        private static void UnregisterCommandShortcuts(ICommand cmd)
        {
            InputEventCollection inputEvents= cmd.InputEvents as InputEventCollection;
            inputEvents.ItemAdded-= OnCommandInputEventsItemAdded;
            inputEvents.ItemRemoved-= OnCommandInputEventsItemRemoved;
            inputEvents.Clearing-= OnCommandInputEventsClearing;
            m_inputEventsToCommandMap.Remove(inputEvents.ProxyHandle.GetHandle());
            Settings.Shortcuts.Remove(cmd);
            UpdateShortcuts(cmd, false);
        }

        /// <summary>
        /// Keeps a registered container's later additions in the shortcut table.
        /// </summary>
        private static void OnCommandCollectionItemAdded(object sender, ICollectionEventArgs e)
        {
            RegisterCommandShortcuts(e.Item as ICommand);
        }
        private static void OnCommandCollectionItemRemoved(object sender, ICollectionEventArgs e)
        {
            UnregisterCommandShortcuts(e.Item as ICommand);
        }
        /// <summary>
        /// Acts only on the cetClearing2 phase. The sender is enumerated then to unregister each
        /// command it still holds.
        /// </summary>
        private static void OnCommandCollectionClearing(object sender, ICollectionEventArgs e)
        {
            if (e.EventType==CollectionEventTypeEnum.cetClearing2)
            {
                foreach (ICommand cmd in sender as ICommandCollection)
                {
                    UnregisterCommandShortcuts(cmd);
                }
            }
        }
        /// <summary>
        /// For each command of the container, unhooks its input events, unmaps it, removes it from
        /// CommandsDictionary by name and removes its keys. It then drops the container's entry.
        /// First throws InvalidOperationException if the container was never added. Every command
        /// is cast to Command, as in Add.
        /// </summary>
        public static void Remove(ICommandContainer commandContainer)
        {
            foreach (Command cmd in commandContainer.Commands)
            {
                InputEventCollection inputEvents= cmd.InputEvents as InputEventCollection;
                inputEvents.ItemAdded-= OnCommandInputEventsItemAdded;
                inputEvents.ItemRemoved-= OnCommandInputEventsItemRemoved;
                inputEvents.Clearing-= OnCommandInputEventsClearing;
                m_inputEventsToCommandMap.Remove(inputEvents.ProxyHandle.GetHandle());
                CommandsDictionary.Remove(cmd.Name.Value);
                UpdateShortcuts(cmd, false);
            }
            CommandContainers.Remove(CommandContainers.First(t => t.Item2==commandContainer));

            (commandContainer.Commands as ICollectionEvents).ItemAdded-= OnCommandCollectionItemAdded;
            (commandContainer.Commands as ICollectionEvents).ItemRemoved-= OnCommandCollectionItemRemoved;
            (commandContainer.Commands as ICollectionEvents).Clearing-= OnCommandCollectionClearing;
        }
        #endregion
        #region Shortcuts
        /// <summary>
        /// Maps an input-event collection's proxy handle to its command. The collection handlers
        /// get only the collection as sender, and they use this map to find the command.
        /// </summary>
        static Jaltevio.System.Collections.Generic.Dictionary<IntPtr, ICommand> m_inputEventsToCommandMap= new Jaltevio.System.Collections.Generic.Dictionary<IntPtr, ICommand>();
        /// <summary>
        /// Control types whose key presses never trigger shortcuts, so keys typed into text fields
        /// stay with the field. The static constructor creates the collection and Initialize fills
        /// it.
        /// </summary>
        public static TypeCollection NoShortcutsTypes;
        /// <summary>
        /// Maps a key string to every command bound to it. Several commands may share one key.
        /// </summary>
        private static Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> Shortcuts
        {
            get
            {
                return Settings.Shortcuts.Dictionary;
            }
        }
        private static Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> CommandsDictionary
        {
            get
            {
                return Settings.Shortcuts.CommandsDictionary;
            }
        }
        /// <summary>
        /// Builds the key string from a live key press. Modifiers come from Control.ModifierKeys at
        /// the moment of the call, in the order Control, Alt, Shift. The key code follows unless it
        /// is a bare modifier key. Example: Ctrl+Shift+S gives "Control,Shift,S", and Ctrl alone
        /// gives "Control". The order matches the InputEvent overload, so both produce equal
        /// strings for the same combination.
        /// </summary>
        private static string GetShortcutKey(KeyEventArgs e)
        {
            List<Keys> keys= new List<Keys>();
            if ((Control.ModifierKeys & Keys.Control)!=0)
            {
                keys.Add(Keys.Control);
            }
            if ((Control.ModifierKeys & Keys.Alt)!=0)
            {
                keys.Add(Keys.Alt);
            }
            if ((Control.ModifierKeys & Keys.Shift)!=0)
            {
                keys.Add(Keys.Shift);
            }
            if (e.KeyCode!=Keys.None && e.KeyCode!=Keys.ControlKey && e.KeyCode!=Keys.ShiftKey && e.KeyCode!=Keys.Menu)
            {
                keys.Add(e.KeyCode);
            }
            return keys.Count==0 ? null : string.Join(",", keys);
        }
        /// <summary>
        /// Uses the same format for a stored input event. Events of types other than key up, down
        /// or press return null and never become shortcuts. Both State.Key and Key are appended
        /// when set.
        /// </summary>
        private static string GetShortcutKey(InputEvent ie)
        {
            if (ie.EventType!=InputEventTypeEnum.ietKeyUp && ie.EventType!=InputEventTypeEnum.ietKeyDown && ie.EventType!=InputEventTypeEnum.ietKeyPress)
            {
                return null;
            }
            List<Keys> keys= new List<Keys>();
            if ((ie.State.SpecialKeys & Keys.Control)!=0)
            {
                keys.Add(Keys.Control);
            }
            if ((ie.State.SpecialKeys & Keys.Alt)!=0)
            {
                keys.Add(Keys.Alt);
            }
            if ((ie.State.SpecialKeys & Keys.Shift)!=0)
            {
                keys.Add(Keys.Shift);
            }
            if (ie.State.Key!=Keys.None)
            {
                keys.Add(ie.State.Key);
            }
            if (ie.Key!=Keys.None)
            {
                keys.Add(ie.Key);
            }
            return keys.Count==0 ? null : string.Join(",", keys);
        }
        /// <summary>
        /// Adds or removes command under each of its key strings. A list emptied by removal is
        /// deleted, so ContainsKey implies at least one bound command.
        /// </summary>
        private static void UpdateShortcuts(ICommand command, bool add)
        {
            foreach (InputEvent inputEvent in command.InputEvents)
            {
                string key= GetShortcutKey(inputEvent);
                if (key==null)
                {
                    continue;
                }
                if (add)
                {
                    if (!Shortcuts.ContainsKey(key))
                    {
                        Shortcuts.Add(key, new List<ICommand>());
                    }
                    Shortcuts[key].Add(command);
                }
                else if (Shortcuts.ContainsKey(key))
                {
                    Shortcuts[key].Remove(command);
                    if (Shortcuts[key].Count==0)
                    {
                        Shortcuts.Remove(key);
                    }
                }
            }
        }
        /// <summary>
        /// Files a newly added input event under its key for the command that owns the collection.
        /// </summary>
        private static void OnCommandInputEventsItemAdded(object sender, ICollectionEventArgs e)
        {
            InputEventCollection inputEvents= (InputEventCollection)sender;
            ICommand command= m_inputEventsToCommandMap[inputEvents.ProxyHandle.GetHandle()];
            InputEvent inputEvent= (InputEvent)e.Item;
            string key= GetShortcutKey(inputEvent);
            if (key==null)
            {
                return;
            }
            if (!Shortcuts.ContainsKey(key))
            {
                Shortcuts.Add(key, new List<ICommand>());
            }
            Shortcuts[key].Add(command);
        }
        /// <summary>
        /// Shortcuts[key] throws KeyNotFoundException when the removed event's key was never filed.
        /// </summary>
        private static void OnCommandInputEventsItemRemoved(object sender, ICollectionEventArgs e)
        {
            InputEventCollection inputEvents= (InputEventCollection)sender;
            ICommand command= m_inputEventsToCommandMap[inputEvents.ProxyHandle.GetHandle()];
            InputEvent inputEvent= (InputEvent)e.Item;
            string key= GetShortcutKey(inputEvent);
            if (key!=null)
            {
                Shortcuts[key].Remove(command);
                if (Shortcuts[key].Count==0)
                {
                    Shortcuts.Remove(key);
                }
            }
        }
        /// <summary>
        /// Handles the cetClearing phase, while the events are still in the collection, and unfiles
        /// each of them.
        /// </summary>
        private static void OnCommandInputEventsClearing(object sender, ICollectionEventArgs e)
        {
            if (e.EventType==CollectionEventTypeEnum.cetClearing)
            {
                InputEventCollection inputEvents= (InputEventCollection)sender;
                ICommand command= m_inputEventsToCommandMap[inputEvents.ProxyHandle.GetHandle()];
                foreach (InputEvent inputEvent in inputEvents)
                {
                    string key= GetShortcutKey(inputEvent);
                    if (key==null || !Shortcuts.ContainsKey(key))
                    {
                        continue;
                    }
                    Shortcuts[key].Remove(command);
                    if (Shortcuts[key].Count==0)
                    {
                        Shortcuts.Remove(key);
                    }
                }
            }
        }
        /// <summary>
        /// Handles key-down from the focused control. It stops when shortcuts are off, the key is
        /// already handled, the sender's type is in NoShortcutsTypes, or the press gives no key
        /// string. Ctrl+Z and Ctrl+Y run undo and redo directly when enabled, and the table lookup
        /// still follows. Among the commands bound to the key, only the first enabled one runs.
        /// </summary>
        private static void OnFocusControlKeyDown(object sender, KeyEventArgs e)
        {
            if (!ShortcutsEnabled)
            {
                return;
            }
            if (e.Handled)
            {
                return;
            }
            if (NoShortcutsTypes.Contains(sender.GetType()))
            {
                return;
            }
            string key= GetShortcutKey(e);
            if (key==null)
            {
                return;
            }
            // KeyData compares the exact combination, so Ctrl+Shift+Z does not undo.
            if (e.KeyData==(Keys.Z|Keys.Control))
            {
                if (MainForm.UndoableActionStack!=null && MainForm.UndoableActionStack.Undo.Enabled)
                {
                    MainForm.UndoableActionStack.Undo.Execute();
                }
            }
            else if (e.KeyData==(Keys.Y|Keys.Control))
            {
                if (MainForm.UndoableActionStack!=null && MainForm.UndoableActionStack.Redo.Enabled)
                {
                    MainForm.UndoableActionStack.Redo.Execute();
                }
            }
            if (!Shortcuts.ContainsKey(key))
            {
                return;
            }
            IEnumerable<ICommand> enabledCommands= Shortcuts[key].Where(cmd => cmd.Enabled);
            if (enabledCommands.Count()>=1)
            {
                enabledCommands.First().Execute();
            }
        }
        #endregion
        #region Constants
        /// <summary>
        /// Recomputed on each read from the executable's folder, three levels up, then Help.
        /// </summary>
        internal static string SDKHelpFileName
		{
			get
			{
				return new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\..\\..\\Help\\Aphelion4.chm").FullName;
			}
		}
		internal static string BasicScriptHelpFileName
		{
			get
			{
				return new FileInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\..\\..\\Help\\BasicScript.hlp").FullName;
			}
		}
		/// <summary>
		/// Set by OnAssemblyLoad when the kriging assembly loads.
		/// </summary>
		internal static bool m_krigingAvailable= false;
		static LIString m_binaryCategory = new LIString("Image.Category.Binary");
		static LIString m_calibrationBarPropertyName = new LIString("Property.Image.CalibrationBar");
        #endregion
        #region Members
		/// <summary>
		/// Set by StopScript, read and reset by DoEvents.
		/// </summary>
		static bool m_stopScript= false;
		static bool m_isInitializing= false;
		/// <summary>
		/// True only inside InternalLoadLibrary's Add, and checked by OnLibrariesItemAdding.
		/// </summary>
		static bool m_allowLibraryInsertion= false;

		/// <summary>
		/// Temporary files of this process, deleted and cleared by Terminate. Their int keys are
		/// not read here.
		/// </summary>
		public static Jaltevio.System.Collections.Generic.Dictionary<int, string> TemporaryFiles= new Jaltevio.System.Collections.Generic.Dictionary<int, string>();
		/// <summary>
		/// When false, OnFocusControlKeyDown ignores every key press, undo and redo included.
		/// </summary>
		public static bool ShortcutsEnabled
		{
			get;
			set;
		}= true;
		#endregion
		#region LoadLibrary
		public bool LoadLibrary(string file)
		{
			return InternalLoadLibrary(file);
		}
		/// <summary>
		/// Loads an assembly, or reuses it when already loaded. For each type implementing ILibrary
		/// that is not yet in m_libraries, it creates the library, initializes it and adds it, also
		/// as an activity provider when it is one. On failure, a library named in the default
		/// plugin list prompts the user to skip it next time, and any other failure goes to the
		/// exception handler. Returns false on failure and true otherwise.
		/// </summary>
		internal static bool InternalLoadLibrary(string fileName)
		{
			try
			{
				Assembly assembly= null;
				// An assembly already in the app domain is reused instead of loaded a second time.
				if (!Helper.IsLoaded(fileName, ref assembly))
				{
					assembly= Assembly.LoadFrom(fileName);
				}
				foreach (Type type in assembly.GetTypes())
				{
					// A library already loaded (a driver that a composite microscope loaded before
					// the settings' list names it again) is not made and initialized twice.
					if (type.GetInterface("Jaltevio.System.ILibrary")!=null && !m_libraries.Any(l => l.GetType()==type))
					{
						ILibrary library= Activator.CreateInstance(type) as ILibrary;
						// Initialized before it joins Libraries, so a library whose Initialize
						// throws is never added.
						library.Initialize();
						// Add passes the OnLibrariesItemAdding check only while
						// m_allowLibraryInsertion is true, which this scope provides.
						using (new PropertyRestore(typeof(Application), "m_allowLibraryInsertion", true))
						{
							m_libraries.Add(library);
						}
						if (library is IActivityProvider)
						{
							m_activityProviders.Add(library as IActivityProvider);
						}
					}
				}
			}
			catch (Exception exception)
			{
				// GetTypes reports load failures as ReflectionTypeLoadException. The first loader
				// exception describes the failing type.
				if (exception is ReflectionTypeLoadException)
				{
					exception= (exception as ReflectionTypeLoadException).LoaderExceptions[0];
				}
				string message= Jaltevio.Library.ExceptionHandler.GetExceptionMessage(exception);
				string name= Path.GetFileName(fileName);
				// Only a library listed in the default plugin list, by full path or by bare file
				// name, gets the skip prompt.
				if (DefaultSettings.Plugins.Libraries.Contains(fileName) || DefaultSettings.Plugins.Libraries.Contains(name))
				{
					if (RawMessageBox(MainForm!=null ? MainForm.Handle : IntPtr.Zero, string.Format(Jaltevio.Library.LocalizedString("ds.Aphelion failed to load '{0}'\n\nReason: {1}\n\nDo you want to skip this DLL the next time Aphelion starts ?"), name, message), Jaltevio.Library.LocalizedString("Exception.Exception"), MB_YESNO|MB_ICONWARNING|MB_TOPMOST)==IDYES)
					{
						// Removed from both lists under both spellings, since either form may have
						// been stored.
						DefaultSettings.Plugins.Libraries.Remove(fileName);
						DefaultSettings.Plugins.Libraries.Remove(name);
						Settings.Plugins.Libraries.Remove(fileName);
						Settings.Plugins.Libraries.Remove(name);
					}
				}
				else
				{
					Jaltevio.Library.ExceptionHandler.HandleException(exception);
				}
				// Libraries created before the failure stay loaded. False only reports that the
				// file did not load cleanly.
				return false;
			}
			return true;
		}
		/// <summary>
		/// Guards m_libraries: every addition throws unless m_allowLibraryInsertion is set.
		/// </summary>
		private static void OnLibrariesItemAdding(object sender, ICollectionEventArgs e)
		{
			if (m_allowLibraryInsertion)
			{
				return;
			}
			throw new Exception(Jaltevio.Library.LocalizedString("Use LoadLibrary to add libraries"));
		}
		/// <summary>
		/// Any exception, such as one from reading Location, is swallowed so an assembly load never
		/// fails here.
		/// </summary>
		private static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
			try
			{
				if (e.LoadedAssembly.Location.ToLower().Contains("jaltevio.kriging.dll"))
				{
					m_krigingAvailable= _Dummy(40)!=0;
				}
			}
			catch
			{
			}
		}
		#endregion
		#region PreferredExtensions
		/// <summary>
		/// Filled in the static constructor and keyed by interface full name.
		/// </summary>
		static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> m_preferredLoadExtensions= new Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>>();
		public static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> PreferredLoadExtensions
		{
			get
			{
				return m_preferredLoadExtensions;
			}
		}
		static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> m_preferredSaveExtensions= new Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>>();
		public static Jaltevio.System.Collections.Generic.Dictionary<string, StrongCollection<string>> PreferredSaveExtensions
		{
			get
			{
				return m_preferredSaveExtensions;
			}
		}
        #endregion
        #region Initialization
        /// <summary>
        /// Builds the administration, capture, drawing and selection tools, the commands and the
        /// activities. It hooks every command handler, the key and clipboard watchers and the
        /// object-set settings, then lists the text-editing controls that ignore shortcuts.
        /// CommandContainers is created here, so containers can only be added afterwards, as
        /// OnInitialized does. It ends by deleting temporary files left by processes that no longer
        /// run.
        /// </summary>
        internal static void Initialize()
        {
			Jaltevio.Images.ThreeD.ClipView.ShowCopyToNewImage = true;
            Jaltevio.Images.ThreeD.ThresholdView.ShowButtons = 7;
            PointProperties.DefaultValues.Symbol= PointSymbolEnum.psRing;
			CenterProperties.DefaultValues.Symbol= PointSymbolEnum.psRing;
			m_administrationTool= new AdministrationTool();
            m_captureTool= new Jaltevio.Images.Capture.CaptureTool();
			m_commands= new CommandCollection();
			m_activities= new ActivityCollection();
			m_drawingTool= new DrawingTool();
			m_selectionTool= new Jaltevio.Images.ThreeD.SelectionTool();
            // Copies the current setting once. OnObjectSetsSettingsPropertyChanged keeps it
            // current afterwards.
            m_selectionTool.SelectionColor= Settings.ObjectSets.ThreeDSelectionColor;
            System.Windows.Forms.Application.ThreadException+= OnThreadException;
			m_commands.Exit.Executing+= OnExitExecuting;
			m_commands.CopyWindowToClipboard.Executing+= OnCopyWindowToClipboardExecuting;
			m_commands.SaveWindowAsImage.Executing+= OnSaveWindowAsImageExecuting;
			m_commands.SaveWindowAsActualSizeImage.Executing+= OnSaveWindowAsActualSizeImageExecuting;
			m_commands.CopyWindowToNewImage.Executing+= OnCopyWindowToNewImageExecuting;
            m_commands.CopyWindowToNewActualSizeImage.Executing+= OnCopyWindowToNewActualSizeImageExecuting;
            m_commands.About.Executing+= OnAboutExecuting;
			m_commands.HelpContents.Executing+= OnHelpContentsExecuting;
			m_commands.SDKHelp.Executing+= OnSDKHelpContentsExecuting;
			m_commands.BasicScriptHelp.Executing+= OnBasicScriptHelpContentsExecuting;
			m_commands.VideoTutorials.Executing+= OnVideoTutorialsExecuting;
			m_commands.Histogram.Executing+= OnHistogramExecuting;
			m_commands.Statistics.Executing+= OnStatisticsExecuting;
			m_commands.ShowImageViewProperties.Executing+= OnShowImageViewPropertiesExecuting;
			m_commands.BrightnessContrast.Executing+= OnBrightnessContrastExecuting;
			m_commands.PasteAsImage.Executing+= OnPasteAsImageExecuting;
			m_commands.RestoreDefaultLayout.Executing+= OnRestoreDefaultLayoutExecuting;
			m_commands.CopyROIToNewImage.Executing+= OnCopyROIToNewImageExecuting;
			m_commands.CopyBandToNewImage.Executing+= OnCopyBandToNewImageExecuting;
            m_commands.ConvertToNewObjectSet.Executing+= OnConvertToNewObjectSetExecuting;
			m_commands.OpenClassifierBuilder.Executing+= OnOpenClassifierBuilderExecuting;
			m_commands.Open3DMovieGenerator.Executing+= OnOpen3DMovieGeneratorExecuting;
			m_commands.IncrustCalibrationBarInNewImage.Executing+= OnIncrustCalibrationBarInNewImageExecuting;
			FocusWatcher.FocusControlKeyDown+= OnFocusControlKeyDown;
			Jaltevio.System.Clipboard.Changed+= OnClipboardChanged;
			Settings.ObjectSets.PropertyChanged+= OnObjectSetsSettingsPropertyChanged;
			#region Drawing
			// Delete and Ctrl+X both delete the drawing selection.
			m_drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent(new InputState(), true, KeyEventTypeEnum.ketDown, Keys.Delete));
			m_drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.X));
			#endregion
			#region NoShortcutsTypes
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.TextBox));
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.RichTextBox));
			NoShortcutsTypes.Add(typeof(System.Windows.Forms.ComboBox));
            // Looked up by name, as some of these inner edit controls are not public types.
            NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.UpDownBase+UpDownEdit"));
			NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.DataGridTextBox"));
			NoShortcutsTypes.Add(Jaltevio.System.Helper.GetType("System.Windows.Forms.PropertyGridInternal.PropertyGridView+GridViewEdit"));
            #endregion

            CommandContainers = new List<System.Tuple<LIString, ICommandContainer>>();

			CleanUpTemporaryFiles(true); // Starting Up -> Cleanup past Files
		}
		
		/// <summary>
		/// Deletes this process's temporary files, then terminates the loaded libraries in load
		/// order and then the core libraries.
		/// </summary>
		internal static void Terminate()
		{
			CleanUpTemporaryFiles(false); // Closing Up -> Cleanup local Files

            foreach (ILibrary library in m_libraries)
			{
				library.Terminate();
			}
			Jaltevio.UI.One.Library.Terminate();
			Jaltevio.Core.Two.Library.Terminate();
			Jaltevio.Library.Terminate(false);//Try to, but dont show exception dialog
		}
		/// <summary>
		/// Runs only when something subscribed to Initialized, so with no subscriber nothing here
		/// happens, the command-container registration included. It hooks the main form and the
		/// context menu, raises Initialized, and builds interactors for each installed overload of
		/// the listed frequency filters and stain correction. Finally it registers the general
		/// command containers.
		/// </summary>
		internal static void OnInitialized()
		{
			if (m_initialized!=null)
			{
				MainForm.PropertyChanged+= OnMainFormPropertyChanged;
				(MainForm.TwoDImageViewContextMenu.MenuObject as ToolStripDropDown).Opening+= OnTwoDImageViewContextMenuOpening;
				m_initialized(null, EventArgs.Empty);
				if (FunctionView.Functions.ContainsKey("Images.Frequency.RectangularFilter"))
				{
					// Find matches overloads by parameter type list, and each matching overload
					// gets its own FrequencyFilterInteractor.
					FunctionView.Method[] methodsRect= FunctionView.Functions["Images.Frequency.RectangularFilter"].Find(new Type[] {typeof(IImage), null, typeof(IShapeND), typeof(SymmetriesEnum), typeof(double), typeof(bool)});
					foreach (FunctionView.Method method in methodsRect)
					{
						FrequencyFilterInteractor interactor= new FrequencyFilterInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Frequency.ExponentialFilter"))
				{
					FunctionView.Method[] methodsExp= FunctionView.Functions["Images.Frequency.ExponentialFilter"].Find(new Type[] {typeof(IImage), null, typeof(IShapeND), typeof(SymmetriesEnum), typeof(int), typeof(bool)});
					foreach (FunctionView.Method method in methodsExp)
					{
						FrequencyFilterInteractor interactor= new FrequencyFilterInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Frequency.ButterworthFilter"))
				{
					FunctionView.Method[] methodsButter= FunctionView.Functions["Images.Frequency.ButterworthFilter"].Find(new Type[] {typeof(IImage), null, typeof(IShapeND), typeof(SymmetriesEnum), typeof(int), typeof(bool)});
					foreach (FunctionView.Method method in methodsButter)
					{
						FrequencyFilterInteractor interactor= new FrequencyFilterInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Frequency.TrapezoidalFilter"))
				{
					FunctionView.Method[] methodsTrap= FunctionView.Functions["Images.Frequency.TrapezoidalFilter"].Find(new Type[] {typeof(IImage), null, typeof(IShapeND), typeof(SymmetriesEnum), typeof(double), typeof(bool)});
					foreach (FunctionView.Method method in methodsTrap)
					{
						FrequencyFilterInteractor interactor= new FrequencyFilterInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Frequency.GaussianFilter"))
				{
					FunctionView.Method[] methodsGauss= FunctionView.Functions["Images.Frequency.GaussianFilter"].Find(new Type[] {typeof(IImage), null, typeof(IShapeND), typeof(SymmetriesEnum), typeof(bool)});
					foreach (FunctionView.Method method in methodsGauss)
					{
						FrequencyFilterInteractor interactor= new FrequencyFilterInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Color.Enhancement.StainCorrection"))
				{
					FunctionView.Method[] methodsStain2D= FunctionView.Functions["Images.Color.Enhancement.StainCorrection"].Find(new Type[] {typeof(IImage), typeof(IImage), typeof(ColorBandEnum), typeof(ColorBandEnum), typeof(double), typeof(double)});
					foreach (FunctionView.Method method in methodsStain2D)
					{
						StainCorrectionInteractor interactor= new StainCorrectionInteractor(method, 0, 2);
					}
					// Stain correction has a two-image and a three-image form, and each form gets
					// its own interactor.
					FunctionView.Method[] methodsStain3D= FunctionView.Functions["Images.Color.Enhancement.StainCorrection"].Find(new Type[] {typeof(IImage), typeof(IImage), typeof(IImage), typeof(ColorBandEnum), typeof(ColorBandEnum), typeof(double), typeof(double)});
					foreach (FunctionView.Method method in methodsStain3D)
					{
						StainCorrectionInteractor interactor= new StainCorrectionInteractor(method, 0, 3);
					}
				}
				Add(new LIString("Aphelion4.CommandContainers.General"), DrawingTool);
				Add(new LIString("Aphelion4.CommandContainers.General"), MainForm.MultiZoomingTool.ZoomingTool);
				Add(new LIString("Aphelion4.CommandContainers.General"), MainForm.MultiImageViewTab);
				Add(new LIString("Aphelion4.CommandContainers.General"), Project);
				// A fresh instance works as a container because its Commands returns the static
				// m_commands.
				Add(new LIString("Aphelion4.CommandContainers.General"), new Application());
			}
		}
		#endregion
		#region Settings
		/// <summary>
		/// Writes the user's current settings as the defaults, then reloads DefaultSettings from
		/// what was written.
		/// </summary>
		internal static void WriteDefaultSettings()
		{
			Aphelion4.Settings.Helper.WriteSettings(m_settings, true);
			Aphelion4.Settings.Helper.ReadSettings(m_defaultSettings, true);
		}
		internal static void WriteSettings()
		{
			Aphelion4.Settings.Helper.WriteSettings(m_settings, false);
		}
		internal static void ReadDefaultSettings()
		{
			Aphelion4.Settings.Helper.ReadSettings(m_defaultSettings, true);
		}
		/// <summary>
		/// Reads into m_settings twice, with the true flag and then the false flag, so whatever the
		/// second read sets replaces the first.
		/// </summary>
		internal static void ReadSettings()
		{
			Aphelion4.Settings.Helper.ReadSettings(m_settings, true);
			Aphelion4.Settings.Helper.ReadSettings(m_settings, false);
		}
		#endregion
		#region Methods
		public static bool CanOpenFile(string fileName)
		{
            return CanOpenFile(fileName, ConversionOptionsEnum.Create|ConversionOptionsEnum.View);
		}
		/// <summary>
		/// conversionOptions goes by ref to the readers. The exception out value is discarded, so a
		/// failure only shows as false.
		/// </summary>
		public static bool CanOpenFile(string fileName, ConversionOptionsEnum conversionOptions)
		{
            IException exception= null;
			return Jaltevio.IO.Globals.Readers.CanRead(fileName, ref conversionOptions, out exception);
		}

		/// <summary>
		/// Exits by closing the main form.
		/// </summary>
		public static void Exit()
		{
			m_mainForm.Close();
		}
		#endregion
		#region Handlers
		private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Jaltevio.Library.ExceptionHandler.HandleException(e.Exception);
		}
		private static void OnExitExecuting(object sender, IExecutionEventArgs e)
		{
			Exit();
		}
		/// <summary>
		/// Captures the focused control as a bitmap. Nothing happens when no control has focus.
		/// </summary>
		private static void OnCopyWindowToClipboardExecuting(object sender, IExecutionEventArgs e)
		{
			Control focusControl= FocusWatcher.FocusControl;
			if (focusControl!=null)
			{
				System.Windows.Forms.Clipboard.SetImage(ScreenCapture.ControlToBitmap(focusControl));
			}
		}
		/// <summary>
		/// The image is disposed when the block ends. SaveSnapshot has already written it by then
		/// if the user saved.
		/// </summary>
		private static void OnSaveWindowAsImageExecuting(object sender, IExecutionEventArgs e)
		{
			Control focusControl= FocusWatcher.FocusControl;
			if (focusControl!=null)
			{
				using (Jaltevio.Images.Image image= new Jaltevio.Images.Image())
				{
					Jaltevio.Images.Utility.Functions.ToImage(focusControl, image);
					SaveSnapshot(focusControl, image);
				}
			}
		}
		/// <summary>
		/// Only image views can be captured at actual size, and other focused controls are ignored.
		/// </summary>
		private static void OnSaveWindowAsActualSizeImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImageView imageView= FocusWatcher.FocusControl as IImageView;
			if (imageView!=null)
			{
				using (Jaltevio.Images.Image image= new Jaltevio.Images.Image())
				{
					Jaltevio.Images.Utility.Functions.ToImage(imageView, image, true);
					SaveSnapshot(imageView as Control, image);
				}
			}
		}
		/// <summary>
		/// No using block here, because the image lives on in Project.Images.
		/// </summary>
		private static void OnCopyWindowToNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			Control focusControl= FocusWatcher.FocusControl;
			if (focusControl!=null)
			{
				Jaltevio.Images.Image image= new Jaltevio.Images.Image();
				Jaltevio.Images.Utility.Functions.ToImage(focusControl, image);
				Project.Images.Add(image);
			}
		}
		private static void OnCopyWindowToNewActualSizeImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImageView imageView= FocusWatcher.FocusControl as IImageView;
			if (imageView!=null)
			{
				Jaltevio.Images.Image image= new Jaltevio.Images.Image();
				Jaltevio.Images.Utility.Functions.ToImage(imageView, image, true);
				Project.Images.Add(image);
			}
		}
		private static void OnAboutExecuting(object sender, IExecutionEventArgs e)
		{
			new AboutBox().ShowDialog();
		}
		private static void OnHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			Help.ShowHelp(m_mainForm, m_helpFile, HelpNavigator.TableOfContents);
		}
		private static void OnSDKHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			Help.ShowHelp(m_mainForm, SDKHelpFileName, HelpNavigator.TableOfContents);
		}
		/// <summary>
		/// Windows versions below 6.2, which is Windows 8, open the .hlp file with Help.ShowHelp.
		/// Later ones pass its path to OpenHlp.exe beside this assembly.
		/// </summary>
		private static void OnBasicScriptHelpContentsExecuting(object sender, IExecutionEventArgs e)
		{
			if (Environment.OSVersion.Version.CompareTo(new Version(6, 2))<0)
			{
				Help.ShowHelp(m_mainForm, BasicScriptHelpFileName, HelpNavigator.TableOfContents);
			}
			else
			{
				ProcessStartInfo startInfo= new ProcessStartInfo();
				startInfo.FileName= Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\OpenHlp.exe";
				startInfo.Arguments= BasicScriptHelpFileName;
				Process.Start(startInfo);
			}
		}
		/// <summary>
		/// Opens the tutorial page in the default browser: the French page for French culture and
		/// the English one otherwise.
		/// </summary>
		private static void OnVideoTutorialsExecuting(object sender, IExecutionEventArgs e)
		{
			if (Settings.Identification.Culture==Aphelion4.Settings.Identification.CultureEnum.French)
			{
				Process.Start("http://www.vendor.example/fr/videos/video-category/videos-fr/produits-et-tutoriaux/aphelion-imaging-software-suite-fr/didacticiels-d-aphelion-lab-et-aphelion-dev/");
			}
			else
			{
				Process.Start("http://www.vendor.example/en/videos/video-category/videos-en/products-and-tutorials/aphelion-imaging-software-suite/aphelion-lab-and-aphelion-dev-tutorials/");
			}
		}
		/// <summary>
		/// e.Args is the WeakReference set when the context menu opened. A missing or collected
		/// image makes this do nothing. The chart view's histogram interactor is put in threshold
		/// mode before the histogram is shown in it.
		/// </summary>
		private static void OnHistogramExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image= e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			if (image!=null)
			{
				Jaltevio.Measurements.IHistogram histogram= null;
				Jaltevio.Images.Measurements.Functions.Histogram(image, ref histogram);
				Jaltevio.Charts.Interactor.HistogramInteractor interactor= CurrentActivity.DefaultChartView.Interactors[typeof(Jaltevio.Measurements.Histogram)] as Jaltevio.Charts.Interactor.HistogramInteractor;
				interactor.ActiveInteractions= Jaltevio.Charts.Interactor.InteractionTypeEnum.Threshold;
				CurrentActivity.DefaultChartView.Data= histogram as Jaltevio.Charts.IChartable2D;
				MainForm.ActivatePanel(CurrentActivity.DefaultChartView);
			}
		}
		/// <summary>
		/// Writes the image's moments as text to the Developer output, if that activity exists.
		/// </summary>
		private static void OnStatisticsExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image= e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			if (image!=null)
			{
				Jaltevio.Math.Moments[] moments= null;
				Jaltevio.Images.Measurements.Functions.Moments(image, out moments);
				Instance.Output(StringConversionHelper.ToString(moments) + "\r\n");
			}
		}
		private static void OnShowImageViewPropertiesExecuting(object sender, IExecutionEventArgs e)
		{
			MainForm.ImageViewPropertiesView.Show(MainForm, false);
		}
		private static void OnBrightnessContrastExecuting(object sender, IExecutionEventArgs e)
		{
			MainForm.ImageViewPropertiesView.Show(MainForm, true);
		}
		/// <summary>
		/// Checks again at run time, since the clipboard may have changed after the command was
		/// enabled.
		/// </summary>
		private static void OnPasteAsImageExecuting(object sender, IExecutionEventArgs e)
		{
			if (System.Windows.Forms.Clipboard.ContainsImage())
			{
				System.Drawing.Bitmap bitmap= System.Windows.Forms.Clipboard.GetImage() as System.Drawing.Bitmap;
				Project.Images.Add(new Jaltevio.Images.Image(bitmap));
			}
		}
		private static void OnRestoreDefaultLayoutExecuting(object sender, IExecutionEventArgs e)
		{
			MainForm.InitializeDockPanel();
		}
		/// <summary>
		/// When the drawing tool is editing this image's ROI set and shapes are selected, only the
		/// selected shapes are copied, with constant padding of 0. Otherwise every ROI is copied.
		/// Each copy is added to the images, and the gallery is shown.
		/// </summary>
		private static void OnCopyROIToNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image= e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			IImage[] copies= null;
			if (image!=null)
			{
				if (m_drawingTool.CurrentShapeSet==image.ROI() && m_drawingTool.Selection.Count>0)
				{
					ShapeSet shapeSet= new ShapeSet();
					foreach (IShapeND shape in m_drawingTool.Selection)
					{
						shapeSet.Add(shape);
					}
					Jaltevio.Images.Utility.Functions.SubCopy(image, ref copies, shapeSet, true, new Jaltevio.Images.Padding(PaddingTypeEnum.ptConstant, 0));
				}
				else
				{
					Jaltevio.Images.Utility.Functions.SubCopy(image, ref copies, true);
				}
				foreach (IImage copy in copies)
				{
					Images.Add(copy);
				}
				MainForm.ActivatePanel(MainForm.ImageGallery);
			}
		}
		/// <summary>
		/// Extracts the band on display: the viewer at the image's index in the window's data gives
		/// the band number.
		/// </summary>
		private static void OnCopyBandToNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image= e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			if (image!=null)
			{
				IWindow window= MainForm.CurrentMultiImageViewItem.ImageViewWindow;
				IMultiBandImageViewer viewer= (window as IImageView).Viewables()[window.Data.IndexOf(image)] as IMultiBandImageViewer;
				Jaltevio.Images.Image bandImage= new Jaltevio.Images.Image();
				Jaltevio.Images.Utility.Functions.ExtractBand(image, bandImage, viewer.Band);
				Images.Add(bandImage);
				MainForm.ActivatePanel(MainForm.ImageGallery);
			}
		}
		/// <summary>
		/// Builds an object set from the image's clusters with the Square8 neighbourhood graph and
		/// shows the object-set gallery.
		/// </summary>
		private static void OnConvertToNewObjectSetExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image= e.Args is WeakReference ? ((WeakReference)e.Args).Target as IImage : null;
			if (image!=null)
			{
				ObjectSet objectSet= new ObjectSet();
				Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(image, objectSet, PredefinedNgbGraphEnum.Square8);
				ObjectSets.Add(objectSet);
				MainForm.ActivatePanel(MainForm.ObjectSetGallery);
			}
		}
		/// <summary>
		/// The new binary image has the source image's size minus the band axis, and it is drawn
		/// from the attribute with value 1.
		/// </summary>
		internal static void OnConvertToBinaryImageExecuting(object sender, IExecutionEventArgs e)
		{
			ISpatialAttribute attribute= null;
			ICoordinates size= null;
			if (GetAttributeAndImageSize((sender as ICommand).Tag as WeakReference[], ref attribute, ref size))
			{
				Jaltevio.Images.Image image= new Jaltevio.Images.Image(size);
				image.SetCategory(PredefinedImageCategoryEnum.picBinary);
				Jaltevio.ObjectSets.Utility.Functions.ToImage((IAttribute)attribute, image, 1);
				Images.Add(image);
			}
		}
		/// <summary>
		/// The pixel type is a numeric type containing max(255, last object key), with the last key
		/// taken as the largest. Example: three objects keyed 1, 2, 3 give 255, while a last key of
		/// 70000 needs a type that holds 70000. Pixels take their values from the Key attribute.
		/// These commands are only built for object sets that had objects.
		/// </summary>
		internal static void OnConvertToLabelImageExecuting(object sender, IExecutionEventArgs e)
		{
			ISpatialAttribute attribute= null;
			ICoordinates size= null;
			if (GetAttributeAndImageSize((sender as ICommand).Tag as WeakReference[], ref attribute, ref size))
			{
				Jaltevio.Images.Image image= new Jaltevio.Images.Image(size);
				image.SetCategory(PredefinedImageCategoryEnum.picLabel);
				int count= attribute.ObjectSet.Objects.Count;
				image.Format.NumericType= Jaltevio.System.Helper.ContainingNumericType((double)Math.Max(255L, attribute.ObjectSet.Keys[count-1].Value));
				Jaltevio.ObjectSets.Utility.Functions.ToImage((IAttribute)attribute, image, attribute.ObjectSet.Attributes["Key"]);
				Images.Add(image);
			}
		}
		/// <summary>
		/// Renders the current image view at actual size into a new image in the project.
		/// </summary>
		private static void OnIncrustCalibrationBarInNewImageExecuting(object sender, IExecutionEventArgs e)
		{
			IImageView imageView= MainForm.CurrentMultiImageViewItem.ImageViewWindow as IImageView;
			if (imageView!=null)
			{
				Jaltevio.Images.Image image= new Jaltevio.Images.Image();
				Jaltevio.Images.Utility.Functions.ToImage(imageView, image, true);
				Images.Add(image);
			}
		}
		/// <summary>
		/// Mirrors two object-set settings into the 3D selection tool whenever they change.
		/// </summary>
		private static void OnObjectSetsSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName=="ThreeDSelectionMode")
			{
				m_selectionTool.SelectionMode= Settings.ObjectSets.ThreeDSelectionMode;
			}
			else if (e.PropertyName=="ThreeDSelectionColor")
			{
				m_selectionTool.SelectionColor= Settings.ObjectSets.ThreeDSelectionColor;
			}
		}
		/// <summary>
		/// Reacts only to CurrentMultiImageViewItem changes. The loop breaks after the first data
		/// item, so only that item decides hasImage. Image view properties are enabled for an
		/// image-like first item or for any 3D view. Brightness/contrast needs an image-like item
		/// in a 2D view.
		/// </summary>
		private static void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName!="CurrentMultiImageViewItem")
			{
				return;
			}
			bool hasImage= false;
			foreach (object data in m_mainForm.CurrentMultiImageViewItem.ImageViewWindow.Data)
			{
				if (data is IImage || data is IDevice || data is IImageSource)
				{
					hasImage= true;
				}
				break;
			}
			m_commands.ShowImageViewProperties.Enabled= hasImage || m_mainForm.CurrentMultiImageViewItem.Dimension==3;
			m_commands.BrightnessContrast.Enabled= hasImage && m_mainForm.CurrentMultiImageViewItem.Dimension==2;
		}
		/// <summary>
		/// Recomputes the image-dependent commands each time the 2D context menu opens, for the
		/// first image in the current view. It stores weak references to that image on the menu
		/// nodes whose handlers read e.Args. Histogram needs a chart view and a numeric type below
		/// the fixed limit. Statistics also needs the Developer activity to be current.
		/// </summary>
		private static void OnTwoDImageViewContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			IWindow window= MainForm.CurrentMultiImageViewItem.ImageViewWindow;
			IImage image= Helper.GetFirstImage(window);
			bool hasChart= image!=null && CurrentActivity.DefaultChartView!=null;
			Commands.Histogram.Enabled= hasChart && (int)image.Format.NumericType<8255;
			Commands.Statistics.Enabled= hasChart && (int)image.Format.NumericType<8255 && CurrentActivity==m_activities.Find<Developer>();
			int dimension= image!=null ? Jaltevio.Geometry.Helper.SpatialDimension(image.Size) : 0;
			int band= -1;
			if (image!=null)
			{
				IMultiBandImageViewer viewer= (window as IImageView).Viewables()[window.Data.IndexOf(image)] as IMultiBandImageViewer;
				if (viewer!=null)
				{
					band= viewer.Band;
				}
			}
			// dimension is 0 without an image, so these tests short-circuit before touching image.
			Commands.CopyROIToNewImage.Enabled= dimension==2 && image.ROI()!=null && image.ROI().Count>0;
			// A band copy needs more than one band and a multi-band viewer, because band stays -1
			// otherwise.
			Commands.CopyBandToNewImage.Enabled= dimension==2 && image.Size.B.HasValue && image.Size.B.Value>1 && band>=0;
			Commands.ConvertToNewObjectSet.Enabled= dimension==2 && m_binaryCategory.Equals(image.Category());
			Commands.UpdateAttributeConversionCommands(window, image);
			Commands.IncrustCalibrationBarInNewImage.Enabled= ExtendedPropertiesHelper.Find(image, m_calibrationBarPropertyName)!=null;
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Histogram").Args= new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Statistics").Args= new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Copy ROI(s) To New Image(s)").Args= new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Copy Band To New Image").Args= new WeakReference(image);
			MainForm.TwoDImageViewContextMenu.CommandCenter.GetNode("Convert To New ObjectSet").Args= new WeakReference(image);
		}
		/// <summary>
		/// Clipboard access can fail while another process holds the clipboard, and the command is
		/// then simply disabled.
		/// </summary>
		private static void OnClipboardChanged(object sender, EventArgs e)
		{
			try
			{
				m_commands.PasteAsImage.Enabled= System.Windows.Forms.Clipboard.ContainsImage();
			}
			catch
			{
				m_commands.PasteAsImage.Enabled= false;
			}
		}
		/// <summary>
		/// Unpacks the [attribute, image] Tag built by UpdateAttributeConversionCommands. Returns
		/// false when the tag is missing or short, or when either target has been collected.
		/// </summary>
		private static bool GetAttributeAndImageSize(WeakReference[] tag, ref ISpatialAttribute attribute, ref ICoordinates size)
		{
			if (tag==null)
			{
				return false;
			}
			if (tag.Length<2)
			{
				return false;
			}
			attribute= tag[0].Target as ISpatialAttribute;
			IImage image= tag[1].Target as IImage;
			if (image!=null)
			{
				// Cloned so that clearing the band axis leaves the image's own Size alone.
				// Example: X,Y,B axes become X,Y, which makes the conversion images single-band.
				size= (image.Size as ICloneable).Clone() as Coordinates;
				size.Axes&= ~AxisEnum.B;
			}
			return attribute!=null && image!=null;
		}
		/// <summary>
		/// Both tool launchers start an executable from the program's own folder.
		/// </summary>
		private static void OnOpenClassifierBuilderExecuting(object sender, IExecutionEventArgs e)
		{
			Process.Start(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\ClassifierBuilder.exe");
		}
		private static void OnOpen3DMovieGeneratorExecuting(object sender, IExecutionEventArgs e)
		{
			Process.Start(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\3DMovieGenerator.exe");
		}
		/// <summary>
		/// Suggests a file name, then saves through the project's save flow. For an image view it
		/// uses the first data item's name in the last save folder with the preferred image
		/// extension, numbered from 2 while the name is taken. Example: with ".tif", if Cells.tif
		/// exists it tries Cells (2).tif. Without that folder it uses the bare name, and other
		/// controls get the localized snapshot name. A successful save updates LastSaveFolder.
		/// </summary>
		private static void SaveSnapshot(Control focusControl, Jaltevio.Images.Image image)
		{
			if (focusControl is IImageView)
			{
				IWindow window= focusControl as IWindow;
				string name= window.Data.Count>0 && window.Data[0].Name()!=null ? window.Data[0].Name().LocalizedString : null;
				if (!string.IsNullOrEmpty(name))
				{
					if (Directory.Exists(Settings.Files.LastSaveFolder))
					{
						image.SuggestedFileName= string.Format("{0}\\{1}{2}", Settings.Files.LastSaveFolder, name, Settings.Files.PreferredFileFormat[typeof(IImage)]);
						for (int index= 2; File.Exists(image.SuggestedFileName); index++)
						{
							image.SuggestedFileName= string.Format("{0}\\{1} ({3}){2}", Settings.Files.LastSaveFolder, name, Settings.Files.PreferredFileFormat[typeof(IImage)], index);
						}
					}
					else
					{
						image.SuggestedFileName= name;
					}
				}
			}
			else
			{
				image.SuggestedFileName= Jaltevio.Library.LocalizedString("Window.Snapshot");
			}
			ISaveableCollection saveables= new SaveableCollection();
			saveables.Add(image);
			if (Project.Save(ref saveables, false, false, false)==SaveDialogResultEnum.sdrSave)
			{
				Settings.Files.LastSaveFolder= Path.GetDirectoryName(image.FileName);
			}
		}
		#endregion
		#region Tools
		static Jaltevio.Images.ThreeD.SelectionTool m_selectionTool= null;
		public static Jaltevio.Images.ThreeD.SelectionTool SelectionTool
		{
			get
			{
				return m_selectionTool;
			}
		}
		static Jaltevio.Images.Capture.CaptureTool m_captureTool= null;
		public static Jaltevio.Images.Capture.CaptureTool CaptureTool
        {
			get
			{
				return m_captureTool;
			}
        }
		static DrawingTool m_drawingTool= null;
		public static DrawingTool DrawingTool
		{
			get
			{
				return m_drawingTool;
			}
		}
        #endregion
        #region Help
        static string m_helpFile;
		public static string HelpFile
		{
			get
			{
				return m_helpFile;
			}
		}
        static HelpProvider m_helpProvider= new HelpProvider();
		public static HelpProvider HelpProvider
		{
			get
			{
				return m_helpProvider;
			}
		}
		static HelpProvider m_sdkHelpProvider= new HelpProvider();
		public static HelpProvider SDKHelpProvider
		{
			get
			{
				return m_sdkHelpProvider;
			}
		}

		#endregion
		#region FilePaths
		/// <summary>
		/// Machine-wide defaults path: common application data, then company, product and
		/// Major.Minor.Build folders, then the executable's name with .config.
		/// </summary>
		public static string DefaultSettingsFileName
		{
            get
            {
				string version= AssemblyVersion.ToString(3);
				string path= Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\"+AssemblyCompany+"\\"+AssemblyProduct+"\\"+version;
				string fileName= System.IO.Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
                return path+"\\"+fileName+".config";
            }
		}
		/// <summary>
		/// Per-user path under application data, with the same company, product and version
		/// folders, ending in user.config.
		/// </summary>
		public static string SettingsFileName
		{
            get
            {
                string version= AssemblyVersion.ToString(3);
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\"+AssemblyCompany+"\\"+AssemblyProduct+"\\"+version+"\\user.config";
            }
		}
        #endregion
        #region AssemblyInformation
        /// <summary>
        /// Empty string when the entry assembly has no product attribute. AssemblyCompany below
        /// behaves the same way.
        /// </summary>
        public static string AssemblyProduct
		{
			get
			{
				object[] attributes= Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length==0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		public static string AssemblyCompany
		{
			get
			{
				object[] attributes= Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length==0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute) attributes[0]).Company;
			}
		}
		/// <summary>
		/// Keeps only Major, Minor and Build, the three parts used in the settings folder names.
		/// </summary>
		public static Version AssemblyVersion
		{
			get
			{
                Version version= Assembly.GetEntryAssembly().GetName().Version;
                return new Version(version.Major, version.Minor, version.Build);
            }
		}
        #endregion
        #region Temporary file
        /// <summary>
        /// GetTempFileName creates an empty file, which is deleted so only its unique name part is
        /// reused. Example: pid 1234, temp file tmp5A.tmp and extension "tif" give
        /// &lt;temp&gt;\aphelion_1234_tmp5A.tif. No file is created at the returned path, and the
        /// path is not added to TemporaryFiles here.
        /// </summary>
        public static string GetTemporaryFilePath(string extension)
        {
			string path= Path.GetTempFileName();
            try
            {
				File.Delete(path);
			}
			catch
			{
			}
			string dir= Path.GetDirectoryName(path);
			string fileName= Path.GetFileNameWithoutExtension(path);
			path= string.Format(@"{0}\aphelion_{1}_{2}.{3}", dir, Process.GetCurrentProcess().Id, fileName, extension);
			return path;
		}
		/// <summary>
		/// At startup, deletes every aphelion_* file in the temp folder whose PID field names no
		/// running process. At exit, deletes the files listed in TemporaryFiles and clears the
		/// list. Deletion errors are ignored in both cases.
		/// </summary>
		internal static void CleanUpTemporaryFiles(bool starting)
		{
			if (starting)
			{
				// First Deleting any temporary file BTF files of "Inexistant" PIDs
				string[] aphelionFiles = Directory.GetFiles(Path.GetTempPath(), "aphelion_*");
				if (aphelionFiles.Length > 0)
				{
					string[] processIds = Process.GetProcesses().Select(p => p.Id.ToString()).ToArray();
					foreach (var file in aphelionFiles)
					{
						// The search pattern guarantees an underscore after "aphelion", so index 1
						// exists. Example: aphelion_1234_tmp5A.tif gives "1234". A file whose PID
						// has been reused by a live process stays until a later start.
						string pid= Path.GetFileName(file).Split(new char[] {'_'})[1];
						try
						{
							if (processIds.FirstOrDefault(p => p==pid)==null)
							{
								File.Delete(file);
							}
						}
						catch
						{}
					}
				}
			}
			else
			{
				// Then flush specific process temporary Files
				foreach (System.Collections.Generic.KeyValuePair<int, string> tp in TemporaryFiles)
				{
					try
					{
						File.Delete(tp.Value);
					}
					catch
					{ }
				}
				TemporaryFiles.Clear();
			}
		}
		#endregion
		#region ResourceManager
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				return Properties.Resources.ResourceManager;
			}
		}
        #endregion
        #region MainForm
        /// <summary>
        /// Set elsewhere. It is null before the form exists, a case InternalLoadLibrary checks for.
        /// </summary>
        internal static MainForm m_mainForm = null;
		public static MainForm MainForm
		{
			get
			{
				return m_mainForm;
			}
		}
		public static bool IsInitializing
		{
			get
			{
				return m_isInitializing;
			}
			set
			{
				m_isInitializing= value;
			}
		}
        #endregion
        #region Activities
        /// <summary>
        /// Null until Initialize creates it.
        /// </summary>
        static ActivityCollection m_activities= null;
        public static ActivityCollection Activities
        {
            get
            {
                return m_activities;
            }
        }
        #endregion
        #region CurrentActivity
        /// <summary>
        /// The setter replaces an activity not allowed for the current login state with null. Null
        /// then means the first allowed activity, set through this setter again. If no activity is
        /// allowed, the current one is deactivated and cleared. Otherwise PropertyChanging fires,
        /// the old activity is deactivated, the new one is stored, PropertyChanged fires, and the
        /// new one is activated.
        /// </summary>
        public static Activity CurrentActivity
		{
			get
			{
                return m_currentActivity;
			}
			set
			{
				bool loggedIn= AdministrationTool.Logged;
				if (value !=null)
				{
					if (!value.IsAllowed(loggedIn))
					{
						value= null;
					}
				}
				if (value==null)
				{
					foreach (Activity activity in Activities)
					{
						if (!activity.IsAllowed(loggedIn))
						{
							continue;
						}
						else
						{
							if(CurrentActivity != activity)
							{
								CurrentActivity= activity;
							}
							return;
						}
					}
				}
				if (CurrentActivity==value)
				{
					return;
				}
                Activity oldCurrentActivity= m_currentActivity;
                PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, null, "CurrentActivity", oldCurrentActivity, value);
                if (m_currentActivity!=null)
				{ // already in an activity >> deactivate
					m_currentActivity.Active= false;
				}
                m_currentActivity= value;
                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", oldCurrentActivity);
				if (m_currentActivity!=null)
				{ // activate the new current
					// Activation may refuse. A CancelException, or any other exception, which is
					// also reported, puts the old activity back as current. PropertyChanged then
					// fires again, with the refused activity as the old value.
					try
                    {
						m_currentActivity.Active= true;
					}
                    catch (CancelException)
                    { // The user has decided to not go into the new activity
						m_currentActivity= oldCurrentActivity;
                        PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", value);
                        return;
                    }
					catch (Exception exception)
                    {
						Jaltevio.Library.ExceptionHandler.HandleException(exception);
						m_currentActivity= oldCurrentActivity;
						PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, null, "CurrentActivity", value);
                    }
				}
			}
		}
		static Activity m_currentActivity= null;
        #endregion
    }
}
