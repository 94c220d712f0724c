using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using Jaltevio;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Manages the application settings
	/// </summary>
	public class Settings : ISerializable
	{
		private SettingsCollection m_items;                 // Contains all the ISettingsCollectionItems

		/// <summary>
		/// Types registered here are only added by Settings instances built after the call, so
		/// Register must run before the constructor.
		/// </summary>
		private static List<Type> m_registeredTypes = new List<Type>();

		/// <summary>
		/// Returns the items in the settings
		/// </summary>
		[Browsable(false)]
		public SettingsCollection Items
		{
			get { return m_items; }
		}

		#region These functions are for visibility purposes
		/// <summary>
		/// Returns the identification related settings
		/// </summary>
		[Description("Identification Information")]
		[Category("General")]
		[ReadOnly(true)]
		public Identification Identification
		{
			// Find returns null when no section of that exact type was added.
			get { return m_items.Find<Identification>(); }
		}

		/// <summary>
		/// Returns the plugins related settings
		/// </summary>
		[Browsable(false)]
		public Plugins Plugins
		{
			get { return m_items.Find<Plugins>(); }
		}

		/// <summary>
		/// Returns Diagnostics related settings
		/// </summary>
		[Description("Diagnostics related settings")]
		[Category("Misc")]
		public Diagnostics Diagnostics
		{
			get { return m_items.Find<Diagnostics>(); }
		}

		/// <summary>
		/// Returns the Application geometry
		/// </summary>
		[Description("Application windows geometry")]
		[Category("Appearance")]
		public Geometry Geometry
        {
			get { return m_items.Find<Geometry>(); }
		}

		/// <summary>
		/// Returns the Application appearance
		/// </summary>
		[Description("General appearance settings")]
		[Category("Appearance")]
		public GeneralAppearance GeneralAppearance
        {
			get { return m_items.Find<GeneralAppearance>(); }
		}

		/// <summary>
		/// Returns the Files settings
		/// </summary>
		[Description("Define which objects should be saved and where they should be saved")]
		[Category("Files")]
		[ReadOnly(true)]
		public Files Files
        {
			get { return m_items.Find<Files>(); }
		}

		/// <summary>
		/// Returns the Calibration related settings
		/// </summary>
		[Description("Define the behavior of the Calibration task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Calibration Calibration
        {
			get { return m_items.Find<Calibration>(); }
		}

		/// <summary>
		/// Returns the Acquisition related settings
		/// </summary>
		[Description("Define the behavior of the Acquisition tasks")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Acquisition Acquisition
        {
			get { return m_items.Find<Acquisition>(); }
		}

		/// <summary>
		/// Returns the Extraction related settings
		/// </summary>
		[Description("Define the behavior of the Object Extraction task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public ObjectExtraction ObjectExtraction
        {
			get { return m_items.Find<ObjectExtraction>(); }
		}

		/// <summary>
		/// Returns the Editing related settings
		/// </summary>
		[Description("Define the behavior of the Editing task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Editing Editing
		{
			get { return m_items.Find<Editing>(); }
		}

		/// <summary>
		/// Returns the Measurements related settings
		/// </summary>
		[Description("Define the behavior of the Measurements task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Measurements Measurements
		{
			get { return m_items.Find<Measurements>(); }
		}

		/// <summary>
		/// Returns the Images related settings
		/// </summary>
		[Description("Images related settings")]
		[Category("Appearance")]
		public Images Images
		{
			get { return m_items.Find<Images>(); }
		}

		/// <summary>
		/// Returns the ObjectSets related settings
		/// </summary>
		[Description("ObjectSets related settings")]
		[Category("Appearance")]
		public ObjectSets ObjectSets
		{
			get { return m_items.Find<ObjectSets>(); }
		}

		/// <summary>
		/// Returns the Importation related settings
		/// </summary>
		[Description("Define how images are imported when opening the Importation Assistant")]
		[Category("Behavior")]
		public Importation Importation
		{
			get { return m_items.Find<Importation>(); }
		}

		/// <summary>
		/// Returns the Drawing related settings
		/// </summary>
		[Description("Define how graphic objects (shapes) should be drawn")]
		[Category("Appearance")]
		public Drawing Drawing
		{
			get { return m_items.Find<Drawing>(); }
		}

		/// <summary>
		/// Returns the Shortcuts related settings
		/// </summary>
		[Description("Shortcuts related settings")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Shortcuts Shortcuts
		{
			get { return m_items.Find<Shortcuts>(); }
		}
		#endregion

		/// <summary>
		/// Returns the specified settings item by type
		/// </summary>
		public T Get<T>()
		{
			// Only an exact type match counts, so asking for a base class of a section does not
			// find it.
			foreach (ISettingsCollectionItem item in m_items)
			{
				if (item.GetType() == typeof(T))
				{
					return (T)item;
				}
			}
			
			// Unlike the properties above, which return null for a missing section, this throws.
			throw new Exception(string.Format(Library.LocalizedString("There is no settings of type {0}"), typeof(T).FullName));
		}

		/// <summary>
		/// Writes this instance to the specified xml writer
		/// </summary>
		/// <param name="w">The destination xml writer</param>
		public void WriteXml(XmlWriter w)
		{
			m_items.WriteXml(w);
		}

		/// <summary>
		/// Reads this instance content from the specified xml reader
		/// </summary>
		/// <param name="r">The source xml reader</param>
		public void ReadXml(XmlReader r)
		{
			m_items.ReadXml(r);
		}

		/// <summary>
		/// Applies the current settings on every ISettingCollecttionItem item
		/// </summary>
		public void Apply(int step)
		{
			// Every section receives the same step number, and each section decides which steps it
			// acts on.
			foreach (ISettingsCollectionItem item in m_items)
			{
				item.Apply(step);
			}
		}

		/// <summary>
		/// Registering the same type twice has no effect, so it is never instantiated twice.
		/// </summary>
		public static void Register(Type type)
		{
			if(!m_registeredTypes.Contains(type))
			{
				m_registeredTypes.Add(type);
			}
		}

		internal static bool m_writeToConfigFile = false;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Settings(bool isDefault)
		{
			m_items = new SettingsCollection(isDefault);
			// XML elements whose type matches no section are ignored instead of failing the load.
			m_items.SkipUnknownItemTypes = true;
			m_items.ItemsName = "Settings";

			// Every section must exist before ReadXml, because reading fills these instances in
			// place and never adds new ones. Identification comes first so the file version is
			// known before the later sections are read.
			m_items.Add(new Identification());
			m_items.Add(new Plugins());
			m_items.Add(new Activities());
			m_items.Add(new Diagnostics());
			m_items.Add(new Geometry());
            m_items.Add(new GeneralAppearance());
			m_items.Add(new Files());
			m_items.Add(new Acquisition());
			m_items.Add(new Calibration());
			m_items.Add(new ObjectExtraction());
			m_items.Add(new Editing());
			m_items.Add(new Measurements());
			m_items.Add(new Images());
			m_items.Add(new ObjectSets());
			m_items.Add(new Importation());
			m_items.Add(new Drawing());
			m_items.Add(new Shortcuts());

			// Registered types follow the built-in sections, in registration order.
			foreach (Type type in m_registeredTypes)
			{
				// A registered type that does not implement ISettingsCollectionItem gives null
				// here and is skipped. A type without a parameterless constructor makes this call
				// throw.
				ISettingsCollectionItem item = Activator.CreateInstance(type) as ISettingsCollectionItem;

				if (item != null)
					m_items.Add(item);
			}
		}
	}
}
