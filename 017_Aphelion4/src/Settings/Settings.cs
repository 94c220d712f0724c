/*
 * Gathers the application's settings sections into one SettingsCollection that the constructor
 * builds. Each section property looks its section up by type, and XML reading, writing and
 * step-wise application are all passed through to that collection. Types given to the static
 * Register method are created and appended after the built-in sections in every Settings
 * constructed later. The ComponentModel attributes on the properties control how each section
 * appears in a property browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Jaltevio;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	public class Settings : ISerializable
	{
		/// <summary>
		/// Holds every section. It is assigned only in the constructor, and every property and
		/// method reads from it.
		/// </summary>
		private SettingsCollection m_items;

		[Browsable(false)]
		public SettingsCollection Items => m_items;

		/// <summary>
		/// Each section property calls Find&lt;T&gt; on every access instead of caching the
		/// instance, so it returns whatever section of that type the collection holds at that
		/// moment.
		/// </summary>
		[Description("Identification Information")]
		[Category("General")]
		[ReadOnly(true)]
		public Identification Identification => m_items.Find<Identification>();

		[Browsable(false)]
		public Plugins Plugins => m_items.Find<Plugins>();

		[Browsable(false)]
		public Startup Startup => m_items.Find<Startup>();

		[Description("Diagnostics related settings")]
		[Category("Misc")]
		public Diagnostics Diagnostics => m_items.Find<Diagnostics>();

		[Description("Application windows geometry")]
		[Category("Appearance")]
		public Geometry Geometry => m_items.Find<Geometry>();

		[Description("General appearance settings")]
		[Category("Appearance")]
		public GeneralAppearance GeneralAppearance => m_items.Find<GeneralAppearance>();

		[Description("Define which objects should be saved and where they should be saved")]
		[Category("Files")]
		[ReadOnly(true)]
		public Files Files => m_items.Find<Files>();

		[Description("Define the behavior of the Calibration task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Calibration Calibration => m_items.Find<Calibration>();

		[Description("Define the behavior of the Acquisition tasks")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Acquisition Acquisition => m_items.Find<Acquisition>();

		[Description("Define the behavior of the Object Extraction task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public ObjectExtraction ObjectExtraction => m_items.Find<ObjectExtraction>();

		[Description("Define the behavior of the Editing task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Editing Editing => m_items.Find<Editing>();

		[Description("Define the behavior of the Measurements task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Measurements Measurements => m_items.Find<Measurements>();

		[Description("Images related settings")]
		[Category("Appearance")]
		public Images Images => m_items.Find<Images>();

		[Description("ObjectSets related settings")]
		[Category("Appearance")]
		public ObjectSets ObjectSets => m_items.Find<ObjectSets>();

		[Description("PointClouds related settings")]
		[Category("Appearance")]
		public PointClouds PointClouds => m_items.Find<PointClouds>();
		 
		[Description("Define how images are imported when opening the Importation Assistant")]
		[Category("Behavior")]
		public Importation Importation => m_items.Find<Importation>();

		[Description("Define how graphic objects (shapes) should be drawn")]
		[Category("Appearance")]
		public Drawing Drawing => m_items.Find<Drawing>();

		[Description("Define the behavior of the Kriging task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Kriging Kriging => m_items.Find<Kriging>();

		[Description("Define the behavior of the Developer task")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Developer Developer => m_items.Find<Developer>();

		[Category("Behavior")]
		[Browsable(false)]
		[ReadOnly(true)]
		public Project Project => m_items.Find<Project>();


		[Description("Multi-threading related settings")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public MultiThreading MultiThreading => m_items.Find<MultiThreading>();
		 
		[Description("Shortcuts related settings")]
		[Category("Behavior")]
		[ReadOnly(true)]
		public Shortcuts Shortcuts => m_items.Find<Shortcuts>();

		/// <summary>
		/// Shared by all instances. Each type appears at most once, and only constructors that run
		/// after a Register call pick that type up.
		/// </summary>
		private static List<Type> m_registeredTypes = new List<Type>();
		internal static bool m_writeToConfigFile = false;

		public T Get<T>()
		{
			// Only the exact runtime type matches, so a subclass of T is not returned. If nothing
			// matches, an exception with a localized message naming T is thrown; for example,
			// Get<Activities>() reaches the section that has no property of its own.
			foreach(ISettingsCollectionItem item in Items)
			{
				if(item.GetType() == typeof(T))
					return (T)item;
			}

			throw new Exception(string.Format(Library.LocalizedString("There is no settings of type {0}"), typeof(T).FullName));
		}

		/// <summary>
		/// Everything is delegated to the collection, so the XML layout of the sections is decided
		/// there and by each item.
		/// </summary>
		public void WriteXml(XmlWriter w)
		{
			m_items.WriteXml(w);
		}

		public void ReadXml(XmlReader r)
		{
			m_items.ReadXml(r);
		}

		/// <summary>
		/// Passes the same step value to each item in the collection's enumeration order; each item
		/// decides what that step means.
		/// </summary>
		public void Apply(int step)
		{
			foreach(ISettingsCollectionItem item in m_items)
			{
				item.Apply(step);
			}
		}

		public static void Register(Type type)
		{
			// The Contains check stops a type registered twice from producing two sections in each
			// Settings.
			if(!m_registeredTypes.Contains(type))
				m_registeredTypes.Add(type);
		}
		 
		public Settings(bool isDefault)
		{
			m_items = new SettingsCollection(isDefault);
			m_items.SkipUnknownItemTypes = true;
			m_items.ItemsName = "Settings";

			// Built-in sections are added before registered ones. Activities is added here but has
			// no property, so it is reached only through Get or Items.
			m_items.Add(new Identification());
			m_items.Add(new Plugins());
			m_items.Add(new Startup());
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
			m_items.Add(new PointClouds());
			m_items.Add(new Kriging());
			m_items.Add(new Developer());
			m_items.Add(new Project());
			m_items.Add(new MultiThreading());
			m_items.Add(new Shortcuts());

			foreach(Type type in m_registeredTypes)
			{
				// Activator throws if the type lacks a public parameterless constructor. A type
				// that does not implement ISettingsCollectionItem becomes null through the as cast
				// and is skipped without an error.
				var item = Activator.CreateInstance(type) as ISettingsCollectionItem;

				if(item != null)
					m_items.Add(item);
			}
		}
	}
}
