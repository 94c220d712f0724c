/*
 * Holds the list separator and angle display unit in private fields until Apply(1) copies them
 * into the shared StringConversionHelper and Measurements globals. From then on the properties
 * read and write those globals directly. WriteXml, ReadXml and Apply each call Initialize first,
 * which derives the default separator from the current thread's culture once.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GeneralAppearance : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
	{
		public GeneralAppearance() : base(true, new LIString("Description.General appearance settings"), new LIString("Category.Appearance")) {}

		/// <summary>
		/// Returns an empty string instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		private string m_listSeparator;

		[Description("String inserted between two items when displaying list of values")]
		public string ListSeparator
		{
			// m_applied selects the backing store: before Apply(1) the private field, afterwards
			// the global helper value.
			get { return m_applied ? StringConversionHelper.ListSeparator : m_listSeparator; }
			set { if (m_applied) StringConversionHelper.ListSeparator = value; else m_listSeparator = value; }
		}

		[Description("Unit used when displaying angle values (this applies to the display only, the value itself remains in radian)"), TypeConverter(typeof(LocalizedEnumConverter))]
		public AngleDisplayUnitEnum AngleDisplayUnit
		{
			get { return m_applied ? FromUnit(Jaltevio.Measurements.Globals.AngleDisplayUnit) : m_angleDisplayUnit; }
			set { if (m_applied) Jaltevio.Measurements.Globals.AngleDisplayUnit = ToUnit(value); else m_angleDisplayUnit = value; }
		}
		private AngleDisplayUnitEnum m_angleDisplayUnit = AngleDisplayUnitEnum.aduRadian;

		bool m_initialized = false;

		bool m_applied = false;

		public void WriteXml(XmlWriter w)
		{
			Initialize();
			w.WriteStartElement("GeneralAppearance");
			w.WriteElementString("ListSeparator", ListSeparator);
			w.WriteElementString("AngleDisplayUnit", AngleDisplayUnit.ToString());
			w.WriteFullEndElement();
		}

		public void ReadXml(XmlReader r)
		{
			Initialize();
			r.ReadStartElement("GeneralAppearance");
			ListSeparator = r.ReadElementString("ListSeparator");
			// The angle unit element is optional; when absent the field keeps its value, and when
			// present it is parsed by enum member name and stored in the field rather than through
			// the property.
			if (r.Name == "AngleDisplayUnit") m_angleDisplayUnit = (AngleDisplayUnitEnum)Enum.Parse(typeof(AngleDisplayUnitEnum), r.ReadElementString());
			r.ReadEndElement();
		}

		public void Apply(int step)
		{
			Initialize();
			// Only step 1 pushes values and sets m_applied; any other step only runs Initialize.
			if (step == 1) {
				StringConversionHelper.ListSeparator = m_listSeparator;
				Jaltevio.Measurements.Globals.AngleDisplayUnit = ToUnit(m_angleDisplayUnit);
				m_applied = true;
			}
		}

		private void Initialize()
		{
			if (m_initialized) return;
			// A culture whose decimal separator is "." gets ", " as the default; any other, for
			// example one using ",", gets ": ".
			m_listSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." ? ", " : ": ";
			m_initialized = true;
		}

		private AngleDisplayUnitEnum FromUnit(IUnit unit)
		{
			// A null unit, or any symbol other than "°", maps to radian.
			return unit?.Symbol == "°" ? AngleDisplayUnitEnum.aduDegree : AngleDisplayUnitEnum.aduRadian;
		}

		private IUnit ToUnit(AngleDisplayUnitEnum value)
		{
			// Radian is represented by a null unit; only degree is looked up in Globals.Units.
			return value == AngleDisplayUnitEnum.aduDegree ? Jaltevio.Measurements.Globals.Units["°"] : null;
		}
	}
}
