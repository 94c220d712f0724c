/*
 * Tracks the images, object sets, point clouds and registered extra collections such as palettes
 * that are open in the application, and carries out the commands that open, import, save and close
 * them. The constructor wires each command's Executing event to a handler here. Opening a file
 * goes through OpenFile: FileOpening lets listeners cancel or redirect it, the global readers load
 * the file, and FileOpened hands the result to OnFileOpened, which files it into the matching
 * collection. Saving runs through Save(ref ...), which may show the multiple-save dialog and then
 * saves each item through Save(ISaveable, ...); Save(bool, ...) also writes a project .apx file
 * that Load reads back. The extra collections and m_miscObjects mirror each other through two
 * handlers, and flags stop each handler from echoing the other's changes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Jaltevio;
using Jaltevio.Charts;
using Jaltevio.Controls;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.DeepLearning;
using Jaltevio.Images;
using Jaltevio.IO;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.IP;
using Jaltevio.OP;
using Jaltevio.Measure;
using Jaltevio.Measure.Density;
using Jaltevio.Measure.ThreeD;
using Jaltevio.ObjectSets;
using Jaltevio.Preview;
using Jaltevio.PointClouds;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization;
using Jaltevio.Windows;
using Aphelion4.Controls;
using Pair = Jaltevio.System.Collections.Generic.Pair<string, int>;

namespace Aphelion4.Projects
{
	/// <summary>
	/// Exposes its command set through ICommandContainer and raises
	/// PropertyChanging/PropertyChanged for the object-set properties through the same two delegate
	/// lists.
	/// </summary>
	public class Project : ICommandContainer, IPropertyChangeEvents
	{
		#region CommandCollection
		/// <summary>
		/// Holds every command this class handles. Each command gets a localized label key and one
		/// or more input events: a menu path and, for some, a keyboard shortcut such as Ctrl+O. The
		/// project constructor subscribes the Executing handlers.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			#region Commands
			public ICommand OpenFile
			{
				get { return m_openFile; }
			}
			private Command m_openFile = new Command(new LIString("Command.Aphelion4.Project.OpenFile"), new InputEvent("Menu.Application.File.Open"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.KeyDown, Keys.O));

			public ICommand ImportFile
			{
				get { return m_importFile; }
			}
			private Command m_importFile = new Command(new LIString("Command.Aphelion4.Project.ImportFile"), new InputEvent("Menu.Application.File.Import"));

			public ICommand CloseFile
			{
				get { return m_closeFile; }
			}
			private Command m_closeFile = new Command(new LIString("Command.Aphelion4.Project.CloseFile"), new InputEvent("Menu.Application.Window.Close"));

			public ICommand CloseAll
			{
				get { return m_closeAll; }
			}
			private Command m_closeAll = new Command(new LIString("Command.Aphelion4.Project.CloseAll"), new InputEvent("Menu.Application.Window.Close All"));

			[Jaltevio.Commands.ExcludeFromShortcuts()]
			public ICommand Save
			{
				get { return m_save; }
			}
			private Command m_save = new Command(new LIString("Command.Aphelion4.Project.Save"), new InputEvent("Menu.Application.File.Save"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.KeyDown, Keys.S));

			[Jaltevio.Commands.ExcludeFromShortcuts()]
			public ICommand SaveAs
			{
				get { return m_saveAs; }
			}
			private Command m_saveAs = new Command(new LIString("Command.Aphelion4.Project.SaveAs"), new InputEvent("Menu.Application.File.Save As"));

			[Jaltevio.Commands.ExcludeFromShortcuts()]
			public ICommand SaveAll
			{
				get { return m_saveAll; }
			}
			private Command m_saveAll = new Command(new LIString("Command.Aphelion4.Project.Save All"), new InputEvent("Menu.Application.File.Save All"), new InputEvent(new InputState(Keys.Shift | Keys.Control), true, KeyEventTypeEnum.KeyDown, Keys.S));

			public ICommand CloseImage
			{
				get { return m_closeImage; }
			}
			private Command m_closeImage = new Command(new LIString("Command.Aphelion4.Project.RemoveImage"), new InputEvent("Menu.ImageGallery.Close"));

			public ICommand CloseObjectSet
			{
				get { return m_closeObjectSet; }
			}
			private Command m_closeObjectSet = new Command(new LIString("Command.Aphelion4.Project.RemoveObjectSet"), new InputEvent("Menu.ObjectSetGallery.Close"));

			public ICommand ClosePointCloud
			{
				get { return m_closePointCloud; }
			}
			private Command m_closePointCloud = new Command(new LIString("Command.Aphelion4.Project.RemovePointCloud"), new InputEvent("Menu.PointCloudGallery.Close"));

			/// <summary>
			/// Unlike the other commands, this one can be replaced through its setter. The
			/// constructor registers whichever instance the field holds at construction time.
			/// </summary>
			public ICommand CloseMiscObject
			{
				get { return m_closeMiscObject; }
				set { m_closeMiscObject = value; }
			}
			private ICommand m_closeMiscObject = new Command(new LIString("Command.Aphelion4.Project.RemoveMiscObject"), new InputEvent("Menu.MiscObjectsGallery.Close"));
			#endregion

			/// <summary>
			/// Registers the eleven commands, adds toolbar bindings for Open, Save and Save All,
			/// and sets the starting enabled states. Close, Close All, Save and Save As start
			/// disabled until UpdateCommands or OnSaveablesChanged find something to act on. Open,
			/// Import and Save All start enabled.
			/// </summary>
			public CommandCollection() : base()
			{
				Add(m_openFile);
				Add(m_importFile);
				Add(m_closeFile);
				Add(m_closeAll);
				Add(m_save);
				Add(m_saveAs);
				Add(m_saveAll);
				Add(m_closeImage);
				Add(m_closeObjectSet);
				Add(m_closePointCloud);
				Add(m_closeMiscObject);

				m_openFile.InputEvents.Add(new InputEvent("Toolbar.Main.Open"));
				m_openFile.Enabled		= true;
				m_importFile.Enabled	= true;
				m_closeFile.Enabled		= false;
				m_closeAll.Enabled		= false;
				m_save.InputEvents.Add(new InputEvent("Toolbar.Main.Save"));
				m_save.Enabled			= false;
				m_saveAs.Enabled		= false;
				m_saveAll.InputEvents.Add(new InputEvent("Toolbar.Main.Save All"));
				m_saveAll.Enabled		= true;
			}
		}
		#endregion


		#region PropertyChanging
		/// <summary>
		/// The delegate list is created on the first subscription, so removing a handler before any
		/// handler was added does nothing. The list is invoked by the CurrentAutomaticObjectSet
		/// setter and is passed to PropertyChangeEventsHelper.Assign by the other object-set
		/// properties.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) { m_propertyChanging = new WeakMulticastDelegate(); }
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) { m_propertyChanging.Remove(value); }
			}
		}
		private WeakMulticastDelegate m_propertyChanging = null;
		#endregion


		#region PropertyChanged
		/// <summary>
		/// Managed like PropertyChanging. It fires after an object-set property has been changed
		/// and receives the old and new values.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) { m_propertyChanged = new WeakMulticastDelegate(); }
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) { m_propertyChanged.Remove(value); }
			}
		}
		private WeakMulticastDelegate m_propertyChanged = null;
		#endregion


		//####################################################################
		// Project Specific Commands
		//####################################################################
		#region ICommandContainer
		ICommandCollection ICommandContainer.Commands
		{
			// Returns the same instance as the public Commands property, so both paths reach the
			// same command objects.
			get { return m_commands; }
		}
		private CommandCollection m_commands = new CommandCollection();
		#endregion


		#region FileOpened
		/// <summary>
		/// OpenFile raises this event before reading. Handlers can set Cancelled to skip the file
		/// quietly, clear AllowOpen with a DenialDescription to make OpenFile throw, change
		/// FileName, or supply an Object for the reader to fill.
		/// </summary>
		public event FileOpenEventHandler FileOpening
		{
			add
			{
				if (m_fileOpening == null) { m_fileOpening = new WeakMulticastDelegate(); }
				m_fileOpening.Add(value);
			}
			remove
			{
				if (m_fileOpening != null) { m_fileOpening.Remove(value); }
			}
		}
		private WeakMulticastDelegate m_fileOpening = null;

		/// <summary>
		/// OpenFile raises this event only when a file was read and produced a non-null object. The
		/// constructor subscribes OnFileOpened, so the project receives every opened object.
		/// </summary>
		public event FileOpenEventHandler FileOpened
		{
			add
			{
				if (m_fileOpened == null) { m_fileOpened = new WeakMulticastDelegate(); }
				m_fileOpened.Add(value);
			}
			remove
			{
				if (m_fileOpened != null) { m_fileOpened.Remove(value); }
			}
		}
		private WeakMulticastDelegate m_fileOpened = null;
		#endregion


		#region Properties
		public CommandCollection Commands
		{
			get { return m_commands; }
		}
		#endregion


		// The images currently opened in the multi image view.
		#region Images
		public string Folder
		{
			get { return ProjectFolder; }
		}

		public string ProjectFolder
		{
			get
			{
				if (Application.Settings.Files.RootProjectFolder != "")
				{
					return Application.Settings.Files.RootProjectFolder + @"\" + Environment.UserName;
				}
				else
				{
					return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + Application.AssemblyProduct;
				}
			}
		}

		public IImageCollection Images
		{
			get { return m_images; }
		}
		private ImageCollection m_images = new ImageCollection();

		public IObjectSetCollection ObjectSets
		{
			get { return m_objectSets; }
		}
		private ObjectSetCollection m_objectSets = new ObjectSetCollection();

		public IPointCloudCollection PointClouds
		{
			get { return m_pointClouds; }
		}
		private PointCloudCollection m_pointClouds = new PointCloudCollection();

		/// <summary>
		/// Depends on the constructor adding the palette collection first, at index 0 of
		/// m_miscObjectsCollections.
		/// </summary>
		public IPaletteCollection Palettes
		{
			get { return m_miscObjectsCollections[0].Item1 as IPaletteCollection; }
		}

		/// <summary>
		/// Each tuple describes one extra collection. Item1 is the collection. Item2 is the element
		/// type, matched with IsDerivedFrom to route opened or added objects. Item3 is the
		/// collection's concrete type. Item4 is the folder prefix used in suggested file names in
		/// OnCollectionChanged.
		/// </summary>
		private System.Collections.Generic.List<Tuple<IEnumerable, Type, Type, string>> m_miscObjectsCollections = new System.Collections.Generic.List<Tuple<IEnumerable, Type, Type, string>>(); // all other collections of saveables. Item3 is the actual collection type

		/// <summary>
		/// Flat list of the thumbnail-providing items from every extra collection.
		/// OnCollectionChanged and OnMiscObjectsChanged keep it in step with those collections in
		/// both directions.
		/// </summary>
		private StrongCollection<object> m_miscObjects = new StrongCollection<object>();

		/// <summary>
		/// Linear search on the exact localized name. Unnamed images are skipped. The first match
		/// is returned, or null when none matches.
		/// </summary>
		public IImage FindImage(string imageName)
		{
			foreach (IImage image in m_images)
			{
				LIString name = ExtendedPropertiesHelper.Name[image];
				if (name != null && name.LocalizedString == imageName)
				{
					return image;
				}
			}
			return null;
		}

		/// <summary>
		/// Same lookup as FindImage, applied to the project's object sets.
		/// </summary>
		public IObjectSet FindObjectSet(string objectSetName)
		{
			foreach (IObjectSet objectSet in m_objectSets)
			{
				LIString name = ExtendedPropertiesHelper.Name[objectSet];
				if (name != null && name.LocalizedString == objectSetName)
				{
					return objectSet;
				}
			}
			return null;
		}
		#endregion


		// ##################################################################
		// Dialogs used to select file.
		// ##################################################################
		#region OpenFileDialog

		internal OpenFileDialog m_openFileDialog = new OpenFileDialog();

		/// <summary>
		/// Naming state for one object type, used by AssignUniqueName and
		/// UpdateMaximumIndexAfterRemoval. Format holds a {0} placeholder for the index.
		/// MaximumIndex is the highest index issued or seen. Collection is searched for duplicate
		/// names. Several types can share one instance and therefore one counter.
		/// </summary>
		class NamedObjectTypeInfo
		{
			internal string Format;
			internal int MaximumIndex;
			internal IEnumerable Collection;

			internal NamedObjectTypeInfo(string format, IEnumerable collection)
			{
				Format = format;
				Collection = collection;
			}
		}
		#endregion


		#region SaveFileDialog
		/// <summary>
		/// A single instance shared by every call to Save(ISaveable, ...), so a filter index not
		/// reset on one call stays from the previous call.
		/// </summary>
		internal SaveFileDialog m_saveFileDialog = new SaveFileDialog();
		#endregion


		#region MultipleSaveDialog
		private MultipleSaveDialog m_multipleSaveDialog = new MultipleSaveDialog();
		#endregion


		#region SaveableCollection
		/// <summary>
		/// Saveable wrappers for serializable items of the extra collections. OnCollectionChanged
		/// adds and removes them, and Save(bool, ...) places the unsaved ones first.
		/// </summary>
		private ISaveableCollection m_saveables = new SaveableCollection();

		/// <summary>
		/// Builds the label shown in the Save and Save As command texts. An image gives "Image
		/// 'name'", with an empty name when it has none. An object set uses its own ToString. An
		/// attribute reports the object set that owns it. Any other saveable uses its name; if it
		/// has none, it uses ToString when that differs from the type's full name, and otherwise
		/// null.
		/// </summary>
		private string GetSaveableName(ISaveable saveable)
		{
			LIString name = ExtendedPropertiesHelper.Name[saveable];
			if (saveable is IImage)
			{
				return string.Format(Library.LocalizedString("Image '{0}'"), name != null ? name.LocalizedString : "");
			}
			if (saveable is IObjectSet)
			{
				return string.Format(Library.LocalizedString("ObjectSet '{0}'"), saveable);
			}
			if (saveable is IAttribute)
			{
				return string.Format(Library.LocalizedString("ObjectSet '{0}'"), (saveable as IAttribute).ObjectSet);
			}
			if (name != null)
			{
				return name.LocalizedString;
			}
			if (saveable.ToString() != saveable.GetType().FullName)
			{
				return saveable.ToString();
			}
			return null;
		}

		// Changes state of save commands
		private void OnSaveablesChanged(object sender, EventArgs e)
		{
			// Runs whenever the watched saveables change. It counts the items that are unsaved and
			// also flagged MustBeSaved, and remembers the last such name. curName ends up holding
			// the last item's name, which is the only item's name when exactly one is watched.
			int saveablesToSave = 0;
			int notSavedSaveables = 0;
			string notSavedSaveableName = null;
			string curName = null;

			if (SaveablesWatcher.Saveables != null)
			{
				int index = 0;
				foreach (ISaveable saveable in SaveablesWatcher.Saveables)
				{
					curName = GetSaveableName(saveable);
					if (!saveable.Saved && saveable.MustBeSaved)
					{
						notSavedSaveableName = curName;
						++notSavedSaveables;
					}
					++index;
				}
				saveablesToSave = SaveablesWatcher.Saveables.Count;
			}

			// Zero unsaved items gives the plain label and one gives a label naming it. Example:
			// watched items A (saved) and B (unsaved) give "Save" with B's name, and Save As stays
			// disabled because two items are watched.
			switch (notSavedSaveables)
			{
				case 0:
					m_commands.Save.Text = new LIString("Project.Commands.Save");
					break;
				case 1:
					m_commands.Save.Text = notSavedSaveableName == null
						? new LIString("Project.Commands.Save")
						: new LIString(string.Format(Library.LocalizedString("Project.Commands.Save {0}"), notSavedSaveableName), false);
					break;
				default:
					m_commands.Save.Text = new LIString("Project.Commands.Save Multiple Objects");
					break;
			}
			m_commands.SaveAs.Text	= saveablesToSave != 1 || curName == null
				? new LIString("Project.Commands.Save As")
				: new LIString(string.Format(Library.LocalizedString("Project.Commands.Save {0} As"), curName), false);

			// Save is enabled only when something needs saving. Save As is enabled only for a
			// single watched item, because OnSaveAsExecuting acts on item 0.
			m_commands.Save.Enabled	= notSavedSaveables > 0;
			m_commands.SaveAs.Enabled = saveablesToSave == 1;
		}
		#endregion


		// Save all savebles as
		#region Save...

		// Register all savables that are not saved.
		public SaveDialogResultEnum Save(bool alwaysUseMultipleSaveDialog, bool filter, bool useProjectFolder)
		{
			// Collects every saveable the watcher knows, then puts the unsaved wrappers from
			// m_saveables at the front, keeping their relative order. Example: wrappers [P1 saved,
			// P2 unsaved, P3 unsaved] are inserted at positions 0 and 1 ahead of the watcher's
			// items.
			ISaveableCollection saveables = SaveablesWatcher.GetAllSaveables(true, true);
			// ordering -- not saved saveables first
			int i;
			int insertIndex = 0;
			for (i = 0; i < m_saveables.Count; ++i )
			{
				if (!m_saveables[i].Saved)
				{
					saveables.Insert(insertIndex++, m_saveables[i]);
				}
			}

			// This overload may replace the local reference with the items it actually saved. The
			// manifest below is built from the project collections, not from that list.
			SaveDialogResultEnum ret = Save(ref saveables, alwaysUseMultipleSaveDialog, filter, useProjectFolder);

			// Save .apx
			IEnumerable[] backupContainers = Application.Settings.Files.ReloadImagesAndObjectSets
				? new IEnumerable[] { m_images, m_objectSets, m_pointClouds, m_saveables }
				: new IEnumerable[] { m_saveables };
			// Paths are stored relative to the project folder through Helper.RelativePath, and
			// only for files that exist on disk. With ReloadImagesAndObjectSets off, only the
			// extra-collection wrappers are listed. Each container item is cast to ISaveable.
			string folder = ProjectFolder + @"\";
			StringCollection imageNamesCollec = new StringCollection();
			imageNamesCollec.ItemName = "File";
			foreach (IEnumerable backupContainer in backupContainers)
			{
				foreach (ISaveable containerItem in backupContainer)
				{
					if (File.Exists(containerItem.FileName))
					{
						imageNamesCollec.Add(Helper.RelativePath(folder, containerItem.FileName));
					}
				}
			}

			// The manifest is rewritten unless the save was cancelled. Its name repeats the
			// folder's last segment: "C:\Docs\Proj" gives "C:\Docs\Proj\Proj.apx".
			if (ret != SaveDialogResultEnum.Cancel)
			{
				string fileName = ProjectFolder + @"\" + Path.GetFileName(ProjectFolder) + ".apx";
				Helper.CreateFolder(Path.GetDirectoryName(fileName));

				// The element order Project, Version, then the file list with items named "File"
				// must match what Load reads back.
				using (XmlTextWriter xmlWriter = new XmlTextWriter(fileName, System.Text.Encoding.Unicode))
				{
					xmlWriter.Formatting = Formatting.Indented;
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("Project");	// Begin Project
					xmlWriter.WriteElementString("Version", Application.Settings.Identification.Version);
					imageNamesCollec.WriteXml(xmlWriter);
					xmlWriter.WriteEndElement();			// End Project
				}
			}

			return ret;
		}

		// Register all savables (that are saveables)
		public SaveDialogResultEnum Save(ref ISaveableCollection saveables, bool alwaysUseMultipleSaveDialog, bool filter, bool useProjectFolder)
		{
			// Keeps only the types the settings mark for saving. The filtered copy replaces the
			// caller's reference through ref.
			if (filter)
			{
				SaveableCollection saveablesCopy = new SaveableCollection();
				foreach (ISaveable saveable in saveables)
				{
					if (Application.Settings.Files.IsTypeToSave(saveable))
					{
						saveablesCopy.Add(saveable);
					}
				}
				saveables = saveablesCopy;
			}
			// Nothing left to save counts as success, and no dialog is shown.
			if (saveables.Count == 0) { return SaveDialogResultEnum.OK; }

			// When every item already has a file name and no dialog is forced, each item is saved
			// in place with useSuggestion true, and the result is OK.
			if (!IsSaveDialogNeeded(saveables) && !alwaysUseMultipleSaveDialog)
			{
				foreach (ISaveable saveable in saveables)
				{
					Save(saveable, true, useProjectFolder);
				}
				return SaveDialogResultEnum.OK;
			}

			// SuggestedFileName cannot be set to individual save suggestions,
			// two saveable objects the same file extension in the suggestion
			// would produce the same individual save suggestion and hence the
			// same suggestion could be used for two different files.
			string extCopy;
			// Base folder for suggested names: the project folder when asked for, or when no
			// previous save folder is recorded.
			if (useProjectFolder || string.IsNullOrEmpty(Application.Settings.Files.LastSaveFolder))
			{
				extCopy = ProjectFolder;
			}
			else
			{
				extCopy	= Application.Settings.Files.LastSaveFolder;
			}

			// Set initial filenames, since their setters check that the filename
			// is a folder and file.
			foreach (ISaveable saveable in saveables)
			{
				// Makes every suggestion an absolute path. The preferred format is appended as is,
				// so it carries its leading dot. Example: base "C:\P", an unnamed file and name
				// "Image 1" with format ".tif" give "C:\P\Image 1.tif". Replacing "\\" collapses
				// the double separator that appears when the base already ends with a backslash.
				string ext = Application.Settings.Files.GetPreferredFileFormat(saveable);
				string fileName = string.IsNullOrEmpty(saveable.FileName)
					? saveable.SuggestedFileName
					: saveable.FileName;

				if (string.IsNullOrEmpty(fileName))
				{
					LIString lfileName = Jaltevio.System.ExtendedPropertiesHelper.Name[saveable];
					if(lfileName != null)
					{
						fileName = extCopy + @"\" + lfileName.LocalizedString + ext;
						fileName = fileName.Replace(@"\\", @"\");

						if(extCopy == ProjectFolder)
						{
							Helper.CreateFolder(extCopy);
						}

						saveable.SuggestedFileName = fileName;
					}
				}
				else if (!Path.IsPathRooted(fileName))
				{
					// A relative name keeps its own extension if it has one. Example: "sub\a"
					// under "C:\P" with ".tif" gives "C:\P\sub\a.tif", and "C:\P\sub" is created
					// first.
					fileName = extCopy + @"\" + fileName + (Path.GetExtension(fileName) != string.Empty ? "" : ext);
					fileName = fileName.Replace(@"\\", @"\");
					Helper.CreateFolder(Path.GetDirectoryName(fileName));
					saveable.SuggestedFileName = fileName;
				}
			}

			// Each pass saves the current batch and retries only the failures. With one item and
			// no forced dialog, no dialog is shown and result keeps its starting OK.
			SaveDialogResultEnum result = SaveDialogResultEnum.OK;
			SaveableCollection saved = new SaveableCollection();
			SaveableCollection remaining = null;
			while (saveables.Count > 0)
			{
				bool fileFormatChanged = false;
				// The multiple-save dialog returns the items the user kept through remaining, and
				// that list replaces the batch. fileFormatChanged is then passed as useSuggestion,
				// so a format chosen in the dialog is saved under its suggested name.
				if (saveables.Count > 1 || alwaysUseMultipleSaveDialog)
				{
					result = m_multipleSaveDialog.Show(Application.MainForm, saveables, ref remaining, ref fileFormatChanged);
					saveables = remaining;
				}

				if (result != SaveDialogResultEnum.OK)
				{
					break;
				}

				// Items whose per-item save returns false, from a cancel or an exception, are
				// collected and retried on the next pass.
				SaveableCollection notSaved = new SaveableCollection();
				foreach (ISaveable saveable in saveables)
				{
					if (!Save(saveable, fileFormatChanged, useProjectFolder))
					{
						notSaved.Add(saveable);
					}
					else
					{
						saved.Add(saveable);
					}
				}

				// In normal case user clicked individual dialog cancel, none saved
				if (notSaved.Count == 1)
				{
					// Exactly one failure ends the loop with Cancel. Two or more failures go round
					// again with only those items.
					result = SaveDialogResultEnum.Cancel;
					break;
				}

				saveables = notSaved;
			}
			// On return, the caller's reference holds only the items that were written.
			saveables = saved;

			return result;
		}
		#endregion

		#region Opening and saving project
		public void OpenFiles(string[] fileNames)
		{
			// Reads with every conversion option enabled.
			OpenFiles(fileNames, ConversionOptionsEnum.All);
		}

		public void OpenFiles(string[] fileNames, ConversionOptionsEnum conversionOptions)
		{
			// A failing file does not stop the others: each exception is kept, and only the first
			// is rethrown once all files have been tried. The wait cursor and the suspended tab
			// updates are undone by the using blocks even when an exception is thrown.
			System.Collections.Generic.List<Exception> exceptions = new System.Collections.Generic.List<Exception>();

			using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
			using (new SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
			{
				foreach (string fileName in fileNames)
				{
					try
					{
						OpenFile(fileName);
					}
					catch (Exception exception)
					{
						exceptions.Add(exception);
					}
				}
			}

			if (exceptions.Count > 0)
			{
				throw exceptions[0];
			}
		}

		public void OpenFile(string fileName)
		{
			OpenFile(fileName, ConversionOptionsEnum.All);
		}

		public void OpenFile(string fileName, ConversionOptionsEnum conversionOptions)
		{
			// The event arguments carry the file name, an optional target object and the handlers'
			// decisions between the steps below.
			FileOpenEventArgs e = new FileOpenEventArgs(fileName);

			if (m_fileOpening != null)
			{
				m_fileOpening.Invoke(new object[] { null, e });
			}

			if (e.Cancelled)
			{
				return;
			}

			if (!e.AllowOpen)
			{
				// Uses the handler's denial text when one was given, and a generic localized
				// message otherwise.
				throw new Exception(!string.IsNullOrEmpty(e.DenialDescription.Value) ? e.DenialDescription.Value : Library.LocalizedString("Open denied"));
			}

			try
			{
				// A handler-supplied object is filled in place. Otherwise the reader creates a new
				// object from the file.
				if (e.Object != null)
				{
					Jaltevio.IO.Globals.Readers.Read(e.FileName, e.Object, conversionOptions);
                }
				else
                {
					e.Object = Jaltevio.IO.Globals.Readers.Read(e.FileName, conversionOptions);
				}
			}
			catch (Exception ex)
			{
				// Read errors are not propagated. The user sees the reason, and answering Yes
				// reopens the file in the import assistant with its name filled in. Every answer
				// returns without raising FileOpened.
				if (MessageBox.Show(string.Format(Library.LocalizedString("ds.Cannot open file {0}.\nReason invoked:\n{1}\n\nDo you want to open the image importation assistant ?"), e.FileName, ExceptionHandler.GetExceptionMessage(ex)),
					Library.LocalizedString("Error opening file"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
					m_fileToImport = e.FileName;
					OnImportFileExecuting(null, null);
				}

				return;
			}

			// Handlers are invoked with a null sender.
			if (m_fileOpened != null && e.Object != null)
			{
				m_fileOpened.Invoke(new object[] { null, e });
            }
		}

		public void OpenFiles()
		{
			// The type of the focused control selects which reader filter is shown first, and it
			// keys the remembered folder and filter in m_storedFolders.
			Type initialOpenFileType = FocusWatcher.FocusControl == null ? null : FocusWatcher.FocusControl.GetType();

			m_openFileDialog.Multiselect	= true;
			m_openFileDialog.FileName		= "";

			String filter = "";
			int i = 0;
			int thisIndex = 0;
			StrongCollection<string> filtersCollec = new StrongCollection<string>();

			// Readers are taken in Helper.Sort order. A reader is skipped when its type has a
			// preferred-extension list and none of the reader's extensions is on it. i counts the
			// included filters, and thisIndex is the 1-based position of the reader for the
			// focused type. Example: three included filters, with the focused type's reader
			// second, give thisIndex 2, and the "All files" entry becomes index 4.
			foreach (IReader reader in Helper.Sort(Jaltevio.IO.Globals.Readers))
			{
				string typeString = reader.Type.FullName;

				if (Application.PreferredLoadExtensions.ContainsKey(typeString))
				{
					bool skip = true;
					foreach (string extension in reader.Extensions)
					{
						if (Application.PreferredLoadExtensions[typeString].Contains(extension))
						{
							skip = false;
							break;
						}
					}

					if (skip)
					{
						continue;
					}
				}

				string thisFilter		= Helper.GetFilter(reader);
				filtersCollec.Add(thisFilter);
				filter += "|" + thisFilter;

				if (reader.Type == initialOpenFileType)
				{
					thisIndex = i + 1;
				}

				++i;
			}
			
			// Every entry, this one included, is prefixed with "|", so Substring(1) removes the
			// first separator.
			filter += "|" + Library.LocalizedString("All files") + " (*.*) | *.*"; // All files filter
			filter = filter.Substring(1);
			m_openFileDialog.Filter = filter;

			// "Other" collects the cases where the focused control's type matched no listed
			// reader.
			string openFileTypeKey = thisIndex != 0 ? initialOpenFileType.FullName : "Other";

			// A stored last folder is used only if it still exists. With no stored folder, the
			// dialog tries an Images folder three levels above the executable's folder, and any
			// failure, such as too few parent folders, leaves the directory unset.
			if (!string.IsNullOrEmpty(Application.Settings.Files.LastOpenFolder))
			{
				if (Directory.Exists(Application.Settings.Files.LastOpenFolder))
				{
					m_openFileDialog.InitialDirectory = Application.Settings.Files.LastOpenFolder;
				}
			}
			else
			{
				try
				{
					m_openFileDialog.InitialDirectory = new DirectoryInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)).Parent.Parent.Parent.FullName + @"\Images";
				}
				catch
				{
				}
			}
			// A folder and filter remembered for this key override the choices made above.
			if (m_storedFolders.ContainsKey(openFileTypeKey))
			{
				m_openFileDialog.InitialDirectory	= m_storedFolders[openFileTypeKey].First;
				thisIndex							= m_storedFolders[openFileTypeKey].Second;
			}
			// Falls back to the "All files" entry, which sits at position i + 1.
			m_openFileDialog.FilterIndex	= thisIndex > 0 ? thisIndex : i + 1;
			m_openFileDialog.FileName		="";

			if (m_openFileDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
			{
				using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
				using (new SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
				{
					// Here, an exception from OpenFile, such as a denied open, stops the remaining
					// selected files, unlike OpenFiles(string[]).
					foreach (string fileName in m_openFileDialog.FileNames)
					{
						OpenFile(fileName, ConversionOptionsEnum.All);

						// Records the dialog's directory and filter index under the key, so the
						// next open from the same kind of control starts there.
						if (m_storedFolders.ContainsKey(openFileTypeKey))
						{
							m_storedFolders[openFileTypeKey] = new Pair(
								Path.GetDirectoryName(m_openFileDialog.FileName), m_openFileDialog.FilterIndex);
						}
						else
						{
							m_storedFolders.Add(openFileTypeKey, new Pair(
								Path.GetDirectoryName(m_openFileDialog.FileName), m_openFileDialog.FilterIndex));
						}
						Application.Settings.Files.LastOpenFolder = Path.GetDirectoryName(fileName);
					}
				}
			}

			m_openFileDialog.FileName = "";
		}

		/// <summary>
		/// Maps a reader type's full name, or "Other", to a pair: First is the last folder and
		/// Second is the dialog filter index.
		/// </summary>
		internal Dictionary<string, Pair> m_storedFolders = new Dictionary<string, Pair>();

		public void Load()
		{
			// Reads the manifest written by Save(bool, ...) and reopens the files it lists.
			// Nothing happens when the file does not exist.
			string fileName = ProjectFolder + @"\" + Path.GetFileName(ProjectFolder) + ".apx";

			if (!File.Exists(fileName))
			{
				return;
			}

			StringCollection imageNamesCollec = new StringCollection();
			using (XmlTextReader xmlReader = new XmlTextReader(fileName))
			{
				// A null resolver stops the reader from fetching any external resource the XML
				// refers to.
				xmlReader.XmlResolver = null;
				xmlReader.WhitespaceHandling = WhitespaceHandling.None;
				xmlReader.MoveToContent();
				imageNamesCollec.ItemName	= "File";
				// Reads the elements in the same order Save writes them. The Version value is read
				// and discarded.
				xmlReader.ReadStartElement("Project"); // Begin Project
				xmlReader.ReadElementString("Version");
				imageNamesCollec.ReadXml(xmlReader);
				xmlReader.ReadEndElement();            // End Project
			}

			// Load files
			StringCollection finalImageNamesCollec		= new StringCollection();
			string folder			= ProjectFolder + @"\";
			// Relative entries are resolved against the project folder. Entries whose file no
			// longer exists are dropped without notice.
			foreach (string fileStr in imageNamesCollec)
			{
				string fileName2 = fileStr;
				if(!Path.IsPathRooted(fileStr))
				{
					fileName2 = folder + fileStr;
				}
				if (File.Exists(fileName2))
				{
					finalImageNamesCollec.Add(fileName2);
				}
			}
			string[] fileNames		= new string[finalImageNamesCollec.Count];
			finalImageNamesCollec.CopyTo(fileNames, 0);
			// The first file that fails to open is rethrown to the caller after all the others
			// have been tried.
			OpenFiles(fileNames);
		}
		#endregion


		#region OnOpenFileExecuting
		private void OnOpenFileExecuting(object sender, IExecutionEventArgs e)
		{
			OpenFiles();
		}
		#endregion


		// ##################################################################
		// Event handlers for the commands.
		// ##################################################################
		#region OnImportFileExecuting
		private ImageImportationAssistantDialog m_imageImportationAssistantDialog = null;
		private string m_fileToImport = String.Empty;

		private void OnImportFileExecuting(object sender, IExecutionEventArgs e)
		{
			// A new assistant is built on each call, because the field is reset to null at the
			// end.
			if (m_imageImportationAssistantDialog == null)
			{
				m_imageImportationAssistantDialog = new ImageImportationAssistantDialog();
				Helper.SetHelp(m_imageImportationAssistantDialog, "Documentation.Import");
			}

			// Set when OpenFile could not read a file: the assistant opens with that file and
			// treats it as 2D.
			if (!string.IsNullOrEmpty(m_fileToImport))
			{
				m_imageImportationAssistantDialog.Step1.Is3D	 = false;
				m_imageImportationAssistantDialog.Step2.FileName = m_fileToImport;
			}

			// On OK, the assistant's step-one choices are copied into the importation settings and
			// the image gallery is shown.
			if (m_imageImportationAssistantDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
			{
				Application.Settings.Importation.ThreeD		= m_imageImportationAssistantDialog.Step1.Is3D;
				Application.Settings.Importation.Width			= m_imageImportationAssistantDialog.Step1.ImageWidth;
				Application.Settings.Importation.Height			= m_imageImportationAssistantDialog.Step1.ImageHeight;
				Application.Settings.Importation.BandCount		= m_imageImportationAssistantDialog.Step1.ImageBandCount;
				Application.Settings.Importation.PixelDataType	= m_imageImportationAssistantDialog.Step1.PixelDataType;
				Application.Settings.Importation.Color			= m_imageImportationAssistantDialog.Step1.IsColor;
				Application.Settings.Importation.ColorSpace		= m_imageImportationAssistantDialog.Step1.ColorSpace.Symbol;
				Application.Settings.Importation.HeaderSize		= m_imageImportationAssistantDialog.Step1.HeaderSize;
				Application.Settings.Importation.Interleaved	= m_imageImportationAssistantDialog.Step1.Interleaved;
				Application.Settings.Importation.SwapBytes		= m_imageImportationAssistantDialog.Step1.SwapBytes;

				Application.MainForm.ActivatePanel(Application.MainForm.ImageGallery);
			}
			// Clearing the file name stops a later Import command from reusing the file a failed
			// open left behind.
			m_imageImportationAssistantDialog = null;
			m_fileToImport = "";
        }
		#endregion


		#region OnCloseImageExecuting
		private void OnCloseFileExecuting(object sender, IExecutionEventArgs e)
		{
			// UpdateCommands enables this command only while a current item exists and shows data.
			Application.MainForm.CurrentMultiImageViewItem.RequestClose();
		}

		private void OnCloseAllExecuting(object sender, IExecutionEventArgs e)
		{
			// Only images and object sets are offered for saving, through the forced multiple-save
			// dialog, with the type filter on and the project folder as the base. A cancel,
			// whether returned or thrown as ActionCanceledException, marks the command handled and
			// leaves everything open. Any other exception is reported and also aborts the close.
			try
			{
				ISaveableCollection allSaveables = SaveablesWatcher.GetAllSaveables(true, true);

				ISaveableCollection modifiedSaveables = new SaveableCollection();
				foreach (ISaveable saveable in allSaveables)
				{
					if (saveable is IImage || saveable is IObjectSet)
					{
						modifiedSaveables.Add(saveable);
					}
				}

				if (Application.Project.Save(ref modifiedSaveables, true, true, true) == SaveDialogResultEnum.Cancel)
				{
					e.Handled = true;
					return;
				}
			}
			catch(Jaltevio.System.ActionCanceledException)
			{
				e.Handled = true;
				return;
			}
			catch(System.Exception ex)
			{
				Library.ExceptionHandler.HandleException(ex);
				return;
			}

			// Captures are stopped before the collections are cleared.
			Application.CaptureTool.StopAll();

			m_images.Clear();
			m_objectSets.Clear();
			m_pointClouds.Clear();

			// The chart view's data is cleared so it no longer shows measurements from the closed
			// objects.
			if (Application.CurrentActivity.DefaultChartView != null)
			{
				Application.CurrentActivity.DefaultChartView.Data = null;
			}

			UpdateCommands();

			// The larger objects in the project get immediately garbaged.
			GC.Collect();
		}

		private void OnSaveExecuting(object sender, IExecutionEventArgs e)
		{
			// Saves what the focused control exposes, without forcing a dialog and without the
			// type filter, using the last save folder as the base.
			ISaveableCollection saveables = SaveablesWatcher.GetSaveables(FocusWatcher.FocusControl, true, true);
			Save(ref saveables, false, false, false);
		}

		private void OnSaveAsExecuting(object sender, IExecutionEventArgs e)
		{
			// Save As works on the first watched saveable. The command is enabled only when
			// exactly one is watched.
			if (SaveablesWatcher.Saveables.Count == 0) { return; }

			ISaveable saveable = SaveablesWatcher.Saveables[0];
			// FileName is cleared for the call so Save(ISaveable, ...) takes the dialog branch.
			// Saved and FileName are restored when the using blocks end, unless the save succeeds.
			using (PropertyRestore savedRestore = new PropertyRestore(saveable, "Saved"))
			using (PropertyRestore fileNameRestore = new PropertyRestore(saveable, "FileName", null))
			{
				if (Save(saveable, false, false))
				{
					savedRestore.CancelRestore = true;
                    fileNameRestore.CancelRestore = true;
                }
            }
        }

		private void OnSaveAllExecuting(object sender, IExecutionEventArgs e)
		{
			// Filtered save of every saveable with the project folder as the base. It also
			// rewrites the project manifest.
			Save(false, true, true);
		}

		private void OnCloseImageExecuting(object sender, IExecutionEventArgs e)
		{
			// The command's Tag carries the target, either a WeakReference to one image or a
			// WeakCollection of images. Close<T> handles both forms.
			if (e.Handled) { return; }

			Close<IImage>((sender as Command).Tag, m_images);
		}

		private void OnCloseObjectSetExecuting(object sender, IExecutionEventArgs e)
		{
			Close<IObjectSet>((sender as Command).Tag, m_objectSets);
		}

		private void OnClosePointCloudExecuting(object sender, IExecutionEventArgs e)
		{
			Close<IPointCloud>((sender as Command).Tag, m_pointClouds);
		}

		private void OnCloseMiscObjectExecuting(object sender, IExecutionEventArgs e)
		{
			Close<object>((sender as Command).Tag, m_miscObjects);
		}

		private bool IsSaveDialogNeeded(ISaveableCollection saveables)
		{
			// Returns true as soon as one item lacks a file name. An empty collection gives false.
			foreach (ISaveable saveable in saveables)
			{
				if (string.IsNullOrEmpty(saveable.FileName))
				{
					return true;
				}
			}
			return false;
		}

		private bool Save(ISaveable saveable, bool useSuggestion, bool useProjectFolder)
		{
			// Tries three ways in order: save in place when FileName is an absolute path; save to
			// the suggestion when it is absolute and useSuggestion is set; otherwise ask with the
			// save dialog. Returns false when the dialog is cancelled or an exception is reported,
			// and true otherwise.
			using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
			try
			{
				if (!string.IsNullOrEmpty(saveable.FileName) && Path.IsPathRooted(saveable.FileName))
				{
					saveable.Save();
				}
				// Save with the suggested filename (used only when the user chooses to save a copy of the image)
				else if (!string.IsNullOrEmpty(saveable.SuggestedFileName) && Path.IsPathRooted(saveable.SuggestedFileName) && useSuggestion)
				{
					// The suggestion becomes the file name only if Save completes. If Save throws,
					// the restorer puts the old name back.
					using (PropertyRestore pr = new PropertyRestore(saveable, "FileName", saveable.SuggestedFileName))
					{
						saveable.Save();
						pr.CancelRestore = true;
					}
				}
				else
				{
					// The extension is wanted without its dot, for matching writer extensions. It
					// comes from the suggestion, as in "C:\P\a.tif" giving "tif", or else from the
					// preferred format, as in ".png" giving "png".
					string extension = null;
					if (!string.IsNullOrEmpty(saveable.SuggestedFileName))
					{
						extension = Path.GetExtension(saveable.SuggestedFileName);
						if (!string.IsNullOrEmpty(extension)) { extension = extension.Remove(0, 1); }
					}
					if (string.IsNullOrEmpty(extension))
					{
						string ext = Application.Settings.Files.GetPreferredFileFormat(saveable);
						if (!string.IsNullOrEmpty(ext)) { extension = ext.Substring(1, ext.Length - 1); }
					}

					string filter = "";
					int filterIndex = 0;
					int i = 0;
					ICollection<string> extensions = null;

					// The offered formats depend on the saveable's kind. A wrapped
					// extra-collection item gets only its preferred format, or "bin" when there is
					// none.
					if (saveable is IObjectSet)
					{
						extensions = Application.PreferredSaveExtensions[typeof(IObjectSet).FullName];
					}
					else if (saveable is IImage)
					{
						extensions = Application.PreferredSaveExtensions[typeof(IImage).FullName];
					}
					else if (saveable is IPointCloud)
					{
						extensions = Application.PreferredSaveExtensions[typeof(IPointCloud).FullName];
					}
					else if (saveable is SaveableExtender)
					{
						extensions = new StrongCollection<string>();

						string saveableSuggestedExt = Application.Settings.Files.GetPreferredFileFormat(saveable);
						if (!string.IsNullOrEmpty(saveableSuggestedExt))
						{
							extensions.Add(saveableSuggestedExt.Substring(1));
						}
						else
						{
							extensions.Add("bin");
						}
					}

					// Each extension adds one filter line for the first writer that handles it. An
					// extension already present in the filter is skipped, so a writer appears
					// once. Example: a writer with "tif" and "tiff" adds "Description
					// (*.tif;*.tiff) | *.tif;*.tiff". filterIndex is the 1-based position of the
					// line that contains the wanted extension.
					foreach (string ext in extensions)
					{
						if (!filter.Contains(string.Format("*.{0}", ext)))
						{
							IWriter writer = Jaltevio.IO.Globals.Writers.FindFirst(ext, false);
							if (writer != null && writer.Extensions.Count > 0)
							{
								String lineExt = "";

								foreach (string lext in writer.Extensions)
								{
									lineExt = lineExt + "*." + lext + ";";
									if (lext == extension)
									{
										filterIndex = i + 1;
									}
								}
								// Removes the trailing ";" left by the loop.
								lineExt = lineExt.Substring(0, lineExt.Length - 1);

								filter		= string.Format("{0}|{1} ({2}) | {2}", filter, writer.Description, lineExt);
								++i;
							}
						}
					}

					// "All files" is always the last entry. Substring(1) then drops the leading
					// "|".
					filter = string.Format("{0}|{1} ({2}) | {2}", filter, Library.LocalizedString("All files"), "*.*"); // All files filter
					filter = filter.Substring(1);
					m_saveFileDialog.Filter = filter;

					// The filter index changes only when a writer matched. Otherwise the shared
					// dialog keeps its previous index.
					if (filterIndex > 0)
					{
						m_saveFileDialog.FilterIndex = filterIndex;
					}

					// An absolute suggestion opens the dialog in that file's folder. In every
					// other case the dialog opens in the project folder, which is created first
					// when it is the chosen base.
					if (!string.IsNullOrEmpty(saveable.SuggestedFileName) && Path.IsPathRooted(saveable.SuggestedFileName))
					{
						m_saveFileDialog.InitialDirectory = new FileInfo(saveable.SuggestedFileName).DirectoryName;
					}
					else
					{
						string extCopy;
						if (useProjectFolder || string.IsNullOrEmpty(Application.Settings.Files.LastSaveFolder))
						{
							extCopy = ProjectFolder;
						}
						else
						{
							extCopy	= Application.Settings.Files.LastSaveFolder;
						}
						if (extCopy == ProjectFolder) { Helper.CreateFolder(extCopy); }

						m_saveFileDialog.InitialDirectory = ProjectFolder;
					}

					// Only the name part of the suggestion is pre-filled, because the directory is
					// set separately above.
					if (!string.IsNullOrEmpty(saveable.SuggestedFileName))
					{
						m_saveFileDialog.FileName = new FileInfo(saveable.SuggestedFileName).Name;
					}

					DialogResult result = m_saveFileDialog.ShowDialog(Application.MainForm);

					if (result == DialogResult.OK)
					{
						// Saved, the object's name and FileName are switched to the chosen file
						// for the save. The name becomes the chosen file name without its
						// extension. All three changes are kept only if Save returns normally; an
						// exception reverts them before the catch below reports it.
						using (PropertyRestore savedRestore = new PropertyRestore(saveable, "Saved"))
						using (ExtendedPropertyRestore nameRestore = new ExtendedPropertyRestore(saveable as IExtendedPropertiesContainer, "Property.Object.Name", new LIString(Path.GetFileNameWithoutExtension(m_saveFileDialog.FileName), false)))
						using (PropertyRestore fileNameRestore = new PropertyRestore(saveable, "FileName", m_saveFileDialog.FileName))
						{
							saveable.Save();
							savedRestore.CancelRestore = true;
							nameRestore.CancelRestore = true;
							fileNameRestore.CancelRestore = true;
                        }
						// The folder is remembered for later saves that do not use the project
						// folder.
						Application.Settings.Files.LastSaveFolder = Path.GetDirectoryName(m_saveFileDialog.FileName);
					}
					else if (result == DialogResult.Cancel)
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				// Reported errors count as a failed save, so the caller can retry or keep the item
				// unsaved.
				Library.ExceptionHandler.HandleException(ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads the automatic object set of the current window. GetAutomaticObjectSet returns it
		/// only while the set is still in the project's collection.
		/// </summary>
		public Jaltevio.ObjectSets.IObjectSet CurrentAutomaticObjectSet
		{
			get
			{
				return GetAutomaticObjectSet(m_currentWindow);
			}
			set
			{
				// The old value is captured first so both events can carry it.
				IObjectSet oldAutomaticObjectSet = CurrentAutomaticObjectSet;

				// No events are raised when nothing changes: both values are null, or the new
				// value equals the old one.
				if (value == null && oldAutomaticObjectSet == null)
				{
					return;
				}

				if (value != null && value.Equals(oldAutomaticObjectSet))
				{
					return;
				}

				if (m_propertyChanging != null)
				{
					PropertyChangingEventArgs propertyChangingEventArgs = new PropertyChangingEventArgs("CurrentAutomaticObjectSet", value, oldAutomaticObjectSet);
					m_propertyChanging.Invoke(this, propertyChangingEventArgs);
				}

				// The change is applied between the two events, so PropertyChanging handlers still
				// see the old set as current.
				SetAutomaticObjectSet(m_currentWindow, value);

				if (m_propertyChanged != null)
				{
					PropertyChangedEventArgs propertyChangedEventArgs = new PropertyChangedEventArgs("CurrentAutomaticObjectSet", oldAutomaticObjectSet, value);
					m_propertyChanged.Invoke(this, propertyChangedEventArgs);
				}
			}
		}

		/// <summary>
		/// Stores the set as an extended property on the window's image data and keeps the view's
		/// saveables and the project's object sets in step. Does nothing when the window or its
		/// data is null. The window is cast to ImageView, so any other window type fails here.
		/// </summary>
		public void SetAutomaticObjectSet(IWindow window, IObjectSet objectSet)
		{
			object windowData = Helper.GetImageData(window);
			if (window != null && windowData != null)
			{
				IObjectSet oldObjectSet = ExtendedPropertiesHelper.Value[windowData, AutomaticObjectSetPropertyName] as IObjectSet;

				// Assigning the same set again changes nothing.
				if (objectSet == oldObjectSet) { return; }

				// The previous set leaves both the view's saveables and the project, so closing or
				// saving the view no longer covers it.
				if (oldObjectSet != null)
				{
					((ImageView)window).Saveables.Remove(oldObjectSet as ISaveable);
					m_objectSets.Remove(oldObjectSet);
				}

				// A new set is stored on the image data, takes the data's name when it has none,
				// is flagged MustBeSaved, and is tagged with the serializable "automatic" creation
				// property. OnFileOpened reads that tag when the set is reopened.
				if (objectSet != null)
				{
					ExtendedPropertiesHelper.SetValue(windowData, AutomaticObjectSetPropertyName, objectSet, ExtendedPropertyFeaturesEnum.None);

					if (ExtendedPropertiesHelper.Name[objectSet] == null)
					{
						ExtendedPropertiesHelper.Name[objectSet] = ExtendedPropertiesHelper.Name[windowData];
					}

					(objectSet as ISaveable).MustBeSaved = true;

					ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_automaticOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.Serializable | ExtendedPropertyFeaturesEnum.Read | ExtendedPropertyFeaturesEnum.Write);

					if (!m_objectSets.Contains(objectSet))
					{
						m_objectSets.Add(objectSet);
					}
				}
				else
				{
					((IExtendedPropertiesContainer)windowData).ExtendedProperties.Remove(AutomaticObjectSetPropertyName);
				}

				if (objectSet != null && !((ImageView)window).Saveables.Contains(objectSet as ISaveable))
				{
					((ImageView)window).Saveables.Add(objectSet as ISaveable);
				}
			}
		}

		public IObjectSet GetAutomaticObjectSet(IWindow window)
		{
			// Found through the window's default automatic attribute, not through the extended
			// property SetAutomaticObjectSet writes. A set removed from the project yields null.
			ISpatialAttribute automaticAttribute = Helper.GetDefaultAutomaticAttribute(window);
			if(automaticAttribute != null && m_objectSets.Contains(automaticAttribute.ObjectSet))
			{
				return automaticAttribute.ObjectSet;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null when the window or its image data is null, or when no set is stored.
		/// </summary>
		public IObjectSet GetInteractiveObjectSet(IWindow window)
		{
			object data = Helper.GetImageData(window);
			if (window != null && data != null)
			{
				return ExtendedPropertiesHelper.Value[data, InteractiveObjectSetPropertyName] as IObjectSet;
			}
			return null;
		}

		/// <summary>
		/// Same bookkeeping as SetAutomaticObjectSet, but the old value is read from the window's
		/// first data item. Here the property is written before the old set is removed from the
		/// view and the project.
		/// </summary>
		public void SetInteractiveObjectSet(IWindow window, IObjectSet objectSet)
		{
			object data = Helper.GetImageData(window);
			if (window != null && data != null)
			{
				IObjectSet oldInteractiveObjectSet = ExtendedPropertiesHelper.Value[window.Data[0], InteractiveObjectSetPropertyName] as IObjectSet;

				if (objectSet == oldInteractiveObjectSet) { return; }

				if (objectSet != null)
				{
					ExtendedPropertiesHelper.SetValue(data, InteractiveObjectSetPropertyName, objectSet, ExtendedPropertyFeaturesEnum.None);

					if (ExtendedPropertiesHelper.Name[objectSet] == null)
					{
						// The default name prefixes the data's name, so data named "cells" gives
						// "I_cells".
						ExtendedPropertiesHelper.Name[objectSet] = new LIString("I_" + ExtendedPropertiesHelper.Name[data].LocalizedString, false);
					}

					(objectSet as ISaveable).MustBeSaved = true;

					ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_interactiveOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.Serializable | ExtendedPropertyFeaturesEnum.Read | ExtendedPropertyFeaturesEnum.Write);

					if (!m_objectSets.Contains(objectSet))
					{
						m_objectSets.Add(objectSet);
					}
				}
				else
				{
					((IExtendedPropertiesContainer)data).ExtendedProperties.Remove(InteractiveObjectSetPropertyName);
				}

				if (oldInteractiveObjectSet != null)
				{
					((ImageView)window).Saveables.Remove(oldInteractiveObjectSet as ISaveable);

					m_objectSets.Remove(oldInteractiveObjectSet);
				}
				
				if(objectSet != null)
				{
					((ImageView)window).Saveables.Add(objectSet as ISaveable);
				}
			}
		}
		#endregion


		/// <summary>
		/// Extended-property keys and creation tags. The creation property is marked Serializable,
		/// so the tag is saved with the object set, and OnFileOpened uses it to put a reopened set
		/// back in the right slot.
		/// </summary>
		public readonly LIString AutomaticObjectSetPropertyName			= new LIString("ImageView.AutomaticObjects");
		private readonly LIString m_objectSetCreationPropertyName		= new LIString("Property.Aphelion.ObjectSetCreation");
		private readonly LIString m_automaticOSCreationPropertyValue	= new LIString("Aphelion.Objects");


		/// <summary>
		/// The setter passes the name of the private setter method as a string. Keep that string
		/// matching SetCurrentInteractiveObjectSet.
		/// </summary>
		public IObjectSet CurrentInteractiveObjectSet
		{
			get
			{
				return GetInteractiveObjectSet(m_currentWindow);
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "CurrentInteractiveObjectSet", "SetCurrentInteractiveObjectSet",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private readonly LIString InteractiveObjectSetPropertyName		= new LIString("ImageView.InteractiveObjects");
		private readonly LIString m_interactiveOSCreationPropertyValue	= new LIString("Aphelion.Interactive");
		private void SetCurrentInteractiveObjectSet(IObjectSet value)
		{
			SetInteractiveObjectSet(m_currentWindow, value);
		}

		/// <summary>
		/// When an object set leaves the project, every image whose interactive property points to
		/// that set loses the property.
		/// </summary>
		private void OnObjectSetsItemRemoved(object sender, ICollectionEventArgs e)
		{
			IObjectSet objSet = e.Item as IObjectSet;
			foreach (IImage image in m_images)
			{
				if (ExtendedPropertiesHelper.Value[image, InteractiveObjectSetPropertyName] == objSet)
				{
					((IExtendedPropertiesContainer)image).ExtendedProperties.Remove(InteractiveObjectSetPropertyName);
				}
			}
		}


		#region InteractiveGlobalObjectSet
		private readonly LIString m_interactiveGlobalOSCreationPropertyValue = new LIString("Aphelion.InteractiveGlobal");

		/// <summary>
		/// Project-wide, not tied to a window. The setter goes through
		/// PropertyChangeEventsHelper.Assign, which is given the private setter's name as a string.
		/// </summary>
		public IObjectSet InteractiveGlobalObjectSet
		{
			get
			{
				return m_interactiveGlobalOS;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "InteractiveGlobalObjectSet", "SetInteractiveGlobalObjectSet",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private IObjectSet m_interactiveGlobalOS = null;
		/// <summary>
		/// Stores the set, gives it a default localized name when it has none, flags it MustBeSaved
		/// and tags it with the "interactive global" creation value. Null only clears the field.
		/// </summary>
		private void SetInteractiveGlobalObjectSet(IObjectSet objectSet)
		{
			m_interactiveGlobalOS = objectSet;

			if (objectSet != null)
			{
				if (ExtendedPropertiesHelper.Name[objectSet] == null)
				{
					ExtendedPropertiesHelper.Name[objectSet] = new LIString(Library.LocalizedString("Project.Interactive Shape Global Measurements"));
				}
				(objectSet as ISaveable).MustBeSaved = true;

				ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_interactiveGlobalOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.Serializable | ExtendedPropertyFeaturesEnum.Read | ExtendedPropertyFeaturesEnum.Write);
			}
		}
		#endregion


		#region ObjectsGlobalObjectSet
		private readonly LIString m_objectsGlobalOSCreationPropertyValue = new LIString("Aphelion.ObjectsGlobal");

		/// <summary>
		/// Project-wide like InteractiveGlobalObjectSet. The same Assign call pattern applies.
		/// </summary>
		public IObjectSet ObjectsGlobalObjectSet
		{
			get
			{
				return m_objectsGlobalOS;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ObjectsGlobalObjectSet", "SetObjectsGlobalObjectSet",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private IObjectSet m_objectsGlobalOS = null;
		/// <summary>
		/// Same steps as SetInteractiveGlobalObjectSet, with its own default name and the "objects
		/// global" creation tag.
		/// </summary>
		private void SetObjectsGlobalObjectSet(IObjectSet objectSet)
		{
			m_objectsGlobalOS = objectSet;

			if (objectSet != null)
			{
				if (ExtendedPropertiesHelper.Name[objectSet] == null)
				{
					ExtendedPropertiesHelper.Name[objectSet] = new LIString(Library.LocalizedString("Project.Object Global Measurements"));
				}
				(objectSet as ISaveable).MustBeSaved = true;

				ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_objectsGlobalOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.Serializable | ExtendedPropertyFeaturesEnum.Read | ExtendedPropertyFeaturesEnum.Write);
			}
		}
		#endregion


		// ##################################################################
		// All methods that needs to react to user interaction like add or
		// remove images or any changes in the visibility of the current
		// window are defined here.
		// ##################################################################
		#region Misc Events
		private readonly LIString m_bitmapAttrName = new LIString("BITMAP");
		/// <summary>
		/// Attribute keys checked, in this order, when styling a reopened object set.
		/// </summary>
		private readonly LIString m_shapeAttrName = new LIString("SHAPE");
		/// <summary>
		/// Files each opened object by its runtime type. Images and object sets are named after the
		/// file without its extension. An object that arrives with a FileName set is marked saved.
		/// </summary>
		private void OnFileOpened(object sender, IFileOpenEventArgs e)
		{
			if (e.Object is IImage)
			{
				ExtendedPropertiesHelper.Name[e.Object] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);
				(e.Object as ISaveable).SuggestedFileName = e.FileName;

				m_images.Add(e.Object as IImage);

				if (!string.IsNullOrEmpty((e.Object as ISaveable).FileName))
				{
					(e.Object as ISaveable).Saved = true;
				}

				Application.MainForm.ActivatePanel(Application.MainForm.ImageGallery);
			}
			else if (e.Object is IObjectSet)
			{
				// An opened object set is attached only when the current window is an ImageView
				// showing an image, directly or through an image-source viewer. Otherwise it is
				// named but not added to the project.
				IObjectSet objSet = (IObjectSet)e.Object;
				ExtendedPropertiesHelper.Name[objSet] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);

				if (!string.IsNullOrEmpty((e.Object as ISaveable).FileName))
				{
					(e.Object as ISaveable).Saved = true;
				}

				if (m_currentWindow is ImageView)
				{
					IViewable[] viewables = (m_currentWindow as ImageView).Viewables();
					if (m_currentWindow != null && m_currentWindow.Data.Count > 0 &&
						(m_currentWindow.Data[0] is IImage ||
						(viewables[0] is IImageSourceViewer && (viewables[0] as IImageSourceViewer).ImageViewer.Data is IImage)))
					{
						if (e.Object is ISaveable)
						{
							(objSet as ISaveable).MustBeSaved		= true;
							(objSet as ISaveable).SuggestedFileName	= e.FileName;
							(objSet as ISaveable).Saved				= true;
						}

						// Assign interactive and automatic objects correctly
						int objSetId;
						ISaveable objSetToSave;
						IAttribute attribute = null;
						// The BITMAP attribute is preferred. If neither attribute exists, no
						// styling is applied.
						if (objSet.Attributes.ContainsKey(m_bitmapAttrName))
						{
							attribute = objSet.Attributes[m_bitmapAttrName];
						}
						else if (objSet.Attributes.ContainsKey(m_shapeAttrName))
						{
							attribute = objSet.Attributes[m_shapeAttrName];
						}

						// The creation tag picks the slot: 1 for interactive, 3 for
						// objects-global, 4 for interactive-global, and 2 for automatic, which
						// also covers untagged sets. Interactive slots take the interactive
						// measurement graphics and the others take the automatic ones; each gets a
						// clone.
						if (ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value.Equals(m_interactiveOSCreationPropertyValue))
						{
							objSetId = 1;
							if (attribute != null && attribute is IDrawable)
							{
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
							}

							objSetToSave = CurrentInteractiveObjectSet as ISaveable;
						}
						else if (ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value.Equals(m_objectsGlobalOSCreationPropertyValue))
						{
							objSetId = 3;
							if (attribute != null && attribute is IDrawable)
							{
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
							}

							objSetToSave = ObjectsGlobalObjectSet as ISaveable;
						}
						else if (ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value.Equals(m_interactiveGlobalOSCreationPropertyValue))
						{
							objSetId = 4;
							if (attribute != null && attribute is IDrawable)
							{
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
							}

							objSetToSave = InteractiveGlobalObjectSet as ISaveable;
						}
						else
						{
							objSetId = 2;
							if (attribute != null && attribute is IDrawable)
							{
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
							}

							objSetToSave = CurrentAutomaticObjectSet as ISaveable;
						}

						SaveDialogResultEnum res = SaveDialogResultEnum.No;
						// The set currently in the chosen slot is offered for saving first if it
						// must be saved and is not. A cancel keeps that set and leaves the opened
						// one unassigned.
						if (objSetToSave != null && objSetToSave.MustBeSaved && !objSetToSave.Saved)
						{
							ISaveableCollection saveables = new SaveableCollection();
							saveables.Add(objSetToSave);
							res = Save(ref saveables, true, true, true);
						}

						if (res != SaveDialogResultEnum.Cancel)
						{
							if (objSetId == 1)
							{
								CurrentInteractiveObjectSet	= e.Object as IObjectSet;
							}
							else if (objSetId == 3)
							{
								ObjectsGlobalObjectSet		= e.Object as IObjectSet;
							}
							else if (objSetId == 4)
							{
								InteractiveGlobalObjectSet	= e.Object as IObjectSet;
							}
							else
							{
								CurrentAutomaticObjectSet	= e.Object as IObjectSet;
							}
						}
					}
				}
			}
			else if (e.Object is IDevice)
			{
				// Devices go to the global device list instead of a project collection.
				Jaltevio.System.Globals.Devices.Add(e.Object as IDevice);
			}
			else if (e.Object is Jaltevio.System.Collections.ICollection && (e.Object as Jaltevio.System.Collections.ICollection).Count > 0)
			{
				// A non-empty collection whose first item is a shape becomes a new object set with
				// one object per shape in a "Shape" attribute, named after the file.
				Jaltevio.System.Collections.ICollection aphCollection = e.Object as Jaltevio.System.Collections.ICollection;

				// ObjectSet containing a list of shapes ?
				if (aphCollection[0] is IShape)
				{
					ObjectSet objectSet = new ObjectSet();
					IAttribute shapeAttribute = objectSet.Attributes.Add(typeof(IShape), "Shape");
					foreach (IShape shape in aphCollection)
					{
						shapeAttribute[objectSet.Objects.Add()] = shape;
					}
					ExtendedPropertiesHelper.Name[objectSet] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);
					ObjectSets.Add(objectSet);
				}
			}
			else
			{
				// Search for misc object type
				var pair = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Object.GetType(), t.Item2));
				// Other objects go to the first registered extra collection whose element type
				// they derive from. Objects that match none are not kept.
				if (pair != null)
				{
					// Relative model paths inside a network are resolved against the file's
					// folder. Example: "C:\m\net.xml" with ProtoBufPath "w.pb" gives "C:\m\w.pb".
					if (e.Object is INet)
					{
						var net = e.Object as INet;
						if (!string.IsNullOrWhiteSpace(net.ProtoBufPath) && !Path.IsPathRooted(net.ProtoBufPath))
						{
							net.ProtoBufPath = Path.GetDirectoryName(e.FileName) + "\\" + net.ProtoBufPath;
						}
						if (!string.IsNullOrWhiteSpace(net.SavedModelPath) && !Path.IsPathRooted(net.SavedModelPath))
						{
							net.SavedModelPath = Path.GetDirectoryName(e.FileName) + "\\" + net.SavedModelPath;
						}
					}

					// Add is called through reflection because the tuple holds only IEnumerable.
					// The call raises the collection's ItemAdded event, and OnCollectionChanged
					// appends a SaveableExtender for serializable items.
					IEnumerable collec = pair.Item1;
					Type curType = collec.GetType();
					curType.InvokeMember("Add", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, collec, new object[] { e.Object });
					// Relies on that append: the newest wrapper is the one for this object, and it
					// is marked saved under the opened file name.
					m_saveables[m_saveables.Count - 1].Saved = true;
					m_saveables[m_saveables.Count - 1].FileName = e.FileName;
				}
			}
		}

		private void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Moves event subscriptions from the previous item or view to the new one, so only the
			// current one triggers UpdateCommands. A view change also updates m_currentWindow,
			// which the object-set properties read.
			switch (e.PropertyName)
			{
				case "CurrentMultiImageViewItem":
					{
						HandleEvents(e.PreviousValue as MultiImageView.Item, false);
						HandleEvents(Application.MainForm.CurrentMultiImageViewItem, true);

						UpdateCommands();
					}
					break;

				case "CurrentImageView":
					{
						HandleEvents(e.PreviousValue as IWindow, false);

						m_currentWindow = Application.MainForm.CurrentImageView;
						HandleEvents(Application.MainForm.CurrentImageView, true);

						UpdateCommands();
					}
					break;
			}
		}

		private void HandleEvents(MultiImageView.Item mivItem, bool handle)
		{
			// A null item, such as no previous item, is ignored.
			if (mivItem == null) { return; }

			if (handle)
			{
				mivItem.Closed += new EventHandler(OnCurrentMultiImageViewItemClosed);
			}
			else
			{
				mivItem.Closed -= new EventHandler(OnCurrentMultiImageViewItemClosed);
			}
		}

		/// <summary>
		/// All four data events of the view's data collection lead to OnWindowDataChanged.
		/// Unsubscribing uses new delegates for the same method, which C# event removal matches.
		/// </summary>
		private void HandleEvents(IWindow imageView, bool handle)
		{
			if (imageView == null) { return; }

			ICollectionEvents dataEvents = imageView.Data as ICollectionEvents;
			if (handle)
			{
				dataEvents.ItemAdded	+= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.ItemChanged	+= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.ItemRemoved	+= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.Cleared		+= new CollectionEventHandler(OnWindowDataChanged);
			}
			else
			{
				dataEvents.ItemAdded	-= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.ItemChanged	-= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.ItemRemoved	-= new CollectionEventHandler(OnWindowDataChanged);
				dataEvents.Cleared		-= new CollectionEventHandler(OnWindowDataChanged);
			}
		}
		#endregion


		#region Events
		/// <summary>
		/// Gives a new or renamed object a name unique within its type's collection. Lookup uses
		/// the exact runtime type, so unregistered types keep their name.
		/// </summary>
		internal void AssignUniqueName(object obj, bool isRenaming)
		{
			if (!m_namedObjectsTypeInfo.ContainsKey(obj.GetType()))
			{
				return;
			}

			NamedObjectTypeInfo typeInfo = m_namedObjectsTypeInfo[obj.GetType()];
			string format = typeInfo.Format;
			string initialName = ExtendedPropertiesHelper.LocalizedName[obj];
			string resultName = initialName;

			// An unnamed object takes the next index. With format "Image {0}" and MaximumIndex 2,
			// it becomes "Image 3" and the counter becomes 3.
			if (string.IsNullOrEmpty(initialName))
			{
				typeInfo.MaximumIndex = typeInfo.MaximumIndex + 1;
				resultName = string.Format(format, typeInfo.MaximumIndex);
			}
			else
			{
				// A taken name gets a counter appended through the localized pattern, starting at
				// 2: "A" becomes "A (2)", then "A (3)", until the name is free.
				bool hasDuplicate = false;
				int idx = 2;
				while (NameIsUsed(resultName, obj, typeInfo.Collection))
				{
					resultName = string.Format(Library.LocalizedString("UniqueNaming.{0} ({1})"), initialName, idx);
					hasDuplicate = true;
					idx++;
				}
				if (!hasDuplicate)
				{
					// A name that was already unique but fits the format raises the counter, so
					// later automatic names do not collide. Example: format "Image {0}" and name
					// "Image 7": the placeholder sits at 6, "7" parses, formatting 7 gives the
					// name back, so MaximumIndex becomes at least 7.
					int placeholderIdx = format.LastIndexOf("{0}");
					int parseIdx;
					if (placeholderIdx != -1 && initialName.Length > placeholderIdx && int.TryParse(initialName.Substring(placeholderIdx), out parseIdx) && string.Format(format, parseIdx) == initialName)
					{
						typeInfo.MaximumIndex = Math.Max(typeInfo.MaximumIndex, parseIdx);
					}
				}
			}

			// A changed name counts as a rename even when the caller passed false.
			if (resultName != initialName)
			{
				obj.SetName(new LIString(resultName, false));
				isRenaming = true;
			}

			// After a rename, a saveable whose file base name differs loses its file name and gets
			// the new name as its suggestion, so the next save asks where to write it.
			if (isRenaming && obj is ISaveable && Path.GetFileNameWithoutExtension((obj as ISaveable).FileName) != resultName)
			{
				(obj as ISaveable).FileName = null;
				(obj as ISaveable).SuggestedFileName = resultName;
			}
		}

		/// <summary>
		/// The object itself is skipped by reference, so renaming an object to its own name does
		/// not count as a duplicate.
		/// </summary>
		private bool NameIsUsed(string name, object obj, IEnumerable collection)
		{
			foreach (object item in collection)
			{
				if (item != obj && ExtendedPropertiesHelper.LocalizedName[item] == name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lowers the counter when the removed object carried the highest automatic name, so the
		/// next unnamed object reuses the freed indices.
		/// </summary>
		internal void UpdateMaximumIndexAfterRemoval(object obj)
		{
			if (!m_namedObjectsTypeInfo.ContainsKey(obj.GetType()))
			{
				return;
			}

			NamedObjectTypeInfo typeInfo	= m_namedObjectsTypeInfo[obj.GetType()];
			string format					= typeInfo.Format;
			string initialName				= ExtendedPropertiesHelper.LocalizedName[obj];
			// The counter is decremented before each check. Example: MaximumIndex 5, "Image 5"
			// removed, "Image 2" still present: 4 and 3 are unused, so the loop stops at 2. It
			// also stops at 0.
			string name						= string.Format(format, typeInfo.MaximumIndex);

			// If the object being deleted uses the last maximum Index, loop until an used index to find a new Maximum Index
			if (initialName == name)
			{
				do
				{
					--typeInfo.MaximumIndex;
					name = string.Format(format, typeInfo.MaximumIndex);
				}
				while (!NameIsUsed(name, null, typeInfo.Collection) && typeInfo.MaximumIndex > 0);
			}
		}

		/// <summary>
		/// Types that share naming info, such as Image and TiledImage, are reset together.
		/// </summary>
		internal void ResetMaximumIndex(Type type)
		{
			if (!m_namedObjectsTypeInfo.ContainsKey(type))
			{
				return;
			}

			m_namedObjectsTypeInfo[type].MaximumIndex = 0;
		}

		/// <summary>
		/// Subscribed for each extra collection in the constructor, so changes made before that
		/// point are not seen.
		/// </summary>
		private void HandleCollectionEvents(ICollectionEvents events)
		{
			events.ItemAdded += OnCollectionChanged;
			events.ItemRemoved += OnCollectionChanged;
			events.Clearing += OnCollectionChanged;
		}

		/// <summary>
		/// Finds the tuple of the collection that raised the event. m_skipMiscObjectsEvents is set
		/// for the duration so the m_miscObjects changes below do not echo back through
		/// OnMiscObjectsChanged.
		/// </summary>
		private void OnCollectionChanged(object sender, ICollectionEventArgs e)
		{
			Tuple<IEnumerable, Type, Type, string> pair = m_miscObjectsCollections.FirstOrDefault(t => sender == t.Item1);
			if (pair == null) { return; }

			string messageAttr = pair.Item4;
			using (new PropertyRestore(this, "m_skipMiscObjectsEvents", true))
			{
				switch (e.EventType)
				{
					case CollectionEventTypeEnum.ItemAdded:
						// Unique naming runs first, because the wrapper below needs a name and
						// builds its suggested file name from it.
						AssignUniqueName(e.Item, false);

						// Serializable items get a saveable wrapper. Binary serialization wins
						// when both kinds are supported. Example: Item4 "Palettes" and name
						// "Gray", XML only, give "Palettes\Gray.xml". An unnamed item throws.
						if (e.Item is Jaltevio.System.Serialization.Binary.ISerializable || (e.Item is Jaltevio.System.Serialization.Xml.ISerializable))
						{
							SaveableExtender saveableExtender = new SaveableExtender(e.Item);
							if (ExtendedPropertiesHelper.Name[saveableExtender] == null)
							{
								throw new Exception(Library.LocalizedString("Item should have a name to be inserted in the saveable objects collection"));
							}
							string extension = e.Item is Jaltevio.System.Serialization.Binary.ISerializable ? "bin" : "xml";
							saveableExtender.SuggestedFileName = messageAttr + @"\" + ExtendedPropertiesHelper.Name[saveableExtender].LocalizedString + "." + extension;
							m_saveables.Add(saveableExtender);
						}

						// Skipped when the change came from m_miscObjects, which already holds the
						// item.
						if (!m_inMiscObjectsChanged && e.Item is IThumbnailsProvider)
						{
							m_miscObjects.Add(e.Item);
						}
						break;
					case CollectionEventTypeEnum.ItemRemoved:
						// Passes a new wrapper around the item, so removal depends on how
						// m_saveables matches wrappers.
						m_saveables.Remove(new SaveableExtender(e.Item));
						UpdateMaximumIndexAfterRemoval(e.Item);

						if (!m_inMiscObjectsChanged && e.Item is IThumbnailsProvider)
						{
							m_miscObjects.Remove(e.Item);
						}
						break;
					case CollectionEventTypeEnum.Clearing:
						// Runs before the clear while the items are still enumerable, removing
						// each from m_miscObjects and m_saveables.
						foreach (object item in pair.Item1)
						{
							if (!m_inMiscObjectsChanged)
							{
								m_miscObjects.Remove(item);
							}
							m_saveables.Remove(new SaveableExtender(item));
						}
						break;
				}
			}
		}

		/// <summary>
		/// Set while OnMiscObjectsChanged forwards a change, so OnCollectionChanged does not put
		/// the item back into m_miscObjects.
		/// </summary>
		private bool m_inMiscObjectsChanged = false;
		/// <summary>
		/// Forwards changes made directly on m_miscObjects to the first extra collection whose
		/// element type the item derives from. Add, Remove and Clear are called through reflection.
		/// Items matching no collection are ignored.
		/// </summary>
		private void OnMiscObjectsChanged(object sender, ICollectionEventArgs e)
		{
			// Changes made by OnCollectionChanged are not sent back.
			if (m_skipMiscObjectsEvents) { return; }

			using (new PropertyRestore(this, "m_inMiscObjectsChanged", true))
			{
				switch (e.EventType)
				{
					case CollectionEventTypeEnum.ItemAdded:
						{
							Tuple<IEnumerable, Type, Type, string> pair = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
							if (pair != null)
							{
								IEnumerable collec = pair.Item1;
								Type curType = collec.GetType();
								curType.InvokeMember("Add", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, collec, new object[] { e.Item });
							}
						}
						break;
					case CollectionEventTypeEnum.ItemRemoved:
						{
							Tuple<IEnumerable, Type, Type, string> pair = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
							if (pair != null)
							{
								IEnumerable collec = pair.Item1;
								Type curType = collec.GetType();
								curType.InvokeMember("Remove", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, collec, new object[] { e.Item });
							}
						}
						break;
					case CollectionEventTypeEnum.Clearing:
						{
							Tuple<IEnumerable, Type, Type, string> pair = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
							if (pair != null)
							{
								IEnumerable collec = pair.Item1;
								Type curType = collec.GetType();
								curType.InvokeMember("Clear", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, collec, null);
							}
						}
						break;
				}
			}
		}
		#endregion
		#region Misc interactivity

		private void OnWindowDataChanged(object sender, ICollectionEventArgs e)
		{
			UpdateCommands();
		}

		private void OnCurrentMultiImageViewItemClosed(object sender, EventArgs e)
		{
			UpdateCommands();
		}
		#endregion


		#region Helper methods
		/// <summary>
		/// Returns a separate list holding the watched saveables, so later watcher changes do not
		/// alter it. It is empty when nothing is watched.
		/// </summary>
		private ISaveableCollection GetSaveablesCopy()
		{
			ISaveableCollection saveables = new SaveableCollection();
			if (SaveablesWatcher.Saveables != null && SaveablesWatcher.Saveables.Count > 0)
			{
				foreach (ISaveable saveable in SaveablesWatcher.Saveables)
				{
					saveables.Add(saveable);
				}
			}
			return saveables;
		}

		/// <summary>
		/// Closes the items named by a command tag. A WeakReference contributes its target only if
		/// it is still alive and of type T. A WeakCollection&lt;T&gt; is used as given. Any other
		/// tag closes nothing.
		/// </summary>
		private void Close<T>(object tag, Jaltevio.System.Collections.Generic.ICollection<T> collection) where T : class
		{
			WeakCollection<T> weakCollec = new WeakCollection<T>();
			ISaveableCollection notSavedCollec = new WeakSaveableCollection();

			if (tag is WeakReference)
			{
				if ((tag as WeakReference).Target is T)
				{
					weakCollec.Add((tag as WeakReference).Target as T);
				}
			}
			else if (tag is WeakCollection<T>)
			{
				weakCollec = tag as WeakCollection<T>;
			}

			// Unsaved items flagged MustBeSaved are collected so they can be offered together in
			// one dialog.
			foreach (T item in weakCollec)
			{
				if (item is ISaveable && !(item as ISaveable).Saved && (item as ISaveable).MustBeSaved)
				{
					notSavedCollec.Add(item as ISaveable);
				}
			}
			// A cancel keeps every item open, including the ones that were already saved.
			if (notSavedCollec.Count > 0 && Save(ref notSavedCollec, true, true, true) == SaveDialogResultEnum.Cancel) { return; }

			foreach (T item in weakCollec)
			{
				collection.Remove(item);
				// Networks are disposed after leaving the collection. Other types are only
				// removed.
				if (item is INet)
				{
					(item as IDisposable).Dispose();
				}
			}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Recomputed when the current item or view changes, when its data changes, when an item
		/// closes and after Close All.
		/// </summary>
		private void UpdateCommands()
		{
			// Close needs a current item whose view shows data.
			m_commands.CloseFile.Enabled	= Application.MainForm.CurrentMultiImageViewItem != null && Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Count > 0;

			// Close All is enabled if the current item qualifies or any image view in the tab has
			// data. The loop stops at the first such view.
			bool waitForItem				= m_commands.CloseFile.Enabled;
			foreach (IWindow imageView in Application.MainForm.MultiImageViewTab.ImageViews)
			{
				waitForItem |= imageView.Data.Count > 0;
				if (waitForItem)
				{
					break;
				}
			}
			m_commands.CloseAll.Enabled		= waitForItem;
		}
		#endregion


		#region Fields
		/// <summary>
		/// Keyed by exact runtime type. Filled at the end of the constructor, and some types share
		/// one entry.
		/// </summary>
		private Dictionary<System.Type, NamedObjectTypeInfo> m_namedObjectsTypeInfo			= new Dictionary<System.Type, NamedObjectTypeInfo>();
														
		/// <summary>
		/// Set while OnCollectionChanged runs, to mute OnMiscObjectsChanged.
		/// </summary>
		private bool m_skipMiscObjectsEvents													= false;
														
		/// <summary>
		/// Set only in OnMainFormPropertyChanged. It is null until the main form reports a current
		/// image view, and the object-set properties then read null.
		/// </summary>
		private IWindow m_currentWindow														= null;
		#endregion


		#region Ctor
		/// <summary>
		/// Requires Application.MainForm to exist, because its PropertyChanged event is subscribed
		/// here.
		/// </summary>
		public Project() : base()
		{
			// The palette collection must be added first because the Palettes property reads index
			// 0. The global palettes are copied in before the collection events are hooked up, so
			// these first palettes get no unique naming or save wrappers.
			PaletteCollection palettes = new PaletteCollection();
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, Type, Type, string>(palettes, typeof(IPalette), palettes.GetType(), "Palettes"));
			foreach (IPalette pal in Jaltevio.Drawing.Globals.Palettes)
			{
				Palettes.Add(pal);
			}

			// Each command is handled by the matching handler in this class.
			m_commands.OpenFile.Executing		+= new ExecutionEventHandler(OnOpenFileExecuting);
			m_commands.ImportFile.Executing		+= new ExecutionEventHandler(OnImportFileExecuting);
			m_commands.CloseFile.Executing		+= new ExecutionEventHandler(OnCloseFileExecuting);
			m_commands.CloseAll.Executing		+= new ExecutionEventHandler(OnCloseAllExecuting);
			m_commands.Save.Executing			+= new ExecutionEventHandler(OnSaveExecuting);
			m_commands.SaveAs.Executing			+= new ExecutionEventHandler(OnSaveAsExecuting);
			m_commands.SaveAll.Executing		+= new ExecutionEventHandler(OnSaveAllExecuting);
			m_commands.CloseImage.Executing		+= new ExecutionEventHandler(OnCloseImageExecuting);
			m_commands.CloseObjectSet.Executing	+= new ExecutionEventHandler(OnCloseObjectSetExecuting);
			m_commands.ClosePointCloud.Executing	+= new ExecutionEventHandler(OnClosePointCloudExecuting);
			m_commands.CloseMiscObject.Executing += new ExecutionEventHandler(OnCloseMiscObjectExecuting);

			// Keeps the Save and Save As labels and enabled state in step with the watcher.
			SaveablesWatcher.SaveablesChanged			+= new EventHandler(OnSaveablesChanged);

			FileOpened									+= new FileOpenEventHandler(OnFileOpened);

			Application.MainForm.PropertyChanged		+= new PropertyChangedEventHandler(OnMainFormPropertyChanged);

			((this.m_objectSets as ICollectionEvents)).ItemRemoved +=
				new CollectionEventHandler(OnObjectSetsItemRemoved);

			// Hooks up the extra collections for naming, save wrappers and mirroring into
			// m_miscObjects.
			foreach (var pair in m_miscObjectsCollections)
			{
				HandleCollectionEvents(pair.Item1 as ICollectionEvents);
			}

			// The reverse direction: changes on m_miscObjects are forwarded to the typed
			// collections.
			m_miscObjects.ItemAdded		+= OnMiscObjectsChanged;
			m_miscObjects.ItemRemoved	+= OnMiscObjectsChanged;
			m_miscObjects.Clearing		+= OnMiscObjectsChanged;

			// Naming formats and the collections searched for duplicates. Tiled images share the
			// Image counter and interpolated palettes share the Palette counter, so both kinds in
			// a pair draw from one index sequence.
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Images.Image),			new NamedObjectTypeInfo(Library.LocalizedString("UniqueNaming.Image {0}"), m_images));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Images.TiledImage),		m_namedObjectsTypeInfo[typeof(Jaltevio.Images.Image)]);
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.ObjectSets.ObjectSet),	new NamedObjectTypeInfo(Library.LocalizedString("UniqueNaming.ObjectSet {0}"), m_objectSets));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.PointClouds.PointCloud),	new NamedObjectTypeInfo(Library.LocalizedString("UniqueNaming.PointCloud {0}"), m_pointClouds));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Drawing.Palette),		new NamedObjectTypeInfo(Library.LocalizedString("UniqueNaming.Palette {0}"), Palettes));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Drawing.InterpolatedPalette), m_namedObjectsTypeInfo[typeof(Jaltevio.Drawing.Palette)]);
		}
		#endregion
	}
}
