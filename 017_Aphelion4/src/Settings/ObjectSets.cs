using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.ObjectSets;
using Jaltevio.Images.ThreeD;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Class ObjectSets contains properties for ObjectSets.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ObjectSets:
		SettingsCollectionItem,
		IPropertyChangeEvents,
		ISettingsCollectionItem,
		ISerializable
	{
		#region Properties
		/// <summary>
		/// Event is fired just BEFORE a property is changed
		/// </summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Handler storage is created on the first subscription; removing a handler before
				// any was added does nothing.
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		/// <summary>
		/// Event is fired just AFTER a property is changed
		/// </summary>
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}
		#endregion

		#region Fields

		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;
		/// <summary>
		/// Fields set through PropertyChangeEventsHelper.Assign are named by string, so renaming
		/// one of them requires changing that string too.
		/// </summary>
		string m_defaultAttribute = "BITMAP";
		bool m_caseSensitiveAttributes = false;
		string m_csvDelimiter = ";";
		bool m_initialized = false;
		/// <summary>
		/// Until Apply(2) runs, case sensitivity and the CSV delimiter live in these fields;
		/// afterwards those properties read and write the library globals directly.
		/// </summary>
		bool m_applied = false;
		private bool m_synchronizeThreeDSelection = true;
		private SelectionModeEnum m_threeDSelectionMode = SelectionModeEnum.smOutline;
		private Color m_threeDSelectionColor = Color.Red;
		#endregion

		#region Constructors
		/// <summary>
		/// Standard constructor 
		/// </summary>
		public ObjectSets() : base(true, new LIString("Description.ObjectSets related settings"), new LIString("Category.Appearance")) { }
		#endregion

		#region Other Public methods and Properties

		/// <summary>
		/// Attribute that should be displayed by default
		/// </summary>
		/// <remarks>
		/// Defines the default attribute that is used when opening ObjectSet views for the first time.
		/// Contains the attribute name that is used to display ObjectSetViews or ObjectSetLists in case no
		/// attribute is specified.
		/// </remarks>
		[Description("ObjectSet Attribute that should be displayed by default")]
		public string DefaultAttribute
		{
			get { return m_defaultAttribute; }
			set
			{
				PropertyChangeEventsHelper.Assign(this, "DefaultAttribute", "m_defaultAttribute", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// Attribute names are case sensitive or not
		/// </summary>
		/// <remarks>
		/// If attribute names are handled in a case sensitive way or not. If the flag is set
		/// to not sensitive No and an ObjectSet with an Attributes "Test1" and "TEST1" exists,
		/// this ObjectSet will contain only ONE attribute named "Test1".
		/// </remarks>
		[Description("Flag indicating whether attribute names are case sensitive or not")]
		public bool CaseSensitiveAttributes
		{
			// Unlike the other properties, this one and CSVDelimiter raise no PropertyChanging or
			// PropertyChanged events.
			get { return m_applied ? Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes : m_caseSensitiveAttributes; }
			set { if (m_applied) Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = value; else m_caseSensitiveAttributes = value; }
		}

		/// <summary>
		/// CSV export delimiter.
		/// </summary>
		[Description("Delimiter used when exporting to CSV files")]
		public string CSVDelimiter
		{
			get { return m_applied ? Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter : m_csvDelimiter; }
			set
			{
				// The two characters backslash and t, whether typed or read from XML, become a
				// real tab; WriteXml turns a tab back into those two characters.
				if (value == "\\t") value = "\t";
				if (m_applied) Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter = value; else m_csvDelimiter = value;
			}
		}

		/// <summary>
		/// Flag indicating whether the selection of objects in images is synchronized with the selection of objects in ObjectSet grids.
		/// </summary>
		[Description("Flag used to activate/deactivate synchronized selection between image windows and ObjectSet grids")]
		public bool SynchronizeThreeDSelection
		{
			get { return m_synchronizeThreeDSelection; }
			set
			{
				PropertyChangeEventsHelper.Assign(this, "SynchronizeThreeDSelection", "m_synchronizeThreeDSelection", value, m_propertyChanging, m_propertyChanged);
			}
		}
		/// <summary>
		/// The mode used to display selected objects.
		/// </summary>
		[Description("The way selected 3D objects are marked out (outline vs special color)")]
		public SelectionModeEnum ThreeDSelectionMode
		{
			get { return m_threeDSelectionMode; }
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ThreeDSelectionMode", "m_threeDSelectionMode", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// The color used for displaying selected objects.
		/// </summary>
		[Description("The color used to display selected 3D objects when ThreeDSelectionMode is set to smColor")]
		public System.Drawing.Color ThreeDSelectionColor
		{
			get { return m_threeDSelectionColor; }
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ThreeDSelectionColor", "m_threeDSelectionColor", value, m_propertyChanging, m_propertyChanged);
			}
		}
		#endregion

		#region ISerializable Members
		/// <summary>
		/// Write the XML representation of the object
		/// </summary>
		/// <param name="w">XmlWriter. The parent object is responsible of starting and stopping the .xml document (see <see cref="XmlTextWriterHelper"/>)</param>
		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement("ObjectSets");
			w.WriteElementString("DefaultAttribute", DefaultAttribute);
			w.WriteElementString("CaseSensitiveAttributes", CaseSensitiveAttributes.ToString());
			w.WriteElementString("CSVDelimiter", CSVDelimiter == "\t" ? "\\t" : CSVDelimiter);
			w.WriteElementString("SynchronizeThreeDSelection", SynchronizeThreeDSelection.ToString());
			w.WriteElementString("ThreeDSelectionMode", ThreeDSelectionMode.ToString());
			Aphelion4.Helper.WriteXml(w, ThreeDSelectionColor, "ThreeDSelectionColor");
			w.WriteFullEndElement();
		}

		/// <summary>
		/// Initialize the object from an XML representation
		/// </summary>
		/// <param name="r">XmlReader. The parent object is responsible of starting and stopping the .xml document (see <see cref="XmlTextReaderHelper"/>)</param>
		public void ReadXml(XmlReader r)
		{
			// On the first read only, case sensitivity is reset to false; files older than 4.2.0
			// lack that element and keep this value.
			Initialize();
			r.ReadStartElement("ObjectSets");
			DefaultAttribute = r.ReadElementString("DefaultAttribute");
			// r must be an XmlTextReader carrying the file Version, which decides which elements
			// are present; the elements must appear in this order.
			if ((r as XmlTextReader).Version >= Helper.m_version4_2_0)
			{
				CaseSensitiveAttributes = Boolean.Parse(r.ReadElementString("CaseSensitiveAttributes"));
			}
			if ((r as XmlTextReader).Version >= Helper.m_version4_2_1)
			{
				CSVDelimiter = r.ReadElementString("CSVDelimiter");
			}
			// The 3D selection elements are optional and detected by name, so a file without them
			// keeps the current values; when present they must follow this order.
			if (r.Name == "SynchronizeThreeDSelection") SynchronizeThreeDSelection = bool.Parse(r.ReadElementString());
			if (r.Name == "ThreeDSelectionMode") ThreeDSelectionMode = (SelectionModeEnum)Enum.Parse(typeof(SelectionModeEnum), r.ReadElementString());
			if (r.Name == "ThreeDSelectionColor") { Color v; Aphelion4.Helper.ReadXml(r, out v, "ThreeDSelectionColor"); ThreeDSelectionColor = v; }
			r.ReadEndElement();
		}

		/// <summary>
		/// Applies the settings to the system
		/// </summary>
		/// <remarks>
		/// This method is part of an apply protocol, and the step parameter indicates at which step
		/// in this protocol we are currently.
		/// For this settings collection implementation only the second step is used.
		/// </remarks>
		public void Apply(int step)
		{
			// Only step 2 does anything. The local values are pushed to the globals before
			// m_applied is set, after which the properties stop using the fields.
			if (step == 2)
			{
				Initialize();
				Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = m_caseSensitiveAttributes;
				ObjectSetView.CSVDelimiter = m_csvDelimiter;
				m_applied = true;
			}
		}
		#endregion

		#region Overriden methods
		/// <summary>
		/// Returns the string representation of the object
		/// </summary>
		public override string ToString()
		{
			// Returns an empty string so the expandable entry shows no summary text when
			// collapsed.
			return "";
		}
		#endregion

		#region Private methods

		private void Initialize()
		{
			if (m_initialized) return;
			CaseSensitiveAttributes = false;
			m_initialized = true;
		}

		private void SetCaseSensitiveAttributes(bool value)
		{
			Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = value;
		}

		#endregion
	}
}
