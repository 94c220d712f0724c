/*
 * Keeps the application's working set of open data: images, object sets, point clouds and several
 * typed collections (palettes, kernels, structuring elements, matrices, kriging models,
 * classifiers, nets), and binds the open, import, save and close commands to handlers. Opening a
 * file raises FileOpening, reads the object through the global reader registry, then raises
 * FileOpened, whose handler here files the object into the matching collection. The typed
 * collections are mirrored into a flat misc-object list and into saveable wrappers by two change
 * handlers, each guarded by a flag so the mirroring does not bounce back. Saving goes through
 * layered Save overloads, and the project-wide Save also writes an .apx XML list of relative file
 * paths that Load reads back to reopen. New objects receive unique per-type names from a format
 * string and a running counter.
 */
#region 

using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Commands;
using Jaltevio.PointClouds;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using Jaltevio.Windows;
using Jaltevio.DeepLearning;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using System.Reflection;
using System.Linq;
using System.Text;
using Exception = System.Exception;
using File = System.IO.File;
using DirectoryInfo = System.IO.DirectoryInfo;

#endregion

namespace Aphelion4.Projects
{
	/// <summary>
	/// Exposes its commands to the command framework and raises property change events through weak
	/// delegate lists, so listeners do not keep themselves alive by subscribing.
	/// </summary>
	public class Project : ICommandContainer, Jaltevio.System.IPropertyChangeEvents
	{
		//
		// Commands
		//
		#region CommandCollection Class

		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			/// <summary>
			/// Each command is built from a localized text key plus the input events that fire it:
			/// a menu entry and, for Open, Ctrl+O pressed down.
			/// </summary>
			private ICommand m_openFile = new Command(new LIString("Command.Aphelion4.Project.OpenFile"), new InputEvent("Menu.Application.File.Open"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.O));
			private ICommand m_importFile = new Command(new LIString("Command.Aphelion4.Project.ImportFile"), new InputEvent("Menu.Application.File.Import"));
			private ICommand m_closeFile = new Command(new LIString("Command.Aphelion4.Project.CloseFile"), new InputEvent("Menu.Application.Window.Close"));
			private ICommand m_closeAll = new Command(new LIString("Command.Aphelion4.Project.CloseAll"), new InputEvent("Menu.Application.Window.Close All"));
			private ICommand m_save = new Command(new LIString("Command.Aphelion4.Project.Save"), new InputEvent("Menu.Application.File.Save"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.S));
			private ICommand m_saveAs = new Command(new LIString("Command.Aphelion4.Project.SaveAs"), new InputEvent("Menu.Application.File.Save As"));
			/// <summary>
			/// Save All is bound to Ctrl+Shift+S in addition to its menu entry; a toolbar button is
			/// added in the constructor.
			/// </summary>
			private ICommand m_saveAll = new Command(new LIString("Command.Aphelion4.Project.Save All"), new InputEvent("Menu.Application.File.Save All"), new InputEvent(new InputState(Keys.Control | Keys.Shift), true, KeyEventTypeEnum.ketDown, Keys.S));
			private ICommand m_closeImage = new Command(new LIString("Command.Aphelion4.Project.RemoveImage"), new InputEvent("Menu.ImageGallery.Close"));
			private ICommand m_closeObjectSet = new Command(new LIString("Command.Aphelion4.Project.RemoveObjectSet"), new InputEvent("Menu.ObjectSetGallery.Close"));
			private ICommand m_closePointCloud = new Command(new LIString("Command.Aphelion4.Project.RemovePointCloud"), new InputEvent("Menu.PointCloudGallery.Close"));
			private ICommand m_closeMiscObject = new Command(new LIString("Command.Aphelion4.Project.RemoveMiscObject"), new InputEvent("Menu.MiscObjectsGallery.Close"));

			public ICommand OpenFile { get { return m_openFile; } }
			public ICommand ImportFile { get { return m_importFile; } }
			public ICommand CloseFile { get { return m_closeFile; } }
			public ICommand CloseAll { get { return m_closeAll; } }
			/// <summary>
			/// Save, Save As and Save All carry the shortcut-exclusion attribute, although their
			/// key bindings are still declared in the field initializers above.
			/// </summary>
			[Jaltevio.Commands.ExcludeFromShortcuts]
			public ICommand Save { get { return m_save; } }
			[Jaltevio.Commands.ExcludeFromShortcuts]
			public ICommand SaveAs { get { return m_saveAs; } }
			[Jaltevio.Commands.ExcludeFromShortcuts]
			public ICommand SaveAll { get { return m_saveAll; } }
			public ICommand CloseImage { get { return m_closeImage; } }
			public ICommand CloseObjectSet { get { return m_closeObjectSet; } }
			public ICommand ClosePointCloud { get { return m_closePointCloud; } }
			/// <summary>
			/// The setter only replaces the field: the collection keeps the command added in the
			/// constructor, and Project's Executing handler stays on the command that was present
			/// when Project was built.
			/// </summary>
			public ICommand CloseMiscObject { get { return m_closeMiscObject; } set { m_closeMiscObject = value; } }

			/// <summary>
			/// Registers all eleven commands, then adds toolbar bindings and initial enabled
			/// states. Open, Import and Save All start enabled. Close, Close All, Save and Save As
			/// start disabled until Project.UpdateCommands and OnSaveablesChanged recompute them.
			/// </summary>
			public CommandCollection()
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
				m_openFile.Enabled = true;
				m_importFile.Enabled = true;
				m_closeFile.Enabled = false;
				m_closeAll.Enabled = false;

				m_save.InputEvents.Add(new InputEvent("Toolbar.Main.Save"));
				m_save.Enabled = false;
				m_saveAs.Enabled = false;

				m_saveAll.InputEvents.Add(new InputEvent("Toolbar.Main.Save All"));
				m_saveAll.Enabled = true;
			}
		}

		#endregion

		//
		// Fields
		//
		#region Fields

		private Aphelion4.Controls.ImageImportationAssistantDialog m_imageImportationAssistantDialog;

		/// <summary>
		/// Created lazily by the event accessors, so each stays null until the first subscriber;
		/// every raise in this class checks for null first.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;
		private WeakMulticastDelegate m_fileOpening;
		private WeakMulticastDelegate m_fileOpened;

		private CommandCollection m_commands = new CommandCollection();

		/// <summary>
		/// The collections behind Images, ObjectSets and PointClouds; unique naming also scans them
		/// to detect name clashes.
		/// </summary>
		private IImageCollection m_images = new ImageCollection();
		private IObjectSetCollection m_objectSets = new ObjectSetCollection();
		private IPointCloudCollection m_pointClouds = new PointCloudCollection();
		/// <summary>
		/// One tuple per typed collection: Item1 is the collection, Item2 the element interface
		/// used to route objects to it, Item3 the collection's runtime type, and Item4 the folder
		/// name used as the prefix of suggested file names. The constructor's add order fixes the
		/// indices that the Palettes through Nets properties read.
		/// </summary>
		private System.Collections.Generic.List<Tuple<IEnumerable, System.Type, System.Type, string>> m_miscObjectsCollections = new System.Collections.Generic.List<Tuple<IEnumerable, System.Type, System.Type, string>>();
		/// <summary>
		/// Flat list mirroring the items of the typed collections that provide thumbnails; edits
		/// made directly to it are routed back to the matching typed collection by
		/// OnMiscObjectsChanged.
		/// </summary>
		private StrongCollection<object> m_miscObjects = new StrongCollection<object>();
		/// <summary>
		/// Saveable wrappers created for serializable items of the typed collections. The
		/// project-wide Save places the unsaved ones first and lists their files in the project
		/// file.
		/// </summary>
		private ISaveableCollection m_saveables = new SaveableCollection();

		/// <summary>
		/// Only the ObjectsGlobalObjectSet and InteractiveGlobalObjectSet setter helpers assign
		/// these two fields.
		/// </summary>
		private IObjectSet m_objectsGlobalOS = null;
		private IObjectSet m_interactiveGlobalOS = null;

		/// <summary>
		/// Per-type naming state: Format holds a "{0}" placeholder for the number, Collection is
		/// what clashes are checked against, and MaximumIndex is the highest number seen in a
		/// generated-style name.
		/// </summary>
		private class NamedObjectTypeInfo
		{
			internal string Format;
			internal IEnumerable Collection;
			internal int MaximumIndex = 0;
			internal NamedObjectTypeInfo(string format, IEnumerable collection)
			{
				Format = format;
				Collection = collection;
			}
		}
		/// <summary>
		/// Keyed by exact runtime type; two types can share one entry, and then they share a format
		/// and a counter.
		/// </summary>
		private Dictionary<System.Type, NamedObjectTypeInfo> m_namedObjectsTypeInfo = new Dictionary<System.Type, NamedObjectTypeInfo>();

		/// <summary>
		/// Both dialogs are reused, so their filter, filter index and directory carry over from one
		/// call to the next unless overwritten.
		/// </summary>
		internal OpenFileDialog m_openFileDialog = new OpenFileDialog();
		internal SaveFileDialog m_saveFileDialog = new SaveFileDialog();
		private MultipleSaveDialog m_multipleSaveDialog = new MultipleSaveDialog();

		//
		// Inferred types & last folders info
		//
		internal Dictionary<string, Pair<String, int>> m_storedFolders = new Dictionary<string, Pair<string, int>>();

		/// <summary>
		/// Follows the main form's CurrentImageView; the Current*ObjectSet properties read and
		/// write through this window.
		/// </summary>
		private IWindow m_currentWindow = null;

		/// <summary>
		/// Set when a failed open is redirected to the import assistant, which prefills its second
		/// step with this path and then clears it.
		/// </summary>
		private string m_fileToImport = "";
		/// <summary>
		/// Both flags are switched by PropertyRestore, which is given the field names as strings,
		/// so renaming either field breaks the re-entry guards in OnCollectionChanged and
		/// OnMiscObjectsChanged.
		/// </summary>
		private bool m_skipMiscObjectsEvents = false;
		private bool m_inMiscObjectsChanged = false;
		#endregion
		/// <summary>
		/// Attribute names looked up on an opened object set to find the attribute whose drawing
		/// style is reset; BITMAP is tried before SHAPE.
		/// </summary>
		private readonly LIString m_bitmapAttrName = new LIString("BITMAP");
		private readonly LIString m_shapeAttrName = new LIString("SHAPE");

		/// <summary>
		/// Key of the extended property on an image's data that points to that image's interactive
		/// object set.
		/// </summary>
		private readonly LIString InteractiveObjectSetPropertyName = new LIString("ImageView.InteractiveObjects");
		/// <summary>
		/// Persistent property recording how an object set was created; OnFileOpened reads it back
		/// from a reopened set to decide which role to give it.
		/// </summary>
		private readonly LIString m_objectSetCreationPropertyName = new LIString("Property.Aphelion.ObjectSetCreation");
		private readonly LIString m_interactiveOSCreationPropertyValue = new LIString("Aphelion.Interactive");
		private readonly LIString m_automaticOSCreationPropertyValue = new LIString("Aphelion.Objects");
		private readonly LIString m_objectsGlobalOSCreationPropertyValue = new LIString("Aphelion.ObjectsGlobal");
		private readonly LIString m_interactiveGlobalOSCreationPropertyValue = new LIString("Aphelion.InteractiveGlobal");

		//
		// Constructor
		//
		#region

		public Project()
		{
			// The palette collection must be added first, since Palettes reads index 0; the kernel
			// through net collections follow at indices 1 to 6.
			PaletteCollection app4DefaultPalettes = new PaletteCollection();
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(app4DefaultPalettes, typeof(IPalette), app4DefaultPalettes.GetType(), "Palettes"));
			var kernels = new StrongCollection<Jaltevio.Geometry.IKernel>();
			var structuringElements = new StrongCollection<IStructuringElement>();
			var matrices = new StrongCollection<Jaltevio.Math.IMatrixD>();
			var krigingModels = new StrongCollection<Jaltevio.Images.Filtering.Kriging.IModel>();
			var classifiers = new StrongCollection<Jaltevio.ObjectSets.Classification.IClassifier>();
			var nets = new StrongCollection<Jaltevio.DeepLearning.INet>();
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(kernels, typeof(Jaltevio.Geometry.IKernel), kernels.GetType(), "Kernels"));
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(structuringElements, typeof(Jaltevio.Geometry.IStructuringElement), structuringElements.GetType(), "Structuring Elements"));
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(matrices, typeof(Jaltevio.Math.IMatrixD), matrices.GetType(), "Matrices"));
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(krigingModels, typeof(Jaltevio.Images.Filtering.Kriging.IModel), krigingModels.GetType(), "Kriging Models"));
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(classifiers, typeof(Jaltevio.ObjectSets.Classification.IClassifier), classifiers.GetType(), "Classifiers"));
			m_miscObjectsCollections.Add(new Tuple<IEnumerable, System.Type, System.Type, string>(nets, typeof(Jaltevio.DeepLearning.INet), nets.GetType(), "Nets"));
			// The global palettes are copied in before the collection events are hooked further
			// down, so these additions get no unique naming and no saveable wrapper.
			foreach (IPalette palette in Jaltevio.Drawing.Globals.Palettes)
			{
				Palettes.Add(palette);
			}

			// Every command's Executing event is routed to the matching handler in this class.
			m_commands.OpenFile.Executing += OnOpenFileExecuting;
			m_commands.ImportFile.Executing += OnImportFileExecuting;
			m_commands.CloseFile.Executing += OnCloseFileExecuting;
			m_commands.CloseAll.Executing += OnCloseAllExecuting;
			m_commands.Save.Executing += OnSaveExecuting;
			m_commands.SaveAs.Executing += OnSaveAsExecuting;
			m_commands.SaveAll.Executing += OnSaveAllExecuting;
			m_commands.CloseImage.Executing += OnCloseImageExecuting;
			m_commands.CloseObjectSet.Executing += OnCloseObjectSetExecuting;
			m_commands.ClosePointCloud.Executing += OnClosePointCloudExecuting;
			m_commands.CloseMiscObject.Executing += OnCloseMiscObjectExecuting;

			// Keeps the Save and Save As texts and enabled states in step with the set of
			// saveables the watcher reports.
			SaveablesWatcher.SaveablesChanged += OnSaveablesChanged;
			// Project listens to its own FileOpened event, so filing opened objects goes through
			// the same weak delegate list as outside listeners.
			FileOpened += OnFileOpened;
			Application.MainForm.PropertyChanged += OnMainFormPropertyChanged;
			(m_objectSets as ICollectionEvents).ItemRemoved += OnObjectSetsItemRemoved;

			// Collection add, remove and clearing events of every typed collection go to
			// OnCollectionChanged, while changes to the flat list go to OnMiscObjectsChanged.
			foreach (var miscObjectsCollection in m_miscObjectsCollections)
			{
				HandleCollectionEvents(miscObjectsCollection.Item1 as ICollectionEvents);
			}
			m_miscObjects.ItemAdded += OnMiscObjectsChanged;
			m_miscObjects.ItemRemoved += OnMiscObjectsChanged;
			m_miscObjects.Clearing += OnMiscObjectsChanged;

			// Unique naming of the project objects
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Images.Image), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Image {0}"), m_images));
			// TiledImage shares the Image entry, so tiled and plain images draw numbers from one
			// counter and are checked against the same image collection.
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Images.TiledImage), m_namedObjectsTypeInfo[typeof(Jaltevio.Images.Image)]);
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.ObjectSets.ObjectSet), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.ObjectSet {0}"), m_objectSets));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.PointClouds.PointCloud), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.PointCloud {0}"), m_pointClouds));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Drawing.Palette), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Palette {0}"), Palettes));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Drawing.InterpolatedPalette), m_namedObjectsTypeInfo[typeof(Jaltevio.Drawing.Palette)]);
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Geometry.Kernel), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Kernel {0}"), Kernels));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Geometry.StructuringElement), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Structuring Element {0}"), StructuringElements));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.Math.MatrixD), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Matrix {0}"), Matrices));
			m_namedObjectsTypeInfo.Add(typeof(Jaltevio.DeepLearning.Net), new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Net {0}"), Nets));

			// The kriging model type is resolved by name at run time; when it cannot be found,
			// kriging models get no unique naming. Classifiers have no naming entry at all.
			System.Type krigingModelType = Jaltevio.System.Helper.GetType("Jaltevio.Images.Filtering.Kriging.Model");
			if (krigingModelType != null)
			{
				m_namedObjectsTypeInfo.Add(krigingModelType, new NamedObjectTypeInfo(Jaltevio.Library.LocalizedString("UniqueNaming.Model {0}"), KrigingModels));
			}
		}

		#endregion

		//
		// Events
		//
		#region

		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging { add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); } remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); } }
		/// <summary>
		/// Raised by the object set properties, either directly or through
		/// PropertyChangeEventsHelper.
		/// </summary>
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged { add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); } remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); } }

		/// <summary>
		/// The command framework sees the same collection that the public Commands property
		/// returns.
		/// </summary>
		ICommandCollection ICommandContainer.Commands { get { return m_commands; } }

		/// <summary>
		/// FileOpening listeners can cancel the open, deny it, change the file name or supply the
		/// object to fill; FileOpened is raised only after a successful read.
		/// </summary>
		public event FileOpenEventHandler FileOpening { add { if (m_fileOpening == null) m_fileOpening = new WeakMulticastDelegate(); m_fileOpening.Add(value); } remove { if (m_fileOpening != null) m_fileOpening.Remove(value); } }
		public event FileOpenEventHandler FileOpened { add { if (m_fileOpened == null) m_fileOpened = new WeakMulticastDelegate(); m_fileOpened.Add(value); } remove { if (m_fileOpened != null) m_fileOpened.Remove(value); } }

		#endregion

		//
		// Properties
		//
		#region

		public CommandCollection Commands { get { return m_commands; } }

		/// <summary>
		/// Same value as ProjectFolder.
		/// </summary>
		public String Folder { get { return ProjectFolder; } }

		public String ProjectFolder
		{
			// With an empty root setting, the folder is the user's Personal folder plus "\" plus
			// the product name; otherwise it is the root plus "\" plus the Windows user name, for
			// example root D:\Work gives D:\Work\<user>.
			get { return Application.Settings.Files.RootProjectFolder == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Application.AssemblyProduct : Application.Settings.Files.RootProjectFolder + "\\" + Environment.UserName; }
		}

		/// <summary>
		/// The typed properties below cast with "as", so a tuple placed at the wrong index yields
		/// null instead of throwing.
		/// </summary>
		public IImageCollection Images { get { return m_images; } }

		public IObjectSetCollection ObjectSets { get { return m_objectSets; } }

		public IPointCloudCollection PointClouds { get { return m_pointClouds; } }

		/// <summary>
		/// Index 0 holds the palette collection added first in the constructor.
		/// </summary>
		public Jaltevio.Drawing.IPaletteCollection Palettes { get { return m_miscObjectsCollections[0].Item1 as IPaletteCollection; } }
		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Geometry.IKernel> Kernels { get { return m_miscObjectsCollections[1].Item1 as Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Geometry.IKernel>; } }
		public Jaltevio.System.Collections.Generic.ICollection<IStructuringElement> StructuringElements { get { return m_miscObjectsCollections[2].Item1 as Jaltevio.System.Collections.Generic.ICollection<IStructuringElement>; } }
		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Math.IMatrixD> Matrices { get { return m_miscObjectsCollections[3].Item1 as Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Math.IMatrixD>; } }
		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Images.Filtering.Kriging.IModel> KrigingModels { get { return m_miscObjectsCollections[4].Item1 as Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Images.Filtering.Kriging.IModel>; } }
		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.ObjectSets.Classification.IClassifier> Classifiers { get { return m_miscObjectsCollections[5].Item1 as Jaltevio.System.Collections.Generic.ICollection<Jaltevio.ObjectSets.Classification.IClassifier>; } }
		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.DeepLearning.INet> Nets { get { return m_miscObjectsCollections[6].Item1 as Jaltevio.System.Collections.Generic.ICollection<Jaltevio.DeepLearning.INet>; } }

		/// <summary>
		/// Changes made to this list are propagated to the typed collections by
		/// OnMiscObjectsChanged.
		/// </summary>
		public StrongCollection<object> MiscObjects => m_miscObjects;
		#endregion

		//
		// Methods
		//
		#region

		/// <summary>
		/// Find an image by its name
		/// </summary>
		/// <param name="imageName">Name of the image</param>
		/// <returns>The first image that has the given name</returns>
		public IImage FindImage(string imageName)
		{
			// Compares the localized name exactly and case-sensitively; unnamed images are
			// skipped, and the first match wins.
			foreach (IImage image in m_images)
			{
				Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[image];
				if (name != null && name.LocalizedString == imageName)
					return image;
			}
			return null;
		}

		/// <summary>
		/// Find an object set by its name
		/// </summary>
		/// <param name="objectSetName">Name of the object set</param>
		/// <returns>The first object set that has the given name</returns>
		public IObjectSet FindObjectSet(string objectSetName)
		{
			// Same lookup as FindImage, applied to the object set collection.
			foreach (IObjectSet objectSet in m_objectSets)
			{
				Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet];
				if (name != null && name.LocalizedString == objectSetName)
					return objectSet;
			}
			return null;
		}

		/// <summary>
		/// Find the name that users should see to identify a saveable.
		/// </summary>
		/// <param name="saveable">The saveable whose name is to be found.</param>
		/// <returns>The name of the given saveable.</returns>
		private string GetSaveableName(ISaveable saveable)
		{
			// Checks run in order: images show their name in quotes, object sets and attributes
			// are formatted through ToString of the set, then the plain name is used, then
			// ToString when it is overridden (differs from the full type name); otherwise null.
			Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[saveable];

			if (saveable is IImage)
				return string.Format(Jaltevio.Library.LocalizedString("Image '{0}'"), name != null ? name.LocalizedString : "");
			else if (saveable is IObjectSet)
				return string.Format(Jaltevio.Library.LocalizedString("ObjectSet '{0}'"), saveable);
			else if (saveable is IAttribute)
				return string.Format(Jaltevio.Library.LocalizedString("ObjectSet '{0}'"), ((IAttribute)saveable).ObjectSet);
			else if (name != null)
				return name.LocalizedString;
			else if (saveable.ToString() != saveable.GetType().FullName)
				return saveable.ToString();
			else
				return null;
		}

		/// <summary>
		/// Recomputes the Save and Save As labels and enabled states. count is the total number of
		/// saveables; countToSave counts those not saved that must be saved. For example, three
		/// saveables with one pending give "Save &lt;name&gt;", and two pending give the
		/// multiple-objects label.
		/// </summary>
		private void OnSaveablesChanged(object sender, System.EventArgs e)
		{
			int count = 0;
			int countToSave = 0;
			string nameToSave = null;
			string singleSaveableName = null;

			// When the watcher reports no collection, both counts stay zero, which disables Save
			// and Save As.
			if (SaveablesWatcher.Saveables != null)
			{
				int idx = 0;
				foreach (ISaveable saveable in SaveablesWatcher.Saveables)
				{
					singleSaveableName = GetSaveableName(saveable);

					if (!saveable.Saved && saveable.MustBeSaved)
					{
						nameToSave = singleSaveableName;
						countToSave++;
					}
					idx++;
				}
				count = SaveablesWatcher.Saveables.Count;
			}

			// With exactly one pending saveable that has no displayable name, the generic Save
			// text is kept.
			switch (countToSave)
			{
				case 0:
					m_commands.Save.Text = new LIString("Project.Commands.Save");
					break;
				case 1:
					m_commands.Save.Text = nameToSave == null ? new LIString("Project.Commands.Save") : new LIString(string.Format(Jaltevio.Library.LocalizedString("Project.Commands.Save {0}"), nameToSave), false);
					break;
				default:
					m_commands.Save.Text = new LIString("Project.Commands.Save Multiple Objects");
					break;
			}

			// When count is 1, singleSaveableName holds the name of that single saveable, since it
			// is assigned on every iteration.
			m_commands.SaveAs.Text = count == 1 && singleSaveableName != null ? new LIString(string.Format(Jaltevio.Library.LocalizedString("Project.Commands.Save {0} As"), singleSaveableName), false) : new LIString("Project.Commands.Save As");

			m_commands.Save.Enabled = countToSave > 0;
			m_commands.SaveAs.Enabled = count == 1;
		}

		/// <summary>
		/// Convenience overload that asks the user whenever a reader would convert data.
		/// </summary>
		public void OpenFiles(string[] fileNames)
		{
			OpenFiles(fileNames, ConversionOptionsEnum.AskWhenConverting);
		}

		/// <summary>
		/// Open several files
		/// </summary>
		/// <param name="fileNames">The file names of the files to be opened</param>
		/// <param name="conversionOptions">Conversion options if conversion is done by file format readers (image, object set readers)</param>
		public void OpenFiles(string[] fileNames, ConversionOptionsEnum conversionOptions)
		{
			// Every file is attempted even after a failure; the wait cursor and the suspended tab
			// updates are restored by disposal even if something throws.
			System.Collections.Generic.List<Exception> errors = new System.Collections.Generic.List<Exception>();

			using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
			using (new SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
			{
				foreach (string fileName in fileNames)
				{
					try
					{
						OpenFile(fileName, conversionOptions);
					}
					catch (Exception e)
					{
						errors.Add(e);
					}
				}
			}

			// Errors from later files are dropped once the first one is rethrown.
			if (errors.Count > 0)
			{
				// If each error were handled, a lot of windows would be opened at the same time,
				// so only the first one is displayed
				throw errors[0];
			}
		}

		/// <summary>
		/// Open a file
		/// </summary>
		/// <param name="fileName">The file name of the file to be opened</param>
		public void OpenFile(string fileName)
		{
			OpenFile(fileName, ConversionOptionsEnum.AskWhenConverting);
		}

		/// <summary>
		/// Open a file
		/// </summary>
		/// <param name="fileName">The file name of the file to be opened</param>
		/// <param name="conversionOptions">Conversion options if conversion is done by file format readers (image, object set reader)</param>
		public void OpenFile(string fileName, ConversionOptionsEnum conversionOptions)
		{
			// The same event args object travels through FileOpening, the read and FileOpened, so
			// changes made by listeners carry forward.
			FileOpenEventArgs e = new FileOpenEventArgs(fileName);
			// Raised with a null sender, as is FileOpened below.
			if (m_fileOpening != null) m_fileOpening.Invoke(null, e);

			// The currently opening operation has been aborted
			if (e.Cancelled) return;

			// A denial is reported as an exception carrying the listener's description, or a
			// generic localized message when none is given.
			if (!e.AllowOpen)
			{
				string message = !string.IsNullOrEmpty(e.DenialDescription.Value) ? e.DenialDescription.Value : Jaltevio.Library.LocalizedString("Open denied");
				throw new Exception(message);
			}

			// Read the file
			try
			{
				// When a FileOpening listener supplied an object, the reader fills it in place;
				// otherwise the reader creates one. Both use e.FileName, which a listener may have
				// replaced.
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
				// A read failure never propagates: the user is offered the import assistant, Yes
				// hands the path to the import handler, and every answer returns without raising
				// FileOpened, so OpenFiles never collects read errors.
				string message = Jaltevio.Library.LocalizedString("ds.Cannot open file {0}.\nReason invoked:\n{1}\n\nDo you want to open the image importation assistant ?");
				if (MessageBox.Show(string.Format(message, e.FileName, ExceptionHandler.GetExceptionMessage(ex)), Jaltevio.Library.LocalizedString("Error opening file"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand) == DialogResult.Yes)
				{
					m_fileToImport = e.FileName;
					OnImportFileExecuting(null, null);
				}
				return;
			}

			// Signal success
			if (m_fileOpened != null && e.Object != null)
			{
				m_fileOpened.Invoke(null, e);
			}
		}

		/// <summary>
		/// Open several files in the application with the use of a dialog box allowing the user to select file format filters and multiple file selection
		/// </summary>
		public void OpenFiles()
		{
			// The type of the focused control is used to preselect the filter of the reader whose
			// Type matches it.
			System.Type currentActiveControlType = FocusWatcher.FocusControl == null ? null : FocusWatcher.FocusControl.GetType();

			// Format filter
			const string allFileFilter = "*.*";
			string filter = ""; // Filter name | filter1; filter2; ...
			int count = 0;

			int inferredFilterIndex = 0;

			m_openFileDialog.Multiselect = true;
			m_openFileDialog.FileName = "";

			StrongCollection<string> fileFormats = new StrongCollection<string>();
			// Readers are listed in sorted order; a format with preferred load extensions keeps a
			// reader only if at least one of that reader's extensions is among the preferred ones.
			foreach (Jaltevio.IO.IReader reader in Helper.Sort(Jaltevio.IO.Globals.Readers))
			{
				string fileFormat = reader.Type.FullName;
				if (Application.PreferredLoadExtensions.ContainsKey(fileFormat))
				{
					bool skip = true;
					foreach (string extension in reader.Extensions)
					{
						if (Application.PreferredLoadExtensions[fileFormat].Contains(extension))
						{
							skip = false;
							break;
						}
					}
					if (skip) continue;
				}

				string format = Helper.GetFilter(reader);

				fileFormats.Add(format);
				filter += string.Format("|{0}", format);
				// Filter indices are 1-based, so the first listed reader gets index 1.
				if (reader.Type == currentActiveControlType)
				{
					inferredFilterIndex = count + 1;
				}
				count++;
			}
			// All files is always the last entry, at index count + 1. With two readers A and B the
			// string is "|A|B|All files (*.*) | *.*" before the leading bar is removed.
			filter += string.Format("|{0} ({1}) | {2}", Jaltevio.Library.LocalizedString("All files"), allFileFilter, allFileFilter);
			filter = filter.Substring(1); // Remove leading '|'

			m_openFileDialog.Filter = filter;


			// Last folders used
			String lastFolderUsedForThisFileFormat = inferredFilterIndex != 0 ? currentActiveControlType.FullName : "Other";
			// The last open folder is used only if it still exists; without one, a guess three
			// levels above the executable plus "\Images" is tried, and any failure building it is
			// ignored.
			if (!string.IsNullOrEmpty(Application.Settings.Files.LastOpenFolder))
			{ if (Directory.Exists(Application.Settings.Files.LastOpenFolder)) m_openFileDialog.InitialDirectory = Application.Settings.Files.LastOpenFolder; }
			else
			{
				try { m_openFileDialog.InitialDirectory = new DirectoryInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)).Parent.Parent.Parent.FullName + "\\Images"; }
				catch { }
			}

			// A stored entry for this key overrides both the initial directory and the preselected
			// filter.
			if (m_storedFolders.ContainsKey(lastFolderUsedForThisFileFormat))
			{
				m_openFileDialog.InitialDirectory = m_storedFolders[lastFolderUsedForThisFileFormat].First;
				inferredFilterIndex = m_storedFolders[lastFolderUsedForThisFileFormat].Second;
			}

			// Use inferred type, otherwise all files
			m_openFileDialog.FilterIndex = inferredFilterIndex > 0 ? inferredFilterIndex : count + 1;

			m_openFileDialog.FileName = "";
			if (m_openFileDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
			{
				using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
				using (new SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
					foreach (string fileName in m_openFileDialog.FileNames)
					{
						OpenFile(fileName); // Open the file using the default conversion options
						if (m_storedFolders.ContainsKey(lastFolderUsedForThisFileFormat))
						{
							// The stored folder comes from the dialog's FileName, that is the
							// first selected file, together with the filter the user chose.
							m_storedFolders[lastFolderUsedForThisFileFormat] = new Pair<string, int>(Path.GetDirectoryName(m_openFileDialog.FileName), m_openFileDialog.FilterIndex);
						}
						else
						{
							m_storedFolders.Add(lastFolderUsedForThisFileFormat, new Pair<string, int>(Path.GetDirectoryName(m_openFileDialog.FileName), m_openFileDialog.FilterIndex));
						}
						// LastOpenFolder follows each opened file in turn.
						Application.Settings.Files.LastOpenFolder = Path.GetDirectoryName(fileName);
					}
			}

			// Cleared so the next ShowDialog starts without a preselected file.
			m_openFileDialog.FileName = "";
		}

		public void Load()
		{
			// The project file sits in ProjectFolder and is named after that folder's last
			// component, for example ...\Proj gives ...\Proj\Proj.apx.
			string fileName = string.Format("{0}\\{1}.apx", ProjectFolder, Path.GetFileName(ProjectFolder));
			if (File.Exists(fileName))
			{
				StringCollection files = new StringCollection();
				// Expected layout: a Project element holding a Version element followed by File
				// elements, each with a path that may be relative to the project folder.
				using (XmlTextReader reader = new XmlTextReader(fileName))
				{
					reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
					reader.MoveToContent();
					files.ItemName = "File";
					reader.ReadStartElement("Project");
					string version = reader.ReadElementString("Version");
					files.ReadXml(reader);
					reader.ReadEndElement();
				}

				StringCollection usedFiles = new StringCollection();
				string folder = ProjectFolder + "\\";
				// Relative entries are resolved against the project folder, and entries whose file
				// no longer exists are dropped silently.
				foreach (string file in files)
				{
					string absFile = file;
					if (!Path.IsPathRooted(file))
					{
						absFile = folder + file;
					}
					if (File.Exists(absFile))
					{
						usedFiles.Add(absFile);
					}
				}

				string[] usedFileArray = new string[usedFiles.Count];
				usedFiles.CopyTo(usedFileArray, 0);

				// Goes through OpenFiles, so if several files fail only the first error reaches
				// the caller.
				OpenFiles(usedFileArray);
			}
		}

		/// <summary>
		/// Gathers every saveable the watcher knows, puts this project's unsaved wrappers in front,
		/// saves through the ref overload, then rewrites the project file unless the save was
		/// cancelled.
		/// </summary>
		public SaveDialogResultEnum Save(bool alwaysUseMultipleSaveDialog, bool filter, bool useProjectFolder)
		{
			ISaveableCollection saveables = SaveablesWatcher.GetAllSaveables(true, true);

			// Unsaved objects of the project are placed first
			for (int i = 0, j = 0; i < m_saveables.Count; i++)
			{
				if (!m_saveables[i].Saved)
				{
					saveables.Insert(j++, m_saveables[i]);
				}
			}

			SaveDialogResultEnum result;
			result = Save(ref saveables, alwaysUseMultipleSaveDialog, filter, useProjectFolder);

			// With ReloadImagesAndObjectSets set, images, object sets and point clouds are listed
			// in the project file as well; otherwise only the wrapped typed items are listed.
			IEnumerable[] collections = Application.Settings.Files.ReloadImagesAndObjectSets
																		? new IEnumerable[] { m_images, m_objectSets, m_pointClouds, m_saveables }
																		: new IEnumerable[] { m_saveables };

			string folder = ProjectFolder + "\\";
			StringCollection files = new StringCollection();
			files.ItemName = "File";
			foreach (IEnumerable collection in collections)
			{
				foreach (ISaveable saveable in collection)
				{
					// Only files present on disk are recorded, as paths relative to the project
					// folder.
					if (File.Exists(saveable.FileName))
					{
						files.Add(Helper.RelativePath(folder, saveable.FileName));
					}
				}
			}
			// Debugger views of the developer activity are listed too; each view is cast to
			// ISaveable, which throws for a view that does not implement it.
			Activities.Developer developer = Application.Activities.Find<Activities.Developer>();
			if (developer != null)
			{
				foreach (Control debuggerView in developer.DebuggerViews)
				{
					ISaveable saveable = (ISaveable)debuggerView;
					if (File.Exists(saveable.FileName))
					{
						files.Add(Helper.RelativePath(folder, saveable.FileName));
					}
				}
			}

			// The file list is built even on cancel, but the project file is only written when the
			// user did not cancel.
			if (result != SaveDialogResultEnum.sdrCancel)
			{
				string fileName = string.Format("{0}\\{1}.apx", ProjectFolder, Path.GetFileName(ProjectFolder));
				Helper.CreateFolder(Path.GetDirectoryName(fileName));
				// Written as UTF-16 with the structure Load expects: the Version element holds the
				// application version, then the File elements.
				using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.Unicode))
				{
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteStartElement("Project");
					writer.WriteElementString("Version", Application.Settings.Identification.Version);
					files.WriteXml(writer);
					writer.WriteEndElement();
				}
			}

			return result;
		}

		/// <summary>
		/// Saves the given saveables and, on return, replaces the ref argument with those that were
		/// actually saved. Items lacking a file name lead to the multiple save dialog and per-item
		/// file dialogs.
		/// </summary>
		public SaveDialogResultEnum Save(ref ISaveableCollection saveables, bool alwaysUseMultipleSaveDialog, bool filter, bool useProjectFolder)
		{
			// With filtering on, only types the file settings mark for saving remain; the caller's
			// collection is replaced with the filtered one.
			if (filter)
			{
				SaveableCollection filteredSaveables = new SaveableCollection();
				foreach (ISaveable saveable in saveables)
				{
					if (!Application.Settings.Files.IsTypeToSave(saveable)) continue;
					filteredSaveables.Add(saveable);
				}
				saveables = filteredSaveables;
			}

			// Nothing to save counts as success.
			if (saveables.Count == 0) return SaveDialogResultEnum.sdrSave;

			// If any save dialog is needed, we handle all together
			if (!IsSaveDialogNeeded(saveables) && !alwaysUseMultipleSaveDialog)
			{
				foreach (ISaveable saveable in saveables)
				{
					Save(saveable, true, useProjectFolder);
				}
				return SaveDialogResultEnum.sdrSave;
			}

			// Suggested names are rooted in the project folder when asked, or when no last save
			// folder is recorded.
			string lastSaveFolder = Application.Settings.Files.LastSaveFolder;
			if (useProjectFolder || string.IsNullOrEmpty(lastSaveFolder)) lastSaveFolder = ProjectFolder;

			// Gives each item a rooted SuggestedFileName. With lastSaveFolder C:\Out, name "cells"
			// and preferred format ".tif", an unnamed-file item gets C:\Out\cells.tif; a relative
			// "a.png" becomes C:\Out\a.png, the format added only when no extension is present.
			foreach (ISaveable saveable in saveables)
			{
				string fileFormat = Application.Settings.Files.GetPreferredFileFormat(saveable);
				string name = string.IsNullOrEmpty(saveable.FileName) ? saveable.SuggestedFileName : saveable.FileName;

				if (string.IsNullOrEmpty(name))
				{
					Jaltevio.System.LIString lname = Jaltevio.System.ExtendedPropertiesHelper.Name[saveable];
					if (lname != null)
					{
						name = string.Format("{0}\\{1}{2}", lastSaveFolder, lname.LocalizedString, fileFormat);
						// Collapses the double backslash produced when the folder already ends
						// with one.
						name = name.Replace("\\\\", "\\");
						if (lastSaveFolder == ProjectFolder) Helper.CreateFolder(lastSaveFolder);
						saveable.SuggestedFileName = name;
					}
				}
				else
				{
					if (!Path.IsPathRooted(name))
					{
						name = string.Format("{0}\\{1}{2}", lastSaveFolder, name, Path.GetExtension(name) != string.Empty ? "" : fileFormat);
						name = name.Replace("\\\\", "\\");
						Helper.CreateFolder(Path.GetDirectoryName(name));
						saveable.SuggestedFileName = name;
					}
				}
			}

			SaveDialogResultEnum result = SaveDialogResultEnum.sdrSave;
			ISaveableCollection alreadySavedSaveables = new SaveableCollection();
			// Repeats until nothing is left: several items, or a forced dialog, go through the
			// multiple save dialog, which returns the items still to save and whether only
			// compatible formats were picked; that flag becomes useSuggestion for the per-item
			// saves.
			while (saveables.Count > 0)
			{
				bool compatibleFormatsOnly = false;

				// A single item skips the multiple dialog and is saved with useSuggestion false,
				// so it shows a file dialog unless its FileName is already rooted.
				if (saveables.Count > 1 || alwaysUseMultipleSaveDialog)
				{
					SaveableCollection unsavedCollection;
					result = m_multipleSaveDialog.Show(Application.MainForm, saveables, out unsavedCollection, out compatibleFormatsOnly);
					saveables = unsavedCollection;
				}

				if (result == SaveDialogResultEnum.sdrSave)
				{
					SaveableCollection notSaved = new SaveableCollection();
					foreach (ISaveable saveable in saveables)
					{
						if (!Save(saveable, compatibleFormatsOnly, useProjectFolder))
						{
							notSaved.Add(saveable);
						}
						else
						{
							alreadySavedSaveables.Add(saveable);
						}
					}

					// A single failure ends the loop with sdrCancel; several failures go back
					// through the multiple dialog with just those items, and none ends the loop.
					if (notSaved.Count == 1)
					{
						result = SaveDialogResultEnum.sdrCancel;
						break;
					}

					saveables = notSaved;
				}
				else
				{
					break;
				}
			}
			// The caller receives only the items saved successfully during the loop.
			saveables = alreadySavedSaveables;

			return result;
		}

		public void SetAutomaticObjectSet(IWindow window, IObjectSet objectSet)
		{
			// Acts only for a window that has image data; a null object set does nothing and does
			// not clear an existing one.
			object imageData = Helper.GetImageData(window);
			if (window != null && imageData != null)
			{
				if (objectSet != null)
				{
					// An unnamed set takes the image data's name; it is then flagged as
					// must-be-saved, tagged as automatic and added to the project if absent.
					if (Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] == null) Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] = Jaltevio.System.ExtendedPropertiesHelper.Name[imageData];
					(objectSet as ISaveable).MustBeSaved = true;
					Jaltevio.System.ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_automaticOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfPersistent);
					if (!m_objectSets.Contains(objectSet)) m_objectSets.Add(objectSet);
				}
			}
		}

		public IObjectSet CurrentAutomaticObjectSet
		{
			get
			{
				return GetAutomaticObjectSet(m_currentWindow);
			}
			set
			{
				// prev is read through the getter, so the comparison reflects what the current
				// window resolves to right now.
				IObjectSet prev = CurrentAutomaticObjectSet;

				// if no change : returns
				if (value == null && prev == null) return;
				if (value != null && value.Equals(prev)) return;

				// Listeners are told before and after the change, with the new and previous values
				// in both event args.
				if (m_propertyChanging != null)
				{
					PropertyChangingEventArgs e = new PropertyChangingEventArgs("CurrentAutomaticObjectSet", value, prev);
					m_propertyChanging.Invoke(this, e);
				}

				SetAutomaticObjectSet(m_currentWindow, value);

				if (m_propertyChanged != null)
				{
					PropertyChangedEventArgs e = new PropertyChangedEventArgs("CurrentAutomaticObjectSet", prev, value);
					m_propertyChanged.Invoke(this, e);
				}
			}
		}

		public IObjectSet GetAutomaticObjectSet(IWindow window)
		{
			// Returns the set owning the window's default automatic attribute, but only when that
			// set belongs to this project.
			ISpatialAttribute attr = Helper.GetDefaultAutomaticAttribute(window);
			if (attr != null && m_objectSets.Contains(attr.ObjectSet))
			{
				return attr.ObjectSet;
			}
			else
				return null;
		}

		public IObjectSet GetInteractiveObjectSet(IWindow window)
		{
			// Reads the interactive set from the image data's extended property; no window or no
			// image data gives null.
			object imageData = Helper.GetImageData(window);
			if (window != null && imageData != null) return Jaltevio.System.ExtendedPropertiesHelper.Value[imageData, InteractiveObjectSetPropertyName] as IObjectSet; else return null;
		}

		public void SetInteractiveObjectSet(IWindow window, IObjectSet objectSet)
		{
			object imageData = Helper.GetImageData(window);
			if (window != null && imageData != null)
			{
				// Reassigning the same set returns early, without touching names or flags.
				IObjectSet previous = Jaltevio.System.ExtendedPropertiesHelper.Value[window.Data[0], InteractiveObjectSetPropertyName] as IObjectSet;
				if (objectSet == previous) return;

				if (objectSet != null)
				{
					Jaltevio.System.ExtendedPropertiesHelper.SetValue(imageData, InteractiveObjectSetPropertyName, objectSet, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
					// An unnamed set is named "I_" followed by the image data's name, which must
					// therefore be set.
					if (Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] == null) Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] = new LIString("I_" + Jaltevio.System.ExtendedPropertiesHelper.Name[imageData].LocalizedString, false);
					(objectSet as ISaveable).MustBeSaved = true;
					Jaltevio.System.ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_interactiveOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfPersistent);
					if (!m_objectSets.Contains(objectSet)) m_objectSets.Add(objectSet);
				}
				else
				{
					((IExtendedPropertiesContainer)imageData).ExtendedProperties.Remove(InteractiveObjectSetPropertyName);
				}
			}
		}

		public IObjectSet CurrentInteractiveObjectSet
		{
			get
			{
				return GetInteractiveObjectSet(m_currentWindow);
			}
			set
			{
				// The helper is handed the private setter's name as a string, so renaming
				// SetCurrentInteractiveObjectSet breaks this property; the same holds for the two
				// global setters below.
				PropertyChangeEventsHelper.Assign(this, "CurrentInteractiveObjectSet", "SetCurrentInteractiveObjectSet", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public IObjectSet InteractiveGlobalObjectSet
		{
			get
			{
				return m_interactiveGlobalOS;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "InteractiveGlobalObjectSet", "SetInteractiveGlobalObjectSet", value, m_propertyChanging, m_propertyChanged);
			}
		}

		public IObjectSet ObjectsGlobalObjectSet
		{
			get
			{
				return m_objectsGlobalOS;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ObjectsGlobalObjectSet", "SetObjectsGlobalObjectSet", value, m_propertyChanging, m_propertyChanged);
			}
		}

		#endregion

		//
		// Event handlers
		//
		#region

		//
		// Open
		//
		private void OnOpenFileExecuting(object sender, IExecutionEventArgs e)
		{
			// Runs the dialog-driven open with filter inference and folder memory.
			OpenFiles();
		}

		//
		// Importation
		//
		private void OnImportFileExecuting(object sender, IExecutionEventArgs e)
		{
			// Importation assistant opening
			if (m_imageImportationAssistantDialog == null)
			{
				// A fresh assistant is built on each run, because the end of this handler discards
				// it.
				m_imageImportationAssistantDialog = new Aphelion4.Controls.ImageImportationAssistantDialog();
				Helper.SetHelp(m_imageImportationAssistantDialog, "Documentation.Import");
			}

			// Set the file to import in step 2. 
			// The importation assisisant will be split when a file to import is opened manually with the attempt of openning it as an image.
			if (!string.IsNullOrEmpty(m_fileToImport))
			{
				// When redirected from a failed open, the assistant is forced to 2D and its second
				// step is prefilled with the path that failed.
				m_imageImportationAssistantDialog.Step1.Is3D = false;
				m_imageImportationAssistantDialog.Step2.FileName = m_fileToImport;
			}

			// Display the assistant and save setting upon exit
			if (m_imageImportationAssistantDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
			{
				// Store the parameters for the next file importation
				Application.Settings.Importation.ThreeD = m_imageImportationAssistantDialog.Step1.Is3D;
				// The chosen raw-format parameters are kept in the importation settings for the
				// next import.
				Application.Settings.Importation.Width = m_imageImportationAssistantDialog.Step1.ImageWidth;
				Application.Settings.Importation.Height = m_imageImportationAssistantDialog.Step1.ImageHeight;
				Application.Settings.Importation.BandCount = m_imageImportationAssistantDialog.Step1.ImageBandCount;
				Application.Settings.Importation.PixelDataType = m_imageImportationAssistantDialog.Step1.PixelDataType;
				Application.Settings.Importation.Color = m_imageImportationAssistantDialog.Step1.IsColor;
				Application.Settings.Importation.ColorSpace = m_imageImportationAssistantDialog.Step1.ColorSpace.Symbol;
				Application.Settings.Importation.HeaderSize = m_imageImportationAssistantDialog.Step1.HeaderSize;
				Application.Settings.Importation.Interleaved = m_imageImportationAssistantDialog.Step1.Interleaved;
				Application.Settings.Importation.SwapBytes = m_imageImportationAssistantDialog.Step1.SwapBytes;

				Application.MainForm.ActivatePanel(Application.MainForm.ImageGallery);
			}

			// Discarding the dialog and the pending path keeps a later manual import from reusing
			// them.
			m_imageImportationAssistantDialog = null;
			m_fileToImport = "";
		}

		//
		// Close
		//
		private void OnCloseFileExecuting(object sender, IExecutionEventArgs e)
		{
			// Closing only requests it from the current tab item; the item's Closed event later
			// triggers UpdateCommands.
			Application.MainForm.CurrentMultiImageViewItem.RequestClose();
		}

		private void OnCloseAllExecuting(object sender, IExecutionEventArgs e)
		{
			//
			// Confirm saving if necessary
			//
			try
			{
				// Only images and object sets are offered for saving before everything is closed,
				// through a forced multiple save dialog with filtering and the project folder.
				ISaveableCollection saveables = SaveablesWatcher.GetAllSaveables(true, true);
				ISaveableCollection imageAndObjectSetSaveables = new SaveableCollection();
				foreach (ISaveable saveable in saveables)
				{
					if (saveable is IImage || saveable is IObjectSet)
					{
						imageAndObjectSetSaveables.Add(saveable);
					}
				}

				SaveDialogResultEnum result = Application.Project.Save(ref imageAndObjectSetSaveables, true, true, true);
				// A cancel from the dialog, or an ActionCanceledException, marks the command as
				// handled and leaves all data open.
				if (result == SaveDialogResultEnum.sdrCancel)
				{
					e.Handled = true;
					return;
				}
			}
			catch (ActionCanceledException)
			{
				e.Handled = true;
				return;
			}
			catch (Exception ex)
			{
				// Any other error is reported and the close is abandoned without marking the
				// command handled.
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
				return;
			}

			// Stop acquisitions
			Application.CaptureTool.StopAll();

			// Remove opened elements
			m_images.Clear();
			// The typed collections and the flat misc list are left as they are.
			m_objectSets.Clear();
			m_pointClouds.Clear();			
			if (Application.CurrentActivity.DefaultChartView != null) Application.CurrentActivity.DefaultChartView.Data = null;

			UpdateCommands();
			// A full garbage collection is forced once the collections have dropped their
			// references.
			GC.Collect();
		}

		private void OnSaveExecuting(object sender, IExecutionEventArgs e)
		{
			// Saves what the focused control exposes, with no forced dialog, no type filtering,
			// and the last save folder for suggestions.
			ISaveableCollection saveables = SaveablesWatcher.GetSaveables(FocusWatcher.FocusControl, true, true);
			Save(ref saveables, false, false, false);
		}

		private void OnSaveAsExecuting(object sender, IExecutionEventArgs e)
		{
			// Only the watcher's first saveable is handled.
			if (SaveablesWatcher.Saveables.Count == 0) return;
			ISaveable saveable = SaveablesWatcher.Saveables[0];

			// FileName is cleared for the duration so the save cannot take the save-in-place
			// branch and must show the file dialog; Saved and FileName come back unless the save
			// succeeds.
			using (PropertyRestore savedRestorer = new PropertyRestore(saveable, "Saved"))
			using (PropertyRestore fileNameRestorer = new PropertyRestore(saveable, "FileName", null))
			{
				if (Save(saveable, false, false))
				{
					savedRestorer.CancelRestore = true;
					fileNameRestorer.CancelRestore = true;
				}
			}
		}

		private void OnSaveAllExecuting(object sender, IExecutionEventArgs e)
		{
			// Saves everything with type filtering and project-folder suggestions, and rewrites
			// the project file.
			Save(false, true, true);
		}

		//
		// Gallery : Close item
		//
		private void OnCloseImageExecuting(object sender, IExecutionEventArgs e)
		{
			// Only the image close handler honours an earlier handler that already marked the
			// command handled.
			if (e.Handled) return;
			// The command's Tag carries the gallery selection, which Close interprets.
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

		//
		// Image view
		//
		private void OnFileOpened(object sender, IFileOpenEventArgs e)
		{
			// An opened image is named after the file without extension, suggested for saving at
			// its own path, and flagged as saved when the reader set its FileName.
			if (e.Object is IImage)
			{
				Jaltevio.System.ExtendedPropertiesHelper.Name[e.Object] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);
				(e.Object as ISaveable).SuggestedFileName = e.FileName;
				Images.Add(e.Object as IImage);
				if (!string.IsNullOrEmpty((e.Object as ISaveable).FileName))
				{
					(e.Object as ISaveable).Saved = true;
				}
				Application.MainForm.ActivatePanel(Application.MainForm.ImageGallery);
			}
			else if (e.Object is IObjectSet)
			{
				// Object sets are named the same way; whether they are flagged as saved depends on
				// the reader having set FileName.
				IObjectSet os = (IObjectSet)e.Object;
				Jaltevio.System.ExtendedPropertiesHelper.Name[os] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);

				if (!string.IsNullOrEmpty((e.Object as ISaveable).FileName))
				{
					(e.Object as ISaveable).Saved = true;
				}

				// Placing the object set over an image
				if (m_currentWindow is ImageView)
				{
					// The set is attached to the view only when its first data item is an image,
					// or its first viewable shows an image through an image source viewer.
					IViewable[] viewables = (m_currentWindow as ImageView).Viewables();
					bool osOverImage = m_currentWindow != null
																	 && m_currentWindow.Data.Count > 0
																	 && (
																					m_currentWindow.Data[0] is IImage
																				  || (viewables[0] is IImageSourceViewer && (viewables[0] as IImageSourceViewer).ImageViewer.Data is IImage)
																			  );

					if (osOverImage)
					{
						if (e.Object is ISaveable)
						{
							((ISaveable)os).MustBeSaved = true;
							((ISaveable)os).SuggestedFileName = e.FileName;
							((ISaveable)os).Saved = true;
						}

						int openingMode = 0; // 1 = Interactive; 2 = Objects; 3 = Global Objects; 4 = Interactive Global
						IAttribute attribute = null;
						// The drawable attribute whose drawing style is reset: BITMAP if present,
						// else SHAPE.
						if (os.Attributes.ContainsKey(m_bitmapAttrName)) attribute = os.Attributes[m_bitmapAttrName];
						else if (os.Attributes.ContainsKey(m_shapeAttrName)) attribute = os.Attributes[m_shapeAttrName];

						// The persistent creation property saved with the set selects its role; a
						// set without it, or with an unmatched value, is opened as the automatic
						// objects set.
						if (Jaltevio.System.ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && Jaltevio.System.ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value.Equals(m_interactiveOSCreationPropertyValue))
						{
							openingMode = 1;
							// Interactive roles (1 and 4) get a clone of the interactive
							// measurement styles, and the others (2 and 3) a clone of the
							// automatic ones, so the set does not share the settings' instances.
							if (attribute != null && attribute is IDrawable)
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						}
						else if (Jaltevio.System.ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && Jaltevio.System.ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value.Equals(m_objectsGlobalOSCreationPropertyValue))
						{
							openingMode = 3;
							if (attribute != null && attribute is IDrawable)
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						}
						else if (Jaltevio.System.ExtendedPropertiesHelper.Find(e.Object, m_objectSetCreationPropertyName) != null && (Jaltevio.System.ExtendedPropertiesHelper.Property[e.Object, m_objectSetCreationPropertyName].Value).Equals(m_interactiveGlobalOSCreationPropertyValue))
						{
							openingMode = 4;
							if (attribute != null && attribute is IDrawable)
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						}
						else
						{
							openingMode = 2;
							if (attribute != null && attribute is IDrawable)
								(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						}

						SaveDialogResultEnum result = SaveDialogResultEnum.sdrSave;

						// Perform
						if (result != SaveDialogResultEnum.sdrCancel)
						{
							// Assigning through the public properties raises the change events and
							// applies each role's naming and tagging.
							if (openingMode == 1) CurrentInteractiveObjectSet = (IObjectSet)e.Object;
							else if (openingMode == 3) ObjectsGlobalObjectSet = (IObjectSet)e.Object;
							else if (openingMode == 4) InteractiveGlobalObjectSet = (IObjectSet)e.Object;
							else CurrentAutomaticObjectSet = (IObjectSet)e.Object;
						}
					}
				}

				// The global setters do not add the set to the project, and the other paths may
				// already have, hence the membership check.
				if (!ObjectSets.Contains(os)) ObjectSets.Add(os);
				Application.MainForm.ActivatePanel(Application.MainForm.ObjectSetGallery);
			}
			else if (e.Object is IPointCloud)
			{
				ExtendedPropertiesHelper.Name[e.Object] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);
				(e.Object as ISaveable).SuggestedFileName = e.FileName;
				PointClouds.Add(e.Object as IPointCloud);
				if (!string.IsNullOrEmpty((e.Object as ISaveable).FileName))
				{
					(e.Object as ISaveable).Saved = true;
				}

				Application.MainForm.ActivatePanel(Application.MainForm.PointCloudGallery);
			}
			else if (e.Object is IDevice)
			{
				// Devices go to the global device list rather than into this project.
				Jaltevio.System.Globals.Devices.Add(e.Object as IDevice);
			}
			else if (e.Object is Jaltevio.System.Collections.ICollection && (e.Object as Jaltevio.System.Collections.ICollection).Count > 0)
			{
				Jaltevio.System.Collections.ICollection collection = e.Object as Jaltevio.System.Collections.ICollection;
				if (collection[0] is Jaltevio.Geometry.ThreeD.IShape)
				{
					ObjectSet os = new ObjectSet();
					IAttribute attributeShape = os.Attributes.Add(typeof(Jaltevio.Geometry.ThreeD.IShape), "Shape");

					foreach (Jaltevio.Geometry.ThreeD.IShape shape in collection)
					{
						attributeShape[os.Objects.Add()] = shape;
					}
					Jaltevio.System.ExtendedPropertiesHelper.Name[os] = new LIString(Path.GetFileNameWithoutExtension(e.FileName), false);

					ObjectSets.Add(os);
				}
			}
			else
			{
				// Any other object goes to the first typed collection whose element interface its
				// type derives from; objects matching none are ignored.
				var typeInfo = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Object.GetType(), t.Item2));
				if (typeInfo != null)
				{
					if (e.Object is INet net)
					{ // correct the location of any additionnal files in the project
						// Relative net resource paths are resolved against the opened file's
						// folder: C:\m\net.xml with ProtoBufPath "g.pb" gives C:\m\g.pb.
						if (!string.IsNullOrWhiteSpace(net.ProtoBufPath) && !Path.IsPathRooted(net.ProtoBufPath))
						{ // the graph definition is not null nor an absolute path
							net.ProtoBufPath = Path.GetDirectoryName(e.FileName) + "\\" + net.ProtoBufPath;
						}
						if (!string.IsNullOrWhiteSpace(net.SavedModelPath) && !Path.IsPathRooted(net.SavedModelPath))
						{ // the model loading files are not null nor an absolute path
							net.SavedModelPath = Path.GetDirectoryName(e.FileName) + "\\" + net.SavedModelPath;
						}
						// GPU use follows the developer setting whenever TensorFlow execution
						// options are present.
						if(net.ExecutionOptions is ITensorFlowExecutionOptions)
							(net.ExecutionOptions as ITensorFlowExecutionOptions).CpuOnly = !Application.Settings.Developer.UseGPU;
					}

					var miscObjectsCollection = typeInfo.Item1;
					// Add is called by reflection, which triggers OnCollectionChanged, and that
					// handler appends a wrapper to m_saveables for a serializable item; the next
					// lines rely on that wrapper being the last entry.
					miscObjectsCollection.GetType().InvokeMember("Add", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance, null, miscObjectsCollection, new object[] { e.Object });
					m_saveables[m_saveables.Count - 1].Saved = true;
					m_saveables[m_saveables.Count - 1].FileName = e.FileName;
				}
			}
		}

		//
		// Main form
		//
		private void OnMainFormPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// The old item or view is unsubscribed before the new one is subscribed, so only the
			// current view's data changes refresh the commands.
			switch (e.PropertyName)
			{
				case "CurrentMultiImageViewItem":
					HandleEvents(e.PreviousValue as Jaltevio.Images.MultiImageView.Item, false);
					HandleEvents(Application.MainForm.CurrentMultiImageViewItem, true);
					UpdateCommands();
					break;
				case "CurrentImageView":
					HandleEvents(e.PreviousValue as IWindow, false);
					// m_currentWindow is updated before the new subscriptions, so the
					// Current*ObjectSet properties follow the new view from this point on.
					m_currentWindow = Application.MainForm.CurrentImageView;
					HandleEvents(Application.MainForm.CurrentImageView, true);
					UpdateCommands();
					break;
			}
		}

		//
		// Collections
		//
		private void OnObjectSetsItemRemoved(object sender, ICollectionEventArgs e)
		{
			// Remove the interactive object set property of the images after object set closing
			IObjectSet os = e.Item as IObjectSet;

			// Clears every image's interactive link that points, by reference, to the removed set.
			foreach (IImage img in m_images)
			{
				if (Jaltevio.System.ExtendedPropertiesHelper.Value[img, InteractiveObjectSetPropertyName] == os)
					((IExtendedPropertiesContainer)img).ExtendedProperties.Remove(InteractiveObjectSetPropertyName);
			}
		}

		private void OnCollectionChanged(object sender, ICollectionEventArgs e)
		{
			// Identifies which typed collection raised the event by reference; an unknown sender
			// is ignored.
			var collectionInfo = m_miscObjectsCollections.FirstOrDefault(t => sender == t.Item1);

			if (collectionInfo == null) return;

			string saveableFolder = collectionInfo.Item4;
			// While this runs, m_skipMiscObjectsEvents makes OnMiscObjectsChanged ignore the edits
			// made here to the flat list, and PropertyRestore puts back the previous value
			// afterwards.
			using (new PropertyRestore(this, "m_skipMiscObjectsEvents", true))
			{
				switch (e.EventType)
				{
					case CollectionEventTypeEnum.cetItemAdded:
						// Naming happens first, so the wrapper built below already sees the final
						// name.
						AssignUniqueName(e.Item, false);
						if (e.Item is Jaltevio.System.Serialization.Binary.ISerializable || e.Item is Jaltevio.System.Serialization.Xml.ISerializable)
						{
							SaveableExtender saveable = new SaveableExtender(e.Item);
							if (Jaltevio.System.ExtendedPropertiesHelper.Name[saveable] == null)
							{
								// Serializable items must end up named, since the name becomes the
								// suggested file name; a type without a naming entry and without a
								// name throws here.
								throw new Exception(Jaltevio.Library.LocalizedString("Item should have a name to be inserted in the saveable objects collection"));
							}
							const string binExtension = "bin";
							const string xmlExtension = "xml";
							// The binary format wins when an item supports both forms. A kernel
							// named "Kernel 3" with XML support is suggested as Kernels\Kernel
							// 3.xml.
							string extension = e.Item is Jaltevio.System.Serialization.Binary.ISerializable ? binExtension : xmlExtension;
							saveable.SuggestedFileName = string.Format("{0}\\{1}.{2}", saveableFolder, Jaltevio.System.ExtendedPropertiesHelper.Name[saveable].LocalizedString, extension);
							m_saveables.Add(saveable);
						}
						// m_inMiscObjectsChanged is set when the change started in the flat list,
						// so mirroring it back there is skipped.
						if (!m_inMiscObjectsChanged && e.Item is Jaltevio.Preview.IThumbnailsProvider)
							m_miscObjects.Add(e.Item);
						break;
					case CollectionEventTypeEnum.cetItemRemoved:
						m_saveables.Remove(new SaveableExtender(e.Item));
						// Lets the naming counter fall back when the highest generated name is
						// removed.
						UpdateMaximumIndexAfterRemoval(e.Item);
						if (!m_inMiscObjectsChanged && e.Item is Jaltevio.Preview.IThumbnailsProvider)
							m_miscObjects.Remove(e.Item);
						break;
					case CollectionEventTypeEnum.cetCleared:
						// Walks the collection's current items and drops each from the flat list
						// and from the wrappers.
						foreach (var item in collectionInfo.Item1)
						{
							if (!m_inMiscObjectsChanged)
								m_miscObjects.Remove(item);
							m_saveables.Remove(new SaveableExtender(item));
						}
						break;
				}
			}
		}

		private void OnMiscObjectsChanged(object sender, ICollectionEventArgs e)
		{
			// Edits coming from OnCollectionChanged are ignored so they do not loop back.
			if (m_skipMiscObjectsEvents) return;

			using (new PropertyRestore(this, "m_inMiscObjectsChanged", true))
			{
				switch (e.EventType)
				{
					case CollectionEventTypeEnum.cetItemAdded:
						// Routes a flat-list edit to the first typed collection whose element
						// interface matches, calling Add, Remove or Clear by reflection.
						var insert = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
						if (insert != null)
						{
							insert.Item1.GetType().InvokeMember("Add", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance, null, insert.Item1, new object[] { e.Item });
						}
						break;
					case CollectionEventTypeEnum.cetItemRemoved:
						var remove = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
						if (remove != null)
							remove.Item1.GetType().InvokeMember("Remove", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance, null, remove.Item1, new object[] { e.Item });
						break;
					case CollectionEventTypeEnum.cetCleared:
						var clear = m_miscObjectsCollections.FirstOrDefault(t => Jaltevio.System.Helper.IsDerivedFrom(e.Item.GetType(), t.Item2));
						if (clear != null) clear.Item1.GetType().InvokeMember("Clear", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance, null, clear.Item1, null);
						break;
				}
			}
		}

		//
		// Windows & Associated events
		//
		private void OnWindowDataChanged(object sender, ICollectionEventArgs e)
		{
			// Any change to the current view's data can change whether Close and Close All apply.
			UpdateCommands();
		}

		private void OnCurrentMultiImageViewItemClosed(object sender, System.EventArgs e)
		{
			UpdateCommands();
		}
		#endregion

		//
		// Private Methods
		//
		private ISaveableCollection GetSaveablesCopy()
		{
			// Returns a separate collection holding the watcher's current saveables, empty when
			// there are none.
			ISaveableCollection saveables = new SaveableCollection();
			if (SaveablesWatcher.Saveables == null) return saveables;
			if (SaveablesWatcher.Saveables.Count == 0) return saveables;

			foreach (ISaveable saveable in SaveablesWatcher.Saveables)
			{
				saveables.Add(saveable);
			}

			return saveables;
		}

		/// <summary>
		/// Closes the gallery selection carried in tag: a WeakReference to one item, or a
		/// WeakCollection of items; any other tag closes nothing.
		/// </summary>
		private void Close<T>(object tag, Jaltevio.System.Collections.Generic.ICollection<T> collection) where T : class
		{
			WeakCollection<T> weakCollection = new WeakCollection<T>();
			ISaveableCollection saveables = new WeakSaveableCollection();

			// Selection has been made by multi selection in Gallery
			if (tag is WeakReference)
			{
				if ((tag as WeakReference).Target is T)
				{
					weakCollection.Add((tag as WeakReference).Target as T);
				}
			}
			else if (tag is WeakCollection<T>)
			{
				weakCollection = tag as WeakCollection<T>;
			}

			// Verify temporary objects
			foreach (T i in weakCollection)
			{
				// Items not saved that must be saved are offered through a forced multiple save
				// dialog, and cancelling it aborts the whole close.
				if (i is ISaveable && !(i as ISaveable).Saved && (i as ISaveable).MustBeSaved) saveables.Add(i as ISaveable);
			}

			if (saveables.Count > 0)
			{
				if (Save(ref saveables, true, true, true) == SaveDialogResultEnum.sdrCancel) return;
			}

			foreach (T i in weakCollection)
			{
				// remove the item and notify changes
				collection.Remove(i);
				// Nets are disposed once removed.
				if (i is INet) (i as System.IDisposable).Dispose();
			}
		}

		//
		// Internal methods
		//
		#region

		private bool Save(ISaveable saveable, bool useSuggestion, bool useProjectFolder)
		{
			// Saves one item through one of three paths and returns false on cancel or on a
			// reported error. A rooted FileName saves in place; a rooted suggestion, when allowed,
			// saves there; otherwise a file dialog is shown.
			using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
			{
				try
				{
					if (!string.IsNullOrEmpty(saveable.FileName) && Path.IsPathRooted(saveable.FileName))
					{
						saveable.Save();
					}
					else if (!string.IsNullOrEmpty(saveable.SuggestedFileName) && Path.IsPathRooted(saveable.SuggestedFileName) && useSuggestion)
					{
						// FileName is switched to the suggestion for the save and kept only if
						// Save returns normally; an exception restores it.
						using (PropertyRestore fileNameRestorer = new PropertyRestore(saveable, "FileName", saveable.SuggestedFileName))
						{
							saveable.Save();
							fileNameRestorer.CancelRestore = true;
						}
					}
					else
					{
						//
						// Find extension
						//
						string extension = null;

						// Format specified
						if (!string.IsNullOrEmpty(saveable.SuggestedFileName))
						{
							// The wanted extension has no dot: ".tif" from the suggestion or the
							// preferred format becomes "tif".
							extension = Path.GetExtension(saveable.SuggestedFileName);
							if (!string.IsNullOrEmpty(extension))
							{
								extension = extension.Remove(0, 1);
							}
						}

						// Using default settings
						if (string.IsNullOrEmpty(extension))
						{
							string format = (Application.Settings.Files.GetPreferredFileFormat(saveable));
							if (!string.IsNullOrEmpty(format))
							{
								extension = format.Substring(1, format.Length - 1);
							}
						}

						// Create filter
						string filter = "";
						int index = 0;
						int inferredIndex = 0;

						// Candidate extensions come from the preferred save extensions of the
						// item's kind; wrappers use their preferred format or fall back to "bin".
						ICollection<string> savingExtensions = null;
						if (saveable is IObjectSet)
						{
							savingExtensions = Application.PreferredSaveExtensions[typeof(IObjectSet).FullName];
						}
						else if (saveable is IImage)
						{
							savingExtensions = Application.PreferredSaveExtensions[typeof(IImage).FullName];
						}
						else if (saveable is IPointCloud)
						{
							savingExtensions = Application.PreferredSaveExtensions[typeof(IPointCloud).FullName];
						}
						else if (saveable is SaveableExtender)
						{
							savingExtensions = new StrongCollection<string>();
							string suggestedFormat = (Application.Settings.Files.GetPreferredFileFormat(saveable));
							if (!string.IsNullOrEmpty(suggestedFormat))
							{
								(savingExtensions as StrongCollection<string>).Add(suggestedFormat.Substring(1));
							}
							else
							{
								(savingExtensions as StrongCollection<string>).Add("bin");
							}
						}

						foreach (string extensionToSearch in savingExtensions)
						{
							// Skips an extension already covered by an earlier writer's patterns.
							if (filter.Contains(string.Format("*.{0}", extensionToSearch))) continue;

							// The first writer for the extension contributes one entry listing all
							// its extensions, such as "*.tif;*.tiff", and the entry that contains
							// the wanted extension becomes the preselected filter.
							IWriter writer = Jaltevio.IO.Globals.Writers.FindFirst(extensionToSearch, false);
							if (writer != null && writer.Extensions.Count > 0)
							{
								string patterns = "";
								foreach (string writerExtension in writer.Extensions)
								{
									patterns += "*." + writerExtension + ";";
									if (writerExtension == extension)
									{
										inferredIndex = index + 1;
									}
								}
								patterns = patterns.Substring(0, patterns.Length - 1);

								string patternDescription = writer.Description;
								filter = string.Format("{0}|{1} ({2}) | {2}", filter, patternDescription, patterns);
								index++;
							}
						}

						// All files comes last; when no entry matched, the dialog keeps the filter
						// index from its previous use.
						filter = string.Format("{0}|{1} ({2}) | {2}", filter, Jaltevio.Library.LocalizedString("All files"), "*.*");

						filter = filter.Substring(1); // Remove leading '|'
						m_saveFileDialog.Filter = filter;

						//
						// Use find extension file if found
						//
						if (inferredIndex > 0)
						{
							m_saveFileDialog.FilterIndex = inferredIndex;
						}

						// Filename setting 
						if (!string.IsNullOrEmpty(saveable.SuggestedFileName) && Path.IsPathRooted(saveable.SuggestedFileName))
						{
							m_saveFileDialog.InitialDirectory = new FileInfo(saveable.SuggestedFileName).DirectoryName;
						}
						else
						{
							string lastSaveFolder = Application.Settings.Files.LastSaveFolder;
							if (useProjectFolder || string.IsNullOrEmpty(lastSaveFolder)) lastSaveFolder = ProjectFolder;
							if (lastSaveFolder == ProjectFolder) Helper.CreateFolder(lastSaveFolder);
							m_saveFileDialog.InitialDirectory = lastSaveFolder;
						}

						if (!string.IsNullOrEmpty(saveable.SuggestedFileName))
						{
							m_saveFileDialog.FileName = new FileInfo(saveable.SuggestedFileName).Name;
						}

						// saving
						DialogResult result = m_saveFileDialog.ShowDialog(Application.MainForm);
						if (result == DialogResult.OK)
						{
							// The object takes the chosen file's stem as its name. Name, FileName
							// and Saved are restored if Save throws, and kept once it returns.
							LIString newName = new LIString(Path.GetFileNameWithoutExtension(m_saveFileDialog.FileName), false);
							using (PropertyRestore savedRestorer = new PropertyRestore(saveable, "Saved"))
							using (ExtendedPropertyRestore nameRestorer = new ExtendedPropertyRestore(saveable as IExtendedPropertiesContainer, "Property.Object.Name", newName))
							using (PropertyRestore fileNameRestorer = new PropertyRestore(saveable, "FileName", m_saveFileDialog.FileName))
							{
								saveable.Save();
								savedRestorer.CancelRestore = true;
								nameRestorer.CancelRestore = true;
								fileNameRestorer.CancelRestore = true;
							}

							Application.Settings.Files.LastSaveFolder = Path.GetDirectoryName(m_saveFileDialog.FileName);
						}
						else if (result == DialogResult.Cancel)
						{
							// Only an explicit Cancel reports failure; after a successful save the
							// last save folder follows the chosen file.
							return false;
						}
					}
				}
				catch (Exception e)
				{
					// Errors are shown to the user and turned into a false result.
					Jaltevio.Library.ExceptionHandler.HandleException(e);
					return false;
				}
			}

			return true;
		}

		private bool IsSaveDialogNeeded(ISaveableCollection saveables)
		{
			foreach (ISaveable saveable in saveables)
			{
				// One item without a file name is enough; an empty collection needs no dialog.
				if (string.IsNullOrEmpty(saveable.FileName)) return true;
			}
			return false;
		}

		private void HandleEvents(Jaltevio.Images.MultiImageView.Item mivItem, bool handle)
		{
			// A null item is ignored, so the first change, which has no previous item, is safe.
			if (mivItem == null) return;
			if (!handle)
			{
				mivItem.Closed -= OnCurrentMultiImageViewItemClosed;
			}
			else
			{
				mivItem.Closed += OnCurrentMultiImageViewItemClosed;
			}
		}

		private void HandleEvents(IWindow imageView, bool handle)
		{
			if (imageView == null) return;

			// The window's data collection is expected to raise collection events; all four kinds
			// refresh the commands.
			ICollectionEvents collectionEvents = imageView.Data as ICollectionEvents;

			if (!handle)
			{
				collectionEvents.ItemAdded -= OnWindowDataChanged;
				collectionEvents.ItemChanged -= OnWindowDataChanged;
				collectionEvents.ItemRemoved -= OnWindowDataChanged;
				collectionEvents.Cleared -= OnWindowDataChanged;
			}
			else
			{
				collectionEvents.ItemAdded += OnWindowDataChanged;
				collectionEvents.ItemChanged += OnWindowDataChanged;
				collectionEvents.ItemRemoved += OnWindowDataChanged;
				collectionEvents.Cleared += OnWindowDataChanged;
			}
		}
		#endregion

		//
		// Setters' helpers
		//
		#region

		private void SetCurrentInteractiveObjectSet(IObjectSet value)
		{
			SetInteractiveObjectSet(m_currentWindow, value);
		}

		private void SetInteractiveGlobalObjectSet(IObjectSet objectSet)
		{
			// The field is set even for null; a non-null set receives a default name, the
			// must-be-saved flag and the global interactive creation tag, but it is not added to
			// ObjectSets here.
			m_interactiveGlobalOS = objectSet;
			if (objectSet != null)
			{
				if (Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] == null) Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] = new LIString(Jaltevio.Library.LocalizedString("Project.Interactive Shape Global Measurements"));
				(objectSet as ISaveable).MustBeSaved = true;
				Jaltevio.System.ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_interactiveGlobalOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfPersistent);
			}
		}

		private void SetObjectsGlobalObjectSet(IObjectSet objectSet)
		{
			// Mirrors the interactive global setter, with its own default name and creation tag.
			m_objectsGlobalOS = objectSet;
			if (objectSet != null)
			{
				if (Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] == null) Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] = new LIString(Jaltevio.Library.LocalizedString("Project.Object Global Measurements"));
				(objectSet as ISaveable).MustBeSaved = true;
				Jaltevio.System.ExtendedPropertiesHelper.SetValue(objectSet, m_objectSetCreationPropertyName, m_objectsGlobalOSCreationPropertyValue, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfPersistent);
			}
		}

		private void UpdateCommands()
		{
			// Close needs a current tab item with data; Close All needs that or any image view
			// with data, and the loop stops at the first hit.
			m_commands.CloseFile.Enabled = Application.MainForm.CurrentMultiImageViewItem != null && Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Count > 0;
			bool closeAllEnabled = m_commands.CloseFile.Enabled;
			foreach (IWindow iv in Application.MainForm.MultiImageViewTab.ImageViews)
			{
				closeAllEnabled |= iv.Data.Count > 0;
				if (closeAllEnabled) break;
			}
			m_commands.CloseAll.Enabled = closeAllEnabled;
		}

		/// <summary>
		/// Gives an object of a tracked type a name unique within its collection and keeps the
		/// type's counter in step. An unnamed object takes the next number: format "Image {0}" with
		/// counter 3 gives "Image 4".
		/// </summary>
		internal void AssignUniqueName(object obj, bool isRenaming)
		{
			// This object and type is not tracked
			if (!m_namedObjectsTypeInfo.ContainsKey(obj.GetType())) return;

			var namedObjectInfo = m_namedObjectsTypeInfo[obj.GetType()];
			var format = namedObjectInfo.Format;
			var currentName = Jaltevio.System.ExtendedPropertiesHelper.LocalizedName[obj];
			var targetName = currentName;
			
			if (string.IsNullOrEmpty(currentName))
			{
				namedObjectInfo.MaximumIndex += 1;
				targetName = string.Format(format, namedObjectInfo.MaximumIndex);
			}
			else
			{
				bool conflict = false;

				var suffix = 2;
				// Clashes add a suffix from 2 upward: when "cells" and "cells (2)" are taken, the
				// object becomes "cells (3)".
				while (NameIsUsed(targetName, obj, namedObjectInfo.Collection))
				{
					targetName = string.Format(Jaltevio.Library.LocalizedString("UniqueNaming.{0} ({1})"), currentName, suffix);
					conflict = true;
					suffix++;
				}

				if (!conflict)
				{
					// A non-clashing name that exactly matches the format raises the counter:
					// "Image 7" parses to 7 and counter 3 becomes 7, while "Image 07" is ignored
					// because it reformats as "Image 7".
					var indexToken = format.LastIndexOf("{0}");
					if (indexToken != -1 && currentName.Length > indexToken)
					{
						int index;
						if (int.TryParse(currentName.Substring(indexToken), out index))
						{
							if (string.Format(format, index) == currentName)
							{
								namedObjectInfo.MaximumIndex = Math.Max(namedObjectInfo.MaximumIndex, index);
							}
						}
					}
				}
			}

			if (targetName != currentName)
			{
				// Any change of name is treated as a rename.
				Jaltevio.ExtensionMethods.SetName(obj, new LIString(targetName, false));
				isRenaming = true;
			}

			if (isRenaming)
			{
				// After a rename, a file whose stem differs from the new name is dropped and the
				// bare name becomes the suggestion, so the next save goes through a file dialog or
				// a suggestion rooted by the caller.
				if (obj is ISaveable && Path.GetFileNameWithoutExtension((obj as ISaveable).FileName) != targetName)
				{
					(obj as ISaveable).FileName = null;
					(obj as ISaveable).SuggestedFileName = targetName;
				}
			}
		}

		private bool NameIsUsed(string name, object obj, IEnumerable collection)
		{
			foreach (object i in collection)
			{
				// The object being named is excluded by reference, so it never clashes with
				// itself.
				if (i == obj) continue;
				if (Jaltevio.System.ExtendedPropertiesHelper.LocalizedName[i] == name) return true;
			}
			return false;
		}

		/// <summary>
		/// Runs when the removed object carried the name of the current maximum: the counter then
		/// steps down while the name for each lower number is unused, stopping at the first one
		/// used or at 0. With maximum 5, removing "Image 5" while "Image 1" and "Image 3" remain
		/// gives 3.
		/// </summary>
		internal void UpdateMaximumIndexAfterRemoval(object obj)
		{
			if (!m_namedObjectsTypeInfo.ContainsKey(obj.GetType())) return;

			var namedObjectInfo = m_namedObjectsTypeInfo[obj.GetType()];
			var format = namedObjectInfo.Format;
			var name = Jaltevio.System.ExtendedPropertiesHelper.LocalizedName[obj];
			var targetName = string.Format(format, namedObjectInfo.MaximumIndex);

			object notCheckedObj = null;

			if (name == targetName)
			{
				// Search for the new index
				bool doLoop;
				do
				{
					namedObjectInfo.MaximumIndex -= 1;
					targetName = string.Format(format, namedObjectInfo.MaximumIndex);
					doLoop = NameIsUsed(targetName, notCheckedObj, namedObjectInfo.Collection) == false && namedObjectInfo.MaximumIndex > 0;
				} while (doLoop);
			}
		}

		internal void ResetMaximumIndex(System.Type type)
		{
			if (!m_namedObjectsTypeInfo.ContainsKey(type)) return;
			// The next generated name for the type restarts at 1.
			m_namedObjectsTypeInfo[type].MaximumIndex = 0;
		}

		private void HandleCollectionEvents(ICollectionEvents events)
		{
			// Clearing, not a cleared event, is hooked, so OnCollectionChanged can still walk the
			// items that are about to go.
			events.ItemAdded += OnCollectionChanged;
			events.ItemRemoved += OnCollectionChanged;
			events.Clearing += OnCollectionChanged;
		}
		#endregion

	}
}
